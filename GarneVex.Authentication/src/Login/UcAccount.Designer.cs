using System.Windows.Forms;
using GarneVex.Controls.UserControl;
using DevExpress.XtraEditors;

namespace GarneVex.Authentication.Login
{
    partial class UcAccount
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.lblerrmessage = new DevExpress.XtraEditors.LabelControl();
            this.lblRegistet = new DevExpress.XtraEditors.LabelControl();
            this.btnLogin = new GarneVex.Controls.UserControl.CustomColorButton();
            this.lblpassword = new DevExpress.XtraEditors.LabelControl();
            this.cklogin = new DevExpress.XtraEditors.CheckEdit();
            this.lblpasswordlogin = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelProxySetting = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cklogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanel.Location = new System.Drawing.Point(150, 25);
            this.progressPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.ShowDescription = false;
            this.progressPanel.Size = new System.Drawing.Size(46, 46);
            this.progressPanel.TabIndex = 20;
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
            this.lblerrmessage.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblerrmessage.Name = "lblerrmessage";
            this.lblerrmessage.Size = new System.Drawing.Size(281, 18);
            this.lblerrmessage.TabIndex = 21;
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
            this.lblRegistet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblRegistet.Name = "lblRegistet";
            this.lblRegistet.Size = new System.Drawing.Size(48, 14);
            this.lblRegistet.TabIndex = 19;
            this.lblRegistet.Text = "注册账号";
            this.lblRegistet.Click += new System.EventHandler(this.lblRegistet_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.Location = new System.Drawing.Point(36, 187);
            this.btnLogin.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnLogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(300, 35);
            this.btnLogin.TabIndex = 16;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblpassword
            // 
            this.lblpassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblpassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.lblpassword.Appearance.Options.UseForeColor = true;
            this.lblpassword.Appearance.Options.UseTextOptions = true;
            this.lblpassword.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblpassword.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblpassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblpassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblpassword.Location = new System.Drawing.Point(102, 235);
            this.lblpassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(48, 14);
            this.lblpassword.TabIndex = 18;
            this.lblpassword.Text = "找回密码";
            this.lblpassword.Click += new System.EventHandler(this.lblpassword_Click);
            // 
            // cklogin
            // 
            this.cklogin.Location = new System.Drawing.Point(36, 109);
            this.cklogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cklogin.Name = "cklogin";
            this.cklogin.Properties.Caption = "保持登录";
            this.cklogin.Size = new System.Drawing.Size(88, 20);
            this.cklogin.TabIndex = 17;
            this.cklogin.CheckedChanged += new System.EventHandler(this.cklogin_CheckedChanged);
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
            this.lblpasswordlogin.Location = new System.Drawing.Point(271, 112);
            this.lblpasswordlogin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblpasswordlogin.Name = "lblpasswordlogin";
            this.lblpasswordlogin.Size = new System.Drawing.Size(60, 14);
            this.lblpasswordlogin.TabIndex = 31;
            this.lblpasswordlogin.Text = "验证码登录";
            this.lblpasswordlogin.Click += new System.EventHandler(this.lblpasswordlogin_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.EditValue = "";
            this.txtPhone.Location = new System.Drawing.Point(36, 10);
            this.txtPhone.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPhone.MinimumSize = new System.Drawing.Size(0, 33);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtPhone.Properties.Appearance.Options.UseBackColor = true;
            this.txtPhone.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPhone.Properties.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.txtPhone.Properties.ContextImageOptions.Image = global::GarneVex.Authentication.Properties.Resource.Phone;
            this.txtPhone.Properties.NullValuePrompt = "请输入账号";
            this.txtPhone.Properties.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtPhone.Size = new System.Drawing.Size(300, 32);
            this.txtPhone.TabIndex = 35;
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UcAccount_KeyDown);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.EditValue = "";
            this.txtPassword.Location = new System.Drawing.Point(36, 58);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtPassword.MinimumSize = new System.Drawing.Size(0, 33);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtPassword.Properties.Appearance.Options.UseBackColor = true;
            this.txtPassword.Properties.ContextImageOptions.Image = global::GarneVex.Authentication.Properties.Resource.Password;
            this.txtPassword.Properties.NullValuePrompt = "请输入密码";
            this.txtPassword.Properties.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.txtPassword.Size = new System.Drawing.Size(300, 32);
            this.txtPassword.TabIndex = 36;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UcAccount_KeyDown);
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
            this.labelProxySetting.Location = new System.Drawing.Point(279, 235);
            this.labelProxySetting.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelProxySetting.Name = "labelProxySetting";
            this.labelProxySetting.Size = new System.Drawing.Size(48, 14);
            this.labelProxySetting.TabIndex = 37;
            this.labelProxySetting.Text = "网络代理";
            this.labelProxySetting.Click += new System.EventHandler(this.labelProxySetting_Click);
            // 
            // UcAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelProxySetting);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblpasswordlogin);
            this.Controls.Add(this.lblerrmessage);
            this.Controls.Add(this.lblRegistet);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.cklogin);
            this.Controls.Add(this.lblpassword);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UcAccount";
            this.Size = new System.Drawing.Size(373, 268);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UcAccount_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.cklogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblerrmessage;
        private DevExpress.XtraEditors.LabelControl lblRegistet;
        private CustomColorButton btnLogin;
        private CheckEdit cklogin;
        private DevExpress.XtraEditors.LabelControl lblpassword;
        private DevExpress.XtraEditors.LabelControl lblpasswordlogin;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraEditors.LabelControl labelProxySetting;
    }
}
