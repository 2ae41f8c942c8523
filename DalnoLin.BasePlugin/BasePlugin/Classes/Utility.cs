// Program D's layer and coordinate helpers of the base plug-in, missing from DalnoLin.BasePlugin: the layer lookups follow program D's
// twin in the presentation plug-in (DalnoLin.Edit3DPPT.Utility); the flight goes through
// DalnoLin.Core.LayerHandle and the projections through DalnoLin.DataProcessingBuilder.CoordTransformation.
using System.Collections.Generic;
using System.IO;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// Finding layers by path or extension (groups searched depth first), flying to a box and converting between
    /// longitude/latitude and the current projection.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// The extension of a layer's path, from its last '.', in lower case ("" when there is none).
        /// </summary>
        public static string getExtension(GSOLayer layer)
        {
            if (layer == null || layer.Name == null) return "";
            int pos = layer.Name.LastIndexOf('.');
            return pos > -1 ? layer.Name.Substring(pos).ToLower() : "";
        }

        /// <summary>
        /// The first layer (depth first, a group before its children) whose path names the same file.
        /// </summary>
        public static GSOLayer getLayerByName(GSOGlobeControl globeControl1, string layerName)
        {
            if (globeControl1 == null || string.IsNullOrWhiteSpace(layerName)) return null;
            return getLayerByName(globeControl1.Globe.Layers, layerName);
        }

        private static GSOLayer getLayerByName(GSOLayerGroup layers, string layerName)
        {
            for (int i = 0; i < layers.Count; i++)
            {
                GSOLayer found = getLayerByName(layers[i], layerName);
                if (found != null) return found;
            }
            return null;
        }

        private static GSOLayer getLayerByName(GSOLayer layer, string layerName)
        {
            if (isSameName(layer.Name, layerName)) return layer;
            if (layer is GSOLayerGroup group)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    GSOLayer found = getLayerByName(group[i], layerName);
                    if (found != null) return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Every leaf layer (groups are opened, never returned) whose extension is <paramref name="layerExtension"/>,
        /// or all of them when it is empty.
        /// </summary>
        public static List<GSOLayer> getLayers(GSOGlobeControl globeControl1, string layerExtension = "")
        {
            var retLayers = new List<GSOLayer>();
            if (globeControl1 == null) return retLayers;
            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                AddLayers(globeControl1.Globe.Layers[i], layerExtension, retLayers);
            }
            return retLayers;
        }

        private static void AddLayers(GSOLayer layer, string layerExtension, List<GSOLayer> retLayers)
        {
            if (layer is GSOLayerGroup group)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    AddLayers(group[i], layerExtension, retLayers);
                }
            }
            else if (layerExtension == "" || getExtension(layer).Equals(layerExtension.ToLower()))
            {
                retLayers.Add(layer);
            }
        }

        /// <summary>
        /// Two layer paths name the same file when they are equal with '\' and '/' alike, or, when both files exist,
        /// when their full paths are equal ignoring case. Blank names never match.
        /// </summary>
        public static bool isSameName(string srcLayerName, string destLayerName)
        {
            if (string.IsNullOrWhiteSpace(srcLayerName) || string.IsNullOrWhiteSpace(destLayerName)) return false;
            bool result = srcLayerName.Replace(@"\", "/") == destLayerName.Replace(@"\", "/");
            if (!result && File.Exists(srcLayerName) && File.Exists(destLayerName))
            {
                result = new FileInfo(srcLayerName).FullName.Replace(@"\", "/").ToLower()
                    == new FileInfo(destLayerName).FullName.Replace(@"\", "/").ToLower();
            }
            return result;
        }

        /// <summary>
        /// Flies the camera to a longitude/latitude box (DalnoLin.Core.LayerHandle.flyToLayerOrTerrain).
        /// </summary>
        public static void flyToLayerOrTerrain(GSOGlobeControl globeControl1, GSORect2d latLonBounds)
        {
            LayerHandle.flyToLayerOrTerrain(globeControl1, latLonBounds);
        }

        /// <summary>
        /// Projected X/Y of the current projection to longitude/latitude.
        /// </summary>
        public static GSOPoint2d XYZ_2_Latlon(double x, double y)
        {
            return CoordTransformation.XYZ_2_Latlon(new GSOPoint2d(x, y));
        }

        /// <summary>
        /// Projected X/Y of the current projection to longitude/latitude.
        /// </summary>
        public static GSOPoint2d XYZ_2_Latlon(GSOPoint2d point)
        {
            return CoordTransformation.XYZ_2_Latlon(point);
        }

        /// <summary>
        /// Longitude/latitude (Z ignored) to projected X/Y of the current projection.
        /// </summary>
        public static GSOPoint2d Latlon_2_XYZ(GSOPoint3d point)
        {
            return CoordTransformation.Latlon_2_XYZ(point);
        }
    }
}
