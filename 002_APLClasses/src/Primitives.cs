using System;
using ToDyalog = global::Dyalog.Bridge.ToDyalog;

namespace APLClasses {
	public class Primitives {
		private static ToDyalog bridge;

		private int b;
		private int __nb4e08a37812e71d5a920cacb() {
			return b;
		}

		private void c() {
		}

		private static void Initialize() {
		}

		public int[] GetIOML() {
			return (int[])bridge.Call("GetIOML", null, b, null, typeof(int[]));
		}

		public int[] IndexGen(int N) {
			return (int[])bridge.Call("IndexGen1", null, b, N, typeof(int[]));
		}

		public int[,][] IndexGen(int N1, int N2) {
			return (int[,][])bridge.Call("IndexGen2", null, b, new object[] { N1, N2 }, typeof(int[,][]));
		}

		public Array IndexGen(int[] N) {
			return (Array)bridge.Call("IndexGen3", null, b, N, typeof(Array));
		}

		static Primitives() {
			bridge = new ToDyalog(System.Reflection.Assembly.GetExecutingAssembly(), "APLClasses.Primitives", 1, typeof(Primitives), null, null);
			Initialize();
		}
	}
}
