using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MapWinGIS;
using Xunit;

// The forms and the GDAL tool runs are kept on one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelveVio.Tests
{
    /// <summary>
    /// Makes the small grids and files the tests run on, in a fresh folder under the temp folder.
    /// </summary>
    internal static class TestData
    {
        public static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "velvevio_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>
        /// A lon/lat grid (EPSG:4326) whose south-west cell centre is xll,yll; cell (col,row) holds value(col,row).
        /// </summary>
        public static string MakeGrid(string strFile, int nCol, int nRow, double xll, double yll, double cell,
            Func<int, int, double> value, GridDataType dataType = GridDataType.FloatDataType)
        {
            GridHeader header = new GridHeader();
            header.NumberCols = nCol;
            header.NumberRows = nRow;
            header.dX = cell;
            header.dY = cell;
            header.XllCenter = xll;
            header.YllCenter = yll;
            header.NodataValue = -9999;
            header.GeoProjection.ImportFromEPSG(4326);
            Grid grid = new Grid();
            grid.CreateNew(strFile, header, dataType, -9999, true, GridFileType.UseExtension, null);
            for (int r = 0; r < nRow; r++)
                for (int c = 0; c < nCol; c++)
                    grid.set_Value(c, r, value(c, r));
            grid.Save(null, GridFileType.UseExtension, null);
            return strFile;
        }

        public static Grid Open(string strFile)
        {
            Grid grid = new Grid();
            if (!grid.Open(strFile, GridDataType.UnknownDataType, true, GridFileType.UseExtension, null))
                throw new IOException("cannot open " + strFile);
            return grid;
        }

        public static double Value(Grid grid, int col, int row)
        {
            return (double)grid.get_Value(col, row);
        }

        /// <summary>
        /// A form's private control, as the form's own code reaches it.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs a GDAL command-line tool and returns what it printed; a failure throws.
        /// </summary>
        public static string Run(string strTool, string strArgs)
        {
            ProcessStartInfo psi = new ProcessStartInfo(strTool, strArgs);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                string strOut = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(strTool + " " + strArgs + " failed");
                return strOut;
            }
        }
    }
}
