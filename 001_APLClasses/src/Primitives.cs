/*
 * Forwards each public method by name to an interpreter session through one shared bridge, passing
 * this object's instance id and any argument, and casts the returned value to an int array.
 */
using ToDyalog = global::Dyalog.Bridge.ToDyalog;

namespace APLClasses
{
    public class Primitives
    {
        private static ToDyalog _toDyalog;
        private int _instanceId;

        private int GetInstanceId()
        {
            return _instanceId;
        }

        private static void InitializeStatic()
        {
        }

        public int[] GetIOML()
        {
            return (int[])_toDyalog.Call("GetIOML", null, _instanceId, null, typeof(int[]));
        }

        public int[] IndexGen(int N)
        {
            return (int[])_toDyalog.Call("IndexGen", null, _instanceId, N, typeof(int[]));
        }

        static Primitives()
        {
            // The static constructor runs before any instance exists, so the bridge is set before
            // any call uses it.
            _toDyalog = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "APLClasses.Primitives", 1, typeof(Primitives), null, null);
            InitializeStatic();
        }
    }
}
