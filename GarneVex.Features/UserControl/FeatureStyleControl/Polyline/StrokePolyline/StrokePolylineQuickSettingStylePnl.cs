/*
 * A compact row of editors for an outlined polyline's core color, outline color, core width and
 * per-side outline width, bound to the feature's style through the manager. RefreshCtrlValue fills
 * the editors from the LineOutlineMaterial and the symbol width. The two change handlers write
 * edits back using the same encoding as the full style page: Width = core + 2 × outline, with
 * OutlineWidth holding both sides.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.StrokePolyline
{
    /// <summary>
    /// 描边线 在样式控件中的快捷面板
    /// </summary>
    public partial class StrokePolylineQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        //控件管理类
        BaseGeometryCtrls manager;

        public StrokePolylineQuickSettingStylePnl(BaseGeometryCtrls _manager)
        {
            InitializeComponent();
            // Every handler and RefreshCtrlValue read the style through this field.
            manager = _manager;//拿到控件管理类
        }

        private void StrokePolylineQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            // Load only fills the editors; the handlers are attached inside RefreshCtrlValue.
            RefreshCtrlValue();
        }

        /// <summary>
        /// This is public so it can be called again after the style changes. Detaching before
        /// filling keeps the new values from writing back, and detaching before reattaching keeps
        /// repeated calls from stacking duplicate handlers.
        /// </summary>
        public void RefreshCtrlValue()
        {
            //初始化控件时 取消事件注册
            colorLinePickEdit.EditValueChanged -= ColorLinePickEdit_EditValueChanged;
            colorOutLinePickEdit.EditValueChanged -= ColorLinePickEdit_EditValueChanged;
            txtlineW.EditValueChanged -= lineW_EditValueChanged;
            txtOutlineW.EditValueChanged -= lineW_EditValueChanged;

            //判断类型是不是 符合要求
            if (manager.TxFtureNode.Fture.Style is PolylineStyle)
            {
                // If the style or material is of another kind, the editors keep their current
                // values, but the handlers are still attached.
                PolylineStyle tempStyle = manager.TxFtureNode.Fture.Style as PolylineStyle;
                //拿到线样式 的材质
                LineSymbol lineSymbol = tempStyle.LineSymbol;

                //当为描边线，取出线材质
                LineOutlineMaterial lineMaterial = lineSymbol.Material as LineOutlineMaterial;


                //检验当前是不是描边线材质
                if (lineMaterial != null)
                {
                    //标线颜色
                    colorLinePickEdit.EditValue = (lineMaterial.Color);

                    //轮廓颜色
                    colorOutLinePickEdit.EditValue = (lineMaterial.OutlineColor);

                    // Width 7 with OutlineWidth 4 shows a core of 3 and an outline of 2 per side.
                    txtlineW.EditValue = lineSymbol.Width - lineMaterial.OutlineWidth;
                    txtOutlineW.EditValue = lineMaterial.OutlineWidth / 2;
                }
            }

            colorLinePickEdit.EditValueChanged += ColorLinePickEdit_EditValueChanged;
            colorOutLinePickEdit.EditValueChanged += ColorLinePickEdit_EditValueChanged;
            txtlineW.EditValueChanged += lineW_EditValueChanged;
            txtOutlineW.EditValueChanged += lineW_EditValueChanged;
        }

        /// <summary>
        /// 线宽 和 轮廓线宽
        /// </summary>
        private void lineW_EditValueChanged(object sender, EventArgs e)
        {
            //判断类型是不是 符合要求
            if (manager.TxFtureNode.Fture.Style is PolylineStyle)
            {
                PolylineStyle tempStyle = manager.TxFtureNode.Fture.Style as PolylineStyle;
                //拿到线样式 的材质
                LineSymbol lineSymbol = tempStyle.LineSymbol;

                //当为描边线，取出线材质
                LineOutlineMaterial lineMaterial = lineSymbol.Material as LineOutlineMaterial;
                if (lineMaterial != null)
                {
                    // Outline 2 and core 3 give OutlineWidth 4 and Width 7. Unlike the full page,
                    // no range is set on these editors here.
                    lineMaterial.OutlineWidth = (float)(txtOutlineW.Value * 2);
                    lineSymbol.Width = lineMaterial.OutlineWidth + (float)txtlineW.Value;
                }
            }
        }

        //设置线材质颜色
        private void ColorLinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            //判断类型是不是 符合要求
            if (manager.TxFtureNode.Fture.Style is PolylineStyle)
            {
                PolylineStyle tempStyle = manager.TxFtureNode.Fture.Style as PolylineStyle;
                //拿到线样式 的材质
                LineSymbol lineSymbol = tempStyle.LineSymbol;

                //当为描边线，取出线材质
                LineOutlineMaterial lineMaterial = lineSymbol.Material as LineOutlineMaterial;
                if (lineMaterial != null)
                {
                    // Unboxes the Color from each editor and writes both, so one change never
                    // drops the other color.
                    lineMaterial.Color = (Color)colorLinePickEdit.EditValue;
                    lineMaterial.OutlineColor = (Color)colorOutLinePickEdit.EditValue;
                }
            }
        }
    }
}
