/*
 * Picks the archive class for a data file from its extension, binding the new archive to that
 * path. A separate helper reads a 3D tiles json and reports whether its content uri points to the
 * web, checking the root's uri before any child's.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;

using GarneVex.CommonTools;
using DalnoLin.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive
{
    public class DataArchiveFactory
    {
        /// <summary>
        /// Each call returns a new archive bound to the given path. ".tif" and ".tiff" share
        /// TifArchive, and ".json" gives JsonArchive, which works out for itself in InitDataFiles
        /// whether the tileset is local.
        /// </summary>
        public static BaseDataArchive GetBaseDataArchiveByPath(string path)
        {
            // Matching is case-insensitive; a path with no extension, or an unlisted one, gives
            // null.
            string fileExension = Path.GetExtension(path).ToLower();
            if (!string.IsNullOrEmpty(fileExension))
            {
                switch (fileExension)
                {
                    case ".lra":
                        return new LraArchive(path);
                    case ".lrp":
                        return new LrpArchive(path);
                    case ".lrc":
                        return new LrcArchive(path);
                    case ".mbtiles":
                        return new MbtilesArchive(path);
                    case ".lcad":
                        return new LcadArchive(path);
                    case ".tpkg":
                        return new TpkgArchive(path);
                    case ".tif":
                    case ".tiff":
                        return new TifArchive(path);
                    case ".json":
                        return new JsonArchive(path);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the file into JsonFile and tests root.content.uri first, checking the children
        /// only when that is empty. Each uri is URL-decoded before the test, so an encoded scheme
        /// such as http%3A%2F%2F still counts as online.
        /// </summary>
        private static bool IsOnline(string fileName)
        {
            var jsonFile = JsonHelp.Readjson<JsonFile>(fileName);
            string uri = jsonFile?.root?.content?.uri;
            if (string.IsNullOrEmpty(uri))
            {
                // Only the first child with a uri decides; http or https anywhere in the decoded
                // uri counts as online.
                foreach (var chrild in jsonFile.root.children)
                {
                    uri = chrild?.content?.uri;
                    if (!string.IsNullOrEmpty(uri))
                    {
                        string tempUri = HttpUtility.UrlDecode(uri);
                        if (tempUri.Contains("http://") || tempUri.Contains("https://"))
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            else
            {
                string tempUri = HttpUtility.UrlDecode(uri);
                if (tempUri.Contains("http://") || tempUri.Contains("https://"))
                {
                    return true;
                }
                return false;
            }
            // Reached when the root uri is empty and no child has a uri, including when the
            // children list is empty.
            return false;
        }
    }
}
