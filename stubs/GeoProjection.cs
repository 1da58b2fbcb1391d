// Replacement for MapWinGIS's GeoProjection (a Windows COM library), through GDAL's OSR.
using System;

namespace MapWinGIS
{
    public class GeoProjection
    {
        internal string Wkt { get; private set; }

        public GeoProjection()
        {
            Wkt = "";
        }

        internal GeoProjection(string strWkt)
        {
            Wkt = strWkt;
        }

        public bool ImportFromEPSG(int projCode)
        {
            IntPtr srs = Gdal.OSRNewSpatialReference(null);
            try
            {
                if (Gdal.OSRImportFromEPSG(srs, projCode) != 0)
                    return false;
                IntPtr p;
                Gdal.OSRExportToWkt(srs, out p);
                Wkt = Gdal.TakeText(p);
                return true;
            }
            finally
            {
                Gdal.OSRDestroySpatialReference(srs);
            }
        }

        public string ExportToProj4()
        {
            IntPtr srs = Gdal.OSRNewSpatialReference(Wkt);
            try
            {
                IntPtr p;
                Gdal.OSRExportToProj4(srs, out p);
                return Gdal.TakeText(p);
            }
            finally
            {
                Gdal.OSRDestroySpatialReference(srs);
            }
        }
    }

    /// <summary>
    /// Only an empty subclass here; in MapWinGIS's interop, GeoProjection is the interface and
    /// GeoProjectionClass is the COM class implementing it.
    /// </summary>
    public class GeoProjectionClass : GeoProjection
    {
    }
}
