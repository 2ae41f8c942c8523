/*
 * Edits a label's single background colour. A colour picker writes into the current feature's
 * label style and the main form's globe control is refreshed. The fill-mode combo reports the
 * chosen mode through the callback passed to the constructor. Choosing the solid item clears the
 * background image and copies the picker colour into the begin, mid and end colours.
 * `SetEditValue` loads the picker from the style's begin colour.
 */
using System;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class.AdvanceStyle;

namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Label
{
    public partial class CtrlLabelSimpleBackStyle : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Called from `cbxFillMode_EditValueChanged` with the mode for the combo's new value, or
        /// `None` for any other value.
        /// </summary>
        Action<EnumLabelBackgroundFillMode> changeMode;
        BaseGeometryStyleManager _manager;
        public CtrlLabelSimpleBackStyle(BaseGeometryStyleManager manager, Action<EnumLabelBackgroundFillMode> _changeMode)
        {
            InitializeComponent();

            changeMode = _changeMode;
            _manager = manager;
        }

        private void cbxFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Only the begin colour is read back. Mid and end are made to match it when the solid item
        /// is chosen, or when the picker changes while in solid mode.
        /// </summary>
        public void SetEditValue()
        {
            cbxFillMode.EditValue = "纯色填充";
            colorBackColorPickEdit.EditValue = _manager.CurGSOFeature.Label.Style.BackBeginColor;
        }
        private void cbxFillMode_EditValueChanged(object sender, EventArgs e)
        {
            EnumLabelBackgroundFillMode mode = EnumLabelBackgroundFillMode.None;
            // Setting all three colours to one picker value gives a flat fill. For example,
            // picking red gives begin, mid and end all red.
            switch (cbxFillMode.EditValue)
            {
                case "纯色填充":
                    _manager.CurGSOFeature.Label.BKImage = "";
                    mode = EnumLabelBackgroundFillMode.SolidColor;
                    labelBackColor.Visible = true;
                    colorBackColorPickEdit.Visible = true;
                    //这里顺便设置下颜色
                    _manager.CurGSOFeature.Label.Style.BackBeginColor = colorBackColorPickEdit.EditValue;
                    _manager.CurGSOFeature.Label.Style.BackMidColor = colorBackColorPickEdit.EditValue;
                    _manager.CurGSOFeature.Label.Style.BackEndColor = colorBackColorPickEdit.EditValue;
                    GarneVex.Instance.MainForm.GlobeControl.Refresh();
                    break;
                case "渐变色填充":
                    // Gradient mode clears the image but leaves the colours for the gradient
                    // control to set.
                    _manager.CurGSOFeature.Label.BKImage = "";
                    mode = EnumLabelBackgroundFillMode.GradientColor;
                    break;
                case "图片填充":
                    mode = EnumLabelBackgroundFillMode.UseImg;
                    break;
                default:
                    break;
            }
            // Called for every branch, including `None` from the default case.
            changeMode.Invoke(mode);
        }

        private void colorBackColorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The begin colour follows the picker. In solid mode mid and end follow it too.
            _manager.CurGSOFeature.Label.Style.BackBeginColor = colorBackColorPickEdit.EditValue;
            // The literal comes first so that a null `EditValue` gives false instead of throwing.
            if ("纯色填充".Equals(cbxFillMode.EditValue))
            {
                _manager.CurGSOFeature.Label.Style.BackMidColor = colorBackColorPickEdit.EditValue;
                _manager.CurGSOFeature.Label.Style.BackEndColor = colorBackColorPickEdit.EditValue;
            }
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
    }
}
