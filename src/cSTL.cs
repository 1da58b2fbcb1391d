using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace VelveVio
{
    /// <summary>
    /// Writes a DEM grid as an ASCII STL surface.
    /// </summary>
    public class cSTL
    {
        /// <summary>
        /// Each square of four neighbouring cells without nodata gives two facets. Vertices are the cell centres,
        /// with the cell value as height.
        /// </summary>
        public void MakeSTL(string strDEMfile, string strSTLfile)
        {
            MapWinGIS.Grid oGrid = new MapWinGIS.Grid();
            oGrid.Open(strDEMfile, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);

            int nRow = oGrid.Header.NumberRows;
            int nCol = oGrid.Header.NumberCols;
            object nodataValue = oGrid.Header.NodataValue;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("solid " + Path.GetFileNameWithoutExtension(strDEMfile));
            for (int r = 0; r < nRow - 1; r++)
            {
                for (int c = 0; c < nCol - 1; c++)
                {
                    double[] nw = Vertex(oGrid, c, r, nodataValue);
                    double[] ne = Vertex(oGrid, c + 1, r, nodataValue);
                    double[] sw = Vertex(oGrid, c, r + 1, nodataValue);
                    double[] se = Vertex(oGrid, c + 1, r + 1, nodataValue);
                    if (nw == null || ne == null || sw == null || se == null)
                        continue;
                    // Counter-clockwise seen from above, so the normals point up.
                    AppendFacet(sb, nw, sw, se);
                    AppendFacet(sb, nw, se, ne);
                }
            }
            sb.AppendLine("endsolid " + Path.GetFileNameWithoutExtension(strDEMfile));
            oGrid.Close();
            // Slashes, as for the grid read above: Mono does not map backslashes in a path with a drive letter.
            File.WriteAllText(strSTLfile.Replace('\\', '/'), sb.ToString());
        }

        private static double[] Vertex(MapWinGIS.Grid oGrid, int c, int r, object nodataValue)
        {
            object numberObj = oGrid.get_Value(c, r);
            if (Object.Equals(numberObj, nodataValue))
                return null;
            double x, y;
            oGrid.CellToProj(c, r, out x, out y);
            return new double[] { x, y, (double)numberObj };
        }

        private static void AppendFacet(StringBuilder sb, double[] a, double[] b, double[] c)
        {
            double ux = b[0] - a[0], uy = b[1] - a[1], uz = b[2] - a[2];
            double vx = c[0] - a[0], vy = c[1] - a[1], vz = c[2] - a[2];
            double nx = uy * vz - uz * vy, ny = uz * vx - ux * vz, nz = ux * vy - uy * vx;
            double len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
            if (len > 0)
            {
                nx /= len; ny /= len; nz /= len;
            }
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "  facet normal {0} {1} {2}", nx, ny, nz));
            sb.AppendLine("    outer loop");
            foreach (double[] v in new[] { a, b, c })
                sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "      vertex {0} {1} {2}", v[0], v[1], v[2]));
            sb.AppendLine("    endloop");
            sb.AppendLine("  endfacet");
        }
    }
}
