namespace DalnoLin.ProjectArchive.Forms
{
    partial class FrmProjectArchive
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtProjectArchive = new DevExpress.XtraEditors.TextEdit();
            this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.lblFileSize = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnArchive = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.lblSpace = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectArchive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "归档位置：";
            // 
            // txtProjectArchive
            // 
            this.txtProjectArchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectArchive.Location = new System.Drawing.Point(78, 17);
            this.txtProjectArchive.Name = "txtProjectArchive";
            this.txtProjectArchive.Properties.ReadOnly = true;
            this.txtProjectArchive.Size = new System.Drawing.Size(316, 20);
            this.txtProjectArchive.TabIndex = 1;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(410, 16);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "选择";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lblFileSize
            // 
            this.lblFileSize.Location = new System.Drawing.Point(12, 68);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(0, 14);
            this.lblFileSize.TabIndex = 5;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(12, 105);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(290, 18);
            this.progressBarControl1.TabIndex = 6;
            this.progressBarControl1.Visible = false;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // btnArchive
            // 
            this.btnArchive.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.btnArchive.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnArchive.Appearance.Options.UseBackColor = true;
            this.btnArchive.Appearance.Options.UseForeColor = true;
            this.btnArchive.Location = new System.Drawing.Point(319, 101);
            this.btnArchive.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnArchive.Name = "btnArchive";
            this.btnArchive.Size = new System.Drawing.Size(75, 23);
            this.btnArchive.TabIndex = 7;
            this.btnArchive.Text = "开始归档";
            this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(410, 101);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(0, 87);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(498, 10);
            this.separatorControl1.TabIndex = 46;
            // 
            // lblSpace
            // 
            this.lblSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lblSpace.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblSpace.Appearance.Options.UseFont = true;
            this.lblSpace.Appearance.Options.UseForeColor = true;
            this.lblSpace.Location = new System.Drawing.Point(78, 41);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(180, 13);
            this.lblSpace.TabIndex = 3;
            this.lblSpace.Text = "磁盘空间不足，请更换归档位置！";
            this.lblSpace.Visible = false;
            // 
            // FrmProjectArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(498, 136);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnArchive);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.lblFileSize);
            this.Controls.Add(this.lblSpace);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtProjectArchive);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmProjectArchive";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "项目归档";
            this.Load += new System.EventHandler(this.FrmProjectArchive_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectArchive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtProjectArchive;
        private DevExpress.XtraEditors.SimpleButton btnSelect;
        private DevExpress.XtraEditors.LabelControl lblFileSize;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton btnArchive;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.LabelControl lblSpace;
    }
}
