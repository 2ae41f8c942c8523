// Program D's label style page (missing from the tree): written from its callers (the advanced style window and the
// point, line, polygon and label style sets), around the part's three label-background pages.
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Forms;
using DalnoLin.Feature.UserControl.FeatureStyleControl.Label;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl
{
    /// <summary>
    /// Shows or hides the feature's label and sets its text font, size, colour, outline and background (solid,
    /// gradient or picture, each on its own page). Changes act on the feature at once.
    /// </summary>
    public class CtrlLabelStyle : UCBase
    {
        private readonly bool isLabelKind;
        private readonly BaseGeometryStyleManager _manager;
        private CheckEdit chkVisible;
        private ComboBoxEdit cbxFont;
        private SpinEdit spinFontSize;
        private CustomColorPickEdit colorFore;
        private CheckEdit chkItalic;
        private CustomColorPickEdit colorOutline;
        private SpinEdit spinOutlineWidth;
        private PanelControl panelBackground;
        private Control currentBackground;
        private bool loading;

        /// <summary>Raised when the label is shown or hidden.</summary>
        public event EventHandler LabelVisibleChanged;

        /// <summary>Told how much taller (or shorter, negative) the page has become.</summary>
        public Action<int> ChangeCtrlHeight { get; set; }

        /// <param name="isLabelKind">The feature is a label, so its label is always shown.</param>
        public CtrlLabelStyle(bool isLabelKind, BaseGeometryStyleManager manager, Action<int> changeCtrlHeight = null)
        {
            this.isLabelKind = isLabelKind;
            _manager = manager;
            ChangeCtrlHeight = changeCtrlHeight;
            InitializeComponent();
            LoadValues();
        }

        private GSOFeature Feature => _manager.CurGSOFeature;

        private void InitializeComponent()
        {
            SuspendLayout();
            var rows = new FormRows(this, 96, 260);
            chkVisible = rows.AddWide(new CheckEdit { Text = "显示标签" });
            chkVisible.Visible = !isLabelKind;
            if (isLabelKind)
                rows.Y -= 32;
            cbxFont = rows.Combo("字体：", "微软雅黑", "宋体", "黑体", "楷体", "仿宋", "Arial", "Times New Roman");
            spinFontSize = rows.Spin("字号：", 1, 200, 12);
            colorFore = rows.Add("文字颜色：", new CustomColorPickEdit());
            chkItalic = rows.AddWide(new CheckEdit { Text = "斜体" });
            colorOutline = rows.Add("边框颜色：", new CustomColorPickEdit());
            spinOutlineWidth = rows.Spin("边框宽度：", 0, 20, 1);
            panelBackground = rows.AddWide(new PanelControl { BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder }, 100);
            panelBackground.Width = 472;
            Name = "CtrlLabelStyle";
            Size = new Size(490, rows.Y);
            ResumeLayout(false);

            chkVisible.CheckedChanged += ChkVisible_CheckedChanged;
            cbxFont.SelectedIndexChanged += (s, e) => Apply();
            spinFontSize.EditValueChanged += (s, e) => Apply();
            colorFore.EditValueChanged += (s, e) => Apply();
            chkItalic.CheckedChanged += (s, e) => Apply();
            colorOutline.EditValueChanged += (s, e) => Apply();
            spinOutlineWidth.EditValueChanged += (s, e) => Apply();
        }

        /// <summary>The feature's label, made (hidden, with the default style) when it has none.</summary>
        private GSOLabel EnsureLabel()
        {
            if (Feature.Label == null)
            {
                Feature.Label = new GSOLabel { Text = Feature.Name, Visible = isLabelKind, Style = GlobalParameters.DefaultLabelStyle };
            }
            if (Feature.Label.Style == null)
                Feature.Label.Style = GlobalParameters.DefaultLabelStyle;
            if (Feature.Label.Style.TextStyle == null)
                Feature.Label.Style.TextStyle = new GSOTextStyle();
            return Feature.Label;
        }

        private void LoadValues()
        {
            loading = true;
            try
            {
                GSOLabel label = EnsureLabel();
                chkVisible.Checked = label.Visible;
                GSOTextStyle text = label.Style.TextStyle;
                cbxFont.EditValue = string.IsNullOrEmpty(text.FontName) ? "微软雅黑" : text.FontName;
                spinFontSize.Value = (decimal)Math.Max(1, Math.Min(200, text.FontSize <= 0 ? 12 : text.FontSize));
                colorFore.EditValue = text.ForeColor;
                chkItalic.Checked = text.Italic;
                colorOutline.EditValue = label.Style.OutlineColor;
                spinOutlineWidth.Value = (decimal)Math.Max(0, Math.Min(20, label.Style.OutlineWidth));
                EnableEditors(label.Visible);
            }
            finally
            {
                loading = false;
            }
            if (!string.IsNullOrEmpty(Feature.Label.BKImage))
                ChangeMode(EnumLabelBackgroundFillMode.UseImg);
            else if (Feature.Label.Style.BackFillEffect == EnumLabelBackEffect.GRADIENT_COLOR)
                ChangeMode(EnumLabelBackgroundFillMode.GradientColor);
            else
                ChangeMode(EnumLabelBackgroundFillMode.SolidColor);
        }

        private void EnableEditors(bool enabled)
        {
            foreach (Control control in Controls)
            {
                if (control != chkVisible)
                    control.Enabled = enabled;
            }
        }

        private void ChkVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (loading) return;
            EnsureLabel().Visible = chkVisible.Checked;
            EnableEditors(chkVisible.Checked);
            GarneVex.Instance.MainForm?.GlobeControl?.Refresh();
            LabelVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the editors into the label's style.</summary>
        private void Apply()
        {
            if (loading) return;
            GSOLabel label = EnsureLabel();
            GSOTextStyle text = label.Style.TextStyle;
            text.FontName = cbxFont.EditValue as string;
            text.FontSize = (double)spinFontSize.Value;
            if (colorFore.EditValue is Color fore) text.ForeColor = fore;
            text.Italic = chkItalic.Checked;
            if (colorOutline.EditValue is Color outline) label.Style.OutlineColor = outline;
            label.Style.OutlineWidth = (double)spinOutlineWidth.Value;
            GarneVex.Instance.MainForm?.GlobeControl?.Refresh();
        }

        /// <summary>Shows the background page of the fill mode and tells the owner how the page height changed.</summary>
        private void ChangeMode(EnumLabelBackgroundFillMode mode)
        {
            Control page;
            switch (mode)
            {
                case EnumLabelBackgroundFillMode.GradientColor:
                    Feature.Label.Style.BackFillEffect = EnumLabelBackEffect.GRADIENT_COLOR;
                    if (currentBackground is CtrlLabelGradientStyle) return;
                    var gradient = new CtrlLabelGradientStyle(_manager, ChangeMode);
                    page = gradient;
                    Show(page);
                    gradient.SetEditValue();
                    break;
                case EnumLabelBackgroundFillMode.UseImg:
                    if (currentBackground is CtrlLabelBackgroundImgStyle) return;
                    var image = new CtrlLabelBackgroundImgStyle(_manager, ChangeMode);
                    page = image;
                    Show(page);
                    image.SetEditValue();
                    break;
                default:
                    // Leaving a gradient makes the fill solid; a label's own solid fill is left as it is.
                    if (Feature.Label.Style.BackFillEffect == EnumLabelBackEffect.GRADIENT_COLOR)
                        Feature.Label.Style.BackFillEffect = EnumLabelBackEffect.Solid;
                    if (currentBackground is CtrlLabelSimpleBackStyle) return;
                    var simple = new CtrlLabelSimpleBackStyle(_manager, ChangeMode);
                    page = simple;
                    Show(page);
                    simple.SetEditValue();
                    break;
            }
        }

        private void Show(Control page)
        {
            int oldHeight = panelBackground.Height;
            panelBackground.Controls.Clear();
            currentBackground?.Dispose();
            currentBackground = page;
            page.Location = new System.Drawing.Point(0, 0);
            panelBackground.Height = page.Height;
            panelBackground.Controls.Add(page);
            int delta = panelBackground.Height - oldHeight;
            if (delta != 0)
            {
                Height += delta;
                ChangeCtrlHeight?.Invoke(delta);
            }
        }
    }
}
