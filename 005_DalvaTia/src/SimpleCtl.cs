/*
 * A web control whose construction and rendering go through a Dyalog.Bridge.ToDyalog object. The
 * static constructor builds one bridge for the type. Each instance constructor gets an integer
 * instance handle from it, and Render passes that handle and the writer back through the bridge.
 */
using System.Web.UI;
using ToDyalog = global::Dyalog.Bridge.ToDyalog;

namespace DalvaTia
{
    public class SimpleCtl : System.Web.UI.Control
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
        protected override void Render(HtmlTextWriter output)
        {
            @__classref.Call("Render", null, @__instref, output, null);
        }
        public virtual void __na36643f550c126d906f87486(HtmlTextWriter output) { base.Render(output); }
        public SimpleCtl()
        {
            __init__();
        }
        static SimpleCtl()
        {
            @__classref = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "DalvaTia.SimpleCtl", 1, typeof(DalvaTia.SimpleCtl), null, null);
            __cinit__();
        }
    }
}
