/*
 * Supplies the style-editing panels for a water-surface polygon feature. The constructor builds
 * one quick-style footer panel, and TabList hands out a water polygon page followed by a simple
 * label page. Each TabList read rebuilds a page only when its cached control is null or disposed,
 * so the same control instances come back across reads until they are disposed. No quick-setting
 * panel is offered, because QuickStyleSettingPnl returns null.
 */
using System.Collections.Generic;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;

namespace GarneVex.Features.Class.FeatureStyle.Polygon
{
    public class CommonWaterPolygonStyleCtrls : AdvanceStyle.BaseGeometryCtrls
    {
        /// <summary>
        /// 快捷样式底栏
        /// </summary>
        private ISettingStylePnl _quickStyleFootPnl;


        /// <summary>
        /// 面样式控件
        /// </summary>
        private CtrlLabelSimpleStyle labelStyle;

        private CtrlWaterPolygonStylePage ctrlWaterPolygonStylePage;

        [System.Obsolete("这个类已过时，请使用 CommonPolygonStyleCtrls 替代。")]
        public CommonWaterPolygonStyleCtrls(Core.Scene.TxLayer.TxFeature ftureNode) : base(ftureNode)
        {
            // The footer panel is created once per instance and receives this object, so it can
            // reach the same feature that the tab pages edit.
            _quickStyleFootPnl = new PolygonQuickFootStylePnl(this);
        }

        public override string CurrentTypeName => "水面";

        public override List<IStyleControl> TabList
        {
            get
            {
                // Pages are cached in fields and recreated only after disposal, so callers may
                // dispose the tabs and read the list again to get working controls.
                if (labelStyle == null || labelStyle.IsDisposed)
                {
                    labelStyle = new CtrlLabelSimpleStyle(this);
                }
                if (ctrlWaterPolygonStylePage == null || ctrlWaterPolygonStylePage.IsDisposed)
                {
                    ctrlWaterPolygonStylePage = new CtrlWaterPolygonStylePage(this);
                }
                // A new list is built on each read, so a caller that changes the returned list
                // does not affect later reads.
                List<IStyleControl> ctrlList = new List<IStyleControl>()
                {

                     ctrlWaterPolygonStylePage,
                    labelStyle
                };
                return ctrlList;
            }
        }

        public override ISettingStylePnl QuickStyleSettingPnl => null;

        public override ISettingStylePnl QuickStyleFootPnl
        {
            get
            {
                return _quickStyleFootPnl;
            }
        }

        /// <summary>
        /// Only the label page reference is cleared, so the next TabList read builds a new label
        /// page, while the water page is reused unless it has been disposed.
        /// </summary>
        public override void DisposeTabControl()
        {
            labelStyle = null;
        }
    }
}
