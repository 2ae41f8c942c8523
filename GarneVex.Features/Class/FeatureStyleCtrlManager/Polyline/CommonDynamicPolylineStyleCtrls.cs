/*
 * Supplies the style tabs for a dynamic-polyline feature. The Obsolete attribute makes every use
 * of this class produce a compiler warning that points to CommonPolylineStyleCtrls. The footer
 * quick panel is created in the constructor. The dynamic-line page and the simple label page are
 * cached in fields and rebuilt only when missing or disposed. Each read of TabList wraps the two
 * cached pages in a new list, dynamic-line page first.
 */
using System.Collections.Generic;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControl.FeatureStyleControl;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline
{
    [System.Obsolete("这个类已过时，请使用 CommonPolylineStyleCtrls 替代。")]
    public class CommonDynamicPolylineStyleCtrls : BaseGeometryCtrls
    {
        public CommonDynamicPolylineStyleCtrls(TxFeature fture) : base(fture)
        {
            _quickStyleFootPnl = new PolylineQuickFootStylePnl(this);
        }

        public override string CurrentTypeName => "动态线";
        private ISettingStylePnl _quickStyleFootPnl;
        private ISettingStylePnl _quickStyleSettingPnl;
        private CtrlDynamicPolylineStylePage dypolylineStyle;
        private CtrlLabelSimpleStyle labelStyle;

        public override List<IStyleControl> TabList
        {
            get
            {
                // A page is reused while it is alive. It is replaced only when it was never built,
                // was dropped by DisposeTabControl, or has been disposed by its host.
                if (dypolylineStyle == null || dypolylineStyle.IsDisposed)
                {
                    dypolylineStyle = new CtrlDynamicPolylineStylePage(this);
                }

                if (labelStyle == null || labelStyle.IsDisposed)
                {
                    labelStyle = new CtrlLabelSimpleStyle(this);
                }

                // Each call builds a fresh list, so two reads give two distinct lists holding the
                // same two page instances.
                var list = new List<IStyleControl>
                {
                    dypolylineStyle,
                    labelStyle
                };
                return list;
            }
        }
        public override ISettingStylePnl QuickStyleSettingPnl => _quickStyleSettingPnl;

        public override ISettingStylePnl QuickStyleFootPnl => _quickStyleFootPnl;

        /// <summary>
        /// Clearing the fields, rather than disposing the pages, makes the next TabList read create
        /// new pages.
        /// </summary>
        public override void DisposeTabControl()
        {
            dypolylineStyle = null;
            labelStyle = null;
        }
    }
}
