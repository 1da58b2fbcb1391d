using System;
using System.Diagnostics;
using System.IO;

namespace HMS.MW4.COMMON
{
    /// <summary>
    /// Logging and the raster conversions that run through the GDAL tools (gdalwarp, gdal_translate).
    /// </summary>
    public static class clsUtils
    {
        /// <summary>
        /// Appends one time-stamped line to log.txt beside the program.
        /// </summary>
        public static void logMSG(string strMSG)
        {
            string strLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");
            File.AppendAllText(strLog, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "," + strMSG + Environment.NewLine);
        }

        /// <summary>
        /// Reprojects a raster between two Proj4 definitions. False when gdalwarp fails or writes nothing.
        /// </summary>
        public static bool ConvertRasterSRS(string strSrcFile, string strDstFile, string strSrcProj4, string strDstProj4)
        {
            return RunGdal("gdalwarp", "-overwrite -s_srs " + Quote(strSrcProj4) + " -t_srs " + Quote(strDstProj4), strSrcFile, strDstFile);
        }

        /// <summary>
        /// Resamples to square cells of strCellsize with a GDAL method name (near, bilinear, ... q3).
        /// </summary>
        public static bool ExecuteGridResampling(string strSrcFile, string strMethod, string strCellsize, string strDstFile)
        {
            return RunGdal("gdalwarp", "-overwrite -r " + strMethod + " -tr " + strCellsize + " " + strCellsize, strSrcFile, strDstFile);
        }

        /// <summary>
        /// Writes the raster as an ESRI ASCII grid, replacing a file of that name.
        /// </summary>
        public static bool ConvertRasterToASC(string strSrcFile, string strDstFile)
        {
            return RunGdal("gdal_translate", "-of AAIGrid", strSrcFile, strDstFile);
        }

        private static bool RunGdal(string strTool, string strOptions, string strSrcFile, string strDstFile)
        {
            string strDst = strDstFile.Replace('\\', '/');
            ProcessStartInfo psi = new ProcessStartInfo(strTool,
                "-q " + strOptions + " " + Quote(strSrcFile.Replace('\\', '/')) + " " + Quote(strDst));
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.CreateNoWindow = true;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    string strErr = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (strErr != "")
                        logMSG(strTool + " : " + strErr.Trim());
                    return p.ExitCode == 0 && File.Exists(strDst);
                }
            }
            catch (Exception ex)
            {
                logMSG(strTool + " : " + ex.Message);
                return false;
            }
        }

        private static string Quote(string strArg)
        {
            return "\"" + strArg + "\"";
        }
    }
}
