/*
 * Routes IndexGen calls to an APL function through one static bridge shared by all instances,
 * which the static constructor builds before first use.
 */
using ToDyalog = global::Dyalog.Bridge.ToDyalog;
namespace APLClasses
{
    public class Primitives
    {
        private static ToDyalog bridge;
        static Primitives()
        {
            Initialize();
        }
        private static void Initialize()
        {
            bridge = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "APLClasses.Primitives", 1, typeof(APLClasses.Primitives), null, null);
        }
        private int instanceHandle;
        private int GetInstanceHandle()
        {
            return this.instanceHandle;
        }
        public int[] IndexGen(int number)
        {
            // The bridge returns an untyped object that is cast to int[], so a reply of any other
            // type throws InvalidCastException.
            return (int[])bridge.Call("IndexGen", null, this.instanceHandle, number, typeof(int[]));
        }
    }
}
