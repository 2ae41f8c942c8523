/*
 * A style page for an outlined polyline. It reads the feature's PolylineStyle through the manager.
 * When the symbol's material is a LineOutlineMaterial, it shows the core color, outline color,
 * core width and per-side outline width, and writes every edit straight back to that material and
 * symbol. Load fills the editors first and only then attaches the change handlers, so filling does
 * not write back. Width is kept as symbol Width = core width + 2 × outline width, and the
 * material's OutlineWidth holds both sides. The interface members do no work, and validation
 * always passes.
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
    /// 描边线 样式设置控件
    /// </summary>
    public partial class CtrlStrokePolylineStylePage : DevExpress.XtraEditors.XtraUserControl, IStyleControl, IFeaturesUc
    {
        /// <summary>
        /// 控件管理类
        /// </summary>
        BaseGeometryCtrls manager;

        //构造控件
        public CtrlStrokePolylineStylePage(BaseGeometryCtrls _manager)
        {
            #region 创建通用特效控件
            // The shared effects control gets the manager passed in directly, since the field is
            // assigned only after InitializeComponent.
            PolyglineSpecialEffectsUc polyglineSpecialEffectsUc = new PolyglineSpecialEffectsUc(_manager);
            polyglineSpecialEffectsUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.Controls.Add(polyglineSpecialEffectsUc);
            #endregion
            InitializeComponent();

            // This must be set before Load fires, because every handler reads the style through
            // it.
            manager = _manager;
        }


        private void CtrlStrokePolylineStylePage_Load(object sender, EventArgs e)
        {
            // This runs before the handlers below are attached, so filling the editors does not
            // write values back to the style.
            InitControlValue();

            //注册颜色编辑框 值改变事件
            colorLinePickEdit.EditValueChanged += ColorLinePickEdit_EditValueChanged;
            // Both color editors share one handler, which rewrites both colors on any change.
            colorOutLinePickEdit.EditValueChanged += ColorLinePickEdit_EditValueChanged;

            //线宽、轮廓宽度
            txtlineW.EditValueChanged += lineW_EditValueChanged;
            //轮廓线宽度
            txtOutlineW.EditValueChanged += lineW_EditValueChanged;
        }

        //初始化控件值
        private void InitControlValue()
        {

            //判断类型是不是 符合要求
            if (manager.TxFtureNode.Fture.Style is PolylineStyle)
            {
                // Styles that are not polylines, and materials that are not outline materials, are
                // skipped; the editors then keep the designer defaults of width 1 and fully
                // transparent colors.
                PolylineStyle tempStyle = manager.TxFtureNode.Fture.Style as PolylineStyle;
                //拿到线样式 的材质
                LineSymbol lineSymbol = tempStyle.LineSymbol;

                //当为描边线，取出线材质
                LineOutlineMaterial lineMaterial = lineSymbol.Material as LineOutlineMaterial;


                //检验当前是不是描边线材质
                if (lineMaterial != null)
                {
                    //标线颜色
                    colorLinePickEdit.EditValue = (lineMaterial).Color;

                    //轮廓颜色
                    colorOutLinePickEdit.EditValue = (lineMaterial).OutlineColor;

                    // This undoes the width encoding: with Width 7 and OutlineWidth 4, the core
                    // shows 3 and the outline shows 2 per side. The spin editors accept whole
                    // numbers from 1 to 999.
                    txtlineW.EditValue = lineSymbol.Width - lineMaterial.OutlineWidth;
                    txtOutlineW.EditValue = lineMaterial.OutlineWidth / 2;
                }
            }
        }


        #region 线描边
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
                    // Both widths are recomputed from both editors, whichever one fired the event;
                    // outline 2 and core 3 give OutlineWidth 4 and Width 7.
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
                    // Both colors are copied from their editors, so changing one never drops the
                    // other.
                    lineMaterial.Color = colorLinePickEdit.EditValue;
                    lineMaterial.OutlineColor = colorOutLinePickEdit.EditValue;
                }
            }
        }
        #endregion


        #region 接口方法
        /// <summary>
        /// 切换特征时 会执行该方法.与SettingStylePnl 独有
        /// </summary>
        public void Selected()
        {
        }

        /// <summary>
        /// 树节点切换时会执行取消方法
        /// </summary>
        public void UnSelected()
        {
        }

        /// <summary>
        /// 点击取消执行该方法,也就是控件移除取消方法
        /// </summary>
        public void BtnCancel()
        {
        }

        /// <summary>
        ///  点击保存时执行该方法,也就是控件移除取消方法
        /// </summary>
        public void BtnOk()
        {
        }

        /// <summary>
        /// 用户在点击OK按钮前进行输入验证
        /// </summary>
        public bool GetValidate()
        {
            // Nothing on this page can block OK.
            return true;
        }

        //构造界面后 代替构造方法
        public void RefreshManager(BaseGeometryCtrls manager)
        {
           
        }



        /// <summary>
        /// 面板 页的名称。
        /// </summary>
        public string TabCaption { get; set; } = "样式";
        /// <summary>
        /// 当页 隶属于 哪种图形类型
        /// </summary>
        public GarneVex.Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType FeatureType { get; set; }
        #endregion

    }
}
