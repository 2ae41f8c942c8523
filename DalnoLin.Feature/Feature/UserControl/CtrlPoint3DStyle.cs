/*
 * Binds the editors on this panel to the 3D marker style of the feature held by the style manager,
 * so that each edit is written straight into that style and the globe is redrawn. On Load the
 * style is taken from the feature's geometry, or from the global default when the geometry has no
 * 3D marker style; the icon picker is then built inside the placeholder panel and InitControl
 * copies the style's values into the editors. While InitControl runs, the isInit flag keeps the
 * change handlers from writing back. After that, each handler sets one property of the style and
 * refreshes the globe.
 */
using GeoScene.Data;
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.UserControl.FeatureStyleControl.Point;
using DalnoLin.Core;
using GarneVex.CommonTools;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl
{
    /// <summary>
    /// 3d要素点符号控件
    /// </summary>
    public partial class CtrlPoint3DStyle : UCBase
    {

        /// <summary>
        /// The style every handler writes to; it is reassigned on Load and after each icon picker
        /// popup, so handlers read this field at call time.
        /// </summary>
        private GSOMarkerStyle3D markerStyle;
        private BaseGeometryStyleManager _manager;
        private CtrlIconPicker iconPickerCtrl;
        /// <summary>
        /// Only stores the manager and defers setup to Load, where the feature's style is read and
        /// the icon picker is built.
        /// </summary>
        public CtrlPoint3DStyle(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            _manager = manager;
            Load += CtrlPoint3DStyle_Load;
        }

        private void CtrlPoint3DStyle_Load(object sender, EventArgs e)
        {
            if (_manager.CurGSOFeature.Geometry.Style != null && _manager.CurGSOFeature.Geometry.Style is GSOMarkerStyle3D)
            {
                markerStyle = _manager.CurGSOFeature.Geometry.Style as GSOMarkerStyle3D;
            }
            else
            {
                // When the geometry carries another style type or none, editing goes to
                // GlobalParameters.DefalutMarkerStyle instead of the feature's own style.
                markerStyle = GlobalParameters.DefalutMarkerStyle;
            }

            // Built here rather than by the designer because it needs the manager; it sits in
            // panelControl1, which the designer placed beside the icon path label.
            iconPickerCtrl = new CtrlIconPicker(_manager);
            panelControl1.Controls.Add(iconPickerCtrl);
            iconPickerCtrl.AfterPopup += IconPickerCtrl_AfterPopup;

            InitControl();
        }


        /// <summary>
        /// Re-reads the feature's style after the picker pops up, so later edits land on whatever
        /// style the geometry holds then, with the same default fallback as Load.
        /// </summary>
        private void IconPickerCtrl_AfterPopup(object sender, EventArgs e)
        {
            if (_manager.CurGSOFeature.Geometry.Style != null && _manager.CurGSOFeature.Geometry.Style is GSOMarkerStyle3D)
            {
                markerStyle = _manager.CurGSOFeature.Geometry.Style as GSOMarkerStyle3D;
            }
            else
            {
                markerStyle = GlobalParameters.DefalutMarkerStyle;
            }
        }

        /// <summary>
        /// Every handler returns early while this is set, because assigning EditValue in
        /// InitControl raises the same change events a user edit does and would write each value
        /// straight back and refresh the globe once per editor.
        /// </summary>
        private bool isInit = false; //是否在初始化控件

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            // Set before the first editor assignment and cleared only after the last one, so no
            // handler acts during the copy.
            this.isInit = true;
            ckIconVisible.Checked = markerStyle.IconVisible;
            iconPickerCtrl.SetInitImg(ImgHelper.FromFileIgnoreGif(markerStyle.IconPath), markerStyle.IconPath);
            numericUpDownIconScale.EditValue = markerStyle.IconScale;

            colorIconPickEdit.EditValue = markerStyle.IconColor;
            // ToDescription turns the alignment value into the combo's text, such as "居中"; the
            // handlers turn it back with ToAlignType, so the combo items and these descriptions
            // must match.
            cbxIconAlign.EditValue = markerStyle.Align.ToDescription();
            // Created on the marker style itself so the reads below never meet a null text style.
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            chkTextVisible.Checked = markerStyle.TextVisible;
            comboxFontStyle.EditValue = markerStyle.TextStyle.FontName;
            nudTextSize.EditValue = markerStyle.TextStyle.FontSize;
            colorTextPickEdit.EditValue = markerStyle.TextStyle.ForeColor;
            colorOutlinePickEdit.EditValue = markerStyle.TextStyle.OutlineColor;
            nudTextOutlineWidth.EditValue = markerStyle.TextStyle.OutlineWeight;
            comBoxFontAlign.EditValue = markerStyle.TextStyle.Alignment.ToDescription();
            this.isInit = false;
        }


        private void ckIconVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            markerStyle.IconVisible = ckIconVisible.Checked;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void numericUpDownIconScale_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            // The spin editor steps by 0.1 up to 200, so a shown 1.5 reaches the style as the
            // double 1.5.
            markerStyle.IconScale = (double)numericUpDownIconScale.Value;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void chkTextVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            markerStyle.TextVisible = chkTextVisible.Checked;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void cbxIconAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            // Reads Text rather than EditValue; typing is disabled in the combo, so Text changes
            // only by picking one of the nine listed items.
            markerStyle.Align = cbxIconAlign.Text.ToAlignType();
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void comboxFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            // Repeated in each text handler because AfterPopup can switch markerStyle to a style
            // whose TextStyle was never filled in.
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            markerStyle.TextStyle.FontName = comboxFontStyle.Text;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void comBoxFontAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            markerStyle.TextStyle.Alignment = comBoxFontAlign.Text.ToAlignType();
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void nudTextOutlineWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            // The editor takes whole numbers up to 999, so the int cast drops nothing; 3 becomes
            // an outline weight of 3.
            markerStyle.TextStyle.OutlineWeight = (int)nudTextOutlineWidth.Value;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void nudTextSize_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            // The editor takes whole numbers up to 80; a shown 12 is written as font size 12.
            markerStyle.TextStyle.FontSize = (int)nudTextSize.Value;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void colorIconPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            markerStyle.IconColor = colorIconPickEdit.EditValue;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void colorTextPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            markerStyle.TextStyle.ForeColor = colorTextPickEdit.EditValue;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void colorOutlinePickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit) return;
            if (markerStyle.TextStyle == null)
            {
                markerStyle.TextStyle = new GSOTextStyle();
            }
            markerStyle.TextStyle.OutlineColor = colorOutlinePickEdit.EditValue;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
    }
}
