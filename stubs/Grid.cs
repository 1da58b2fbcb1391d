// Replacement for MapWinGIS's Grid and GridHeader (a Windows COM library). The whole raster is held in memory;
// files are read and written through Debian's GDAL library. Row 0 is the northern row.
using System;
using System.IO;

namespace MapWinGIS
{
    public enum GridDataType
    {
        ShortDataType,
        FloatDataType,
        DoubleDataType,
        UnknownDataType,
    }

    public enum GridFileType
    {
        Ascii,
        GeoTiff,
        UseExtension,
    }

    public class GridHeader
    {
        private double m_dblNodata = -9999;

        public int NumberCols { get; set; }
        public int NumberRows { get; set; }
        public double dX { get; set; }
        public double dY { get; set; }
        /// <summary>
        /// Centre of the south-west cell.
        /// </summary>
        public double XllCenter { get; set; }
        public double YllCenter { get; set; }
        public GeoProjection GeoProjection { get; set; }

        /// <summary>
        /// Kept as a double whatever number is given, so it always boxes as a double.
        /// </summary>
        public object NodataValue
        {
            get { return m_dblNodata; }
            set { m_dblNodata = Convert.ToDouble(value); }
        }

        public GridHeader()
        {
            GeoProjection = new GeoProjection();
        }

        public void CopyFrom(GridHeader pVal)
        {
            NumberCols = pVal.NumberCols;
            NumberRows = pVal.NumberRows;
            dX = pVal.dX;
            dY = pVal.dY;
            XllCenter = pVal.XllCenter;
            YllCenter = pVal.YllCenter;
            NodataValue = pVal.NodataValue;
            GeoProjection = pVal.GeoProjection;
        }
    }

    public class Grid
    {
        private GridHeader m_header = new GridHeader();
        private double[] m_values = new double[0];
        private int m_intGdalType = Gdal.GDT_Float64;

        public string Filename { get; private set; }

        public GridHeader Header
        {
            get { return m_header; }
        }

        /// <summary>
        /// DataType, InRam, FileType and cBack are ignored in this stub, unlike MapWinGIS. Band 1
        /// is read as doubles, and the file's own cell type is kept so that Save writes the data
        /// back in that type.
        /// </summary>
        public bool Open(string Filename, GridDataType DataType, bool InRam, GridFileType FileType, object cBack)
        {
            IntPtr ds = Gdal.OpenRaster(Filename);
            if (ds == IntPtr.Zero)
                return false;
            try
            {
                int nCol = Gdal.GDALGetRasterXSize(ds);
                int nRow = Gdal.GDALGetRasterYSize(ds);
                double[] gt = new double[6];
                // A raster without geo-reference is read as cells of 1 with its south-west corner at 0,0.
                if (Gdal.GDALGetGeoTransform(ds, gt) != 0)
                    gt = new double[] { 0, 1, 0, nRow, 0, -1 };
                IntPtr band = Gdal.GDALGetRasterBand(ds, 1);
                double[] values = new double[nCol * nRow];
                if (Gdal.GDALRasterIO(band, Gdal.GF_Read, 0, 0, nCol, nRow, values, nCol, nRow, Gdal.GDT_Float64, 0, 0) != 0)
                    return false;

                GridHeader header = new GridHeader();
                header.NumberCols = nCol;
                header.NumberRows = nRow;
                header.dX = gt[1];
                header.dY = -gt[5];
                header.XllCenter = gt[0] + gt[1] / 2;
                header.YllCenter = gt[3] + gt[5] * nRow - gt[5] / 2;
                int hasNodata;
                double dblNodata = Gdal.GDALGetRasterNoDataValue(band, out hasNodata);
                if (hasNodata != 0)
                    header.NodataValue = dblNodata;
                header.GeoProjection = new GeoProjection(Gdal.Text(Gdal.GDALGetProjectionRef(ds)));

                m_header = header;
                m_values = values;
                m_intGdalType = Gdal.GDALGetRasterDataType(band);
                this.Filename = Filename;
                return true;
            }
            finally
            {
                Gdal.GDALClose(ds);
            }
        }

        /// <summary>
        /// Makes a grid of the header's size with every cell set to InitialValue. Nothing is written until Save.
        /// </summary>
        public bool CreateNew(string Filename, GridHeader Header, GridDataType DataType, object InitialValue, bool InRam, GridFileType FileType, object cBack)
        {
            // InRam, FileType and cBack are ignored in this stub; DataType only picks the cell
            // type that Save will write.
            m_header = new GridHeader();
            m_header.CopyFrom(Header);
            m_values = new double[Header.NumberCols * Header.NumberRows];
            double dblInitial = Convert.ToDouble(InitialValue);
            for (int i = 0; i < m_values.Length; i++)
                m_values[i] = dblInitial;
            m_intGdalType = GdalTypeOf(DataType);
            this.Filename = Filename;
            return true;
        }

