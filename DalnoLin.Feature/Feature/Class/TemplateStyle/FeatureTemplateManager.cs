// Program D's store of feature style templates (missing from the tree): the system templates shipped in
// 标注标绘模板/system.lgd, the user's own templates in custom.lgd beside their resource folders, and the recently used
// list in recently.json; written from its callers (the style windows, the template galleries, FeatureTemplate).
using GeoScene.Data;
using GeoScene.Engine;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using GarneVex.CommonTools;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using FileInfo = System.IO.FileInfo;

namespace DalnoLin.Feature.Class.TemplateStyle
{
    /// <summary>
    /// Keeps the feature templates by kind ("点", "线", "面", "动态线", "标签", "立面", "体"). System templates are
    /// read-only; custom ones are saved to the user's custom.lgd with their files under a folder named by template id.
    /// </summary>
    public static class FeatureTemplateManager
    {
        private static GSODataManager dataManager;
        private static GSOFeatureDataset systemDataset;
        private static GSOFeatureDataset customDataset;

        /// <summary>Recently used templates, newest first.</summary>
        public static List<FeatureTemplateRecently> RecentlyStyleList = new List<FeatureTemplateRecently>();

        /// <summary>The folder holding one resource folder per custom template.</summary>
        private static string CustomResourceDir
        {
            get { return ConfigPathCommon.FeatureTemplateDirPath; }
        }

        /// <summary>Opens the system and custom template datasets and reads the recently used list.</summary>
        public static void InitFeatureTemplate()
        {
            dataManager?.Dispose();
            dataManager = new GSODataManager();
            systemDataset = dataManager.AddFileDataset(ConfigPathCommon.FeatureTemplateSystemFilePath) as GSOFeatureDataset;
            string customPath = ConfigPathCommon.FeatureTemplateCustomFilePath;
            if (!string.IsNullOrEmpty(customPath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(customPath));
                customDataset = dataManager.AddFileDataset(customPath) as GSOFeatureDataset;
            }

            RecentlyStyleList = new List<FeatureTemplateRecently>();
            string recentlyPath = ConfigPathCommon.FeatureTemplateRecentlyFilePath;
            if (File.Exists(recentlyPath))
            {
                var ids = JsonHelp.JsonToObject<List<FeatureTemplateRecently>>(File.ReadAllText(recentlyPath)) ?? new List<FeatureTemplateRecently>();
                var all = AllTemplates();
                foreach (var item in ids)
                {
                    // Entries whose template no longer exists are dropped.
                    item.Template = all.FirstOrDefault(o => o.Id == item.TemplateId);
                    if (item.Template != null)
                        RecentlyStyleList.Add(item);
                }
            }
        }

        /// <summary>Writes the recently used list (the template ids) to recently.json.</summary>
        public static void SaveRecentlyStyleList()
        {
            string recentlyPath = ConfigPathCommon.FeatureTemplateRecentlyFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(recentlyPath));
            File.WriteAllText(recentlyPath, JsonHelp.ObjectToJson(RecentlyStyleList));
        }

        /// <summary>Milliseconds since 1970-01-01 UTC, the creation time stored with a template.</summary>
        private static long GetTimesTamp()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        private static List<FeatureTemplate> ReadTemplates(GSOFeatureDataset dataset, string resourceDir, string index)
        {
            var list = new List<FeatureTemplate>();
            if (dataset == null)
                return list;
            GSOFeatures features = dataset.GetAllFeatures();
            for (int i = 0; i < features.Length; i++)
            {
                FeatureTemplate template;
                try
                {
                    template = new FeatureTemplate(features[i], resourceDir, dataset) { Index = index };
                }
                catch (Exception)
                {
                    continue;
                }
                // Features without a template description are not templates.
                if (template.TemplateDescription != null)
                    list.Add(template);
            }
            return list;
        }

        private static List<FeatureTemplate> AllTemplates()
        {
            var list = ReadTemplates(systemDataset, ConfigPathCommon.FeatureTemplateSystemDirPath, "B");
            list.AddRange(ReadTemplates(customDataset, CustomResourceDir, "C").OrderByDescending(o => o.CreateTime));
            return list;
        }

        /// <summary>The system and custom templates of a template type and kind; custom ones newest first.</summary>
        public static List<FeatureTemplate> GetAllFeatureTemplate(TemplateType templateType, string kind)
        {
            return AllTemplates().Where(o => o.TemplateType == templateType && o.Kind == kind).ToList();
        }

