// Does the loading program's part: runs the FBT_Z_EQ_N draw with KEY=VALUE parameters and prints the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mrx.Plugin;

class Program {
    static void Main(string[] args) {
        var strDict = new Dictionary<string, string>();
        var doubleDict = new Dictionary<string, double>();
        foreach (var arg in args) {
            // Splits only at the first '=', so "k=a=b" gives key k and value "a=b".
            var kv = arg.Split(new[] { '=' }, 2);
            // Values that parse as invariant-culture numbers, such as "a=80" or "x=1e2", go to the
            // number dictionary and the rest to the string one; a repeated key keeps its last
            // value.
            if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) {
                doubleDict[kv[0]] = number;
            } else {
                strDict[kv[0]] = kv[1];
            }
        }

        var (methodName, draw) = new DrawMethod_FBT_Z_EQ_N.DrawMethod_FBT_Z_EQ_N().DrawMethod();
        // The draw fills Drawing.Objects, and the loop below prints what it leaves there.
        draw(strDict, doubleDict, new List<ulong>());

        foreach (var item in Drawing.Objects) {
            var o = item.Value;
            Console.WriteLine($"{string.Join(",", methodName)} object {item.Key} colour {o.R},{o.G},{o.B}");
            foreach (var p in o.Points) {
                // Invariant formatting with at most three decimals prints 98.5 as 98.5 and 1/3 as
                // 0.333.
                Console.WriteLine(FormattableString.Invariant($"  vertex ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})"));
            }
            Console.WriteLine("  XData " + string.Join(" ", o.XData.Select(x => x.Key + "=" + x.Value)));
        }
    }
}
