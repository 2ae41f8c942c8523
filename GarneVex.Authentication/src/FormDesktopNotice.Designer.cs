namespace GarneVex.Authentication
{
    partial class FormDesktopNotice
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelRoot = new DevExpress.XtraEditors.PanelControl();
            this.btnPrimary = new DevExpress.XtraEditors.SimpleButton();
            this.lblBody = new DevExpress.XtraEditors.LabelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.picThumb = new DevExpress.XtraEditors.PictureEdit();
            this.panelHeaderDivider = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblBrand = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelRoot)).BeginInit();
            this.panelRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picThumb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeaderDivider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRoot
            // 
            this.panelRoot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelRoot.Controls.Add(this.btnPrimary);
            this.panelRoot.Controls.Add(this.lblBody);
            this.panelRoot.Controls.Add(this.lblTitle);
            this.panelRoot.Controls.Add(this.picThumb);
            this.panelRoot.Controls.Add(this.panelHeaderDivider);
            this.panelRoot.Controls.Add(this.panelHeader);
            this.panelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRoot.Location = new System.Drawing.Point(0, 0);
            this.panelRoot.Name = "panelRoot";
            this.panelRoot.Size = new System.Drawing.Size(360, 152);
            this.panelRoot.TabIndex = 0;
            // 
            // btnPrimary
            // 
            this.btnPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrimary.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrimary.Appearance.Options.UseFont = true;
            this.btnPrimary.Location = new System.Drawing.Point(260, 118);
            this.btnPrimary.Name = "btnPrimary";
            this.btnPrimary.Size = new System.Drawing.Size(88, 26);
            this.btnPrimary.TabIndex = 5;
            this.btnPrimary.TabStop = false;
            this.btnPrimary.Text = "立即续费";
            this.btnPrimary.Click += new System.EventHandler(this.btnPrimary_Click);
            // 
            // lblBody
            // 
            this.lblBody.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblBody.Appearance.Options.UseFont = true;
            this.lblBody.Appearance.Options.UseTextOptions = true;
            this.lblBody.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblBody.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblBody.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblBody.Location = new System.Drawing.Point(88, 60);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new System.Drawing.Size(260, 42);
            this.lblBody.TabIndex = 4;
            this.lblBody.Text = "正文";
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Appearance.Options.UseTextOptions = true;
            this.lblTitle.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.lblTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblTitle.Location = new System.Drawing.Point(88, 36);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(260, 20);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "标题";
            // 
            // picThumb
            // 
            this.picThumb.Location = new System.Drawing.Point(12, 38);
            this.picThumb.Name = "picThumb";
            this.picThumb.Properties.AllowFocused = false;
            this.picThumb.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picThumb.Properties.ReadOnly = true;
            this.picThumb.Properties.ShowMenu = false;
            this.picThumb.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picThumb.Size = new System.Drawing.Size(68, 68);
            this.picThumb.TabIndex = 2;
            this.picThumb.Visible = false;
            // 
            // panelHeaderDivider
            // 
            this.panelHeaderDivider.Appearance.BackColor = System.Drawing.Color.FromArgb(40, 0, 0, 0);
            this.panelHeaderDivider.Appearance.Options.UseBackColor = true;
            this.panelHeaderDivider.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeaderDivider.Location = new System.Drawing.Point(2, 30);
            this.panelHeaderDivider.Name = "panelHeaderDivider";
            this.panelHeaderDivider.Size = new System.Drawing.Size(356, 1);
            this.panelHeaderDivider.TabIndex = 1;
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.btnClose);
            this.panelHeader.Controls.Add(this.lblBrand);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(2, 2);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(356, 28);
            this.panelHeader.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnClose.Location = new System.Drawing.Point(324, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(28, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "×";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblBrand
            // 
            this.lblBrand.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblBrand.Appearance.Options.UseFont = true;
            this.lblBrand.Location = new System.Drawing.Point(10, 6);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(55, 17);
            this.lblBrand.TabIndex = 0;
            this.lblBrand.Text = "图新地球5";
            // 
            // FormDesktopNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 146);
            this.Controls.Add(this.panelRoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDesktopNotice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "图新地球5";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.panelRoot)).EndInit();
            this.panelRoot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picThumb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeaderDivider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelRoot;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.LabelControl lblBrand;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.PanelControl panelHeaderDivider;
        private DevExpress.XtraEditors.PictureEdit picThumb;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblBody;
        private DevExpress.XtraEditors.SimpleButton btnPrimary;
    }
}
