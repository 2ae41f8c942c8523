/*
 * Supplies the style tabs for a stretched-polygon feature. The Obsolete attribute makes every use
 * of this class produce a compiler warning that points to CommonPolygonStyleCtrls. The footer
 * quick panel is built in the constructor. The two tab pages are kept in fields and recreated only
 * when they are null or disposed. Each read of TabList returns a new list holding those two cached
 * pages, so changing the returned list does not affect the cache.
 */
using System.Collections.Generic;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon
{
    [System.Obsolete("这个类已过时，请使用 CommonPolygonStyleCtrls 替代。")]
    public class CommonStrechPolygonStyleCtrls : BaseGeometryCtrls
    {

        public CommonStrechPolygonStyleCtrls(TxFeature fture) : base(fture)
        {
            _quickStyleFootPnl = new PolygonQuickFootStylePnl(this);
        }

        public override string CurrentTypeName => "体";
        
        private ISettingStylePnl _quickStyleFootPnl;
        private ISettingStylePnl _quickStyleSettingPnl;

        private CtrlStretchPolygonStylePage strechPolygonStyle;
        private CtrlLabelSimpleStyle labelStyle;
        public override List<IStyleControl> TabList
        {
            get
            {
                // Checking IsDisposed as well as null covers a page whose host has already
                // disposed it. A live page is reused across reads instead of being rebuilt.
                if (strechPolygonStyle == null || strechPolygonStyle.IsDisposed)
                {
                    strechPolygonStyle = new CtrlStretchPolygonStylePage(this);//立体
                }

                if (labelStyle == null || labelStyle.IsDisposed)
                {
                    labelStyle = new CtrlLabelSimpleStyle(this);
                }
                // The list order (stretch page first, label page second) is the tab order. A new
                // list is built on every read, but it holds the same page instances.
                var list = new List<IStyleControl>
            {
                strechPolygonStyle,
                labelStyle
            };
                return list;
            }
        }
        public override ISettingStylePnl QuickStyleSettingPnl => _quickStyleSettingPnl;

        public override ISettingStylePnl QuickStyleFootPnl => _quickStyleFootPnl;

        /// <summary>
        /// Nulling the fields makes the next TabList read construct new pages. The old pages are
        /// not disposed here.
        /// </summary>
        public override void DisposeTabControl()
        {
            strechPolygonStyle = null;
            labelStyle = null;
        }
    }
}
