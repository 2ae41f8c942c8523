/*
 * Supplies the style-editing panels for a polygon feature. The two quick-style panels are built
 * once in the constructor, and the four tab pages are created lazily the first time TabList is
 * read. Every panel and page receives this object, so all of them work on the feature passed to
 * the base constructor. DisposeTabControl empties the cached list, so the next read of TabList
 * builds a fresh set of pages.
 */
using System.Collections.Generic;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControl.AdvancedStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon
{
    public class CommonPolygonStyleCtrls : BaseGeometryCtrls
    {
        public CommonPolygonStyleCtrls(TxFeature fture) : base(fture)
        {
            _quickStyleFootPnl = new PolygonQuickFootStylePnl(this);
            _quickStyleSettingPnl = new PolygonQuickSetting(this);

            tabList = new List<IStyleControl>();
        }

        public override string CurrentTypeName => "面";
        
        private ISettingStylePnl _quickStyleFootPnl;
        private ISettingStylePnl _quickStyleSettingPnl;
        /// <summary>
        /// Cache of the tab pages. It is created empty in the constructor and filled by TabList;
        /// derived classes can reach it because it is protected.
        /// </summary>
        protected List<IStyleControl> tabList;

        public override List<IStyleControl> TabList
        {
            get
            {
                // An empty list is the only trigger for building the pages. The order of the Add
                // calls sets the tab order: advanced style, label, stretch, then special effects.
                if (tabList.Count == 0)
                {
                    tabList.Add(new CtrlPolygonAdvancedStylePage(this));
                    tabList.Add(new CtrlLabelSet(this));
                    tabList.Add(new CtrlStretchPolygonStylePage(this));
                    tabList.Add(new PolygonSpecialEffectsUc(this));                    
                }
                return tabList;
            }
        }
        public override ISettingStylePnl QuickStyleSettingPnl => _quickStyleSettingPnl;

        public override ISettingStylePnl QuickStyleFootPnl => _quickStyleFootPnl;

        /// <summary>
        /// Only drops the references from the list and does not call Dispose on the pages. Any
        /// later read of TabList therefore creates four new pages.
        /// </summary>
        public override void DisposeTabControl()
        {
            tabList.Clear();
        }

    }
}
