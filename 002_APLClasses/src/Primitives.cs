/*
 * Forwards each public method to one shared bridge, passing a function name, instanceId, the
 * arguments and the expected result type, then casts the result back to that type.
 */
using System;
using ToDyalog = global::Dyalog.Bridge.ToDyalog;

namespace APLClasses {
	public class Primitives {
		private static ToDyalog bridge;

		private int instanceId;
		private int __nb4e08a37812e71d5a920cacb() {
			return instanceId;
		}

		private void InitializeInstance() {
		}

		private static void Initialize() {
		}

		public int[] GetIOML() {
			return (int[])bridge.Call("GetIOML", null, instanceId, null, typeof(int[]));
		}

		public int[] IndexGen(int N) {
			return (int[])bridge.Call("IndexGen1", null, instanceId, N, typeof(int[]));
		}

		public int[,][] IndexGen(int N1, int N2) {
			// Both sizes travel as one object array, and the result is a two-dimensional array of
			// int arrays.
			return (int[,][])bridge.Call("IndexGen2", null, instanceId, new object[] { N1, N2 }, typeof(int[,][]));
		}

		public Array IndexGen(int[] N) {
			return (Array)bridge.Call("IndexGen3", null, instanceId, N, typeof(Array));
		}

		static Primitives() {
			// Runs once before the type is first used, so every instance shares this one bridge.
			bridge = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "APLClasses.Primitives", 1, typeof(Primitives), null, null);
			Initialize();
		}
	}
}
