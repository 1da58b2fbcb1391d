/*
 * Runs each input raster through a clip, reproject, resample pipeline, with an optional running
 * accumulation and optional ASCII exports. The constructor creates a timestamped working folder
 * with six numbered subfolders, one per stage output. ConvertFile_Batch writes every stage's file
 * into those folders, named after the input file. Calls share state: the last accumulation path
 * carries from one call to the next, so each accumulated file adds its resampled grid to the
 * previous sum. The max and average of the latest grids stay readable through the properties, so
 * input order decides how the sum builds.
 */
using System;
using System.IO;
using HMS.MW4.COMMON;
using MapWinGIS;
using VelveVio;

namespace HMS_SRA
{
    public class cGPMBatch
    {
        //settings
        private int m_intEPSGTarget;
        /// <summary>
        /// Turned into a GDAL method string for resampling and also used in folder 3's name.
        /// </summary>
        private cGRID.ResamplingMethod m_rm;
        /// <summary>
        /// Target cell size, passed to the resampler as text.
        /// </summary>
        private int m_intCellsize;
        private cGRID.ClipZoneWellKnown m_myZone;
        /// <summary>
        /// When true, ASCII copies go to folder 4 and, for accumulated files, folder 6.
        /// </summary>
        private bool m_bProcess4asc;
        /// <summary>
        /// Forwarded unchanged to every Get_Stat_from_MapWinGIS_Grid call.
        /// </summary>
        private bool m_bCalcSumAVG;

        //Working Folder
        private string m_strFolder1, m_strFolder2, m_strFolder3, m_strFolder4, m_strFolder5, m_strFolder6;

        //Data
        private string m_strFilenameResam_Last;
        /// <summary>
        /// Base input for the next AddGRID call; it stays null until the first accumulated file.
        /// </summary>
        private string m_strFileNameACCum_Last;
        /// <summary>
        /// Stats are overwritten on each call; the accumulation values change only when
        /// bAccumThisFile is true.
        /// </summary>
        private double m_RainGRID_MAX, m_AccumGRID_MAX;
        private double m_RainGRID_AVG, m_AccumGRID_AVG;

        public string FilenameResam_Last
        {
            get { return m_strFilenameResam_Last; }
        }
        public string FileNameACCum_Last
        {
            get { return m_strFileNameACCum_Last; }
        }
        public double RainGRID_MAX
        {
            get { return m_RainGRID_MAX; }
        }
        public double AccumGRID_MAX
        {
            get { return m_AccumGRID_MAX; }
        }
        public double RainGRID_AVG
        {
            get { return m_RainGRID_AVG; }
        }
        public double AccumGRID_AVG
        {
            get { return m_AccumGRID_AVG; }
        }




