/*
 * Supplies the style-editing behaviour for two kinds of 3D polyline features, both bound to a
 * PolylineManager and both reporting Polyline3D as their geometry type.
 * CommonDynamicPolylineStyleCtrls offers style and label pages and, in ChangeAttr, copies the
 * template's extrusion onto the feature. CommonPolylineStyleCtrls offers style, label and
 * extrusion pages, clears extrusion in ChangeAttr and accepts in IsMatchingType only polylines
 * without extrusion. Neither class alters the geometry in ChangeGeometryType. Each keeps one
 * quick-settings panel in QuickSetPnl, built on the first request and refreshed from the feature's
 * style afterwards.
 */
using DevExpress.XtraBars.Navigation;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControl;
using DalnoLin.Feature.UserControl.AdvancedStyle;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.Class.AdvanceStyle
{
    /// <summary>
    /// 通用的动态线类型
    /// </summary>
    public class CommonDynamicPolylineStyleCtrls : BaseGeometryCtrls
    {
        /// <summary>
        /// 构造
        /// </summary>
        public CommonDynamicPolylineStyleCtrls(PolylineManager polylineManager)
        {
            // The manager is handed to each page and to the quick panel created below.
            this.Manager = polylineManager;
        }

        /// <summary>
        /// 模板风格类型
        /// </summary>
        public override TemplateType TemplateStyleType
        {
            get { return TemplateType.PolyLine; }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public override string GeometryTypeName
        {
            // The same string FeatureInfo assigns as Kind to polylines that have an arrow style
            // and no extrusion.
            get { return "动态线"; }
        }

        /// <summary>
        /// 几何类型
        /// </summary>
        public override EnumGeometryType GeometryType => EnumGeometryType.Polyline3D;

        /// <summary>
        /// 改变几何类型
        /// </summary>
        /// <param name="feature">要素</param>
        /// <param name="featureTemplate">要素模板</param>
        public override void ChangeGeometryType(GSOFeature feature, FeatureTemplate featureTemplate)
        {
        }

        /// <summary>
        /// 改变属性信息
        /// </summary>
        /// <param name="item">要素</param>
        /// <param name="featureTemplate">要素模板</param>
        public override void ChangeAttr(GSOFeature item, FeatureTemplate featureTemplate)
        {
            // Assigns the template's extrusion directly, so a template without extrusion leaves
            // the feature with none and an extruded template makes the feature extruded.
            item.Geometry.ExtrudeStyle = featureTemplate.ExtrudeStyle;
        }

        /// <summary>
        /// 获取类型对应得样式页面集合
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns>样式页面集合</returns>
        public override List<TabNavigationPage> GetGeometryAdvanceStylePages(GSOFeature feature)
        {
            // Two pages only, style and label; unlike the plain polyline there is no extrusion
            // tab. Fresh control instances are created on each call.
            List<TabNavigationPage> tabNavigationPages = new List<TabNavigationPage> {
                 CreatePage(new Feature.UserControl.FeatureStyleControl.CtrlDynamicPolylineStylePage(Manager), "样式"),
                 CreatePage(new Feature.UserControl.CtrlLabelStyle(false,this.Manager), "标签"),
            };
            return tabNavigationPages;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="feature">要素</param>
        public override void Initial(GSOFeature feature)
        {
        }

        /// <summary>
        /// 创建快速设置面板
        /// </summary>
        /// <param name="feature">要素</param>
        public override Control CreateQuickPnl(GSOFeature feature)
        {
            // Built once and cached; the first call returns the new panel without refreshing it,
            // later calls refresh the cached panel from the feature's style.
            if (QuickSetPnl == null)
            {
                QuickSetPnl = new DalnoLin.Feature.UserControl.AdvancedStyle.DynamicPolylineQuickSettingStylePnl(this.Manager);
                QuickSetPnl.Dock = DockStyle.Fill;
            }
            else
            {
                this.UpdateQuickPnl(feature.Geometry.Style);
            }
            return QuickSetPnl;
        }

        /// <summary>
        /// 更新快速设置面板
        /// </summary>
        /// <param name="style">样式模型</param>
        public override void UpdateQuickPnl(GSOStyle style)
        {
            // Nothing happens if no panel exists yet or QuickSetPnl holds another control type.
            var pnl = QuickSetPnl as DalnoLin.Feature.UserControl.AdvancedStyle.DynamicPolylineQuickSettingStylePnl;
            pnl?.RefreshCtrlValue(style);
        }
    }

    /// <summary>
    /// 通用的线类型
    /// </summary>
    public class CommonPolylineStyleCtrls : BaseGeometryCtrls
    {
        /// <summary>
        /// 构造
        /// </summary>
        public CommonPolylineStyleCtrls(PolylineManager polylineManager)
        {
            this.Manager = polylineManager;
        }

        /// <summary>
        /// 模板风格类型
        /// </summary>
        public override TemplateType TemplateStyleType
        {
            get { return TemplateType.PolyLine; }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public override string GeometryTypeName
        {
            // The same string FeatureInfo assigns as Kind to polylines with neither arrow style
            // nor extrusion.
            get { return "线"; }
        }

        /// <summary>
        /// 几何类型
        /// </summary>
        public override EnumGeometryType GeometryType => EnumGeometryType.Polyline3D;

        /// <summary>
        /// 改变几何类型
        /// </summary>
        /// <param name="feature">要素</param>
        /// <param name="featureTemplate">要素模板</param>
        public override void ChangeGeometryType(GSOFeature feature, FeatureTemplate featureTemplate)
        {
        }

        /// <summary>
        /// 改变属性信息
        /// </summary>
        /// <param name="item">要素</param>
        /// <param name="featureTemplate">要素模板</param>
        public override void ChangeAttr(GSOFeature item, FeatureTemplate featureTemplate)
        {
            // Clearing the extrusion makes the feature pass IsMatchingType below.
            if (item.Geometry.ExtrudeStyle != null)
            {
                item.Geometry.ExtrudeStyle = null;
            }
        }

        /// <summary>
        /// 获取类型对应得样式页面集合
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns>样式页面集合</returns>
        public override List<TabNavigationPage> GetGeometryAdvanceStylePages(GSOFeature feature)
        {
            // Three pages in tab order: style, label and extrusion, each a new instance bound to
            // this manager.
            List<TabNavigationPage> tabNavigationPages = new List<TabNavigationPage> {
                CreatePage(new CtrlPolylineAdvancedStylePage(this.Manager), "样式"),
                CreatePage(new CtrlLabelStyle(false,this.Manager),"标签"),
                 CreatePage(new CtrlPolylineStretchStylePage(this.Manager), "拉伸")
            };
            return tabNavigationPages;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="feature">要素</param>
        public override void Initial(GSOFeature feature)
        {
        }

        /// <summary>
        /// 是否属于这个类型
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns>属于这个类型返回真，否返回假</returns>
        public override bool IsMatchingType(GSOFeature feature)
        {
            // Only geometry type and extrusion are checked, not the arrow style, so a polyline
            // that FeatureInfo would classify as 动态线 also passes this test.
            if (feature.Geometry.Type == GeometryType)
            {
                if (feature.Geometry.ExtrudeStyle == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 创建快速设置面板
        /// </summary>
        /// <param name="feature">要素</param>
        public override Control CreateQuickPnl(GSOFeature feature)
        {
            // Same lazy pattern as the dynamic line: construct on the first call, otherwise
            // refresh from the feature's style.
            if (QuickSetPnl == null)
            {
                QuickSetPnl = new DalnoLin.Feature.UserControl.AdvancedStyle.PolylineQuickSettingStylePnl(this.Manager);
                QuickSetPnl.Dock = DockStyle.Fill;
            }
            else
            {
                this.UpdateQuickPnl(feature.Geometry.Style);
            }
            return QuickSetPnl;
        }

        /// <summary>
        /// 更新快速设置面板
        /// </summary>
        /// <param name="style">样式模型</param>
        public override void UpdateQuickPnl(GSOStyle style)
        {
            // A null or differently typed QuickSetPnl makes this a no-op.
            var pnl = QuickSetPnl as DalnoLin.Feature.UserControl.AdvancedStyle.PolylineQuickSettingStylePnl;
            pnl?.RefreshCtrlValue(style);
        }
    }
}
