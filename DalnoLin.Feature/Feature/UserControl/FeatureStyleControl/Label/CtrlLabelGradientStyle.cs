/*
 * Lets the user pick one of six preset three-colour gradients for a label's background. The chosen
 * preset's colours are written into the current feature's label style, and then the main form's
 * globe control is refreshed. The presets sit in `gradients`, which is also the data source of the
 * popup image list, so a selection in that list is one of these same objects. `SetEditValue`
 * brings the panel into line with the feature by matching a preset on its begin colour alone, and
 * falls back to the list's current selection when none matches. The fill-mode combo reports its
 * chosen mode through the callback passed to the constructor.
 */
using DevExpress.XtraEditors.TableLayout;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Properties;

namespace DalnoLin.Feature.UserControl.FeatureStyleControl.Label
{
    public partial class CtrlLabelGradientStyle : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// Called from `cbxFillMode_EditValueChanged` with the mode for the combo's new value, or
        /// `None` when the value is none of the three known items.
        /// </summary>
        Action<EnumLabelBackgroundFillMode> changeMode;

        /// <summary>
        /// Each preset is shown in the image list through the template element bound to the field
        /// `ImageMeb`. `SetEditValue` selects a list item by passing it an object taken from this
        /// list.
        /// </summary>
        List<GradientStyleInfo> gradients;
        BaseGeometryStyleManager _manager;
        public CtrlLabelGradientStyle(BaseGeometryStyleManager manager, Action<EnumLabelBackgroundFillMode> _changeMode)
        {
            _manager = manager;
            InitializeComponent();
            changeMode = _changeMode;

            // In every preset the colours go from the deepest at begin to the lightest at end, all
            // fully opaque.
            gradients = new List<GradientStyleInfo>()
            {
                new GradientStyleInfo
                {
                    ImageMeb = Resources.青,
                    BeginColor = Color.FromArgb(255, 19, 194, 194),
                    MidColor = Color.FromArgb(255, 92, 219, 211),
                    EndColor = Color.FromArgb(255, 181, 245, 236)
                 },
                new GradientStyleInfo
                {
                    ImageMeb =Resources.橙,
                    BeginColor = Color.FromArgb(255, 250, 140, 22),
                    MidColor = Color.FromArgb(255, 255, 192, 105),
                    EndColor = Color.FromArgb(255, 255, 231, 186)
                },
                new GradientStyleInfo
                {
                    ImageMeb =Resources.紫,
                    BeginColor = Color.FromArgb(255, 146, 84, 222),
                    MidColor = Color.FromArgb(255, 179, 127, 235),
                    EndColor = Color.FromArgb(255, 239, 219, 255)
                },
                 new GradientStyleInfo
                 {
                    ImageMeb =Resources.绿,
                    BeginColor = Color.FromArgb(255, 82, 196, 26),
                    MidColor = Color.FromArgb(255, 149, 222, 100),
                    EndColor = Color.FromArgb(255, 217, 247, 190)
                },
                new GradientStyleInfo
                {
                    ImageMeb = Resources.黄,
                    BeginColor = Color.FromArgb(255, 250, 173, 20),
                    MidColor = Color.FromArgb(255, 255, 214, 102),
                    EndColor = Color.FromArgb(255, 255, 241, 184)
                 },
                new GradientStyleInfo
                {
                    ImageMeb = Resources.红,
                    BeginColor = Color.FromArgb(255, 245, 34, 45),
                    MidColor = Color.FromArgb(255, 255, 120, 117),
                    EndColor = Color.FromArgb(255, 255, 204, 199)
                 }
            };

            // Detached so that binding `DataSource`, which can change the selection, does not
            // write a preset into the feature's style while the panel is being built. It is
            // reattached below.
            imageListBoxControl1.SelectedIndexChanged -= imageListBoxControl1_SelectedIndexChanged;
            imageListBoxControl1.DataSource = gradients;


            //判断选中效果
            if(_manager.CurGSOFeature.Label.Style.BackFillEffect  == EnumLabelBackEffect.GRADIENT_COLOR&&string.IsNullOrEmpty(_manager.CurGSOFeature.Label.BKImage))
            {
                // Runs only for a gradient effect with no background image. A preset matches on
                // begin colour only, so different mid or end colours still show that preset's
                // picture. With no match the preview is left null.
                picBackImg.Image = gradients.Where(a => a.BeginColor == _manager.CurGSOFeature.Label.Style.BackBeginColor).FirstOrDefault()?.ImageMeb;
            }
            imageListBoxControl1.SelectedIndexChanged += imageListBoxControl1_SelectedIndexChanged;
        }

