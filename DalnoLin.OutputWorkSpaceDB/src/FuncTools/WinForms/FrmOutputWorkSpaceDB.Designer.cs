namespace DalnoLin.FuncTools.WinForms
{
    partial class FrmOutputWorkSpaceDB
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlFileSize = new DevExpress.XtraEditors.LabelControl();
            this.panelControlVip = new DevExpress.XtraEditors.PanelControl();
            this.btnPurchaseMembership = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxProjectName = new DevExpress.XtraEditors.TextEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.checkEditEncrypt = new DevExpress.XtraEditors.CheckEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.textEditOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).BeginInit();
            this.panelControlVip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxProjectName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOutputFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "输出文件夹：";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(392, 116);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 24);
            this.button1.TabIndex = 5;
            this.button1.Text = "选择";
            this.button1.Click += new System.EventHandler(this.buttonImagePath_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(30, 18);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "项目名称：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Enabled = false;
            this.labelControl2.Location = new System.Drawing.Point(100, 144);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(96, 13);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "预估项目包大小：";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(392, 230);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonCancel.TabIndex = 41;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(314, 230);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(72, 24);
            this.simpleButtonOK.TabIndex = 40;
            this.simpleButtonOK.Text = "开始打包";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // labelControlFileSize
            // 
            this.labelControlFileSize.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControlFileSize.Appearance.Options.UseForeColor = true;
            this.labelControlFileSize.Enabled = false;
            this.labelControlFileSize.Location = new System.Drawing.Point(200, 144);
            this.labelControlFileSize.Name = "labelControlFileSize";
            this.labelControlFileSize.Size = new System.Drawing.Size(36, 14);
            this.labelControlFileSize.TabIndex = 42;
            this.labelControlFileSize.Text = "计算中";
            // 
            // panelControlVip
            // 
            this.panelControlVip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlVip.Controls.Add(this.btnPurchaseMembership);
            this.panelControlVip.Location = new System.Drawing.Point(1, 172);
            this.panelControlVip.Name = "panelControlVip";
            this.panelControlVip.Size = new System.Drawing.Size(395, 42);
            this.panelControlVip.TabIndex = 44;
            // 
            // btnPurchaseMembership
            // 
            this.btnPurchaseMembership.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.btnPurchaseMembership.Appearance.Options.UseBackColor = true;
            this.btnPurchaseMembership.Location = new System.Drawing.Point(100, 1);
            this.btnPurchaseMembership.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPurchaseMembership.Name = "btnPurchaseMembership";
            this.btnPurchaseMembership.Size = new System.Drawing.Size(156, 24);
            this.btnPurchaseMembership.TabIndex = 44;
            this.btnPurchaseMembership.Text = "购买高级版打包无水印";
            this.btnPurchaseMembership.Click += new System.EventHandler(this.btnPurchaseMembership_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(1, 217);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(463, 5);
            this.separatorControl1.TabIndex = 45;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Enabled = false;
            this.labelControl3.Location = new System.Drawing.Point(208, 79);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(156, 13);
            this.labelControl3.TabIndex = 50;
            this.labelControl3.Text = "数字、字母组合，请务必记住";
            // 
            // textBoxProjectName
            // 
            this.textBoxProjectName.Location = new System.Drawing.Point(100, 16);
            this.textBoxProjectName.Name = "textBoxProjectName";
            this.textBoxProjectName.Properties.MaxLength = 20;
            this.textBoxProjectName.Size = new System.Drawing.Size(348, 20);
            this.textBoxProjectName.TabIndex = 51;
            // 
            // textEditPassword
            // 
            this.textEditPassword.CausesValidation = false;
            this.textEditPassword.EditValue = "";
            this.textEditPassword.Enabled = false;
            this.textEditPassword.Location = new System.Drawing.Point(100, 76);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditPassword.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.textEditPassword.Properties.MaskSettings.Set("MaskManagerSignature", "isOptimistic=False");
            this.textEditPassword.Properties.MaskSettings.Set("mask", "[0-9a-zA-Z][0-9a-zA-Z][0-9a-zA-Z][0-9a-zA-Z]");
            this.textEditPassword.Properties.MaskSettings.Set("showPlaceholders", false);
            this.textEditPassword.Properties.MaskSettings.Set("allowBlankInput", null);
            this.textEditPassword.Properties.MaxLength = 4;
            this.textEditPassword.Properties.NullText = "4位密码";
            this.textEditPassword.Properties.NullValuePrompt = "4位密码";
            this.textEditPassword.Properties.UseMaskAsDisplayFormat = true;
            this.textEditPassword.Size = new System.Drawing.Size(100, 20);
            this.textEditPassword.TabIndex = 49;
            this.textEditPassword.EditValueChanged += new System.EventHandler(this.textEditPassword_EditValueChanged);
            // 
            // checkEditEncrypt
            // 
            this.checkEditEncrypt.Location = new System.Drawing.Point(100, 48);
            this.checkEditEncrypt.Name = "checkEditEncrypt";
            this.checkEditEncrypt.Properties.AutoWidth = true;
            this.checkEditEncrypt.Properties.Caption = "项目加密（需输入密码打开项目包）";
            this.checkEditEncrypt.Size = new System.Drawing.Size(215, 20);
            this.checkEditEncrypt.TabIndex = 46;
            this.checkEditEncrypt.CheckedChanged += new System.EventHandler(this.checkEditEncrypt_CheckedChanged);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(16, 234);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.PercentView = false;
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(290, 18);
            this.progressBarControl1.TabIndex = 14;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // textEditOutputFolder
            // 
            this.textEditOutputFolder.Location = new System.Drawing.Point(100, 116);
            this.textEditOutputFolder.Name = "textEditOutputFolder";
            this.textEditOutputFolder.Properties.ReadOnly = true;
            this.textEditOutputFolder.Size = new System.Drawing.Size(286, 20);
            this.textEditOutputFolder.TabIndex = 4;
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanel.Location = new System.Drawing.Point(244, 140);
            this.progressPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.ShowDescription = false;
            this.progressPanel.Size = new System.Drawing.Size(37, 20);
            this.progressPanel.TabIndex = 52;
            this.progressPanel.Text = "progressPanel1";
            // 
            // FrmOutputWorkSpaceDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(464, 266);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.textBoxProjectName);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.checkEditEncrypt);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.panelControlVip);
            this.Controls.Add(this.labelControlFileSize);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textEditOutputFolder);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmOutputWorkSpaceDB";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "项目打包";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOutputHighPic_FormClosing);
            this.Load += new System.EventHandler(this.FrmOutputWorkSpaceDB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlVip)).EndInit();
            this.panelControlVip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxProjectName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEncrypt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOutputFolder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit textEditOutputFolder;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.LabelControl labelControlFileSize;
        private DevExpress.XtraEditors.PanelControl panelControlVip;
        private DevExpress.XtraEditors.SimpleButton btnPurchaseMembership;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditEncrypt;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit textBoxProjectName;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
    }
}
