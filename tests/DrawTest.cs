using System;
using System.Collections.Generic;
using System.Linq;
using Mrx.Plugin;
using Xunit;

public class DrawTest {
    [Fact]
    public void DrawLeavesOneColouredTaggedSolidInPlace() {
        var strDict = new Dictionary<string, string> { ["color"] = "Red" };
        var doubleDict = new Dictionary<string, double> {
            ["EQH1"] = 2, ["EQH2"] = 1, ["EQH3"] = 10, ["BQL"] = 3, ["EQL1"] = 8, ["EQL2"] = 2, ["EQW1"] = 1.5,
            ["EQW2"] = 1, ["P"] = 0, ["W"] = 0.5, ["a"] = 90, ["x"] = 100, ["y"] = 200, ["z"] = 50, ["北偏角"] = 0,
        };
        var (methodName, draw) = new DrawMethod_FBT_Z_EQ_N.DrawMethod_FBT_Z_EQ_N().DrawMethod();
        Assert.Equal(new[] { "FBT_Z_EQ_N" }, methodName);

        // Objects is static and outlives each draw, so clearing it lets Assert.Single see only
        // this run's objects.
        Drawing.Objects.Clear();
        draw(strDict, doubleDict, new List<ulong>());

        var solid = Assert.Single(Drawing.Objects.Values);
        Assert.Equal((255, 0, 0), (solid.R, solid.G, solid.B));
        Assert.Equal("Red", solid.XData["color"]);
        foreach (var item in doubleDict) {
            // Each numeric parameter must come back as XData under its own key.
            Assert.Equal(item.Value.ToString(), solid.XData[item.Key]);
        }
        // First vertex of the first section, (-EQW1, BQL, EQH3), with no slope and no turn, moved to (x, y, z).
        Assert.Contains(solid.Points, p =>
            Math.Abs(p.X - 98.5) < 1e-9 && Math.Abs(p.Y - 203) < 1e-9 && Math.Abs(p.Z - 60) < 1e-9);

        // Tilted and sloped: the outer top corner of all three sections lies at one height on the slope.
        doubleDict["a"] = 80;
        doubleDict["P"] = 5;
        Drawing.Objects.Clear();
        draw(strDict, doubleDict, new List<ulong>());
        double a = 80 * Math.PI / 180, slope = 5 * Math.PI / 180;
        // With slope 5° and a 80°, topZ = 50 + 10/cos 5° - 1/sin 80° * tan 5°, which is about 50 +
        // 10.0382 - 0.0888 = 59.9494.
        double topZ = 50 + 10 / Math.Cos(slope) - (1.5 - 0.5) / Math.Sin(a) * Math.Tan(slope);
        Assert.Equal(3, Assert.Single(Drawing.Objects.Values).Points.Count(q => Math.Abs(q.Z - topZ) < 1e-9));
    }
}
