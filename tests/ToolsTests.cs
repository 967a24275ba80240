// The level designer's tools, played in the start's tools scene. They write below the working
// directory, so the test runs them in a temporary one.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    [Fact]
    public void RayToolHeightsFollowTheBlockAndBorderToolMarksTheInsideOfTheWalls()
    {
        string before = Directory.GetCurrentDirectory();
        string dir = Directory.CreateTempSubdirectory().FullName;
        string map = Path.Combine(dir, GlobalDefineData.BOUNDS_STORAGE_PATH);
        try
        {
            Directory.CreateDirectory(map);
            Directory.SetCurrentDirectory(dir);
            Host host = new Host(TextWriter.Null);
            host.Start(SceneTable.ToolsScene);
            host.Execute("wait 60");
            Assert.Empty(Engine.exceptions);
            // The path tool's marks: a segment between each two nodes, and the path's label.
            Assert.Equal(3, Engine.FindPath("pathParent/path_1").transform.childCount);

            // A 20 x 20 grid every 5 from (-50, -50), rows along z: cell [0,0] holds the ground's
            // height (10), every other cell its rise over it, 20 on the block (x 4.5..25.5, z -15.5..15.5).
            string[] heights = File.ReadAllText(map + "tools_1_height.txt").Split('|');
            Assert.Equal(new[] { "100", "100", "5" }, heights.Take(3));
            for (int row = 0; row < 20; row++)
                for (int col = 0; col < 20; col++)
                {
                    float x = -50 + 5 * col, z = -50 + 5 * row;
                    float expected = row == 0 && col == 0 ? 10 : Math.Abs(x - 15) <= 10.5f && Math.Abs(z) <= 15.5f ? 20 : 0;
                    Assert.Equal(expected, float.Parse(heights[3 + row * 20 + col]));
                }

            // The walls stand at y 0 and 40, x and z ±50; the grid spans them with 30 to spare, in
            // cells of 10 from (-80, -30, -80), indexed [y, x, z]. Inside the walls is reachable,
            // but for the hollow, ±10 about the center.
            Assert.Equal("(0.0, 20.0, 0.0)|100|160|160|10", File.ReadAllText(map + "tools_config.txt"));
            SO_Scene reader = new GameObject("reader").AddComponent<SO_Scene>();
            reader.parseBoundsStr(File.ReadAllText(map + "tools_bounds.txt"));
            for (int i = 0; i <= 10; i++)
                for (int j = 0; j <= 16; j++)
                    for (int k = 0; k <= 16; k++)
                    {
                        int x = -80 + 10 * j, y = -30 + 10 * i, z = -80 + 10 * k;
                        bool inside = y >= 0 && y <= 40 && Math.Abs(x) <= 50 && Math.Abs(z) <= 50;
                        bool hollow = Math.Abs(x) <= 10 && Math.Abs(y - 20) <= 10 && Math.Abs(z) <= 10;
                        Assert.Equal(inside && !hollow, reader.checkIsInBoundsSignArray(k + 17 * j + 17 * 17 * i));
                    }
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
            Directory.Delete(dir, true);
        }
    }
}
