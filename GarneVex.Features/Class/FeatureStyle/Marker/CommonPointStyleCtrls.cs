/*
 * Supplies the point-geometry style controls for a TxFeature. The quick-setting panel is created
 * in the constructor and there is no footer panel. The tab list holds the point 3D style, label
 * and point model controls; it is filled on first read and emptied on dispose.
 */
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;
using System.Collections.Generic;

namespace GarneVex.Features.Class.FeatureStyle.Marker
{
    public class CommonPointStyleCtrls : AdvanceStyle.BaseGeometryCtrls
    {
        protected ISettingStylePnl _quickStyleSettingPnl;
        protected List<IStyleControl> tabList;

        public CommonPointStyleCtrls(TxFeature fture) : base(fture)
        {
            _quickStyleSettingPnl = new PointQuickSetting(this);
            tabList = new List<IStyleControl>();
        }

        public override string CurrentTypeName => "点";

        public override List<IStyleControl> TabList
        {
            get
            {
                // The tabs are built lazily, once; after DisposeTabControl clears the list, the
                // next read rebuilds all three.
                if (tabList.Count == 0)
                {
                    tabList.Add(new CtrlPoint3DStyle(this));
                    tabList.Add(new CtrlLabelSet(this));
                    tabList.Add(new PointModel(this));
                }
                return tabList;
            }
        }

        public override ISettingStylePnl QuickStyleSettingPnl => _quickStyleSettingPnl;

        public override ISettingStylePnl QuickStyleFootPnl => null;

        public override void DisposeTabControl() => tabList?.Clear();
    }
}
