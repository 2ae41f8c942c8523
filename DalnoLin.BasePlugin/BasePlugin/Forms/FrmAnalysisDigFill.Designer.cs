namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmAnalysisDigFill
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonAnalyse = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelDFVolume = new DevExpress.XtraEditors.LabelControl();
            this.labelDigVolume = new DevExpress.XtraEditors.LabelControl();
            this.labelFillVolume = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxFillVolume = new DevExpress.XtraEditors.TextEdit();
            this.textBoxDigVolume = new DevExpress.XtraEditors.TextEdit();
            this.textBoxDFVolume = new DevExpress.XtraEditors.TextEdit();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.numericUpDownAlt = new DevExpress.XtraEditors.SpinEdit();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.groupPanel1 = new DevExpress.XtraEditors.GroupControl();
            this.panelEx2 = new DevExpress.XtraEditors.PanelControl();
            this.radioButtonLow = new System.Windows.Forms.RadioButton();
            this.radioButtonMedium = new System.Windows.Forms.RadioButton();
            this.radioButtonHeight = new System.Windows.Forms.RadioButton();
            this.panelEx1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFillVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDigVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDFVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEx2)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEx1)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAnalyse
            // 
            this.buttonAnalyse.Location = new System.Drawing.Point(342, 301);
            this.buttonAnalyse.Name = "buttonAnalyse";
            this.buttonAnalyse.Size = new System.Drawing.Size(80, 24);
            this.buttonAnalyse.TabIndex = 16;
            this.buttonAnalyse.Text = "分析";
            this.buttonAnalyse.Click += new System.EventHandler(this.buttonAnalyse_Click);
            // 
            // label1
            // 
            this.label1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label1.Appearance.Options.UseBackColor = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.label1.Location = new System.Drawing.Point(33, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 14);
            this.label1.TabIndex = 15;
            this.label1.Text = "基准面高程：";
            // 
            // labelDFVolume
            // 
            this.labelDFVolume.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelDFVolume.Appearance.Options.UseBackColor = true;
            this.labelDFVolume.Location = new System.Drawing.Point(14, 80);
            this.labelDFVolume.Name = "labelDFVolume";
            this.labelDFVolume.Size = new System.Drawing.Size(72, 14);
            this.labelDFVolume.TabIndex = 14;
            this.labelDFVolume.Text = "挖填方总量：";
            // 
            // labelDigVolume
            // 
            this.labelDigVolume.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelDigVolume.Appearance.Options.UseBackColor = true;
            this.labelDigVolume.Location = new System.Drawing.Point(14, 49);
            this.labelDigVolume.Name = "labelDigVolume";
            this.labelDigVolume.Size = new System.Drawing.Size(48, 14);
            this.labelDigVolume.TabIndex = 12;
            this.labelDigVolume.Text = "挖方量：";
            // 
            // labelFillVolume
            // 
            this.labelFillVolume.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelFillVolume.Appearance.Options.UseBackColor = true;
            this.labelFillVolume.Location = new System.Drawing.Point(14, 17);
            this.labelFillVolume.Name = "labelFillVolume";
            this.labelFillVolume.Size = new System.Drawing.Size(48, 14);
            this.labelFillVolume.TabIndex = 11;
            this.labelFillVolume.Text = "填方量：";
            // 
            // label2
            // 
            this.label2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label2.Appearance.Options.UseBackColor = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Location = new System.Drawing.Point(304, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 14);
            this.label2.TabIndex = 20;
            this.label2.Text = "米";
            // 
            // textBoxFillVolume
            // 
            this.textBoxFillVolume.Location = new System.Drawing.Point(131, 14);
            this.textBoxFillVolume.Name = "textBoxFillVolume";
            this.textBoxFillVolume.Properties.ReadOnly = true;
            this.textBoxFillVolume.Size = new System.Drawing.Size(290, 20);
            this.textBoxFillVolume.TabIndex = 24;
            // 
            // textBoxDigVolume
            // 
            this.textBoxDigVolume.Location = new System.Drawing.Point(131, 45);
            this.textBoxDigVolume.Name = "textBoxDigVolume";
            this.textBoxDigVolume.Properties.ReadOnly = true;
            this.textBoxDigVolume.Size = new System.Drawing.Size(290, 20);
            this.textBoxDigVolume.TabIndex = 25;
            // 
            // textBoxDFVolume
            // 
            this.textBoxDFVolume.Location = new System.Drawing.Point(131, 77);
            this.textBoxDFVolume.Name = "textBoxDFVolume";
            this.textBoxDFVolume.Properties.ReadOnly = true;
            this.textBoxDFVolume.Size = new System.Drawing.Size(290, 20);
            this.textBoxDFVolume.TabIndex = 26;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(17, 302);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(323, 23);
            this.progressBar1.TabIndex = 32;
            // 
            // numericUpDownAlt
            // 
            this.numericUpDownAlt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownAlt.Location = new System.Drawing.Point(140, 12);
            this.numericUpDownAlt.Name = "numericUpDownAlt";
            this.numericUpDownAlt.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.numericUpDownAlt.Properties.Appearance.Options.UseForeColor = true;
            this.numericUpDownAlt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownAlt.Size = new System.Drawing.Size(140, 20);
            this.numericUpDownAlt.TabIndex = 33;
            this.numericUpDownAlt.ValueChanged += new System.EventHandler(this.numericUpDownAlt_ValueChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(139, 40);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDown1.Properties.EditFormat.FormatString = "n1";
            this.numericUpDown1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.numericUpDown1.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown1.Properties.Mask.EditMask = "n1";
            this.numericUpDown1.Size = new System.Drawing.Size(140, 20);
            this.numericUpDown1.TabIndex = 37;
            // 
            // label3
            // 
            this.label3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label3.Appearance.Options.UseBackColor = true;
            this.label3.Location = new System.Drawing.Point(31, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 38;
            this.label3.Text = "采样精度：";
            // 
            // label4
            // 
            this.label4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label4.Appearance.Options.UseBackColor = true;
            this.label4.Location = new System.Drawing.Point(303, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 14);
            this.label4.TabIndex = 39;
            this.label4.Text = "米";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.panelEx2);
            this.groupPanel1.Controls.Add(this.panelEx1);
            this.groupPanel1.Location = new System.Drawing.Point(17, 108);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(404, 178);
            this.groupPanel1.TabIndex = 40;
            this.groupPanel1.Text = "分析参数";
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.radioButtonLow);
            this.panelEx2.Controls.Add(this.radioButtonMedium);
            this.panelEx2.Controls.Add(this.radioButtonHeight);
            this.panelEx2.Controls.Add(this.numericUpDown1);
            this.panelEx2.Controls.Add(this.label4);
            this.panelEx2.Controls.Add(this.label3);
            this.panelEx2.Location = new System.Drawing.Point(12, 36);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(369, 73);
            this.panelEx2.TabIndex = 41;
            // 
            // radioButtonLow
            // 
            this.radioButtonLow.AutoSize = true;
            this.radioButtonLow.Location = new System.Drawing.Point(255, 13);
            this.radioButtonLow.Name = "radioButtonLow";
            this.radioButtonLow.Size = new System.Drawing.Size(61, 18);
            this.radioButtonLow.TabIndex = 42;
            this.radioButtonLow.TabStop = true;
            this.radioButtonLow.Text = "低精度";
            this.radioButtonLow.UseVisualStyleBackColor = true;
            this.radioButtonLow.CheckedChanged += new System.EventHandler(this.radioButtonLow_CheckedChanged);
            // 
            // radioButtonMedium
            // 
            this.radioButtonMedium.AutoSize = true;
            this.radioButtonMedium.Location = new System.Drawing.Point(140, 13);
            this.radioButtonMedium.Name = "radioButtonMedium";
            this.radioButtonMedium.Size = new System.Drawing.Size(73, 18);
            this.radioButtonMedium.TabIndex = 41;
            this.radioButtonMedium.TabStop = true;
            this.radioButtonMedium.Text = "中等精度";
            this.radioButtonMedium.UseVisualStyleBackColor = true;
            this.radioButtonMedium.CheckedChanged += new System.EventHandler(this.radioButtonMedium_CheckedChanged);
            // 
            // radioButtonHeight
            // 
            this.radioButtonHeight.AutoSize = true;
            this.radioButtonHeight.Location = new System.Drawing.Point(34, 13);
            this.radioButtonHeight.Name = "radioButtonHeight";
            this.radioButtonHeight.Size = new System.Drawing.Size(61, 18);
            this.radioButtonHeight.TabIndex = 40;
            this.radioButtonHeight.TabStop = true;
            this.radioButtonHeight.Text = "高精度";
            this.radioButtonHeight.UseVisualStyleBackColor = true;
            this.radioButtonHeight.CheckedChanged += new System.EventHandler(this.radioButtonHeight_CheckedChanged);
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.numericUpDownAlt);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Location = new System.Drawing.Point(12, 120);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(369, 47);
            this.panelEx1.TabIndex = 40;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(234, 301);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "隐藏基准面";
            this.checkEdit1.Size = new System.Drawing.Size(100, 19);
            this.checkEdit1.TabIndex = 41;
            this.checkEdit1.Visible = false;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // FrmAnalysisDigFill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 341);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.textBoxDFVolume);
            this.Controls.Add(this.textBoxDigVolume);
            this.Controls.Add(this.textBoxFillVolume);
            this.Controls.Add(this.buttonAnalyse);
            this.Controls.Add(this.labelDFVolume);
            this.Controls.Add(this.labelDigVolume);
            this.Controls.Add(this.labelFillVolume);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmAnalysisDigFill";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "体积量算";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DigFillAnalysisDlg_FormClosed);
            this.Load += new System.EventHandler(this.FrmAnalysisDigFill_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFillVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDigVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDFVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPanel1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEx2)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEx1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton buttonAnalyse;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl labelDFVolume;
        private DevExpress.XtraEditors.LabelControl labelDigVolume;
        private DevExpress.XtraEditors.LabelControl labelFillVolume;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit textBoxFillVolume;
        private DevExpress.XtraEditors.TextEdit textBoxDigVolume;
        private DevExpress.XtraEditors.TextEdit textBoxDFVolume;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.XtraEditors.SpinEdit numericUpDownAlt;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.GroupControl groupPanel1;
        private DevExpress.XtraEditors.PanelControl panelEx2;
        private DevExpress.XtraEditors.PanelControl panelEx1;
        private System.Windows.Forms.RadioButton radioButtonLow;
        private System.Windows.Forms.RadioButton radioButtonMedium;
        private System.Windows.Forms.RadioButton radioButtonHeight;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
    }
}
