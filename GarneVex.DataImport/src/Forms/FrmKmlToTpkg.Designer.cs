namespace GarneVex.DataImport.Forms
{
    partial class FrmKmlToTpkg
    {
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.btnSelectSavePath = new DevExpress.XtraEditors.SimpleButton();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtLayerName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtImprot = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectShp = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTpkg = new DevExpress.XtraEditors.TextEdit();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLayerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImprot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTpkg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSelectSavePath);
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtLayerName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.txtImprot);
            this.groupBox3.Controls.Add(this.btnSelectShp);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.txtTpkg);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(12, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(503, 120);
            this.groupBox3.TabIndex = 72;
            this.groupBox3.Text = "导入kml文件";
            // 
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Location = new System.Drawing.Point(436, 84);
            this.btnSelectSavePath.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectSavePath.Name = "btnSelectSavePath";
            this.btnSelectSavePath.Size = new System.Drawing.Size(60, 22);
            this.btnSelectSavePath.TabIndex = 72;
            this.btnSelectSavePath.Text = "选择";
            this.btnSelectSavePath.Click += new System.EventHandler(this.btnSelectSavePath_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new System.Drawing.Point(442, 53);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 24);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLayerName
            // 
            this.txtLayerName.AllowDrop = true;
            this.txtLayerName.Location = new System.Drawing.Point(94, 57);
            this.txtLayerName.Margin = new System.Windows.Forms.Padding(4);
            this.txtLayerName.Name = "txtLayerName";
            this.txtLayerName.Size = new System.Drawing.Size(330, 20);
            this.txtLayerName.TabIndex = 69;
            this.txtLayerName.TextChanged += new System.EventHandler(this.txtLayerName_TextChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(26, 60);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 68;
            this.labelControl4.Text = "图层名称：";
            // 
            // txtImprot
            // 
            this.txtImprot.AllowDrop = true;
            this.txtImprot.Location = new System.Drawing.Point(94, 29);
            this.txtImprot.Margin = new System.Windows.Forms.Padding(4);
            this.txtImprot.Name = "txtImprot";
            this.txtImprot.Properties.ReadOnly = true;
            this.txtImprot.Size = new System.Drawing.Size(330, 20);
            this.txtImprot.TabIndex = 60;
            // 
            // btnSelectShp
            // 
            this.btnSelectShp.Location = new System.Drawing.Point(436, 28);
            this.btnSelectShp.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectShp.Name = "btnSelectShp";
            this.btnSelectShp.Size = new System.Drawing.Size(60, 22);
            this.btnSelectShp.TabIndex = 61;
            this.btnSelectShp.Text = "选择";
            this.btnSelectShp.Click += new System.EventHandler(this.btnSelectShp_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "源数据路径：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 88);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "转换后路径：";
            // 
            // txtTpkg
            // 
            this.txtTpkg.AllowDrop = true;
            this.txtTpkg.Location = new System.Drawing.Point(94, 85);
            this.txtTpkg.Margin = new System.Windows.Forms.Padding(4);
            this.txtTpkg.Name = "txtTpkg";
            this.txtTpkg.Properties.ReadOnly = true;
            this.txtTpkg.Size = new System.Drawing.Size(330, 20);
            this.txtTpkg.TabIndex = 63;
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarControl.Location = new System.Drawing.Point(12, 141);
            this.progressBarControl.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(355, 20);
            this.progressBarControl.TabIndex = 69;
            this.progressBarControl.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(450, 139);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 71;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOk.Location = new System.Drawing.Point(375, 139);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 24);
            this.buttonOk.TabIndex = 70;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FrmKmlToTpkg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(530, 185);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmKmlToTpkg";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "导入kml文件";
            this.Load += new System.EventHandler(this.FrmKmlToTpkg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLayerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImprot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTpkg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnSelectSavePath;
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.TextEdit txtLayerName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtImprot;
        private DevExpress.XtraEditors.SimpleButton btnSelectShp;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtTpkg;
        public DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
    }
}
