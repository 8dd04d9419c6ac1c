// Calls every job of the four APLClasses parts on the numbers given on the command line.
extern alias P001;
extern alias P002;
extern alias P003;
extern alias P004;
using System;
using System.Linq;

static class Program
{
    static void Main(string[] args)
    {
        // Each argument must parse as an integer, since int.Parse throws otherwise, and at least
        // one is needed because n[0] is read unconditionally below.
        int[] n = args.Select(int.Parse).ToArray();
        Console.WriteLine("001 GetIOML: " + Show(new P001::APLClasses.Primitives().GetIOML()));
        Console.WriteLine("001 IndexGen " + n[0] + ": " + Show(new P001::APLClasses.Primitives().IndexGen(n[0])));
        var p002 = new P002::APLClasses.Primitives();
        Console.WriteLine("002 GetIOML: " + Show(p002.GetIOML()));
        Console.WriteLine("002 IndexGen " + n[0] + ": " + Show(p002.IndexGen(n[0])));
        // The two-length overload runs only when a second number is given, while the line after
        // passes the whole array as a shape; for example, the arguments "2 3" print a 2-by-3
        // result from both calls.
        if (n.Length > 1)
            Console.WriteLine("002 IndexGen " + n[0] + ", " + n[1] + ": " + Show(p002.IndexGen(n[0], n[1])));
        Console.WriteLine("002 IndexGen [" + string.Join(" ", n) + "]: " + Show(p002.IndexGen(n)));
        Console.WriteLine("003 IndexGen " + n[0] + ": " + Show(new P003::APLClasses.Primitives().IndexGen(n[0])));
        Console.WriteLine("004 IndexGen " + n[0] + ": " + Show(new P004::APLClasses.Primitives().IndexGen(n[0])));
    }

    // An array's items in row-major order, each index vector in parentheses.
    static string Show(Array a)
    {
        // The shape part lists a.GetLength(d) for each dimension d from 0 to Rank-1, so a 2-by-3
        // array of index vectors prints as "shape [2 3]" followed by six parenthesized pairs.
        return "shape [" + string.Join(" ", Enumerable.Range(0, a.Rank).Select(a.GetLength)) + "] "
            + string.Join(" ", a.Cast<object>().Select(x => x is int[] v ? "(" + string.Join(" ", v) + ")" : x.ToString()));
    }
}
