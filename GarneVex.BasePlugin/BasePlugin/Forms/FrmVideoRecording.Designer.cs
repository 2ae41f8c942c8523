namespace GarneVex.BasePlugin.Forms
{
    partial class FrmVideoRecording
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
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.textEditImagePath = new DevExpress.XtraEditors.TextEdit();
            this.buttonImagePath = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.panelControlVip = new DevExpress.XtraEditors.PanelControl();
            this.cmbFrameRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.cmbResolution = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtW = new DevExpress.XtraEditors.TextEdit();
            this.txtH = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrameRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "输出路径：";
            // 
            // textEditImagePath
            // 
            this.textEditImagePath.Location = new System.Drawing.Point(76, 90);
            this.textEditImagePath.Name = "textEditImagePath";
            this.textEditImagePath.Properties.ReadOnly = true;
            this.textEditImagePath.Size = new System.Drawing.Size(246, 20);
            this.textEditImagePath.TabIndex = 500;
            // 
            // buttonImagePath
            // 
            this.buttonImagePath.Location = new System.Drawing.Point(335, 90);
            this.buttonImagePath.Name = "buttonImagePath";
            this.buttonImagePath.Size = new System.Drawing.Size(56, 24);
            this.buttonImagePath.TabIndex = 5;
            this.buttonImagePath.Text = "浏览";
            this.buttonImagePath.Click += new System.EventHandler(this.buttonImagePath_Click);
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarControl.Location = new System.Drawing.Point(19, 169);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.PercentView = false;
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Properties.Step = 1;
            this.progressBarControl.Size = new System.Drawing.Size(236, 18);
            this.progressBarControl.TabIndex = 14;
            this.progressBarControl.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl_CustomDisplayText);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(33, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 14);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "帧率：";
            // 
            // panelControlVip
            // 
            this.panelControlVip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlVip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlVip.Location = new System.Drawing.Point(6, 122);
            this.panelControlVip.Name = "panelControlVip";
            this.panelControlVip.Size = new System.Drawing.Size(394, 36);
            this.panelControlVip.TabIndex = 44;
            // 
            // cmbFrameRate
            // 
            this.cmbFrameRate.Location = new System.Drawing.Point(76, 53);
            this.cmbFrameRate.Name = "cmbFrameRate";
            this.cmbFrameRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFrameRate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFrameRate.Size = new System.Drawing.Size(184, 20);
            this.cmbFrameRate.TabIndex = 2;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(335, 167);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonCancel.TabIndex = 41;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(273, 167);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonOK.TabIndex = 40;
            this.simpleButtonOK.Text = "确定";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // cmbResolution
            // 
            this.cmbResolution.Location = new System.Drawing.Point(76, 13);
            this.cmbResolution.Name = "cmbResolution";
            this.cmbResolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbResolution.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbResolution.Size = new System.Drawing.Size(184, 20);
            this.cmbResolution.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(21, 16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 46;
            this.labelControl2.Text = "分辨率：";
            // 
            // txtW
            // 
            this.txtW.Enabled = false;
            this.txtW.Location = new System.Drawing.Point(273, 13);
            this.txtW.Name = "txtW";
            this.txtW.Size = new System.Drawing.Size(48, 20);
            this.txtW.TabIndex = 48;
            // 
            // txtH
            // 
            this.txtH.Enabled = false;
            this.txtH.Location = new System.Drawing.Point(343, 13);
            this.txtH.Name = "txtH";
            this.txtH.Size = new System.Drawing.Size(48, 20);
            this.txtH.TabIndex = 49;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(328, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(8, 16);
            this.labelControl3.TabIndex = 50;
            this.labelControl3.Text = "X";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(279, 57);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(108, 13);
            this.labelControl4.TabIndex = 51;
            this.labelControl4.Text = "选择30帧以上更流畅";
            // 
            // FrmVideoRecording
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(403, 200);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtH);
            this.Controls.Add(this.txtW);
            this.Controls.Add(this.cmbResolution);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbFrameRate);
            this.Controls.Add(this.textEditImagePath);
            this.Controls.Add(this.buttonImagePath);
            this.Controls.Add(this.panelControlVip);
            this.Controls.Add(this.labelControl5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmVideoRecording";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高清录制";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutputHighPic_FormClosing);
            this.Load += new System.EventHandler(this.FrmOutputHighPic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFrameRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtH.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit textEditImagePath;
        private DevExpress.XtraEditors.SimpleButton buttonImagePath;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.PanelControl panelControlVip;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFrameRate;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.ComboBoxEdit cmbResolution;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtW;
        private DevExpress.XtraEditors.TextEdit txtH;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
