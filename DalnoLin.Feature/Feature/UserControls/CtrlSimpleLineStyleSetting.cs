/*
 * Edits a feature's line colour, opacity, width, dash type and label visibility from a set of
 * DevExpress editors. The constructor captures the feature and its current simple line style. Load
 * copies that style into the editors with isLoaded raised. After that, each editor's change event
 * calls updateStyle, which rebuilds the style from every editor, puts it back on the geometry and
 * refreshes the globe. Colour and opacity are kept apart in the UI and merged into one ARGB value
 * only when written.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 简单线样式设置
    /// </summary>
    public class CtrlSimpleLineStyleSetting : XtraUserControl
    {
        private LabelControl label1;
        private ComboBoxEdit comboBoxLineType;
        private LabelControl label3;
        private LabelControl label20;
        private SpinEdit numericUpDownLineOpaque;
        private PictureEdit pictureBoxLineColor;
        private LabelControl label2;
        private LabelControl labelControl1;
        private SpinEdit spinEditLineWidth;
        private CheckEdit checkEditLabelVisible;

        /// <summary>
        /// The feature whose geometry style and label the editors change; Load and updateStyle both
        /// read it.
        /// </summary>
        public GSOFeature mfeature = null;
        /// <summary>
        /// The style object the editors write into, in place; Load fills it from the default when
        /// the constructor found none.
        /// </summary>
        private GSOSimpleLineStyle3D simpleLineStyle3D = null;
        /// <summary>
        /// True only for the span of Load; while set, change events reach updateStyle but change
        /// nothing.
        /// </summary>
        bool isLoaded = false;
        public CtrlSimpleLineStyleSetting(GSOFeature feature)
        {
            InitializeComponent();
            mfeature = feature;
            if (feature != null)
            {
                // Stays null when the geometry's style is not a simple line style; Load then falls
                // back to the global default polyline style.
                simpleLineStyle3D = feature.Geometry.Style as GSOSimpleLineStyle3D;
            }
        }


        private void CtrlSimpleLineStyleSetting_Load(object sender, EventArgs e)
        {
            // Raising this flag makes updateStyle return early, so the change events fired while
            // the controls are filled in do not write half-loaded values back to the feature.
            isLoaded = true;
            if (simpleLineStyle3D == null)
            {
                simpleLineStyle3D = GlobalParameters.DefaultPolylineStyle;
            }
            // The swatch always shows the colour fully opaque; opacity is held only by the spin
            // edit and recombined in updateStyle.
            pictureBoxLineColor.BackColor = Color.FromArgb(255, simpleLineStyle3D.LineColor);
            // Converts alpha 0–255 to a whole percent, e.g. A=128 gives 128/255*100 = 50.2, shown
            // as 50.
            numericUpDownLineOpaque.Value =(int)Math.Round((double)simpleLineStyle3D.LineColor.A / 255 * 100, 0);
            // Rounding to two places matches the width editor, whose designer range runs from 0.01
            // to 10.
            spinEditLineWidth.Value =(decimal)Math.Round(simpleLineStyle3D.LineWidth, 2);
            // A line type with no case here leaves the combo on the designer's initial entry.
            switch (simpleLineStyle3D.LineType)
            {
                case EnumLineType.Solid:
                    comboBoxLineType.SelectedIndex = 0;
                    break;
                case EnumLineType.Dash:
                    comboBoxLineType.SelectedIndex = 1;
                    break;
                case EnumLineType.Dot:
                    comboBoxLineType.SelectedIndex = 2;
                    break;
                case EnumLineType.DashDot:
                    comboBoxLineType.SelectedIndex = 3;
                    break;
                case EnumLineType.DashDotDot:
                    comboBoxLineType.SelectedIndex = 4;
                    break;
            }
            // With no label, the box starts unchecked.
            checkEditLabelVisible.Checked = mfeature.Label != null && mfeature.Label.Visible;
            // From here on, every control change is applied to the feature.
            isLoaded = false;
        }

        /// <summary>
        /// 更新Style
        /// </summary>
        void updateStyle()
        {
            // Every change handler lands here, and the whole style is rewritten from all editors
            // each time, not just the one that changed.
            if (isLoaded || simpleLineStyle3D == null) return;
            // Converts percent back to alpha, truncating: 50 gives 127.5, stored as 127, so a
            // round trip can shift alpha by one.
            simpleLineStyle3D.LineColor = Color.FromArgb((int)(numericUpDownLineOpaque.Value * new decimal(255) / new decimal(100)), pictureBoxLineColor.BackColor);
            // The spin value is a decimal and the style stores a double, so the width is converted
            // on each write.
            simpleLineStyle3D.LineWidth = (double)spinEditLineWidth.Value;
            // These indices must match both the combo item order and the switch in Load; an index
            // with no case leaves the line type unchanged.
            switch (comboBoxLineType.SelectedIndex)
            {
                case 0:
                    simpleLineStyle3D.LineType = EnumLineType.Solid;
                    break;
                case 1:
                    simpleLineStyle3D.LineType = EnumLineType.Dash;
                    break;
                case 2:
                    simpleLineStyle3D.LineType = EnumLineType.Dot;
                    break;
                case 3:
                    simpleLineStyle3D.LineType = EnumLineType.DashDot;
                    break;
                case 4:
                    simpleLineStyle3D.LineType = EnumLineType.DashDotDot;
                    break;
            }
            // Assigns the style back to the geometry so the edited object is the one in use.
            mfeature.Geometry.Style = simpleLineStyle3D;
            // A label is created only when missing, using the feature name and the default label
            // style, so that its visibility can be set.
            if (mfeature.Label == null)
            {
                GSOLabel gso = new GSOLabel();
                gso.Text = mfeature.Name;
                gso.Style = GlobalParameters.DefaultLabelStyle;
                mfeature.Label = gso;
            }

            // Visibility is reapplied on every call, so a colour or width change also reasserts
            // the checkbox state.
            mfeature.Label.Visible = checkEditLabelVisible.Checked;

            // Redraws the globe so the change shows at once; skipped when there is no globe
            // control.
            GarneVex.Instance.MainForm.GlobeControl?.Refresh();
        }



        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDownLineOpaque = new DevExpress.XtraEditors.SpinEdit();
            this.pictureBoxLineColor = new DevExpress.XtraEditors.PictureEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditLabelVisible = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelVisible.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 14);
            this.label1.TabIndex = 42;
            this.label1.Text = "标线样式：";
            // 
            // comboBoxLineType
            // 
            this.comboBoxLineType.EditValue = "实线";
            this.comboBoxLineType.Location = new System.Drawing.Point(260, 44);
            this.comboBoxLineType.Name = "comboBoxLineType";
            this.comboBoxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线",
            "点线",
            "点划线",
            "双点划线"});
            this.comboBoxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxLineType.Size = new System.Drawing.Size(100, 20);
            this.comboBoxLineType.TabIndex = 3;
            this.comboBoxLineType.SelectedIndexChanged += new System.EventHandler(this.comboBoxLineType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(200, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 40;
            this.label3.Text = "标线粗细：";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(16, 46);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 14);
            this.label20.TabIndex = 38;
            this.label20.Text = "不透明度：";
            // 
            // numericUpDownLineOpaque
            // 
            this.numericUpDownLineOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineOpaque.Location = new System.Drawing.Point(77, 44);
            this.numericUpDownLineOpaque.Name = "numericUpDownLineOpaque";
            this.numericUpDownLineOpaque.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDownLineOpaque.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDownLineOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownLineOpaque.Properties.DisplayFormat.FormatString = "f0";
            this.numericUpDownLineOpaque.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numericUpDownLineOpaque.Properties.EditFormat.FormatString = "f0";
            this.numericUpDownLineOpaque.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numericUpDownLineOpaque.Properties.IsFloatValue = false;
            this.numericUpDownLineOpaque.Properties.MaskSettings.Set("mask", "N00");
            this.numericUpDownLineOpaque.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineOpaque.Size = new System.Drawing.Size(82, 20);
            this.numericUpDownLineOpaque.TabIndex = 1;
            this.numericUpDownLineOpaque.ValueChanged += new System.EventHandler(this.numericUpDownLineOpaque_ValueChanged);
            // 
            // pictureBoxLineColor
            // 
            this.pictureBoxLineColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxLineColor.Location = new System.Drawing.Point(77, 12);
            this.pictureBoxLineColor.Name = "pictureBoxLineColor";
            this.pictureBoxLineColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxLineColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxLineColor.Properties.NullText = " ";
            this.pictureBoxLineColor.Properties.ShowMenu = false;
            this.pictureBoxLineColor.Size = new System.Drawing.Size(100, 24);
            this.pictureBoxLineColor.TabIndex = 0;
            this.pictureBoxLineColor.Click += new System.EventHandler(this.pictureBoxLineColor_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 14);
            this.label2.TabIndex = 35;
            this.label2.Text = "标线颜色：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(164, 50);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "%";
            // 
            // spinEditLineWidth
            // 
            this.spinEditLineWidth.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditLineWidth.Location = new System.Drawing.Point(260, 12);
            this.spinEditLineWidth.Name = "spinEditLineWidth";
            this.spinEditLineWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditLineWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLineWidth.Properties.IsFloatValue = false;
            this.spinEditLineWidth.Properties.MaskSettings.Set("mask", "N00");
            this.spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditLineWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinEditLineWidth.Size = new System.Drawing.Size(100, 20);
            this.spinEditLineWidth.TabIndex = 43;
            this.spinEditLineWidth.EditValueChanged += new System.EventHandler(this.spinEditLineWidth_EditValueChanged);
            // 
            // checkEditLabelVisible
            // 
            this.checkEditLabelVisible.Location = new System.Drawing.Point(16, 85);
            this.checkEditLabelVisible.Name = "checkEditLabelVisible";
            this.checkEditLabelVisible.Properties.AutoWidth = true;
            this.checkEditLabelVisible.Properties.Caption = "显示标签";
            this.checkEditLabelVisible.Size = new System.Drawing.Size(69, 18);
            this.checkEditLabelVisible.TabIndex = 44;
            this.checkEditLabelVisible.CheckedChanged += new System.EventHandler(this.checkEditLabelVisible_CheckedChanged);
            // 
            // CtrlSimpleLineStyleSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEditLabelVisible);
            this.Controls.Add(this.spinEditLineWidth);
            this.Controls.Add(this.pictureBoxLineColor);
            this.Controls.Add(this.comboBoxLineType);
            this.Controls.Add(this.numericUpDownLineOpaque);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label3);
            this.Name = "CtrlSimpleLineStyleSetting";
            this.Size = new System.Drawing.Size(386, 157);
            this.Load += new System.EventHandler(this.CtrlSimpleLineStyleSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelVisible.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion


        private void pictureBoxLineColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            // The dialog opens on the current swatch colour, so cancelling leaves both the swatch
            // and the style as they were.
            colorDialog.Color = pictureBoxLineColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Alpha from the dialog is dropped so the swatch stays opaque and the opacity spin
                // edit remains the only source of alpha.
                pictureBoxLineColor.BackColor = Color.FromArgb(255, colorDialog.Color);
                updateStyle();
            }
        }

        /// <summary>
        /// This handler and the three below it only forward to updateStyle; any new editor needs a
        /// similar handler to take effect.
        /// </summary>
        private void numericUpDownLineOpaque_ValueChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        private void comboBoxLineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        private void spinEditLineWidth_EditValueChanged(object sender, EventArgs e)
        {
            updateStyle();
        }

        private void checkEditLabelVisible_CheckedChanged(object sender, EventArgs e)
        {
            updateStyle();
        }
    }
}
