/*
 * Checks three clsUtils raster conversions on one synthetic grid: reprojection between Proj4
 * strings, resampling to a coarser cell size, and export to ASCII grid. Each test makes its own
 * folder and grid through KoreaGrid, runs the conversion, then reopens the output with
 * TestData.Open and compares header fields or cell values with the source or with figures worked
 * from its extent.
 */
using System.IO;
using HMS.MW4.COMMON;
using MapWinGIS;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// frmNew's 2. UTM, 3. Resample and Make ASC, through clsUtils as the form calls it.
    /// </summary>
    public class ConversionTests
    {
        /// <summary>
        /// Builds an 80 by 110 grid of 0.1 degree cells whose value is column plus row, so any cell
        /// can be checked from its indices.
        /// </summary>
        private static string KoreaGrid(string dir)
        {
            return TestData.MakeGrid(dir + "/k.tif", 80, 110, 123.35, 32.25, 0.1, (c, r) => c + r);
        }

        [Fact]
        public void UtmReprojectsToTheZoneOverTheSamePlace()
        {
            string dir = TestData.NewFolder();
            string inp = KoreaGrid(dir);
            GeoProjection input = new GeoProjectionClass();
            GeoProjection output = new GeoProjectionClass();
            input.ImportFromEPSG(4326);
            output.ImportFromEPSG(32652);

            // EPSG 4326 is geographic WGS 84 and 32652 is UTM zone 52N; both reach the converter
            // as Proj4 text.
            Assert.True(clsUtils.ConvertRasterSRS(inp, dir + "\\utm.tif", input.ExportToProj4(), output.ExportToProj4()));

            string info = TestData.Run("gdalinfo", dir + "/utm.tif");
            Assert.Contains("UTM zone 52N", info);
            Grid g = TestData.Open(dir + "/utm.tif");
            // Zone 52's central meridian is 129E (500 km east); the grid's west edge, 123.3E at 32.2N, lies about
            // 535 km west of it.
            Assert.InRange(g.Header.XllCenter, -60000, 0);
            // Latitude 32.2N lies roughly 3.56 million metres north of the equator.
            Assert.InRange(g.Header.YllCenter, 3500000, 3600000);
            // A missing input must make the call return false rather than throw.
            Assert.False(clsUtils.ConvertRasterSRS(dir + "/missing.tif", dir + "/m.tif", input.ExportToProj4(), output.ExportToProj4()));
        }

        [Fact]
        public void ResamplingGivesCellsOfTheAskedSize()
        {
            string dir = TestData.NewFolder();
            string inp = KoreaGrid(dir);

            clsUtils.ExecuteGridResampling(inp, "average", "0.5", dir + "/res.tif");

            Grid g = TestData.Open(dir + "/res.tif");
            Assert.Equal(0.5, g.Header.dX, 9);
            Assert.Equal(0.5, g.Header.dY, 9);
            // 80 columns of 0.1 degrees span 8 degrees, which at 0.5 gives 16 columns; 110 rows
            // span 11 degrees, giving 22.
            Assert.Equal(16, g.Header.NumberCols);
            Assert.Equal(22, g.Header.NumberRows);
        }

        [Fact]
        public void AscHoldsTheSameValues()
        {
            string dir = TestData.NewFolder();
            string inp = KoreaGrid(dir);

            Assert.True(clsUtils.ConvertRasterToASC(inp, Path.ChangeExtension(inp, "ASC")));

            string text = File.ReadAllText(dir + "/k.ASC");
            Assert.StartsWith("ncols        80", text);
            Grid src = TestData.Open(inp);
            Grid asc = TestData.Open(dir + "/k.ASC");
            Assert.Equal(src.Header.NumberRows, asc.Header.NumberRows);
            Assert.Equal(src.Header.XllCenter, asc.Header.XllCenter, 6);
            Assert.Equal(TestData.Value(src, 5, 7), TestData.Value(asc, 5, 7));
            Assert.Equal(TestData.Value(src, 79, 109), TestData.Value(asc, 79, 109));
        }
    }
}
