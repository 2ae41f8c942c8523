/*
 * Supplies the style tabs for a stretched-polyline feature. The Obsolete attribute makes every use
 * of this class produce a compiler warning that points to CommonPolylineStyleCtrls. Only the
 * footer quick panel is set in the constructor. The stretch page and the simple label page are
 * cached in fields and recreated when null or disposed. TabList returns a new two-item list on
 * every read, and DisposeTabControl clears the fields so the next read rebuilds both pages.
 */
using System.Collections.Generic;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline
{
    [System.Obsolete("这个类已过时，请使用 CommonPolylineStyleCtrls 替代。")]
    public class CommonStrechPolylineStyleCtrls : BaseGeometryCtrls
    {
        public CommonStrechPolylineStyleCtrls(TxFeature fture) : base(fture)
        {
            _quickStyleFootPnl = new PolylineQuickFootStylePnl(this);
        }

        public override string CurrentTypeName => "立面";
        private ISettingStylePnl _quickStyleSettingPnl;
        private ISettingStylePnl _quickStyleFootPnl;

        private CtrlStretchPolylineStylePage strechPolylineStyle;
        private CtrlLabelSimpleStyle labelStyle;

        public override List<IStyleControl> TabList
        {
            get
            {
                // A page is reused while it is alive. It is replaced if it was never created, was
                // dropped by DisposeTabControl, or has been disposed by the control that hosted
                // it.
                if (strechPolylineStyle == null || strechPolylineStyle.IsDisposed)
                {
                    strechPolylineStyle = new CtrlStretchPolylineStylePage(this);
                }

                if (labelStyle == null || labelStyle.IsDisposed)
                {
                    labelStyle = new CtrlLabelSimpleStyle(this);
                }

                // The stretch page comes before the label page, which sets the tab order. The list
                // itself is new on every read.
                var list = new List<IStyleControl>
                {
                    strechPolylineStyle,
                    labelStyle
                };
                return list;
            }
        }
        public override ISettingStylePnl QuickStyleSettingPnl => _quickStyleSettingPnl;

        public override ISettingStylePnl QuickStyleFootPnl => _quickStyleFootPnl;

        /// <summary>
        /// Only the references are dropped; the pages are not disposed here.
        /// </summary>
        public override void DisposeTabControl()
        {
            strechPolylineStyle = null;
            labelStyle = null;
        }
    }


}
