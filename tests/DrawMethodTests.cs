/*
 * Runs the ZBT_3Z_Y_CT_N draw method once on the in-memory stub model with fixed sizes, a position
 * and an angle, then checks the one object left for its points, tags and colour.
 */
using System;
using System.Collections.Generic;
using Calveren.Plugin;
using MainFormWithIterface;
using Xunit;
public class DrawMethodTests
{
    [Fact]
    public void DrawsTheLoftRotatedMovedTaggedAndColoured()
    {
        var method = ((IDrawMethod)new DrawMethod_ZBT_3Z_Y_CT_N.DrawMethod_ZBT_3Z_Y_CT_N()).DrawMethod();
        Assert.Equal(new[] { "ZBT_3Z_Y_CT_N" }, method.Item1);
        var d = new Dictionary<string, double>
        {
            ["CTH"] = 1, ["CTW1"] = 2, ["CTW2"] = 1, ["CTL1"] = 3, ["CTL2"] = 4, ["P"] = 45, ["W"] = 5, ["a"] = 90,
            ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = Math.PI / 2
        };
        var s = new Dictionary<string, string> { ["color"] = "#102030", ["name"] = "pipe" };
        method.Item2(s, d, new List<ulong>());
        // Assert.Single needs the static Objects dictionary to hold only what this call left,
        // since nothing in the test clears it first.
        var solid = Assert.Single(CCreateObject.Objects.Values);
        // (3, 4, 2 - √2) turned a quarter is (-4, 3, 2 - √2); (3, 3) of the next outline is (-3, 3).
        var p = solid.Outlines[0][2];
        // Adding x = 10, y = 20, z = 30 to the turned point gives (6, 23, 32 - √2); comparing to 9
        // decimal places absorbs Math.Cos(π/2), which is about 6e-17 rather than 0.
        Assert.Equal(6, p.x, 9);
        Assert.Equal(23, p.y, 9);
        Assert.Equal(32 - Math.Sqrt(2), p.z, 9);
        // -3 + 10 = 7.
        Assert.Equal(7, solid.Outlines[1][2].x, 9);
        Assert.Equal("pipe", solid.XData["name"]);
        // The double 45 given for P is stored as the text "45".
        Assert.Equal("45", solid.XData["P"]);
        // Each pair of hex digits in "#102030" ends up as one colour byte.
        Assert.Equal(new byte[] { 0x10, 0x20, 0x30 }, solid.Color);
    }
}
