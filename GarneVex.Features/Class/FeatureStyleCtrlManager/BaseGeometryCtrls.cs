/*
 * Defines the contracts a geometry style editor works with: quick-setting panels that can refresh
 * their values, tab controls that carry a caption and a feature type, and an abstract base holding
 * the TxFeature being styled. Subclasses supply a type name, the tab controls, a quick panel, a
 * footer panel that may be null, as in the point subclass, and a way to release the tabs.
 */
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.FeatureStyle.Marker;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using System.Collections.Generic;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager
{
    public interface ISettingStylePnl
    {
        void RefreshCtrlValue();
    }

    public interface IStyleControl
    {
        string TabCaption { get; set; }

        TxFeatureType FeatureType { get; set; }
    }
}

namespace GarneVex.Features.Class.AdvanceStyle
{
    public abstract class BaseGeometryCtrls
    {
        public BaseGeometryCtrls(TxFeature ftureNode)
        {
            TxFtureNode = ftureNode;
        }

        public TxFeature TxFtureNode { get; set; }

        public abstract string CurrentTypeName { get; }

        //几何体编辑TabControl面板控件容器
        public abstract List<IStyleControl> TabList { get; }

        //矢量化最常用的属性参数
        public abstract ISettingStylePnl QuickStyleSettingPnl { get; }

        //矢量化最常用的属性参数
        public abstract ISettingStylePnl QuickStyleFootPnl { get; }

        //释放矢量化控件指针
        public abstract void DisposeTabControl();
    }
}
