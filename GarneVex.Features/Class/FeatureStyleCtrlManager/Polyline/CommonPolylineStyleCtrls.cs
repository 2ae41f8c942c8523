/*
 * Supplies the style-editing panels for a polyline feature. Both quick-style panels are created in
 * the constructor. The four tab pages are added to a cached list the first time TabList is read.
 * The class has no access modifier, so it is internal to its assembly. DisposeTabControl clears
 * the list, so the next read of TabList rebuilds all four pages.
 */
using System.Collections.Generic;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControl.AdvancedStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline;
using GarneVex.Features.UserControls;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline.StrokePolyline;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline
{
    class CommonPolylineStyleCtrls : BaseGeometryCtrls
    {
        public CommonPolylineStyleCtrls(TxFeature fture) : base(fture)
        {
            _quickStyleSettingPnl = new PolylineQuickSetting(this);
            _quickStyleFootPnl = new PolylineQuickFootStylePnl(this);
            tabList = new List<IStyleControl>();
        }

        public override string CurrentTypeName => "线";
        private ISettingStylePnl _quickStyleSettingPnl;
        private ISettingStylePnl _quickStyleFootPnl;
        /// <summary>
        /// Cached tab pages. The list starts empty and stays filled until DisposeTabControl clears
        /// it.
        /// </summary>
        protected List<IStyleControl> tabList;

        public override List<IStyleControl> TabList
        {
            get
            {
                // The pages are built only when the list is empty. The Add order fixes the tab
                // order: stroke style, label, stretch, then special effects.
                if (tabList.Count == 0)
                {
                    tabList.Add(new CtrlStrokePolylineStylePage(this));
                    tabList.Add(new CtrlLabelSet(this));
                    tabList.Add(new PolylineStrectch(this));
                    tabList.Add(new PolyglineSpecialEffectsUc(this));
                }
                return tabList;
            }
        }
        public override ISettingStylePnl QuickStyleSettingPnl => _quickStyleSettingPnl;

        public override ISettingStylePnl QuickStyleFootPnl => _quickStyleFootPnl;

        public override void DisposeTabControl()
        {
            // The null-conditional call does nothing if a derived class has set the protected list
            // to null. The pages are removed from the list but not disposed.
            tabList?.Clear();
        }
    }
}
