/*
 * Like the other postback-handling temperature controls, it forwards post data, postback events,
 * pre-render work, rendering and the two temperature properties through a shared
 * Dyalog.Bridge.ToDyalog object, using an integer handle from __init__. It also owns an Export
 * event kept in a private delegate field, whose subscribers run only when RaiseExport is called.
 */
using System.Collections.Specialized;
using System.Web.UI;
using ToDyalog = global::Dyalog.Bridge.ToDyalog;

namespace DalvaTia
{
    public partial class TemperatureConverterCtl3 : System.Web.UI.Control, System.Web.UI.IPostBackEventHandler, System.Web.UI.IPostBackDataHandler
    {
        private static ToDyalog @__classref;
        private int @__instref;
        /// <summary>
        /// Backing store for the Export event, null while nobody is subscribed.
        /// </summary>
        private TemperatureConverterCtl3.ExportDelegate @__Export;
        int __nb4e08a37812e71d5a920cacb() 
        { 
            return @__instref; 
        }
        private void __init__() 
        { 
            @__instref = (int)@__classref.Call("__init__", null, 0, this, typeof(int));
        }
        private static void __cinit__() 
        { 
        }
        public bool LoadPostData(string postDataKey, NameValueCollection values)
        { 
            return (bool) System.Convert.ChangeType(@__classref.Call("LoadPostData", "IPostBackDataHandler.LoadPostData", @__instref, new object[] { postDataKey, values }, typeof(bool)), typeof(bool)); 
        }
        public void OnPreRender()
        {
            @__classref.Call("OnPreRender", null, @__instref, null, null);
        }
        public void RaisePostBackEvent(string eventArg)
        {
            @__classref.Call("RaisePostBackEvent", "IPostBackEventHandler.RaisePostBackEvent", @__instref, eventArg, null);
        }
        public void RaisePostDataChangedEvent()
        {
            @__classref.Call("RaisePostDataChangedEvent", "IPostBackDataHandler.RaisePostDataChangedEvent", @__instref, null, null);
        }
        protected override void Render(HtmlTextWriter output)
        {
            @__classref.Call("Render", null, @__instref, output, null);
        }
        /// <summary>
        /// Public, virtual route to the base Control.Render, which the Render override otherwise
        /// hides from outside the class.
        /// </summary>
        public virtual void __na36643f550c126d906f87486(HtmlTextWriter output) { base.Render(output); }
        public double CentigradeValue
        {
            get 
            { 
                return (double) System.Convert.ChangeType(@__classref.Call("get_CentigradeValue", "CentigradeValue", @__instref, null, typeof(double)), typeof(double)); 
            }
            set 
            { 
                @__classref.Call("set_CentigradeValue", "CentigradeValue", @__instref, value, null); 
            }
        }
        public double FahrenheitValue
        {
            get 
            { 
                return (double) System.Convert.ChangeType(@__classref.Call("get_FahrenheitValue", "FahrenheitValue", @__instref, null, typeof(double)), typeof(double)); 
            }
            set 
            { 
                @__classref.Call("set_FahrenheitValue", "FahrenheitValue", @__instref, value, null); 
            }
        }
        public event TemperatureConverterCtl3.ExportDelegate Export {
            remove {
                this.@__Export -= value;
            }
            
            add {
                // The handler is removed first, through the remove accessor, so adding the same
                // handler twice leaves one subscription and it runs once per RaiseExport.
                Export -= value;
                this.@__Export += value;
            }
        }

        public void RaiseExport(object sender, TemperatureConverterCtl3.ExportEventArgs e) {
            // With no subscribers the delegate is null, and invoking it would throw a
            // NullReferenceException.
            if (this.@__Export == null)
                return;
            
            // Handlers run in subscription order with the caller's sender and arguments, and an
            // exception from one stops the rest.
            this.@__Export(sender, e);
        }
        public TemperatureConverterCtl3()
        {
            __init__();
            // OnPreRender has no EventArgs parameter and does not override Control.OnPreRender, so
            // this subscription is what runs it during the PreRender phase.
            PreRender += delegate { OnPreRender(); };
        }
        static TemperatureConverterCtl3()
        {
            @__classref = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "DalvaTia.TemperatureConverterCtl3", 1, typeof(DalvaTia.TemperatureConverterCtl3), null, null);
            __cinit__();
        }
    }
}
