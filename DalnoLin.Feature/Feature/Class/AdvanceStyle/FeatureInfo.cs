/*
 * Wraps one GSOFeature during editing and keeps a snapshot of its state at construction so that
 * edits can be undone. On construction the feature's kind string is read from its "Template"
 * user-defined entry or, when that is absent, derived from the geometry and written back to the
 * entry; the kind then selects a tab name, tab index and template type. Recover copies the
 * snapshot back onto the same feature object, so other holders of that object see the restored
 * state. SetKind updates only the stored template entry, not the kind-derived properties set at
 * construction.
 */
using GeoScene.Data;
using System;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature.Class.AdvanceStyle
{
    /// <summary>
    /// 要素信息
    /// </summary>
    public class FeatureInfo
    {
        /// <summary>
        /// 构造
        /// </summary>
        public FeatureInfo(GSOFeature feature)
        {
            this.Feature = feature;
            // The clone is taken before any edit and is never updated afterwards, Refresh
            // included, so Recover always returns to the state at this point.
            this.OldFeature = Feature.Clone();
            // Holds the label object present at construction; later assignments to feature.Label
            // do not update it.
            this.FeatureLabel = feature.Label;
            // A stored kind takes precedence over the geometry, so a feature keeps its recorded
            // kind even if its geometry no longer fits it.
            var templateInfo = feature.GetUserDefine<TemplateInfo>("Template");
            if (templateInfo != null)
            {
                this.Kind = templateInfo.FeatureKind;
            }
            else
            {
                // GeometryKind sets Kind, which stays null for geometry types it does not handle,
                // and that value is then persisted under "Template".
                GeometryKind();
                feature.SetUserDefine<TemplateInfo>("Template", new TemplateInfo { FeatureKind = Kind });
            }
            InitTableName();
        }

        private void InitTableName()
        {
            // Tab indices run 1 to 7 in the order 点, 标签, 线, 动态线, 面, 立面, 体. A kind outside these
            // seven leaves TabName null, TableIndex 0 and TempType at its default value.
            switch (Kind)
            {
                case "点":
                    TabName = "地标";
                    TempType = TemplateType.Point;
                    TableIndex = 1;
                    break;

                case "线":
                    TabName = "线";
                    TempType = TemplateType.PolyLine;
                    TableIndex = 3;
                    break;

                case "面":
                    TabName = "面";
                    TableIndex = 5;
                    TempType = TemplateType.Polygon;
                    break;

                case "动态线":
                    TabName = "动态线";
                    TableIndex = 4;
                    TempType = TemplateType.PolyLine;
                    break;

                case "标签":
                    TabName = "标签";
                    TempType = TemplateType.Point;
                    TableIndex = 2;
                    break;

                case "立面":
                    TabName = "立面";
                    TempType = TemplateType.PolyLine;
                    TableIndex = 6;
                    break;

                case "体":
                    TabName = "体";
                    TempType = TemplateType.Polygon;
                    TableIndex = 7;
                    break;
            }
        }

        /// <summary>
        /// 模板类型
        /// </summary>
        public TemplateType TempType { get; set; }

        /// <summary>
        /// 当前要素类型名称
        /// </summary>
        public string Kind { get; set; }

        /// <summary>
        /// 几何类型
        /// </summary>
        public EnumGeometryType GeometryType { get { return Feature.Geometry.Type; } }

        /// <summary>
        /// Tab的索引
        /// </summary>
        public int TableIndex { get; set; }

        /// <summary>
        /// Tab的名称
        /// </summary>
        public string TabName { get; private set; }

        /// <summary>
        /// 要素
        /// </summary>
        public GSOFeature Feature { get; set; }

        /// <summary>
        /// 未使用过的要素
        /// </summary>
        public GSOFeature OldFeature { get; set; }

        /// <summary>
        /// 要素的Label
        /// </summary>
        public GSOLabel FeatureLabel { get; set; }

        /// <summary>
        /// 设置几何类型
        /// </summary>
        private void GeometryKind()
        {
            // Marker3D and KMLOverlay map to point kinds, Polyline3D to line kinds, Polygon3D and
            // Water to surface kinds; any other geometry type leaves Kind unchanged.
            switch (Feature.Geometry.Type)
            {
                case EnumGeometryType.Marker3D:
                    this.Kind = "点";
                    break;

                case EnumGeometryType.KMLOverlay:
                    // A KMLOverlay with a label counts as a label feature, one without a label as
                    // a point.
                    if (this.Feature.Label != null)
                    {
                        this.Kind = "标签";
                    }
                    else
                    {
                        this.Kind = "点";
                    }
                    break;

                case EnumGeometryType.Polyline3D:
                    // The checks run in order and the later one wins: an arrowed line is 动态线, but
                    // any extruded line is 立面, with or without an arrow.
                    var style = (Feature.Geometry as GSOGeoPolyline3D)?.Style as GSOSimpleLineStyle3D;
                    Kind = "线";
                    if (style?.ArrowStyle != null)
                    {
                        Kind = "动态线";
                    }
                    if (Feature.Geometry.ExtrudeStyle != null)
                    {
                        Kind = "立面";
                    }
                    break;

                case EnumGeometryType.Polygon3D:
                // Water is classified together with Polygon3D: 面 normally, 体 when extruded.
                case EnumGeometryType.Water:
                    this.Kind = "面";
                    if (this.Feature.Geometry.ExtrudeStyle != null)
                    {
                        this.Kind = "体";
                    }
                    break;
            }
        }

        /// <summary>
        /// 恢复原本的
        /// </summary>
        public void Recover()
        {
            // Copies state onto the existing object instead of replacing the Feature reference,
            // then copies the snapshot's modify flag as well.
            Feature.Copy(OldFeature);
            Feature.CopyModifyFlag(OldFeature);
        }

        /// <summary>
        /// 改变几何
        /// </summary>
        /// <param name="geometry"></param>
        public void ChangeGeometry(GSOGeometry geometry)
        {
            // Only the geometry is swapped; Kind, TabName, TableIndex and TempType are not
            // recomputed.
            this.Feature.Geometry = geometry;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // The feature is cloned and the clone copied back onto it with its modify flag;
            // OldFeature is left untouched.
            var newFeature = this.Feature.Clone();
            Feature.Copy(newFeature);
            Feature.CopyModifyFlag(newFeature);
        }

        /// <summary>
        /// 设置类型
        /// </summary>
        public void SetKind(string kind)
        {
            // Reuses the stored entry when present, otherwise creates one; the kind is then
            // written and the entry stored under "Template", the key the constructor reads. The
            // Kind property itself does not change.
            TemplateInfo info = this.Feature.GetUserDefine<TemplateInfo>("Template");
            if (info == null)
            {
                info = new TemplateInfo
                {
                    FeatureKind = kind
                };
            }
            if (info != null)
            {
                info.FeatureKind = kind;
                this.Feature.SetUserDefine("Template", info);
            }
        }
    }
}
