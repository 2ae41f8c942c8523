namespace GarneVex.Authentication.Login
{
    partial class UcPhone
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.lblerrmessage = new DevExpress.XtraEditors.LabelControl();
            this.lblRegistet = new DevExpress.XtraEditors.LabelControl();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.lblpasswordlogin = new DevExpress.XtraEditors.LabelControl();
            this.cklogin = new DevExpress.XtraEditors.CheckEdit();
            this.txtPhone = new GarneVex.Controls.TextEdit.NumTextEdit();
            this.txtCode = new GarneVex.Controls.TextEdit.NumButtonEdit();
            this.labelProxySetting = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cklogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanel.Location = new System.Drawing.Point(161, 31);
            this.progressPanel.Margin = new System.Windows.Forms.Padding(4);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.ShowDescription = false;
            this.progressPanel.Size = new System.Drawing.Size(46, 46);
            this.progressPanel.TabIndex = 28;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.Visible = false;
            // 
            // lblerrmessage
            // 
            this.lblerrmessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblerrmessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblerrmessage.Appearance.Options.UseForeColor = true;
            this.lblerrmessage.Appearance.Options.UseTextOptions = true;
            this.lblerrmessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblerrmessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblerrmessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblerrmessage.Location = new System.Drawing.Point(46, 165);
            this.lblerrmessage.Margin = new System.Windows.Forms.Padding(4);
            this.lblerrmessage.Name = "lblerrmessage";
            this.lblerrmessage.Size = new System.Drawing.Size(279, 18);
            this.lblerrmessage.TabIndex = 29;
            this.lblerrmessage.Text = "错误信息";
            this.lblerrmessage.Visible = false;
            // 
            // lblRegistet
            // 
            this.lblRegistet.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblRegistet.Appearance.Options.UseForeColor = true;
            this.lblRegistet.Appearance.Options.UseTextOptions = true;
            this.lblRegistet.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblRegistet.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblRegistet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblRegistet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRegistet.Location = new System.Drawing.Point(36, 235);
            this.lblRegistet.Margin = new System.Windows.Forms.Padding(4);
            this.lblRegistet.Name = "lblRegistet";
            this.lblRegistet.Size = new System.Drawing.Size(48, 14);
            this.lblRegistet.TabIndex = 27;
            this.lblRegistet.Text = "注册账号";
            this.lblRegistet.Click += new System.EventHandler(this.lblRegistet_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogin.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(211)))), ((int)(((byte)(235)))));
            this.btnLogin.Appearance.Options.UseBackColor = true;
            this.btnLogin.AppearanceDisabled.ForeColor = System.Drawing.Color.White;
            this.btnLogin.AppearanceDisabled.Options.UseForeColor = true;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.Location = new System.Drawing.Point(36, 187);
            this.btnLogin.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnLogin.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(300, 35);
            this.btnLogin.TabIndex = 24;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblpasswordlogin
            // 
            this.lblpasswordlogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblpasswordlogin.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblpasswordlogin.Appearance.Options.UseForeColor = true;
            this.lblpasswordlogin.Appearance.Options.UseTextOptions = true;
            this.lblpasswordlogin.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblpasswordlogin.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblpasswordlogin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblpasswordlogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblpasswordlogin.Location = new System.Drawing.Point(284, 112);
            this.lblpasswordlogin.Margin = new System.Windows.Forms.Padding(4);
            this.lblpasswordlogin.Name = "lblpasswordlogin";
            this.lblpasswordlogin.Size = new System.Drawing.Size(48, 14);
            this.lblpasswordlogin.TabIndex = 30;
            this.lblpasswordlogin.Text = "密码登录";
            this.lblpasswordlogin.Click += new System.EventHandler(this.lblpasswordlogin_Click);
            // 
            // cklogin
            // 
            this.cklogin.Location = new System.Drawing.Point(36, 109);
            this.cklogin.Margin = new System.Windows.Forms.Padding(4);
            this.cklogin.Name = "cklogin";
            this.cklogin.Properties.Caption = "保持登录";
            this.cklogin.Size = new System.Drawing.Size(88, 20);
            this.cklogin.TabIndex = 25;
            this.cklogin.CheckedChanged += new System.EventHandler(this.cklogin_CheckedChanged);
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.CausesValidation = false;
            this.txtPhone.EditValue = "";
            this.txtPhone.Location = new System.Drawing.Point(36, 10);
            this.txtPhone.Margin = new System.Windows.Forms.Padding(4);
            this.txtPhone.MinimumSize = new System.Drawing.Size(0, 33);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtPhone.Properties.Appearance.Options.UseBackColor = true;
            this.txtPhone.Properties.ContextImageOptions.Image = global::GarneVex.Authentication.Properties.Resource.Phone;
            this.txtPhone.Properties.MaskSettings.Set("placeholder", '\0');
            this.txtPhone.Properties.MaxLength = 11;
            this.txtPhone.Properties.NullText = "请输入手机号";
            this.txtPhone.Properties.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtPhone.Size = new System.Drawing.Size(300, 32);
            this.txtPhone.TabIndex = 34;
            this.txtPhone.EditValueChanged += new System.EventHandler(this.txtPhone_EditValueChanged);
            // 
            // txtCode
            // 
            this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCode.CausesValidation = false;
            this.txtCode.EditValue = "";
            this.txtCode.Location = new System.Drawing.Point(36, 58);
            this.txtCode.Margin = new System.Windows.Forms.Padding(4);
            this.txtCode.MinimumSize = new System.Drawing.Size(0, 33);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtCode.Properties.Appearance.Options.UseBackColor = true;
            serializableAppearanceObject1.Font = new System.Drawing.Font("Tahoma", 7F);
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.DodgerBlue;
            serializableAppearanceObject1.Options.UseFont = true;
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject5.Font = new System.Drawing.Font("Tahoma", 8F);
            serializableAppearanceObject5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            serializableAppearanceObject5.Options.UseFont = true;
            serializableAppearanceObject5.Options.UseForeColor = true;
            this.txtCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "获取验证码", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.txtCode.Properties.ContextImageOptions.Image = global::GarneVex.Authentication.Properties.Resource.code;
            this.txtCode.Properties.MaxLength = 6;
            this.txtCode.Properties.NullText = "请输入验证码";
            this.txtCode.Properties.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtCode.Size = new System.Drawing.Size(300, 32);
            this.txtCode.TabIndex = 38;
            this.txtCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtCode_ButtonClick);
            this.txtCode.EditValueChanged += new System.EventHandler(this.txtCode_EditValueChanged);
            // 
            // labelProxySetting
            // 
            this.labelProxySetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProxySetting.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.labelProxySetting.Appearance.Options.UseForeColor = true;
            this.labelProxySetting.Appearance.Options.UseTextOptions = true;
            this.labelProxySetting.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelProxySetting.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelProxySetting.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelProxySetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelProxySetting.Location = new System.Drawing.Point(277, 235);
            this.labelProxySetting.Margin = new System.Windows.Forms.Padding(4);
            this.labelProxySetting.Name = "labelProxySetting";
            this.labelProxySetting.Size = new System.Drawing.Size(48, 14);
            this.labelProxySetting.TabIndex = 39;
            this.labelProxySetting.Text = "网络代理";
            this.labelProxySetting.Click += new System.EventHandler(this.labelProxySetting_Click);
            // 
            // UcPhone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelProxySetting);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblpasswordlogin);
            this.Controls.Add(this.lblerrmessage);
            this.Controls.Add(this.lblRegistet);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.cklogin);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UcPhone";
            this.Size = new System.Drawing.Size(373, 268);
            ((System.ComponentModel.ISupportInitialize)(this.cklogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraEditors.LabelControl lblerrmessage;
        private DevExpress.XtraEditors.LabelControl lblRegistet;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        private DevExpress.XtraEditors.CheckEdit cklogin;
        private DevExpress.XtraEditors.LabelControl lblpasswordlogin;
        private GarneVex.Controls.TextEdit.NumTextEdit txtPhone;
        private GarneVex.Controls.TextEdit.NumButtonEdit txtCode;
        private DevExpress.XtraEditors.LabelControl labelProxySetting;
    }
}
