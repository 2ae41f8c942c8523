// Missing from program G's feature plug-in: the simple label page of the older style managers (show the label,
// font size and colour), written from its callers (the Common*StyleCtrls managers and FormFeatureAdvancedStyle).
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Label
{
    /// <summary>
    /// Edits the label of the manager's feature in place: whether it is shown (the style has a label symbol or not),
    /// its font size and its colour. <see cref="LabelEnableChanged"/> tells the window when the label is switched.
    /// 取消 puts back the label the feature had when the page was loaded.
    /// </summary>
    public class CtrlLabelSimpleStyle : XtraUserControl, IStyleControl, IFeaturesUc
    {
        private BaseGeometryCtrls _manager;
        private readonly CheckEdit checkShowLabel = new CheckEdit();
        private readonly SpinEdit spinFontSize = new SpinEdit();
        private readonly CustomColorPickEdit colorFontPickEdit = new CustomColorPickEdit();
        private LabelSymbol originalLabel;
        private LabelSymbol lastLabel;
        private bool loading;

        public event EventHandler<bool> LabelEnableChanged;

        public string TabCaption { get; set; } = "标注";

        public TxFeatureType FeatureType { get; set; } = TxFeatureType.Label;

        public CtrlLabelSimpleStyle(BaseGeometryCtrls manager)
        {
            _manager = manager;
            checkShowLabel.Text = "显示标注";
            checkShowLabel.Location = new System.Drawing.Point(16, 12);
            checkShowLabel.Size = new Size(120, 20);
            var labelSize = new LabelControl { Text = "字体大小：", Location = new System.Drawing.Point(16, 46) };
            spinFontSize.Location = new System.Drawing.Point(90, 43);
            spinFontSize.Size = new Size(100, 20);
            spinFontSize.Properties.MinValue = 1;
            spinFontSize.Properties.MaxValue = 200;
            var labelColor = new LabelControl { Text = "字体颜色：", Location = new System.Drawing.Point(16, 78) };
            colorFontPickEdit.Location = new System.Drawing.Point(90, 75);
            colorFontPickEdit.Size = new Size(100, 20);
            Controls.AddRange(new Control[] { checkShowLabel, labelSize, spinFontSize, labelColor, colorFontPickEdit });
            Size = new Size(320, 120);

            Load += CtrlLabelSimpleStyle_Load;
            checkShowLabel.CheckedChanged += CheckShowLabel_CheckedChanged;
            spinFontSize.EditValueChanged += (s, e) => ApplyLabel();
            colorFontPickEdit.EditValueChanged += (s, e) => ApplyLabel();
        }

        private Style FeatureStyle => _manager?.TxFtureNode?.Fture?.Style;

        private void CtrlLabelSimpleStyle_Load(object sender, EventArgs e)
        {
            LoadValues();
        }

        private void LoadValues()
        {
            loading = true;
            try
            {
                originalLabel = FeatureStyle?.LabelSymbol;
                lastLabel = originalLabel;
                checkShowLabel.Checked = originalLabel != null;
                spinFontSize.EditValue = (decimal)(originalLabel?.FontSize ?? 12f);
                colorFontPickEdit.EditValue = originalLabel?.FillColor ?? Color.White;
                spinFontSize.Enabled = colorFontPickEdit.Enabled = checkShowLabel.Checked;
            }
            finally
            {
                loading = false;
            }
        }

        private void CheckShowLabel_CheckedChanged(object sender, EventArgs e)
        {
            spinFontSize.Enabled = colorFontPickEdit.Enabled = checkShowLabel.Checked;
            if (loading) return;
            ApplyLabel();
            LabelEnableChanged?.Invoke(this, checkShowLabel.Checked);
        }

        /// <summary>Writes the page into the feature's style.</summary>
        private void ApplyLabel()
        {
            if (loading || FeatureStyle == null) return;
            if (!checkShowLabel.Checked)
            {
                if (FeatureStyle.LabelSymbol != null)
                    lastLabel = FeatureStyle.LabelSymbol;
                FeatureStyle.LabelSymbol = null;
                return;
            }
            LabelSymbol label = FeatureStyle.LabelSymbol ?? lastLabel ?? new LabelSymbol();
            label.FontSize = (float)spinFontSize.Value;
            label.FillColor = colorFontPickEdit.Color;
            FeatureStyle.LabelSymbol = label;
        }

        public bool GetValidate()
        {
            return true;
        }

        public void BtnCancel()
        {
            if (FeatureStyle != null)
                FeatureStyle.LabelSymbol = originalLabel;
        }

        public void BtnOk()
        {
            ApplyLabel();
            originalLabel = FeatureStyle?.LabelSymbol;
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {
            _manager = manager;
            LoadValues();
        }

        public void Selected()
        {
        }

        public void UnSelected()
        {
        }
    }
}
