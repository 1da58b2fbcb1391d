using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// frmNew's double-click: the STL surface of a DEM.
    /// </summary>
    public class StlTests
    {
        [Fact]
        public void EachSquareWithoutNodataGivesTwoFacetsAtTheCellHeights()
        {
            string dir = TestData.NewFolder();
            string dem = TestData.MakeGrid(dir + "/dem.tif", 3, 3, 0.5, 0.5, 1, (c, r) => c == 0 && r == 0 ? -9999 : 100 + c + 10 * r);

            new cSTL().MakeSTL(dem, dir + "\\dem.stl");

            string stl = File.ReadAllText(dir + "/dem.stl");
            // Four squares, less the one at the nodata corner.
            Assert.Equal(6, Regex.Matches(stl, "facet normal 0 0 1|facet normal -?[0-9.E-]+ -?[0-9.E-]+ 0\\.[0-9]+").Count);
            Assert.Contains("vertex 1.5 1.5 111", stl);
            Assert.Contains("vertex 2.5 0.5 122", stl);
            Assert.DoesNotContain("-9999", stl);
            Assert.StartsWith("solid dem", stl);
        }
    }
}
