using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;
using GeoScene.Data;
using DalnoLin.Core;
using System.Drawing;

namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    /// <summary>
    /// 快速设置拉伸多面体样式面板
    /// </summary>
    public partial class StretchPolygonQuickSettingStylePnl : XtraUserControl, IQuickSettingStylePnl
    {
        #region 构造函数
        public StretchPolygonQuickSettingStylePnl(GSOFeature _feature)
        {
            InitializeComponent();
            curFeature = _feature;
            if (curFeature.Geometry.Style == null)
            {
                curFeature.Geometry.Style = GarneVex.Instance.MainForm.GlobeControl.Globe.DefaultPolygonStyle3D;
            }
        }
        GSOFeature curFeature;
        bool isInit = false;
        #endregion
        #region 工具函数
        /// <summary>
        /// 用当前设置的样式更新控件的值
        /// </summary>
        public void RefreshCtrlValue(GSOStyle geometryStyle)
        {
            // A null style leaves every control, the extrusion controls too, at its designer
            // default and isInit false, so later edits are never applied.
            if (geometryStyle != null)
            {
                isInit = false;
                GSOSimplePolygonStyle3D geometryStyle1 = geometryStyle as GSOSimplePolygonStyle3D;
                if (geometryStyle1 != null)
                {
                    colorFillPickEdit.EditValue = geometryStyle1.FillColor;
                }
                //拉伸属性(拉伸模式、拉伸高度)
                GSOExtrudeStyle style = curFeature.Geometry.ExtrudeStyle;
                if (style != null)
                {
                    // The combo shows the enum's description text; it must match one of the combo
                    // items or the mode cannot be read back by ToExtrudeType.
                    cbxStretchMode.EditValue = style.ExtrudeType.ToDescription();
                    // Ground mode takes no height, so the height box is disabled.
                    if (style.ExtrudeType == EnumExtrudeType.Ground)
                    {
                        spinExtrudeValueEdit.Enabled = false;
                    }
                    else
                    {
                        spinExtrudeValueEdit.Enabled = true;
                    }
                    spinExtrudeValueEdit.Value = (decimal)style.ExtrudeValue;
                }
                isInit = true;
            }
        }
        /// <summary>
        /// 保存颜色
        /// </summary>
        internal void UpdateStyle()
        {
            // Read once so the fill, body and tail all get the same colour.
            Color newColor=((Color)colorFillPickEdit.EditValue);
            GSOSimplePolygonStyle3D newStyle = curFeature.Geometry.Style as GSOSimplePolygonStyle3D;
            if (newStyle == null)
            {
                newStyle = new GSOSimplePolygonStyle3D();
               
            }
            newStyle.FillColor = newColor;
            //拉伸多面体样式
            GSOExtrudeStyle style = curFeature.Geometry.ExtrudeStyle;
            // Without an extrude style only the fill colour changes; mode and height are ignored.
            if (style != null)
            {
                //设置拉伸体颜色
                if (style.BodyStyle != null)
                {
                    (style.BodyStyle as GSOSimplePolygonStyle3D).FillColor = newColor;
                }
                if (style.TailStyle != null)
                {
                    (style.TailStyle as GSOSimplePolygonStyle3D).FillColor = newColor;
                }

                //拉伸属性
                style.ExtrudeType = cbxStretchMode.EditValue.ToString().ToExtrudeType();
                if (style.ExtrudeType == EnumExtrudeType.Ground)
                {
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
                // Written in every mode, including Ground where the box is disabled.
                style.ExtrudeValue =(double) spinExtrudeValueEdit.Value;
            }

            curFeature.Geometry.ExtrudeStyle = style;
            // Assigned after the extrusion so the redraw below sees both changes.
            curFeature.Geometry.Style = newStyle;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
             
        }

        #endregion


        #region 控件事件
        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue(curFeature.Geometry.Style);
            isInit = true;
        }
        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            if (isInit == false) return;
            
            UpdateStyle();
        }
        private void colorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit == false) return;

            UpdateStyle();
        }

        /// <summary>
        /// Reacts to the selected index, not the text, so every mode change is picked up.
        /// </summary>
        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit == false) return;

            UpdateStyle();
        }

        private void spinExtrudeValueEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit == false) return;

            UpdateStyle();
        }
 

        private void labelControl18_Click(object sender, EventArgs e)
        {

        }

        private void labelControl19_Click(object sender, EventArgs e)
        {

        }

        private void labelControl9_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
