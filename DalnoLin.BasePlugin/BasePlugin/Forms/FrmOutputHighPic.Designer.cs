namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmOutputHighPic
    {
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit textEditImagePath;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl labelImageSize;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.LabelControl labelControlImageFileSize;
        private DevExpress.XtraEditors.PanelControl panelControlVip;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditFixed;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditScreenScale;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.labelImageSize = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlImageFileSize = new DevExpress.XtraEditors.LabelControl();
            this.panelControlVip = new DevExpress.XtraEditors.PanelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditFixed = new DevExpress.XtraEditors.CheckEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.textEditImagePath = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditScreenScale = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFixed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditScreenScale.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "输出路径：";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(340, 53);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 24);
            this.button1.TabIndex = 5;
            this.button1.Text = "浏览";
            this.button1.Click += new System.EventHandler(this.buttonImagePath_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(168, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 14);
            this.label4.TabIndex = 9;
            this.label4.Text = "倍窗口";
            // 
            // labelImageSize
            // 
            this.labelImageSize.Location = new System.Drawing.Point(236, 21);
            this.labelImageSize.Name = "labelImageSize";
            this.labelImageSize.Size = new System.Drawing.Size(29, 14);
            this.labelImageSize.TabIndex = 11;
            this.labelImageSize.Text = "0 * 0";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(16, 18);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "图片大小：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(340, 21);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(36, 14);
            this.labelControl6.TabIndex = 19;
            this.labelControl6.Text = "分辨率";
            // 
            // labelControl2
            // 
            this.labelControl2.Enabled = false;
            this.labelControl2.Location = new System.Drawing.Point(86, 83);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "预计图片大小：";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(340, 204);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonCancel.TabIndex = 41;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(276, 204);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonOK.TabIndex = 40;
            this.simpleButtonOK.Text = "确定";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // labelControlImageFileSize
            // 
            this.labelControlImageFileSize.Enabled = false;
            this.labelControlImageFileSize.Location = new System.Drawing.Point(181, 83);
            this.labelControlImageFileSize.Name = "labelControlImageFileSize";
            this.labelControlImageFileSize.Size = new System.Drawing.Size(23, 14);
            this.labelControlImageFileSize.TabIndex = 42;
            this.labelControlImageFileSize.Text = "0MB";
            // 
            // panelControlVip
            // 
            this.panelControlVip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlVip.Location = new System.Drawing.Point(16, 148);
            this.panelControlVip.Name = "panelControlVip";
            this.panelControlVip.Size = new System.Drawing.Size(379, 42);
            this.panelControlVip.TabIndex = 44;
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(1, 191);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(408, 10);
            this.separatorControl1.TabIndex = 45;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::DalnoLin.BasePlugin.Properties.Resources.help_circle_2x;
            this.pictureEdit1.Location = new System.Drawing.Point(290, 115);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 47;
            this.pictureEdit1.ToolTip = "不勾选：文字和线宽随输出图片大小而变化，适合于出图打印\r\n勾选：文字和线宽保持当前窗口大小，适合于输出清晰资料图片";
            // 
            // checkEditFixed
            // 
            this.checkEditFixed.Location = new System.Drawing.Point(86, 113);
            this.checkEditFixed.Name = "checkEditFixed";
            this.checkEditFixed.Properties.AutoWidth = true;
            this.checkEditFixed.Properties.Caption = "保持当前标注标绘文字/线宽大小";
            this.checkEditFixed.Size = new System.Drawing.Size(196, 20);
            this.checkEditFixed.TabIndex = 46;
            this.checkEditFixed.CheckedChanged += new System.EventHandler(this.checkEditFixed_CheckedChanged);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(16, 208);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.PercentView = false;
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(236, 18);
            this.progressBarControl1.TabIndex = 14;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // textEditImagePath
            // 
            this.textEditImagePath.Location = new System.Drawing.Point(86, 53);
            this.textEditImagePath.Name = "textEditImagePath";
            this.textEditImagePath.Properties.ReadOnly = true;
            this.textEditImagePath.Size = new System.Drawing.Size(246, 20);
            this.textEditImagePath.TabIndex = 4;
            // 
            // comboBoxEditScreenScale
            // 
            this.comboBoxEditScreenScale.Location = new System.Drawing.Point(86, 15);
            this.comboBoxEditScreenScale.Name = "comboBoxEditScreenScale";
            this.comboBoxEditScreenScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditScreenScale.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditScreenScale.Size = new System.Drawing.Size(72, 20);
            this.comboBoxEditScreenScale.TabIndex = 48;
            this.comboBoxEditScreenScale.SelectedIndexChanged += new System.EventHandler(this.numericUpDownTimes_ValueChanged);
            // 
            // FrmOutputHighPic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(410, 241);
            this.Controls.Add(this.comboBoxEditScreenScale);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.checkEditFixed);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.panelControlVip);
            this.Controls.Add(this.labelControlImageFileSize);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelImageSize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textEditImagePath);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmOutputHighPic";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高清出图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutputHighPic_FormClosing);
            this.Load += new System.EventHandler(this.FrmOutputHighPic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFixed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImagePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditScreenScale.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
