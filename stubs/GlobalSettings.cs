// Replacement for MapWinGIS's GlobalSettings (a Windows COM library): reports the GDAL library in use.
namespace MapWinGIS
{
    public interface IGlobalSettings
    {
        string GdalVersion { get; }
    }

    public class GlobalSettingsClass : IGlobalSettings
    {
        public string GdalVersion
        {
            get { return Gdal.Text(Gdal.GDALVersionInfo("--version")); }
        }
    }
}