        public cGPMBatch
            (
            string strFolder,
            int intEPSGTarget, cGRID.ResamplingMethod rm, int intCellsize, cGRID.ClipZoneWellKnown myZone, bool bProcess4asc, bool bCalcSumAVG,
            bool bProcess5Accum
            )
        {
            // The timestamp is only minute-resolution, so two batches started in the same minute
            // under one folder share the same working folders.
            string strFolderOutputWork = strFolder + "\\" + DateTime.Now.ToString("yyMMdd_HHmm");

            m_strFolder1 = strFolderOutputWork + "\\1_clip_" + myZone.ToString();
            m_strFolder2 = strFolderOutputWork + "\\2_utm_" + intEPSGTarget.ToString();
            m_strFolder3 = strFolderOutputWork + "\\3_resamp_" + rm.ToString();
            m_strFolder4 = strFolderOutputWork + "\\4_asc";
            m_strFolder5 = strFolderOutputWork + "\\5_acc";
            m_strFolder6 = strFolderOutputWork + "\\6_acc_asc";

            // CreateDirectory also creates missing parents, so the first call creates the
            // timestamped folder too.
            if (!Directory.Exists(m_strFolder1)) { Directory.CreateDirectory(m_strFolder1); }
            if (!Directory.Exists(m_strFolder2)) { Directory.CreateDirectory(m_strFolder2); }
            if (!Directory.Exists(m_strFolder3)) { Directory.CreateDirectory(m_strFolder3); }
            if (!Directory.Exists(m_strFolder4)) { Directory.CreateDirectory(m_strFolder4); }
            if (!Directory.Exists(m_strFolder5)) { Directory.CreateDirectory(m_strFolder5); }
            if (!Directory.Exists(m_strFolder6)) { Directory.CreateDirectory(m_strFolder6); }

            this.m_intEPSGTarget = intEPSGTarget;
            this.m_rm = rm;
            this.m_intCellsize = intCellsize;
            this.m_myZone = myZone;
            this.m_bCalcSumAVG = bCalcSumAVG;
            this.m_bProcess4asc = bProcess4asc;

        }
        /// <summary>
        /// Files not marked for accumulation are skipped by the sum, but the chain through
        /// m_strFileNameACCum_Last continues to the next marked file.
        /// </summary>
        public void ConvertFile_Batch(string strFilenameOrigin, bool bAccumThisFile)
        {
            //set temp file names
            string strFilenameClip = m_strFolder1 + "\\" + Path.GetFileNameWithoutExtension(strFilenameOrigin) + "_clip.tif";
            // For example, input rain.tif gives rain_clip.tif, rain_utm.tif, rain_resamp.tif,
            // rain.asc, rain_accum.tif and rain_accum.asc in folders 1 to 6.
            string strFilenameUTM = m_strFolder2 + "\\" + Path.GetFileNameWithoutExtension(strFilenameOrigin) + "_utm.tif";
            string strFilenameResam = m_strFolder3 + "\\" + Path.GetFileNameWithoutExtension(strFilenameOrigin) + "_resamp.tif";
            string strFilenameAsc = m_strFolder4 + "\\" + Path.GetFileNameWithoutExtension(strFilenameOrigin) + ".asc";
            string strFilenameAccum = m_strFolder5 + "\\" + Path.GetFileNameWithoutExtension(strFilenameOrigin) + "_accum.tif";
            string strFilenameAccumASC = m_strFolder6 + "\\" + Path.GetFileNameWithoutExtension(strFilenameOrigin) + "_accum.asc";

            //Step 1 : Clip
            Grid pRGrid1 = new Grid();
            pRGrid1.Open(strFilenameOrigin, GridDataType.UnknownDataType, true, GridFileType.UseExtension, null);

            //this line, make file in another directory
            Grid pRGIS_ExtractedCENTRAL = cGRID.ExtractGRID(pRGrid1, m_myZone, strFilenameClip);
            // The input is released once clipped; the clipped grid stays open until reprojection
            // has used its Filename.
            pRGrid1.Close();

            //Step2 - reprojection and resampling
            GeoProjection proj1 = new GeoProjection();
            GeoProjection proj2 = new GeoProjection();
            // The input is always assumed to be EPSG:4326, and both projections go to
            // ConvertRasterSRS as Proj4 strings.
            proj1.ImportFromEPSG(4326);
            proj2.ImportFromEPSG(m_intEPSGTarget);
            string proj4_1 = proj1.ExportToProj4();
            string proj4_2 = proj2.ExportToProj4();            
            clsUtils.ConvertRasterSRS(pRGIS_ExtractedCENTRAL.Filename, strFilenameUTM, proj4_1, proj4_2);
            pRGIS_ExtractedCENTRAL.Close();
            string strRes_Method = cGRID.getGdalMethodString(m_rm);
            clsUtils.ExecuteGridResampling(strFilenameUTM, strRes_Method, m_intCellsize.ToString(), strFilenameResam);
            // Set only after resampling returns, so an exception leaves the previous file's name
            // in place.
            m_strFilenameResam_Last = strFilenameResam;

            //grid stat
            double dMax, dAVG;
            // Rain stats always come from the resampled grid, not the clipped or reprojected ones.
            cGRID.Get_Stat_from_MapWinGIS_Grid(strFilenameResam, m_bCalcSumAVG, out dMax, out dAVG);
            m_RainGRID_MAX = dMax;
            m_RainGRID_AVG = dAVG;

            //check
            if (bAccumThisFile == true)
            {
                double dMax_acc, dAVG_acc;
                // Pauses 100 ms before the accumulation step reads the resampled file.
                System.Threading.Thread.Sleep(100);
                //accum
                cGRID.AddGRID(m_strFileNameACCum_Last, strFilenameResam, strFilenameAccum);
                // The new sum becomes the base that the next accumulated file is added to.
                m_strFileNameACCum_Last = strFilenameAccum;

                cGRID.Get_Stat_from_MapWinGIS_Grid(strFilenameAccum, m_bCalcSumAVG, out dMax_acc, out dAVG_acc);
                m_AccumGRID_MAX = dMax_acc;
                m_AccumGRID_AVG = dAVG_acc;
            }

            //to ASC
            if (m_bProcess4asc == true)
            {
                clsUtils.ConvertRasterToASC(strFilenameResam, strFilenameAsc);
            }

            //acc, ascii
            if ((m_bProcess4asc == true) & (bAccumThisFile == true))
            {
                // A non-short-circuit & on two bools still requires both to be true.
                clsUtils.ConvertRasterToASC(strFilenameAccum, strFilenameAccumASC);
            }
        }
    }
}