        /// <summary>
        /// Stores a feature as a custom template of the kind: its description becomes the template description, its
        /// files are copied into the template's resource folder (the feature then refers to those copies) and the
        /// picture is saved beside them.
        /// </summary>
        public static FeatureTemplate SaveFeatureTemplate(GSOFeature feature, TemplateType templateType, string kind, Image templateImg,
            List<FileInfo> files, BaseGeometryStyleManager manager, Action<string, GSOFeature, BaseGeometryStyleManager> updateFileInfo)
        {
            if (customDataset == null)
                InitFeatureTemplate();
            var description = new FeatureTemplateDescription { Kind = kind, TemplateType = templateType, CreateTime = GetTimesTamp() };
            feature.Description = JsonHelp.ObjectToJson(description);
            var template = new FeatureTemplate(feature, CustomResourceDir, customDataset);

            string dir = template.TemplateResourceDir;
            Directory.CreateDirectory(dir);
            if (files != null)
            {
                foreach (var file in files.Where(o => o.Exists))
                {
                    File.Copy(file.FullName, Path.Combine(dir, file.Name), true);
                }
            }
            updateFileInfo?.Invoke(dir, feature, manager);
            if (templateImg != null)
            {
                templateImg.Save(Path.Combine(dir, template.IconFileName));
                template.ImageIcon = templateImg;
            }
            template.Update();
            return template;
        }

        /// <summary>The style manager for a feature, by its geometry, set to the feature's kind; null for other geometries.</summary>
        public static BaseGeometryStyleManager GetStyleManagerByFeature(GSOFeature feature)
        {
            BaseGeometryStyleManager manager = NewManager(feature);
            if (manager != null)
            {
                string kind = manager.GetFeatureGeometryTypeName(feature);
                if (!string.IsNullOrEmpty(kind))
                    manager.CurrentTypeName = kind;
            }
            return manager;
        }

        /// <summary>The style manager for a feature set to a given kind.</summary>
        public static BaseGeometryStyleManager GetStyleManagerByKind(GSOFeature feature, string kind)
        {
            BaseGeometryStyleManager manager;
            switch (kind)
            {
                case "点":
                case "标签":
                    manager = new MarkManager(feature);
                    break;
                case "线":
                case "动态线":
                case "立面":
                    manager = new PolylineManager(feature);
                    break;
                case "面":
                case "体":
                    manager = new PolygonManager(feature);
                    break;
                default:
                    return null;
            }
            manager.CurrentTypeName = kind;
            return manager;
        }

        private static BaseGeometryStyleManager NewManager(GSOFeature feature)
        {
            GSOGeometry geometry = feature?.Geometry;
            if (geometry is GSOGeoMarker)
                return new MarkManager(feature);
            if (geometry is GSOGeoPolygon3D)
                return new PolygonManager(feature);
            if (geometry is GSOGeoPolyline3D)
                return new PolylineManager(feature);
            return null;
        }

        private static readonly Dictionary<string, Image> defaultIcons = new Dictionary<string, Image>();

        /// <summary>The picture shown for a template of the kind that has none of its own.</summary>
        public static Image GetDefaultIcon(string kind)
        {
            string key = kind ?? string.Empty;
            lock (defaultIcons)
            {
                if (!defaultIcons.TryGetValue(key, out Image image))
                {
                    image = DrawKindIcon(key);
                    defaultIcons[key] = image;
                }
                return image;
            }
        }

        /// <summary>A fresh copy of the default picture of the kind.</summary>
        public static Image GetOriginalIcon(string kind)
        {
            return DrawKindIcon(kind ?? string.Empty);
        }

        /// <summary>Draws a sign of the kind: a pin for points, a line, an area, a wall, a block, a tag.</summary>
        private static Image DrawKindIcon(string kind)
        {
            var bmp = new Bitmap(64, 64);
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Color.FromArgb(64, 120, 200), 4))
            using (var brush = new SolidBrush(Color.FromArgb(120, 64, 120, 200)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                switch (kind)
                {
                    case "点":
                        g.FillEllipse(brush, 20, 8, 24, 24);
                        g.DrawEllipse(pen, 20, 8, 24, 24);
                        g.DrawLine(pen, 32, 32, 32, 56);
                        break;
                    case "线":
                    case "动态线":
                        g.DrawLines(pen, new[] { new Point(6, 50), new Point(24, 20), new Point(40, 44), new Point(58, 12) });
                        break;
                    case "面":
                        g.FillPolygon(brush, new[] { new Point(8, 48), new Point(20, 12), new Point(56, 20), new Point(48, 54) });
                        g.DrawPolygon(pen, new[] { new Point(8, 48), new Point(20, 12), new Point(56, 20), new Point(48, 54) });
                        break;
                    case "立面":
                        g.FillRectangle(brush, 10, 18, 44, 30);
                        g.DrawRectangle(pen, 10, 18, 44, 30);
                        break;
                    case "体":
                        g.FillPolygon(brush, new[] { new Point(12, 24), new Point(40, 24), new Point(40, 54), new Point(12, 54) });
                        g.DrawPolygon(pen, new[] { new Point(12, 24), new Point(24, 12), new Point(52, 12), new Point(52, 42), new Point(40, 54), new Point(12, 54) });
                        g.DrawLine(pen, 12, 24, 40, 24);
                        g.DrawLine(pen, 40, 24, 52, 12);
                        g.DrawLine(pen, 40, 24, 40, 54);
                        break;
                    default:
                        g.DrawRectangle(pen, 8, 20, 48, 24);
                        g.DrawLine(pen, 16, 32, 48, 32);
                        break;
                }
            }
            return bmp;
        }
    }
}
