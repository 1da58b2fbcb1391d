/*
 * Exercises cGRID's layout detection, its conversion to a global WGS84 grid and its clipping on
 * rasters made with gdal_create or TestData. The last test drives frmNew's CLIP button end to end,
 * answering its dialogs from a timer.
 */
using System.IO;
using System.Windows.Forms;
using MapWinGIS;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// frmNew's Auto and 1. CLIP: the Lon/Lat type of a file, the conversion to a WGS84 grid, and the clip.
    /// </summary>
    public class AutoClipTests
    {
        [Fact]
        public void CheckOneFileTellsTheLayoutsApart()
        {
            string dir = TestData.NewFolder();
            // normal.tif carries a global 0.1-degree georeference; plain.tif has the same size
            // without one, vertical.tif swaps the two sides, and small.tif matches neither size.
            TestData.Run("gdal_create", "-outsize 3600 1800 -ot Int16 -a_ullr -180 90 180 -90 " + dir + "/normal.tif");
            TestData.Run("gdal_create", "-outsize 3600 1800 -ot Int16 " + dir + "/plain.tif");
            TestData.Run("gdal_create", "-outsize 1800 3600 -ot Int16 " + dir + "/vertical.tif");
            TestData.Run("gdal_create", "-outsize 10 10 -ot Int16 " + dir + "/small.tif");

            string msg = "";
            Assert.Equal(cGRID.LonLatType.normal, cGRID.checkOneFile(dir + "/normal.tif", ref msg));
            // -179.95,-89.95 is the centre of the south-west 0.1-degree cell: -180 + 0.05 and -90
            // + 0.05.
            Assert.Contains("-179.95,-89.95", msg);
            Assert.Equal(cGRID.LonLatType.type_3600_1800, cGRID.checkOneFile(dir + "/plain.tif", ref msg));
            Assert.Equal(cGRID.LonLatType.vertical, cGRID.checkOneFile(dir + "/vertical.tif", ref msg));
            Assert.Equal(cGRID.LonLatType.unknown, cGRID.checkOneFile(dir + "/small.tif", ref msg));
        }

        [Fact]
        public void VerticalGridIsTurnedIntoTheGlobalLayout()
        {
            string dir = TestData.NewFolder();
            string inp = TestData.MakeGrid(dir + "/v.tif", 1800, 3600, 0.5, 0.5, 1, (c, r) => c == 10 && r == 20 ? 5 : 0);

            cGRID.GRID_GPM201708_to_WGS84(inp, dir + "/v84.tif", cGRID.LonLatType.vertical);

            Grid g = TestData.Open(dir + "/v84.tif");
            Assert.Equal(3600, g.Header.NumberCols);
            Assert.Equal(1800, g.Header.NumberRows);
            Assert.Equal(0.1, g.Header.dX, 9);
            Assert.Equal(-179.95, g.Header.XllCenter, 9);
            Assert.Equal(-89.95, g.Header.YllCenter, 9);
            // The grid is turned: input column 10, row 20 lands at output column 20, row 1789 =
            // 1799 - 10. Input rows thus become columns, and input columns count up from the
            // bottom.
            Assert.Equal(5, TestData.Value(g, 20, 1789));
            Assert.Equal(0, TestData.Value(g, 10, 20));
        }

        [Fact]
        public void OneDegreeAndTmpaGridsAreRelabelledWithTheirCellsInPlace()
        {
            string dir = TestData.NewFolder();
            string inp = TestData.MakeGrid(dir + "/h.tif", 3600, 1800, 0.5, 0.5, 1, (c, r) => c == 7 && r == 3 ? 9 : 0);
            cGRID.GRID_GPM201708_to_WGS84(inp, dir + "/h84.tif", cGRID.LonLatType.type_3600_1800);
            Grid g = TestData.Open(dir + "/h84.tif");
            Assert.Equal(0.1, g.Header.dY, 9);
            Assert.Equal(-179.95, g.Header.XllCenter, 9);
            Assert.Equal(-89.95, g.Header.YllCenter, 9);
            Assert.Equal(9, TestData.Value(g, 7, 3));

            string tmpa = TestData.MakeGrid(dir + "/3B42RT.2015.tif", 4, 3, 0.5, 0.5, 1, (c, r) => c * 10 + r);
            cGRID.GRID_TMPA201507_to_WGS84(tmpa, dir + "/t84.tif");
            Grid t = TestData.Open(dir + "/t84.tif");
            Assert.Equal(0.25, t.Header.dX, 9);
            Assert.Equal(-179.875, t.Header.XllCenter, 9);
            Assert.Equal(-59.875, t.Header.YllCenter, 9);
            // TMPA cells also stay in place: 32 = 3 × 10 + 2 sits at column 3, row 2. The centres
            // -179.875 and -59.875 are half a 0.25 cell in from -180 and -60.
            Assert.Equal(32, TestData.Value(t, 3, 2));
        }

        [Fact]
        public void ExtractGridClipsTheKoreaZone()
        {
            string dir = TestData.NewFolder();
            // The input spans 120 to 135 east and 30 to 45 north in 0.1 cells. Each cell holds
            // column % 100 × 100 + row % 100, so its source position can be read back from the
            // clip.
            string inp = TestData.MakeGrid(dir + "/g.tif", 150, 150, 120.05, 30.05, 0.1, (c, r) => (c % 100) * 100 + r % 100);

            Grid clip = cGRID.ExtractGRID(TestData.Open(inp), cGRID.ClipZoneWellKnown.korea, dir + "/clip.tif");

            Assert.Equal(dir + "/clip.tif", clip.Filename);
            Grid g = TestData.Open(dir + "/clip.tif");
            Assert.Equal(81, g.Header.NumberCols);
            Assert.Equal(115, g.Header.NumberRows);
            Assert.Equal(123.35, g.Header.XllCenter, 6);
            Assert.Equal(32.25, g.Header.YllCenter, 6);
            // 3313 is input column 33 (123.35 = 120.05 + 33 × 0.1) and row 13, whose centre 44.95
            // - 1.3 = 43.65 equals the clip's top centre 32.25 + 114 × 0.1. The far corner, 1327,
            // is input column 113, row 127.
            Assert.Equal(3313, TestData.Value(g, 0, 0));
            Assert.Equal(1327, TestData.Value(g, 80, 114));
        }

        [Fact]
        public void ClipButtonConvertsATmpaFileEvenWithTheNormalType()
        {
            string dir = TestData.NewFolder();
            TestData.Run("gdal_create", "-outsize 1440 480 -ot Int16 -burn 7 " + dir + "/3B42RT.2015072003.tif");
            using (frmNew f = new frmNew())
            using (Timer answer = new Timer())
            {
                f.Show();
                TestData.Field<TextBox>(f, "txtInpFolder_Cut").Text = dir;
                TestData.Field<RadioButton>(f, "radioButton1").Checked = true;
                // Picks the file in the open dialog, then closes the closing message.
                answer.Interval = 1000;
                answer.Tick += (s, e) =>
                {
                    // The last open form is taken as the dialog in front; when its focused control
                    // is a ComboBox, it is treated as the file dialog and given the file path.
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (top.ActiveControl is ComboBox)
                        top.ActiveControl.Text = dir + "/3B42RT.2015072003.tif";
                    top.AcceptButton.PerformClick();
                };
                answer.Start();
                TestData.Field<Button>(f, "butCLIP").PerformClick();
                answer.Stop();
            }

            Assert.Single(Directory.GetFiles(Directory.GetDirectories(dir, "WGS84_*")[0]));
            Grid clip = TestData.Open(Directory.GetFiles(Directory.GetDirectories(dir, "Clip_KOREA_*")[0])[0]);
            // 123.375 = -179.875 + 1213 × 0.25 lies on the 0.25-degree TMPA lattice, showing that
            // the file was converted as TMPA with radioButton1 checked.
            Assert.Equal(123.375, clip.Header.XllCenter, 6);
            Assert.Equal(7, TestData.Value(clip, 0, 0));
        }
    }
}
