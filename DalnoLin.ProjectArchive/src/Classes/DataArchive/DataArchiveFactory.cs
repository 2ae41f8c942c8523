/*
 * Picks the archive handler for a layer's data file from its extension, so callers get a
 * BaseDataArchive without knowing the format. Most extensions map directly to one class. For .lfp
 * and .json the file is read in full to tell online sources from local ones, and a local .json is
 * further split by layer type into point cloud or BIM. A missing or unknown extension gives null,
 * which callers must check.
 */
using GeoScene.Globe;
using System;
using System.Linq;

namespace DalnoLin.ProjectArchive.Classes.DataArchive
{
    public class DataArchiveFactory
    {
        #region 图层类型的数据打包
        /// <summary>
        /// Matching ignores case because the extension is lowered first, e.g. D:\x\Model.JSON
        /// becomes .json; layerType only affects local .json files.
        /// </summary>
        public static BaseDataArchive GetBaseDataArchiveByPath(string path, EnumLayerType layerType = default(EnumLayerType))
        {
            var ext = System.IO.Path.GetExtension(path).ToLower();
            if (!String.IsNullOrEmpty(ext))
            {
                switch (ext)
                {
                    case ".tif":
                        return new TifArchive(path);
                    case ".tiff":
                        return new TiffArchive(path);
                    case ".img":
                        return new ImgArchive(path);

                    case ".lrp":
                        return new LrpArchive(path);
                    case ".mbtiles":
                        return new MbtilesArchive(path);
                    case ".lrc":
                        return new LrcArchive(path);
                    case ".lra":
                        return new LraArchive(path);
                    case ".lfp":
                        // This case reads the whole file, so an unreadable .lfp throws here
                        // instead of returning a handler.
                        bool isOnline = IsOnline(path);
                        if (isOnline)
                        {
                            return new OnlineLfpArchive(path);
                        }
                        else
                        {
                            return new LfpArchive(path);
                        }


                    case ".json":
                        bool isOnline2 = IsOnline(path);
                        if (isOnline2)
                        {
                            return new OnlineJsonArchive(path);
                        }
                        else if (layerType == EnumLayerType.PointCloud)
                        {
                            return new PointCloudJsonArchive(path);
                        }
                        else
                        {
                            return new BIMJsonArchive(path);
                        }
                    case ".shp":
                        return new ShpArchive(path);
                    case ".kmz":
                        return new KmzArchive(path);
                    case ".lcad":
                        return new LcadArchive(path);
                    case ".kml":
                        return new KmlArchive(path);
                    case ".lgd":
                        return new LgdArchive(path);
                }

            }

            return null;
        }

        #endregion

        /// <summary>
        /// Reads the whole file, lowercases it and strips the W3C namespace prefix first, so XML
        /// namespace declarations do not count; any remaining http or https scheme marks the file
        /// as online. For example, a file whose only address is a W3C xmlns reports false.
        /// </summary>
        private static bool IsOnline(string path)
        {
            var text = System.IO.File.ReadAllText(path).ToLower().Replace("http://www.w3.org", "");
            if (text.Contains("http://") || text.Contains("https://"))
            {
                return true;
            }

            return false;
        }
    }
}
