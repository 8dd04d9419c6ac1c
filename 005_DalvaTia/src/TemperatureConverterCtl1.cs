/*
 * A naming-container web control with Centigrade and Fahrenheit properties, two button-click
 * handlers and child-control creation, all forwarded through one shared Dyalog.Bridge.ToDyalog
 * object. The static constructor creates the bridge before any instance exists. Each constructor
 * then calls __init__, whose integer result is the handle passed with every later call.
 */
using System.Web.UI;
using ToDyalog = global::Dyalog.Bridge.ToDyalog;

namespace DalvaTia
{
    public class TemperatureConverterCtl1 : System.Web.UI.Control, System.Web.UI.INamingContainer
    {
        private static ToDyalog @__classref;
        private int @__instref;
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
        public void C2FConvertBtn_Click(object sender, System.EventArgs e)
        {
            // Both event arguments are packed into one object array. Members taking a single
            // argument pass it directly, and members with none pass null.
            @__classref.Call("C2FConvertBtn_Click", null, @__instref, new object[] { sender, e }, null);
        }
        protected override void CreateChildControls()
        {
            @__classref.Call("CreateChildControls", null, @__instref, null, null);
        }
        /// <summary>
        /// Public, virtual way to run the base Control.CreateChildControls, which the override
        /// above otherwise makes unreachable from outside the class.
        /// </summary>
        public virtual void __nac7420a4893900c70014b52e() { base.CreateChildControls(); }
        public void F2CConvertBtn_Click(object sender, System.EventArgs e)
        {
            @__classref.Call("F2CConvertBtn_Click", null, @__instref, new object[] { sender, e }, null);
        }
        public void Init()
        {
            @__classref.Call("Init", null, @__instref, null, null);
        }
        public double CentigradeValue
        {
            get 
            { 
                // ChangeType turns whatever the bridge returns into a double before the unbox,
                // because casting a boxed int straight to double would throw.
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
        public TemperatureConverterCtl1()
        {
            __init__();
        }
        static TemperatureConverterCtl1()
        {
            @__classref = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "DalvaTia.TemperatureConverterCtl1", 1, typeof(DalvaTia.TemperatureConverterCtl1), null, null);
            __cinit__();
        }
    }
}
