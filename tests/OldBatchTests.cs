/*
 * Feeds two GPM-style grids one after the other to a single cGPMBatch, as the older form does for
 * files in time order. It checks that every stage folder gets one output per file. It also checks
 * that the batch keeps figures for the last resampled grid and for the running accumulation.
 */
using System.IO;
using HMS_SRA;
using Xunit;

namespace VelveVio.Tests
{
    /// <summary>
    /// The old method: frmOld's one cGPMBatch over files in time order.
    /// </summary>
    public class OldBatchTests
    {
        [Fact]
        public void TwoFilesComeOutInEveryFolderWithTheirFigures()
        {
            string dir = TestData.NewFolder();
            string f1 = TestData.MakeGrid(dir + "/gpm_01.tif", 150, 150, 120.05, 30.05, 0.1, (c, r) => 10, MapWinGIS.GridDataType.ShortDataType);
            string f2 = TestData.MakeGrid(dir + "/gpm_02.tif", 150, 150, 120.05, 30.05, 0.1, (c, r) => 20, MapWinGIS.GridDataType.ShortDataType);
            string work = dir + "/work";

            cGPMBatch oBatch = new cGPMBatch(work, 32652, cGRID.ResamplingMethod.bilinear, 50000, cGRID.ClipZoneWellKnown.korea, true, true, true);
            oBatch.ConvertFile_Batch(f1, true);
            oBatch.ConvertFile_Batch(f2, true);

            // Assumes the batch made exactly one run folder under the work folder.
            string run = Directory.GetDirectories(work)[0];
            foreach (string folder in new[] { "1_clip_korea", "2_utm_32652", "3_resamp_bilinear", "5_acc" })
                Assert.Equal(2, Directory.GetFiles(Path.Combine(run, folder), "*.tif").Length);
            foreach (string folder in new[] { "4_asc", "6_acc_asc" })
                Assert.Equal(2, Directory.GetFiles(Path.Combine(run, folder), "*.asc").Length);

            double max, avg;
            // Only each call's average is compared with the batch's stored average; the maxima are
            // checked against fixed figures instead.
            cGRID.Get_Stat_from_MapWinGIS_Grid(oBatch.FilenameResam_Last, true, out max, out avg);
            Assert.EndsWith("gpm_02_resamp.tif", oBatch.FilenameResam_Last);
            Assert.Equal(20, oBatch.RainGRID_MAX);
            Assert.Equal(avg, oBatch.RainGRID_AVG);
            cGRID.Get_Stat_from_MapWinGIS_Grid(oBatch.FileNameACCum_Last, true, out max, out avg);
            Assert.EndsWith("gpm_02_accum.tif", oBatch.FileNameACCum_Last);
            // The accumulation sums the two constant grids, 10 plus 20, giving 30.
            Assert.Equal(30, oBatch.AccumGRID_MAX);
            Assert.Equal(avg, oBatch.AccumGRID_AVG);
        }
    }
}
