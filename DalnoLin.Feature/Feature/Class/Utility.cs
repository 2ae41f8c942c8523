// Program D's feature helpers (missing from the tree): written from their callers in the feature plug-in; the layer
// lookups follow program D's own Utility of DalnoLin.Edit3DPPT (DalnoLin.Edit3DPPT.Utility).
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ColorPickEditControl;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.Feature.Class
{
    /// <summary>
    /// Layer lookups, feature collection, the recent colours of the colour pickers, projection helpers, grid
    /// sampling of an area and the texture files of a model.
    /// </summary>
    public static class Utility
    {
        /// <summary>The extension of the layer's file, with the dot, in lower case ("" when it has none).</summary>
        public static string getExtension(GSOLayer layer)
        {
            if (layer?.Name == null) return "";
            int pos = layer.Name.LastIndexOf('.');
            return pos > -1 ? layer.Name.Substring(pos).ToLower() : "";
        }

        /// <summary>Whether the layer is a shape file.</summary>
        public static bool isShpLayer(GSOLayer layer)
        {
            return getExtension(layer) == ".shp";
        }

        /// <summary>The layer of the globe whose name is the path given (groups searched depth first).</summary>
        public static GSOLayer getLayerByName(GSOGlobeControl globeControl, string layerName)
        {
            if (globeControl == null || string.IsNullOrWhiteSpace(layerName)) return null;
            for (int i = 0; i < globeControl.Globe.Layers.Count; i++)
            {
                GSOLayer found = FindLayer(globeControl.Globe.Layers[i], layerName);
                if (found != null) return found;
            }
            return null;
        }

        private static GSOLayer FindLayer(GSOLayer layer, string layerName)
        {
            if (IsSameName(layer.Name, layerName))
                return layer;
            if (layer is GSOLayerGroup group)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    GSOLayer found = FindLayer(group[i], layerName);
                    if (found != null) return found;
                }
            }
            return null;
        }

        private static bool IsSameName(string name1, string name2)
        {
            if (name1 == null || name2 == null) return false;
            return string.Equals(name1.Replace('\\', '/').TrimEnd('/'), name2.Replace('\\', '/').TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The features of the layer, the contents of folders included; with withFolder the folders too.</summary>
        public static GSOFeatures getRealFeaturesByLayer(GSOLayer layer, bool withFolder)
        {
            var result = new GSOFeatures();
            if (layer != null)
                Collect(layer.GetAllFeatures(), withFolder, true, result);
            return result;
        }

        /// <summary>The features of the folder; deep takes the contents of sub-folders, withFolder the folders too.</summary>
        public static GSOFeatures getRealFeaturesByFolder(GSOFeatureFolder folder, bool withFolder, bool deep)
        {
            var result = new GSOFeatures();
            if (folder != null)
                Collect(folder.Features, withFolder, deep, result);
            return result;
        }

        private static void Collect(GSOFeatures features, bool withFolder, bool deep, GSOFeatures result)
        {
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature feature = features[i];
                if (feature is GSOFeatureFolder folder)
                {
                    if (withFolder) result.Add(feature);
                    if (deep) Collect(folder.Features, withFolder, deep, result);
                }
                else
                {
                    result.Add(feature);
                }
            }
        }

        /// <summary>Writes the layer with its style.</summary>
        public static void SaveLayerStyle(GSOLayer layer)
        {
            layer?.Save();
        }

        /// <summary>The recent colours shared by the colour pickers.</summary>
        private static Matrix colorPickCustomColors;

        /// <summary>Keeps the colours a picker has used recently (blank ones dropped) for the other pickers.</summary>
        public static void SetColorPickCustomColors(Matrix pickRecentColor)
        {
            if (pickRecentColor == null) return;
            var colors = new Matrix(10, 1);
            // Inserted last to first, so the picker's order is kept.
            for (int i = pickRecentColor.RowCount * pickRecentColor.ColumnCount - 1; i >= 0; i--)
            {
                Color color = pickRecentColor[i / pickRecentColor.ColumnCount, i % pickRecentColor.ColumnCount];
                if (color.IsEmpty || color.A == 0) continue;
                colors.InsertColor(color);
            }
            colorPickCustomColors = colors;
        }

        /// <summary>Gives the picker the colours kept from the pickers used before.</summary>
        public static void GetColorPickCustomColors(ColorPickEdit pick)
        {
            if (pick == null || colorPickCustomColors == null) return;
            pick.Properties.RecentColors.Clear();
            for (int i = colorPickCustomColors.RowCount * colorPickCustomColors.ColumnCount - 1; i >= 0; i--)
            {
                Color color = colorPickCustomColors[i / colorPickCustomColors.ColumnCount, i % colorPickCustomColors.ColumnCount];
                if (color.IsEmpty || color.A == 0) continue;
                pick.Properties.RecentColors.InsertColor(color);
            }
        }

        /// <summary>A longitude and latitude in the globe's default plane projection.</summary>
        public static GSOPoint2d Latlon_2_XYZ(double lon, double lat)
        {
            return UtilityBuilder.Latlon_2_XYZ(lon, lat);
        }

        /// <summary>A point of the globe's default plane projection as longitude and latitude ((0,0) on failure).</summary>
        public static GSOPoint2d XYZ_2_Latlon(double x, double y)
        {
            try
            {
                return GSOProjectManager.Inverse(new GSOPoint2d(x, y), -1);
            }
            catch (Exception)
            {
                return new GSOPoint2d(0, 0);
            }
        }

        /// <summary>
        /// Points on a grid of xInterval by yInterval metres over the area (its first ring), those inside it, at
        /// height 0.
        /// </summary>
        public static GSOPoint3ds GetPoints(GSOGeoPolygon3D polygon, double xInterval, double yInterval)
        {
            var result = new GSOPoint3ds();
            if (polygon == null || polygon.PartCount == 0 || xInterval <= 0 || yInterval <= 0)
                return result;
            GSOPoint3ds ring = polygon[0];
            var plane = new List<GSOPoint2d>();
            for (int i = 0; i < ring.Count; i++)
                plane.Add(Latlon_2_XYZ(ring[i].X, ring[i].Y));
            if (plane.Count < 3)
                return result;
            double minX = plane.Min(p => p.X), maxX = plane.Max(p => p.X);
            double minY = plane.Min(p => p.Y), maxY = plane.Max(p => p.Y);
            for (double y = minY + yInterval / 2; y < maxY; y += yInterval)
            {
                for (double x = minX + xInterval / 2; x < maxX; x += xInterval)
                {
                    if (Inside(plane, x, y))
                    {
                        GSOPoint2d lonLat = XYZ_2_Latlon(x, y);
                        result.Add(new GSOPoint3d(lonLat.X, lonLat.Y, 0));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The area within distance metres of a point, line or polygon (a point gives a circle of segments sides);
        /// null for other geometries.
        /// </summary>
        public static GSOGeoPolygon3D CreateBuffer(GSOGeometry geometry, double distance, int segments)
        {
            if (geometry is GSOGeoPolyline3D line)
                return line.CreateBuffer(distance, false, segments, false);
            if (geometry is GSOGeoPolygon3D polygon)
                return polygon.CreateBuffer(distance, false, segments, false, false);
            if (geometry is GSOGeoPoint3D point && distance > 0)
            {
                GSOPoint2d center = Latlon_2_XYZ(point.Position.X, point.Position.Y);
                int sides = Math.Max(segments, 3);
                var ring = new GSOPoint3ds();
                for (int i = 0; i < sides; i++)
                {
                    double angle = 2 * Math.PI * i / sides;
                    GSOPoint2d p = XYZ_2_Latlon(center.X + distance * Math.Cos(angle), center.Y + distance * Math.Sin(angle));
                    ring.Add(new GSOPoint3d(p.X, p.Y, point.Position.Z));
                }
                return new GSOGeoPolygon3D(ring) { AltitudeMode = point.AltitudeMode };
            }
            return null;
        }

        private static bool Inside(List<GSOPoint2d> ring, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                if ((ring[i].Y > y) != (ring[j].Y > y) &&
                    x < (ring[j].X - ring[i].X) * (y - ring[i].Y) / (ring[j].Y - ring[i].Y) + ring[i].X)
                    inside = !inside;
            }
            return inside;
        }

        private static readonly Regex mtlLib = new Regex(@"^\s*mtllib\s+(.+?)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex mapLine = new Regex(@"^\s*(map_\w+|bump|disp|decal|refl)\s+(?:-\S+\s+\S+\s+)*(.+?)\s*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The texture files of a model file that exist (for an .obj, those its material libraries name);
        /// referencedPaths gives every texture path named, found or not.
        /// </summary>
        public static string[] CheckModelTexture(GSOGeoModel model, out string[] referencedPaths)
        {
            var referenced = new List<string>();
            string path = model?.FilePath;
            if (!string.IsNullOrEmpty(path) && File.Exists(path) && Path.GetExtension(path).ToLower() == ".obj")
            {
                string dir = Path.GetDirectoryName(path);
                var libs = new List<string>();
                foreach (string line in File.ReadLines(path))
                {
                    Match m = mtlLib.Match(line);
                    if (m.Success) libs.Add(Path.Combine(dir, m.Groups[1].Value));
                }
                foreach (string lib in libs.Where(File.Exists))
                {
                    string libDir = Path.GetDirectoryName(lib);
                    foreach (string line in File.ReadLines(lib))
                    {
                        Match m = mapLine.Match(line);
                        if (m.Success)
                        {
                            string texture = Path.Combine(libDir, m.Groups[2].Value);
                            if (!referenced.Contains(texture)) referenced.Add(texture);
                        }
                    }
                }
            }
            referencedPaths = referenced.ToArray();
            return referenced.Where(File.Exists).ToArray();
        }
    }
}
