/*
 * Checks cGRID's running-total and statistics helpers and cGPM_Common's colour scheme on small 2×2
 * grids built by TestData, each test in a fresh folder.
 */
using MapWinGIS;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// frmNew's 4. Accum: running totals, their statistics and the map colour schemes.
    /// </summary>
    public class AccumTests
    {
        [Fact]
        public void RunningTotalCountsNodataAndNegativeCellsAsZero()
        {
            string dir = TestData.NewFolder();
            double[] a = { 5, -9999, -3, 7 };
            double[] b = { 1, 2, 7, -9999 };
            // The grids are written under backslash paths and read back under slash paths, which
            // relies on Gdal.PathOf turning backslashes into slashes when the grids are saved.
            string fa = TestData.MakeGrid(dir + "\\a.tif", 2, 2, 127.05, 35.05, 0.1, (c, r) => a[r * 2 + c]);
            string fb = TestData.MakeGrid(dir + "\\b.tif", 2, 2, 127.05, 35.05, 0.1, (c, r) => b[r * 2 + c]);

            // An empty first argument starts a new total from fa alone; the second call adds fb to
            // that total.
            Assert.True(cGRID.AddGRID("", fa, dir + "\\acc_a.tif"));
            Assert.True(cGRID.AddGRID(dir + "\\acc_a.tif", fb, dir + "\\acc_b.tif"));

            Grid first = TestData.Open(dir + "/acc_a.tif");
            // Nodata and negative cells count as 0, so a = {5, -9999, -3, 7} gives {5, 0, 0, 7}.
            Assert.Equal(new double[] { 5, 0, 0, 7 }, new[] { TestData.Value(first, 0, 0), TestData.Value(first, 1, 0), TestData.Value(first, 0, 1), TestData.Value(first, 1, 1) });
            Grid total = TestData.Open(dir + "/acc_b.tif");
            // Adding b = {1, 2, 7, -9999} cell by cell gives 5+1=6, 0+2=2, 0+7=7 and 7+0=7.
            Assert.Equal(new double[] { 6, 2, 7, 7 }, new[] { TestData.Value(total, 0, 0), TestData.Value(total, 1, 0), TestData.Value(total, 0, 1), TestData.Value(total, 1, 1) });
            Assert.Equal(127.05, total.Header.XllCenter, 9);
        }

        [Fact]
        public void StatisticsLeaveNodataOut()
        {
            string dir = TestData.NewFolder();
            double[] a = { 5, -9999, -3, 7 };
            string fa = TestData.MakeGrid(dir + "/a.tif", 2, 2, 127.05, 35.05, 0.1, (c, r) => a[r * 2 + c]);

            double max, avg;
            cGRID.Get_Stat_from_MapWinGIS_Grid(fa, true, out max, out avg);
            Assert.Equal(7, max);
            // With the flag true, the average leaves out only nodata: (5 - 3 + 7) / 3 = 3, so the
            // negative cell still counts.
            Assert.Equal(3, avg, 9);
            cGRID.Get_Stat_from_MapWinGIS_Grid(fa, false, out max, out avg);
            Assert.Equal(0, avg);
        }

        [Fact]
        public void ColourSchemeHasAClassPerStepBetweenTheNoRainAndTopBreaks()
        {
            GridColorScheme gcs = cGPM_Common.makeGCS(5, 10);

            Assert.Equal(7, gcs.NumBreaks);
            Assert.Equal(-1, gcs.get_Break(0).LowValue);
            Assert.Equal(0, gcs.get_Break(0).HighValue);
            Assert.Equal(100, gcs.get_Break(2).LowValue);
            Assert.Equal(200, gcs.get_Break(2).HighValue);
            // Break bounds are ten times the numbers in the caption, so the 100 to 200 break reads
            // 10 < x ≤ 20.
            Assert.Equal("10 < x ≤ 20", gcs.get_Break(2).Caption);
            Assert.Equal(500, gcs.get_Break(6).LowValue);
            Assert.Equal(10004 * 100, gcs.get_Break(6).HighValue);
        }
    }
}
