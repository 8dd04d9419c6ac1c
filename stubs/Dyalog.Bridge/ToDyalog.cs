/*
 * Stand-in for the APL interpreter session that the wrappers forward to: a host program these
 * machines lack. It runs each function of the named class in C# with index origin 1 and migration
 * level 1, and computes every result from the arguments and the control it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Dyalog.Bridge
{
    public class ToDyalog
    {
        private const int IO = 1, ML = 1;
        private const string Properties = " get_CentigradeValue set_CentigradeValue get_FahrenheitValue set_FahrenheitValue";
        private const string PostBack = "__init__ Render OnPreRender LoadPostData RaisePostDataChangedEvent RaisePostBackEvent" + Properties;
        private static readonly Dictionary<string, string> Functions = new Dictionary<string, string>
        {
            { "APLClasses.Primitives", "GetIOML IndexGen IndexGen1 IndexGen2 IndexGen3" },
            { "DalvaTia.SimpleCtl", "__init__ Render" },
            { "DalvaTia.TemperatureConverterCtl1", "__init__ CreateChildControls C2FConvertBtn_Click F2CConvertBtn_Click Init" + Properties },
            { "DalvaTia.TemperatureConverterCtl2", PostBack },
            { "DalvaTia.TemperatureConverterCtl3", PostBack },
        };
        // Index 0 is no instance: the id a wrapper holds before __init__ runs.
        private static readonly List<WeakReference> Instances = new List<WeakReference> { null };
        private readonly string className;

        public ToDyalog(Assembly assembly, string className, int version, Type type, object arg1, object arg2)
        {
            this.className = className;
        }

        public object Call(string name, string altName, int instanceId, object args, Type returnType)
        {
            string functions;
            if (!Functions.TryGetValue(className, out functions) || Array.IndexOf(functions.Split(' '), name) < 0)
                throw new MissingMethodException(className, name);
            Control c;
            lock (Instances)
                c = instanceId > 0 ? (Control)Instances[instanceId].Target : null;
            object[] a = args as object[];
            switch (name)
            {
                case "GetIOML":
                    return new[] { IO, ML };
                case "IndexGen":
                case "IndexGen1":
                    return Indices(new[] { (int)args }, true);
                case "IndexGen2":
                    return Indices(new[] { (int)a[0], (int)a[1] }, false);
                case "IndexGen3":
                    return Indices((int[])args, false);
                case "__init__":
                    lock (Instances)
                    {
                        int id = Instances.FindIndex(1, w => !w.IsAlive);
                        if (id < 0) Instances.Add(null);
                        id = id < 0 ? Instances.Count - 1 : id;
                        Instances[id] = new WeakReference(args);
                        return id;
                    }
                case "Render":
                    Render(c, (HtmlTextWriter)args);
                    return null;
                case "CreateChildControls":
                    foreach (string f in new[] { "C", "F" })
                    {
                        c.Controls.Add(new TextBox { ID = f });
                        c.Controls.Add(new LiteralControl(f + " "));
                    }
                    foreach (string b in new[] { "C2F", "F2C" })
                    {
                        Button button = new Button { ID = b, Text = b };
                        button.Click += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), c, b + "ConvertBtn_Click");
                        c.Controls.Add(button);
                    }
                    Invoke(c, "__nac7420a4893900c70014b52e");
                    return null;
                case "C2FConvertBtn_Click":
                case "F2CConvertBtn_Click":
                    Convert(c, name.Substring(0, 3));
                    return null;
                case "Init":
                    Set(c, "C", 0);
                    Set(c, "F", 32);
                    return null;
                case "OnPreRender":
                    c.Page.RegisterRequiresPostBack(c);
                    return null;
                case "LoadPostData":
                    string changed = "";
                    foreach (string f in new[] { "C", "F" })
                    {
                        string posted = ((NameValueCollection)a[1])[(string)a[0] + "$" + f];
                        if (posted != null && Number(posted) != Get(c, f))
                        {
                            Set(c, f, Number(posted));
                            changed += f;
                        }
                    }
                    c.Page.Items[c] = changed;
                    return changed != "";
                case "RaisePostDataChangedEvent":
                    Convert(c, ((string)c.Page.Items[c]).StartsWith("C") ? "C2F" : "F2C");
                    return null;
                case "RaisePostBackEvent":
                    if ((string)args != "Export")
                        Convert(c, (string)args);
                    else
                        Invoke(c, "RaiseExport", c, Activator.CreateInstance(c.GetType().GetNestedType("ExportEventArgs"), Get(c, "C"), Get(c, "F")));
                    return null;
                default:
                    // get_ and set_ of CentigradeValue and FahrenheitValue
                    if (name.StartsWith("get_"))
                        return Get(c, name.Substring(4, 1));
                    Set(c, name.Substring(4, 1), System.Convert.ToDouble(args));
                    return null;
            }
        }

        // The array of the given shape whose items are the index vectors of their cells; with
        // scalarItems on a vector, the items are the indices themselves.
        private static Array Indices(int[] shape, bool scalarItems)
        {
            foreach (int n in shape)
                if (n < 0) throw new ArgumentException("DOMAIN ERROR: negative length");
            Array result = Array.CreateInstance(scalarItems ? typeof(int) : typeof(int[]), shape);
            int[] index = new int[shape.Length];
            for (int k = 0; k < result.Length; k++)
            {
                for (int d = shape.Length - 1, rest = k; d >= 0; rest /= shape[d], d--)
                    index[d] = rest % shape[d];
                int[] item = Array.ConvertAll(index, i => i + IO);
                result.SetValue(scalarItems ? (object)item[0] : item, index);
            }
            return result;
        }

        private void Render(Control c, HtmlTextWriter w)
        {
            if (className == "DalvaTia.SimpleCtl")
            {
                w.AddAttribute(HtmlTextWriterAttribute.Class, "SimpleCtl");
                w.RenderBeginTag(HtmlTextWriterTag.Div);
                Invoke(c, "__na36643f550c126d906f87486", w);
                w.RenderEndTag();
                return;
            }
            w.RenderBeginTag(HtmlTextWriterTag.Span);
            foreach (string f in new[] { "C", "F" })
            {
                w.AddAttribute(HtmlTextWriterAttribute.Name, c.UniqueID + "$" + f);
                w.AddAttribute(HtmlTextWriterAttribute.Value, Format(Get(c, f)));
                w.RenderBeginTag(HtmlTextWriterTag.Input);
                w.RenderEndTag();
                w.Write(f + " ");
            }
            foreach (string action in className.EndsWith("3") ? new[] { "C2F", "F2C", "Export" } : new[] { "C2F", "F2C" })
            {
                w.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                w.AddAttribute(HtmlTextWriterAttribute.Value, action);
                w.AddAttribute(HtmlTextWriterAttribute.Onclick, c.Page.ClientScript.GetPostBackEventReference(c, action));
                w.RenderBeginTag(HtmlTextWriterTag.Input);
                w.RenderEndTag();
            }
            w.RenderEndTag();
        }

        // "C2F" or "F2C": F = C*9/5+32, C = (F-32)*5/9; the source reads as a number too.
        private static void Convert(Control c, string direction)
        {
            string from = direction.Substring(0, 1), to = direction.Substring(2);
            double value = Get(c, from);
            Set(c, from, value);
            Set(c, to, from == "C" ? value * 9 / 5 + 32 : (value - 32) * 5 / 9);
        }

        // Ctl1, the naming container, keeps the values in its boxes; the others in their view state.
        private static TextBox Box(Control c, string f)
        {
            return c is INamingContainer ? (TextBox)c.FindControl(f) : null;
        }

        private static double Get(Control c, string f)
        {
            TextBox box = Box(c, f);
            return box != null ? Number(box.Text) : State(c)[f] is double ? (double)State(c)[f] : f == "F" ? 32 : 0;
        }

        private static void Set(Control c, string f, double value)
        {
            TextBox box = Box(c, f);
            if (box != null) box.Text = Format(value);
            else State(c)[f] = value;
        }

        // A field with no number in it reads as 0.
        private static double Number(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static string Format(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static StateBag State(Control c)
        {
            return (StateBag)typeof(Control).GetProperty("ViewState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c, null);
        }

        private static object Invoke(Control c, string method, params object[] args)
        {
            return c.GetType().GetMethod(method).Invoke(c, args);
        }
    }
}
