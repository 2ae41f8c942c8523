/*
 * Supplies the style-editing panels for a stroked (outlined) polyline feature. The constructor
 * creates the quick-style footer panel. TabList lazily creates a stroke polyline page and a simple
 * label page, rebuilding either one when it is null or disposed, and returns them in that order.
 * DisposeTabControl drops both cached pages, so the next TabList read builds fresh ones rather
 * than handing back released controls.
 */
using System.Collections.Generic;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline.StrokePolyline;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;

namespace GarneVex.Features.Class.FeatureStyle.Polyline
{
    [System.Obsolete("这个类已过时，请使用 CommonPolylineStyleCtrls 替代。")]
    internal class CommonStrokePolylineStyleCtrls : AdvanceStyle.BaseGeometryCtrls
    {
        /// <summary>
        /// 普通面样式菜单底栏快捷样式
        /// </summary>
        private ISettingStylePnl _quickStyleFootPnl;

        /// <summary>
        /// 普通面样式菜单底栏快捷设置类型选择
        /// </summary>
        private ISettingStylePnl _quickStyleSettingPnl;

        /// <summary>
        /// 面样式控件
        /// </summary>
        private CtrlStrokePolylineStylePage strokePolylineStyle;

        /// <summary>
        /// 标注样式控件
        /// </summary>
        private CtrlLabelSimpleStyle labelStyle;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="fture"></param>
        public CommonStrokePolylineStyleCtrls(Core.Scene.TxLayer.TxFeature fture) : base(fture)
        {
            // Only the footer panel is created here, and it is given this object so it can reach
            // the feature being styled.
            _quickStyleFootPnl = new PolylineQuickFootStylePnl(this);
        }

        public override string CurrentTypeName => "描边线";

        public override List<IStyleControl> TabList
        {
            get
            {
                // Each page is rebuilt when it is missing or has been disposed, so a read after
                // disposal never returns a dead control.
                if (strokePolylineStyle == null || strokePolylineStyle.IsDisposed)
                {
                    strokePolylineStyle = new CtrlStrokePolylineStylePage(this);
                }
                if (labelStyle == null || labelStyle.IsDisposed)
                {
                    labelStyle = new CtrlLabelSimpleStyle(this);
                }
                // The list order sets the tab order: the stroke line page comes first and the
                // label page second. A fresh list is built on every read.
                List<IStyleControl> ctrlList = new List<IStyleControl>()
                {
                    strokePolylineStyle,
                    labelStyle
                };
                return ctrlList;
            }
        }

        public override ISettingStylePnl QuickStyleSettingPnl
        {
            get
            {
                {
                    return _quickStyleSettingPnl;
                }
            }

        }

        public override ISettingStylePnl QuickStyleFootPnl
        {
            get
            {
                return _quickStyleFootPnl;
            }
        }

        public override void DisposeTabControl()
        {
            // Clearing both references forces TabList to construct new pages on its next read.
            strokePolylineStyle = null;
            labelStyle = null;
        }
    }
}
