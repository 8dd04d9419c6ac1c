/*
 * Creates one shared bridge object in the static constructor and forwards each IndexGen call to it
 * by name, passing the instance's _aplns value and the count.
 */
namespace APLClasses {
    using System;
    using ToDyalog = global::Dyalog.Bridge.ToDyalog;
    
    public class Primitives {
        
        private static ToDyalog __bridge;
        
        private Int32 _aplns;
        
        private Int32 __nb4e08a37812e71d5a920cacb() {
            return _aplns;
        }
        
        private void __init() {
        }
        
        private static void __staticinit() {
        }
        
        static Primitives() {
            // The static constructor runs before any member is used, so every instance shares this
            // one bridge.
            @__bridge = new ToDyalog(typeof(Primitives).Assembly, "APLClasses.Primitives", 1, typeof(Primitives), null, null);
            __staticinit();
        }
        
        /// <summary>
        /// This is a description of IndexGen<br />
        /// IndexGen     N<br />
        /// </summary>
        public Int32[] IndexGen(Int32 N) {
            // The explicit cast throws InvalidCastException if a non-null result is not an Int32
            // array.
            return (Int32[])__bridge.Call("IndexGen", null, _aplns, N, typeof(Int32[]));
        }
    }
}
