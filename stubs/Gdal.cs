// Replacement for MapWinGIS (a Windows COM library): the calls into Debian's GDAL library (libgdal32) that the
// replacement classes in this folder use.
using System;
using System.Runtime.InteropServices;

namespace MapWinGIS
{
    internal static class Gdal
    {
        private const string Lib = "libgdal.so.32";

        public const int GDT_Int16 = 3;
        public const int GDT_Float32 = 6;
        public const int GDT_Float64 = 7;
        public const int GF_Read = 0;
        public const int GF_Write = 1;
        private const uint GDAL_OF_VECTOR = 0x04;

        static Gdal()
        {
            GDALAllRegister();
        }

        /// <summary>
        /// The project builds paths with backslashes; GDAL on this system only knows slashes.
        /// </summary>
        public static string PathOf(string strFile)
        {
            return strFile.Replace('\\', '/');
        }

        public static IntPtr OpenRaster(string strFile)
        {
            // Access 0 is GDAL's read-only mode. A file GDAL cannot open gives IntPtr.Zero, which
            // Grid.Open turns into a false result.
            return GDALOpen(PathOf(strFile), 0);
        }

        public static IntPtr OpenVector(string strFile)
        {
            return GDALOpenEx(PathOf(strFile), GDAL_OF_VECTOR, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Copies a string that GDAL returns and keeps, without freeing it.
        /// </summary>
        public static string Text(IntPtr p)
        {
            if (p == IntPtr.Zero) return "";
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0) n++;
            byte[] bytes = new byte[n];
            Marshal.Copy(p, bytes, 0, n);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Copies a string that GDAL hands over to the caller, then frees it.
        /// </summary>
        public static string TakeText(IntPtr p)
        {
            string s = Text(p);
            if (p != IntPtr.Zero) VSIFree(p);
            return s;
        }

        [DllImport(Lib)] private static extern void GDALAllRegister();
        [DllImport(Lib)] private static extern IntPtr GDALOpen(string pszFilename, int eAccess);
        [DllImport(Lib)] private static extern IntPtr GDALOpenEx(string pszFilename, uint nOpenFlags, IntPtr drivers, IntPtr options, IntPtr siblings);
        [DllImport(Lib)] public static extern void GDALClose(IntPtr hDS);
        [DllImport(Lib)] public static extern int GDALGetRasterXSize(IntPtr hDS);
        [DllImport(Lib)] public static extern int GDALGetRasterYSize(IntPtr hDS);
        [DllImport(Lib)] public static extern int GDALGetGeoTransform(IntPtr hDS, double[] padfTransform);
        [DllImport(Lib)] public static extern int GDALSetGeoTransform(IntPtr hDS, double[] padfTransform);
        [DllImport(Lib)] public static extern IntPtr GDALGetProjectionRef(IntPtr hDS);
        [DllImport(Lib)] public static extern int GDALSetProjection(IntPtr hDS, string pszProjection);
        [DllImport(Lib)] public static extern IntPtr GDALGetRasterBand(IntPtr hDS, int nBandId);
        [DllImport(Lib)] public static extern int GDALGetRasterDataType(IntPtr hBand);
        [DllImport(Lib)] public static extern double GDALGetRasterNoDataValue(IntPtr hBand, out int pbSuccess);
        [DllImport(Lib)] public static extern int GDALSetRasterNoDataValue(IntPtr hBand, double dfValue);
        [DllImport(Lib)] public static extern int GDALRasterIO(IntPtr hBand, int eRWFlag, int nXOff, int nYOff, int nXSize, int nYSize,
            double[] pData, int nBufXSize, int nBufYSize, int eBufType, int nPixelSpace, int nLineSpace);
        [DllImport(Lib)] public static extern IntPtr GDALGetDriverByName(string pszName);
        [DllImport(Lib)] public static extern IntPtr GDALCreate(IntPtr hDriver, string pszFilename, int nXSize, int nYSize, int nBands, int eType, IntPtr papszOptions);
        [DllImport(Lib)] public static extern IntPtr GDALCreateCopy(IntPtr hDriver, string pszFilename, IntPtr hSrcDS, int bStrict, IntPtr papszOptions, IntPtr pfnProgress, IntPtr pProgressData);
        [DllImport(Lib)] public static extern IntPtr GDALVersionInfo(string pszRequest);
        [DllImport(Lib)] private static extern void VSIFree(IntPtr p);

        [DllImport(Lib)] public static extern IntPtr OSRNewSpatialReference(string pszWKT);
        [DllImport(Lib)] public static extern void OSRDestroySpatialReference(IntPtr hSRS);
        [DllImport(Lib)] public static extern int OSRImportFromEPSG(IntPtr hSRS, int nCode);
        [DllImport(Lib)] public static extern int OSRExportToProj4(IntPtr hSRS, out IntPtr ppszReturn);
        [DllImport(Lib)] public static extern int OSRExportToWkt(IntPtr hSRS, out IntPtr ppszReturn);

        [DllImport(Lib)] public static extern IntPtr GDALDatasetGetLayer(IntPtr hDS, int iLayer);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetLayerDefn(IntPtr hLayer);
        [DllImport(Lib)] public static extern IntPtr OGR_L_GetNextFeature(IntPtr hLayer);
        [DllImport(Lib)] public static extern IntPtr OGR_FD_GetFieldDefn(IntPtr hDefn, int iField);
        [DllImport(Lib)] public static extern IntPtr OGR_Fld_GetNameRef(IntPtr hField);
        [DllImport(Lib)] public static extern int OGR_FD_GetFieldCount(IntPtr hDefn);
        [DllImport(Lib)] public static extern IntPtr OGR_F_GetFieldAsString(IntPtr hFeat, int iField);
        [DllImport(Lib)] public static extern IntPtr OGR_F_GetGeometryRef(IntPtr hFeat);
        [DllImport(Lib)] public static extern void OGR_F_Destroy(IntPtr hFeat);
        [DllImport(Lib)] public static extern int OGR_G_GetPointCount(IntPtr hGeom);
        [DllImport(Lib)] public static extern int OGR_G_GetGeometryCount(IntPtr hGeom);
        [DllImport(Lib)] public static extern IntPtr OGR_G_GetGeometryRef(IntPtr hGeom, int iSubGeom);
        [DllImport(Lib)] public static extern double OGR_G_GetX(IntPtr hGeom, int i);
        [DllImport(Lib)] public static extern double OGR_G_GetY(IntPtr hGeom, int i);
    }
}