        private void cbxFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the clicked preset's three colours into the label style, then refreshes the globe
        /// so the change shows at once.
        /// </summary>
        private void imageListBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
 
            GradientStyleInfo item= imageListBoxControl1.SelectedItem as GradientStyleInfo;
            picBackImg.Image = item.ImageMeb;
            _manager.CurGSOFeature.Label.Style.BackBeginColor = item.BeginColor;
            _manager.CurGSOFeature.Label.Style.BackMidColor = item.MidColor;
            _manager.CurGSOFeature.Label.Style.BackEndColor = item.EndColor;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
        /// <summary>
        /// Puts the combo on the gradient item, then shows the preset whose begin colour equals the
        /// style's begin colour.
        /// </summary>
        public void SetEditValue()
        {
            cbxFillMode.EditValue = "渐变色填充";
            //判断选中效果
            GradientStyleInfo info= gradients.Where(a => a.BeginColor == _manager.CurGSOFeature.Label.Style.BackBeginColor).FirstOrDefault();
            if (info != null)
            {
                // Assigning the same object held in `DataSource` lets the list find it and raise
                // `imageListBoxControl1_SelectedIndexChanged`, which rewrites the style's colours
                // from that preset.
                imageListBoxControl1.SelectedItem = info;
                picBackImg.Image = info.ImageMeb;
            }
            else
            {
                //这里给一个默认的值--防止其他样式转过来
                var item = imageListBoxControl1.SelectedItem as GradientStyleInfo;
                // When no preset matches, for example after solid mode set begin, mid and end to
                // one colour, the list's current preset is applied to all three colours. That
                // turns the flat fill into a real gradient.
                picBackImg.Image = item.ImageMeb;
                _manager.CurGSOFeature.Label.Style.BackBeginColor = item.BeginColor;
                _manager.CurGSOFeature.Label.Style.BackMidColor = item.MidColor;
                _manager.CurGSOFeature.Label.Style.BackEndColor = item.EndColor;
            }
            GarneVex.Instance.MainForm.GlobeControl.Refresh();

        }

        /// <summary>
        /// The two colour modes clear `BKImage` so that no picture overrides the fill. The image
        /// item leaves `BKImage` unchanged and only reports `UseImg`.
        /// </summary>
        private void cbxFillMode_EditValueChanged(object sender, EventArgs e)
        {
      
            EnumLabelBackgroundFillMode mode = EnumLabelBackgroundFillMode.None;
            switch (cbxFillMode.EditValue)
            {
                case "纯色填充":
                    _manager.CurGSOFeature.Label.BKImage = "";
                    mode = EnumLabelBackgroundFillMode.SolidColor;
                    break;
                case "渐变色填充":
                    _manager.CurGSOFeature.Label.BKImage = "";
                    mode = EnumLabelBackgroundFillMode.GradientColor;
                    break; 
                case "图片填充":
                    mode = EnumLabelBackgroundFillMode.UseImg;
                    break;
                default:
                    break; 
            }
            // Called even when `mode` is still `None`.
            changeMode.Invoke(mode);
        }
    }
    /// <summary>
    /// One preset: the picture shown in the list and the preview box, and the begin, mid and end
    /// colours copied into the label style.
    /// </summary>
    public class GradientStyleInfo
    {

        public Image ImageMeb { get; set; }
        public Color BeginColor { get; set; }
        public Color EndColor { get; set; }
        public Color MidColor { get; set; }

    }
}
