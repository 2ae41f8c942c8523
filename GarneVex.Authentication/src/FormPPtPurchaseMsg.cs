/*
 * Shows a small prompt with two routes: buying the product, which opens the configured purchase
 * URL, or obtaining a license through another form. The URL and license state are read on demand
 * from the main form's authority object. On load, a false trial-chance flag hides the trial
 * button, shows the contact label and centres the purchase button in a taller window.
 */
using DevExpress.Utils;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices.ComTypes;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Authentication.Class;
using GarneVex.Authentication.Properties;
using System.Windows.Forms;

namespace GarneVex.Authentication
{
    /// <summary>
    ///  会员权益说明界面
    /// </summary>
    public class FormPPtPurchaseMsg : DevExpress.XtraEditors.XtraForm    {
        #region 定义参数信息

        /// <summary>
        /// API配置信息
        /// </summary>
        private ApiConfig apiConfig
        {
            // Read afresh on each access; null when the main form's authority is not a
            // CustomAuthority.
            get { return (VelviVio.Instance.MainForm.Authority as CustomAuthority)?.ApiConfigInfo; }
        }

        /// <summary>
        /// 用户许可证参数
        /// </summary>
        private CustomUserLicense userLicense
        {
            // Null when the authority is missing or its license is not a CustomUserLicense; Load
            // then leaves the layout unchanged.
            get { return (VelviVio.Instance.MainForm.Authority as CustomAuthority)?.UserLicense as CustomUserLicense; }
        }
        #endregion
        public FormPPtPurchaseMsg()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// 购买会员按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPurchaseMembership_Click(object sender, EventArgs e)
        {            
            if (!string.IsNullOrEmpty(apiConfig?.BuyingUrl))
            {
                string token = (VelviVio.Instance.MainForm.Authority as CustomAuthority)?.UserConfigInfo.Token;
                if (string.IsNullOrEmpty(token))
                {
                    System.Diagnostics.Process.Start(apiConfig.BuyingUrl);    
                }
                else
                {
                    // The token is sent as the Base64 form of "token=<value>" placed directly
                    // after the question mark; without a token the bare URL is opened.
                    string parent = $"token={token}";
                    string base64encoded = StringHelper.ToBase64(parent);                    
                    System.Diagnostics.Process.Start(apiConfig.BuyingUrl+"?"+ base64encoded);
                }
         
            }
            
        }        
        private void btnPurchaseTrail_Click(object sender, EventArgs e)
        {
            FormObtainSoftwareLicense formObtainSoftwareLicense = new FormObtainSoftwareLicense();
            formObtainSoftwareLicense.StartPosition = FormStartPosition.CenterScreen;
            // Owned by the main form rather than this dialog, so the Close that follows does not
            // close the license form too.
            formObtainSoftwareLicense.Show(VelviVio.Instance.MainForm as System.Windows.Forms.Form);
            Close();
        }

        private void FormPPtPurchaseMsg_Load(object sender, EventArgs e)
        {
            // The lifted negation gives null when userLicense is null, and ?? false turns that
            // into no change; only a false flag switches the layout.
            if (!userLicense?.CusOnline.IsReceiveTrialChance??false)
            {
                float scale = WinFormCommonHelper.GetComputerScreenScale();
                // Adds 20 pixels times the screen scale, so a scale of 1.5 adds 30.
                this.Height = this.Height +  (int)(20 * scale);
                // Centred on the outer Width: a 240-wide form and 72-wide button give x = 84.
                int x = (this.Width-this.btnPurchaseMembership.Width)/2;
                btnPurchaseMembership.Location = new System.Drawing.Point(x,btnPurchaseMembership.Location.Y);
                this.btnPurchaseTrail.Visible = false;
                this.lblContactPhone.Visible = true;
            }
        }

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

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.lblContactPhone = new DevExpress.XtraEditors.LabelControl();
            this.btnPurchaseTrail = new DevExpress.XtraEditors.SimpleButton();
            this.btnPurchaseMembership = new GarneVex.Controls.UserControl.CustomColorButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblContactPhone
            // 
            this.lblContactPhone.Location = new System.Drawing.Point(46, 69);
            this.lblContactPhone.Name = "lblContactPhone";
            this.lblContactPhone.Size = new System.Drawing.Size(138, 14);
            this.lblContactPhone.TabIndex = 9;
            this.lblContactPhone.Text = "联系我们：400-000-0000";
            this.lblContactPhone.Visible = false;
            // 
            // btnPurchaseTrail
            // 
            this.btnPurchaseTrail.Location = new System.Drawing.Point(95, 38);
            this.btnPurchaseTrail.Name = "btnPurchaseTrail";
            this.btnPurchaseTrail.Size = new System.Drawing.Size(116, 24);
            this.btnPurchaseTrail.TabIndex = 8;
            this.btnPurchaseTrail.Text = "获取授权无限页面";
            this.btnPurchaseTrail.Click += new System.EventHandler(this.btnPurchaseTrail_Click);
            // 
            // btnPurchaseMembership
            // 
            this.btnPurchaseMembership.Location = new System.Drawing.Point(15, 38);
            this.btnPurchaseMembership.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnPurchaseMembership.Name = "btnPurchaseMembership";
            this.btnPurchaseMembership.Size = new System.Drawing.Size(72, 24);
            this.btnPurchaseMembership.TabIndex = 7;
            this.btnPurchaseMembership.Text = "购买产品";
            this.btnPurchaseMembership.Click += new System.EventHandler(this.btnPurchaseMembership_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(54, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(144, 14);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "如需创建更多页面请点击：";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = Resource.vip大;
            this.pictureEdit1.Location = new System.Drawing.Point(25, 2);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Size = new System.Drawing.Size(24, 24);
            this.pictureEdit1.TabIndex = 5;
            // 
            // FormPPtPurchaseMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(226, 84);
            this.Controls.Add(this.lblContactPhone);
            this.Controls.Add(this.btnPurchaseTrail);
            this.Controls.Add(this.btnPurchaseMembership);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.pictureEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormPPtPurchaseMsg";
            this.ShowInTaskbar = false;
            this.Text = "提示";
            this.Load += new System.EventHandler(this.FormPPtPurchaseMsg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// lblContactPhone starts hidden and btnPurchaseTrail visible; Load swaps them when the
        /// trial flag is false.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblContactPhone;
        private DevExpress.XtraEditors.SimpleButton btnPurchaseTrail;
        private GarneVex.Controls.UserControl.CustomColorButton btnPurchaseMembership;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
    }
}
