/*
 * Builds frmMain, then opens frmNew and frmOld as its buttons do, after storing a known input
 * folder in the user settings. It checks that frmNew fills its lists and text boxes from its
 * defaults and from those settings.
 */
using System.Windows.Forms;
using VelveVio.Properties;
using WindowsFormsApplication1;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// The start: frmMain's two windows, as its buttons create them.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void BothWindowsOpenAndTheNewOneLoadsItsListsAndSavedPaths()
        {
            string dir = TestData.NewFolder();
            Settings.Default.path1 = dir;
            Settings.Default.path_point = "";
            // Saved and then reloaded so the forms read the persisted values.
            Settings.Default.Save();
            Settings.Default.Reload();
            try
            {
                using (frmMain main = new frmMain())
                using (frmNew f = new frmNew())
                {
                    f.Show();
                    Assert.Equal(5, TestData.Field<ComboBox>(f, "cmbZone").Items.Count);
                    Assert.Equal(7, TestData.Field<ComboBox>(f, "cmbUTM").Items.Count);
                    Assert.Equal(12, TestData.Field<ComboBox>(f, "cmbResamplingMethod").Items.Count);
                    Assert.Equal(50000m, TestData.Field<NumericUpDown>(f, "numericUpDown1").Value);
                    Assert.Equal(dir, TestData.Field<TextBox>(f, "txtInpFolder_Cut").Text);
                    // With path_point empty, the box shows this fixed shapefile path instead.
                    Assert.Equal("C:\\tmp\\GPM\\point\\test_point201601.shp", TestData.Field<TextBox>(f, "txtPointSHP").Text);
                    f.Close();
                }
                using (frmOld old = new frmOld())
                {
                    old.Show();
                    old.Close();
                }
            }
            finally
            {
                // Clears the folder again even when an assertion fails, so the temporary path does
                // not stay in the saved settings.
                Settings.Default.path1 = "";
                Settings.Default.Save();
            }
        }
    }
}
