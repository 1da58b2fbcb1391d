/*
 * Drives cGRID's sampling of grid values at shapefile points into a CSV, and its per-cell
 * expression evaluation, each on a tiny hand-built grid where every expected number can be traced
 * by hand.
 */
using System;
using System.IO;
using MapWinGIS;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// frmNew's Make CSV and Function.
    /// </summary>
    public class CsvFunctionTests
    {
        [Fact]
        public void CsvRowHoldsTheValuesUnderThePointsInShapeOrder()
        {
            string dir = TestData.NewFolder();
            string grid = TestData.MakeGrid(dir + "/r.tif", 3, 2, 127.05, 35.05, 0.1, (c, r) => r == 0 && c == 2 ? -9999 : 10 * r + c);
            File.WriteAllText(dir + "/p.csv", "ID,X,Y\n7,127.25,35.15\n8,127.05,35.05\n9,127.15,35.05\n");
            TestData.Run("ogr2ogr", "-f \"ESRI Shapefile\" -oo X_POSSIBLE_NAMES=X -oo Y_POSSIBLE_NAMES=Y " + dir + "/p.shp " + dir + "/p.csv");
            string csv = dir + "\\p.CSV";
            File.WriteAllText(csv, "filename,7,8,9");

            Assert.True(cGRID.GetValuefromGRID_and_PointShp(grid, dir + "\\p.shp", csv));

            // Cell value is 10 times row plus column, rows counted from the top. Point 7 falls on
            // the top-right nodata cell and is written as 0. Points 8 and 9 fall on bottom-row
            // cells holding 10 and 11. The values follow the header's ID order, on a new line
            // under the existing header.
            Assert.Equal("filename,7,8,9" + Environment.NewLine + grid + ",0,10,11", File.ReadAllText(csv));
        }

        [Fact]
        public void FunctionIsAppliedToEveryCellIntoTifOrAsc()
        {
            string dir = TestData.NewFolder();
            string grid = TestData.MakeGrid(dir + "/f.tif", 2, 2, 127.05, 35.05, 0.1, (c, r) => r == 1 && c == 1 ? -9999 : c + 3 * r);

            Assert.True(cGRID.CalcGRID(grid, dir + "/f2.tif", "x*2+1"));
            Assert.True(cGRID.CalcGRID(grid, dir + "/f2.ASC", "x*2+1"));

            foreach (string output in new[] { "/f2.tif", "/f2.ASC" })
            {
                Grid g = TestData.Open(dir + output);
                Assert.Equal(1, TestData.Value(g, 0, 0));
                Assert.Equal(3, TestData.Value(g, 1, 0));
                Assert.Equal(7, TestData.Value(g, 0, 1));
                // Cell (1,1) is nodata yet comes out as 1, the result of x*2+1 with x read as 0.
                Assert.Equal(1, TestData.Value(g, 1, 1));
            }
            // Only .tif and .ASC outputs are accepted; another extension throws.
            Assert.Throws<Exception>(() => cGRID.CalcGRID(grid, dir + "/f2.img", "x*2+1"));
        }
    }
}
