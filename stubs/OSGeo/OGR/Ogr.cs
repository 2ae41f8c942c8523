// Stand-in for OSGeo.OGR.Ogr (GDAL is not served): opens File Geodatabase folders (the OpenFileGDB format), the data the callers read.
using System;
using System.IO;
using OSGeo.FileGdb;
using OSGeo.GDAL;

namespace OSGeo.OGR
{
    public static class Ogr
    {
        private const string DriverPrefix = "OpenFileGDB:";

        public static void RegisterAll()
        {
        }

        public static void UseExceptions()
        {
            Gdal.ExceptionsEnabled = true;
        }

        /// <summary>The 2D type of a 2.5D or ISO Z, M or ZM type, as GDAL's OGR_GT_Flatten gives it.</summary>
        public static wkbGeometryType GT_Flatten(wkbGeometryType eType)
        {
            int type = (int)eType & 0x7FFFFFFF;
            return (wkbGeometryType)(type >= 1000 && type < 4000 ? type % 1000 : type);
        }

        /// <summary>Opens a .gdb folder (optionally prefixed "OpenFileGDB:"); anything else fails as GDAL does.</summary>
        public static DataSource Open(string path, int update)
        {
            if (update != 0)
            {
                Gdal.Fail("Update access is not supported: " + path);
                return null;
            }
            string folder = path ?? string.Empty;
            if (folder.StartsWith(DriverPrefix, StringComparison.OrdinalIgnoreCase))
            {
                folder = folder.Substring(DriverPrefix.Length);
            }
            folder = folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!Directory.Exists(folder) || !File.Exists(Path.Combine(folder, GdbDatabase.CatalogFile)))
            {
                Gdal.Fail("`" + path + "' not recognized as a supported file format.");
                return null;
            }
            try
            {
                return new DataSource(new GdbDatabase(folder));
            }
            catch (Exception ex) when (!(ex is ApplicationException))
            {
                Gdal.Fail("Cannot open " + path + ": " + ex.Message);
                return null;
            }
        }
    }
}