        /// <summary>
        /// Writes the grid, its header and projection. A null name saves to the grid's own file.
        /// </summary>
        public bool Save(string Filename, GridFileType FileType, object cBack)
        {
            string strFile = Filename ?? this.Filename;
            // In this stub, any extension other than .asc is written as GeoTIFF, whereas MapWinGIS
            // chooses among its other grid formats by extension.
            if (FileType == GridFileType.UseExtension)
                FileType = Path.GetExtension(Gdal.PathOf(strFile)).ToLower() == ".asc" ? GridFileType.Ascii : GridFileType.GeoTiff;

            int nCol = m_header.NumberCols;
            int nRow = m_header.NumberRows;
            IntPtr mem = Gdal.GDALCreate(Gdal.GDALGetDriverByName("MEM"), "", nCol, nRow, 1, m_intGdalType, IntPtr.Zero);
            try
            {
                double[] gt = { m_header.XllCenter - m_header.dX / 2, m_header.dX, 0,
                                m_header.YllCenter - m_header.dY / 2 + m_header.dY * nRow, 0, -m_header.dY };
                Gdal.GDALSetGeoTransform(mem, gt);
                string strWkt = m_header.GeoProjection == null ? "" : m_header.GeoProjection.Wkt;
                if (strWkt != "")
                    Gdal.GDALSetProjection(mem, strWkt);
                IntPtr band = Gdal.GDALGetRasterBand(mem, 1);
                Gdal.GDALSetRasterNoDataValue(band, (double)m_header.NodataValue);
                Gdal.GDALRasterIO(band, Gdal.GF_Write, 0, 0, nCol, nRow, m_values, nCol, nRow, Gdal.GDT_Float64, 0, 0);

                string strDriver = FileType == GridFileType.Ascii ? "AAIGrid" : "GTiff";
                IntPtr output = Gdal.GDALCreateCopy(Gdal.GDALGetDriverByName(strDriver), Gdal.PathOf(strFile), mem, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                if (output == IntPtr.Zero)
                    return false;
                Gdal.GDALClose(output);
                this.Filename = strFile;
                return true;
            }
            finally
            {
                Gdal.GDALClose(mem);
            }
        }

        /// <summary>
        /// Lets go of the cells held in memory; the grid is empty until it is opened or created again.
        /// </summary>
        public bool Close()
        {
            m_header = new GridHeader();
            m_values = new double[0];
            return true;
        }

        /// <summary>
        /// A cell outside the grid reads as the nodata value.
        /// </summary>
        public object get_Value(int Column, int Row)
        {
            if (!Inside(Column, Row))
                return m_header.NodataValue;
            return m_values[Row * m_header.NumberCols + Column];
        }

        /// <summary>
        /// A cell outside the grid is ignored.
        /// </summary>
        public void set_Value(int Column, int Row, object pVal)
        {
            if (Inside(Column, Row))
                m_values[Row * m_header.NumberCols + Column] = Convert.ToDouble(pVal);
        }

        public void ProjToCell(double x, double y, out int Column, out int Row)
        {
            double dblTop = m_header.YllCenter + m_header.dY * (m_header.NumberRows - 0.5);
            Column = (int)Math.Floor((x - (m_header.XllCenter - m_header.dX / 2)) / m_header.dX);
            Row = (int)Math.Floor((dblTop - y) / m_header.dY);
        }

        public void CellToProj(int Column, int Row, out double x, out double y)
        {
            x = m_header.XllCenter + Column * m_header.dX;
            y = m_header.YllCenter + (m_header.NumberRows - 1 - Row) * m_header.dY;
        }

        private bool Inside(int Column, int Row)
        {
            return Column >= 0 && Row >= 0 && Column < m_header.NumberCols && Row < m_header.NumberRows;
        }

        private static int GdalTypeOf(GridDataType DataType)
        {
            switch (DataType)
            {
                case GridDataType.ShortDataType: return Gdal.GDT_Int16;
                case GridDataType.FloatDataType: return Gdal.GDT_Float32;
                default: return Gdal.GDT_Float64;
            }
        }
    }

    public class GridClass : Grid
    {
    }
}
