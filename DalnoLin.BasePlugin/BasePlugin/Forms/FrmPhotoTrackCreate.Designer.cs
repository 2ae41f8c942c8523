namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmPhotoTrackCreate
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
            this.txtFolderPath = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtSaveFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnSelectFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreateTrack = new DevExpress.XtraEditors.SimpleButton();
            this.btnCacel = new DevExpress.XtraEditors.SimpleButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColImage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAlt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labInfo = new DevExpress.XtraEditors.LabelControl();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.chkIsThumbnailImage = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsCreatePolyline = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ckyawandpitch = new DevExpress.XtraEditors.CheckEdit();
            this.chkAbsoluteAltitude = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsPanoramaImg = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaveFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsThumbnailImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCreatePolyline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckyawandpitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAbsoluteAltitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPanoramaImg.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFolderPath.Location = new System.Drawing.Point(121, 8);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.Size = new System.Drawing.Size(523, 20);
            this.txtFolderPath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择照片文件夹：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "选择图层路径：";
            // 
            // txtSaveFolder
            // 
            this.txtSaveFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSaveFolder.Location = new System.Drawing.Point(121, 37);
            this.txtSaveFolder.Name = "txtSaveFolder";
            this.txtSaveFolder.Size = new System.Drawing.Size(523, 20);
            this.txtSaveFolder.TabIndex = 3;
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFolder.Location = new System.Drawing.Point(654, 8);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(36, 22);
            this.btnSelectFolder.TabIndex = 4;
            this.btnSelectFolder.Text = "...";
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnSaveFolder
            // 
            this.btnSaveFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveFolder.Location = new System.Drawing.Point(654, 37);
            this.btnSaveFolder.Name = "btnSaveFolder";
            this.btnSaveFolder.Size = new System.Drawing.Size(36, 22);
            this.btnSaveFolder.TabIndex = 5;
            this.btnSaveFolder.Text = "...";
            this.btnSaveFolder.Click += new System.EventHandler(this.btnSaveFolder_Click);
            // 
            // btnCreateTrack
            // 
            this.btnCreateTrack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateTrack.Location = new System.Drawing.Point(535, 359);
            this.btnCreateTrack.Name = "btnCreateTrack";
            this.btnCreateTrack.Size = new System.Drawing.Size(80, 27);
            this.btnCreateTrack.TabIndex = 7;
            this.btnCreateTrack.Text = "生成";
            this.btnCreateTrack.Click += new System.EventHandler(this.btnCreateTrack_Click);
            // 
            // btnCacel
            // 
            this.btnCacel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCacel.Location = new System.Drawing.Point(630, 359);
            this.btnCacel.Name = "btnCacel";
            this.btnCacel.Size = new System.Drawing.Size(80, 27);
            this.btnCacel.TabIndex = 8;
            this.btnCacel.Text = "取消";
            this.btnCacel.Click += new System.EventHandler(this.btnCacel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColImage,
            this.ColTime,
            this.ColLon,
            this.ColLat,
            this.ColAlt,
            this.ColPath});
            this.dataGridView1.Location = new System.Drawing.Point(8, 110);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(702, 241);
            this.dataGridView1.TabIndex = 9;
            // 
            // ColImage
            // 
            this.ColImage.HeaderText = "图片";
            this.ColImage.Name = "ColImage";
            this.ColImage.ReadOnly = true;
            // 
            // ColTime
            // 
            this.ColTime.HeaderText = "拍摄时间";
            this.ColTime.Name = "ColTime";
            this.ColTime.ReadOnly = true;
            // 
            // ColLon
            // 
            this.ColLon.HeaderText = "经度";
            this.ColLon.Name = "ColLon";
            this.ColLon.ReadOnly = true;
            // 
            // ColLat
            // 
            this.ColLat.HeaderText = "纬度";
            this.ColLat.Name = "ColLat";
            this.ColLat.ReadOnly = true;
            // 
            // ColAlt
            // 
            this.ColAlt.HeaderText = "高程";
            this.ColAlt.Name = "ColAlt";
            this.ColAlt.ReadOnly = true;
            // 
            // ColPath
            // 
            this.ColPath.HeaderText = "路径";
            this.ColPath.Name = "ColPath";
            this.ColPath.ReadOnly = true;
            // 
            // labInfo
            // 
            this.labInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labInfo.Location = new System.Drawing.Point(8, 365);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(115, 14);
            this.labInfo.TabIndex = 10;
            this.labInfo.Text = "文件夹下有{0}张照片";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(304, 360);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Properties.Step = 1;
            this.progressBar1.Size = new System.Drawing.Size(209, 24);
            this.progressBar1.TabIndex = 11;
            this.progressBar1.Tag = "";
            // 
            // chkIsThumbnailImage
            // 
            this.chkIsThumbnailImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsThumbnailImage.Location = new System.Drawing.Point(240, 68);
            this.chkIsThumbnailImage.Name = "chkIsThumbnailImage";
            this.chkIsThumbnailImage.Properties.Caption = "是否生成缩略图";
            this.chkIsThumbnailImage.Size = new System.Drawing.Size(120, 20);
            this.chkIsThumbnailImage.TabIndex = 14;
            // 
            // chkIsCreatePolyline
            // 
            this.chkIsCreatePolyline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsCreatePolyline.Location = new System.Drawing.Point(360, 68);
            this.chkIsCreatePolyline.Name = "chkIsCreatePolyline";
            this.chkIsCreatePolyline.Properties.Caption = "是否生成轨迹线";
            this.chkIsCreatePolyline.Size = new System.Drawing.Size(120, 20);
            this.chkIsCreatePolyline.TabIndex = 14;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.ckyawandpitch);
            this.panelControl1.Controls.Add(this.chkAbsoluteAltitude);
            this.panelControl1.Controls.Add(this.chkIsPanoramaImg);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.txtFolderPath);
            this.panelControl1.Controls.Add(this.chkIsCreatePolyline);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.chkIsThumbnailImage);
            this.panelControl1.Controls.Add(this.txtSaveFolder);
            this.panelControl1.Controls.Add(this.btnSelectFolder);
            this.panelControl1.Controls.Add(this.btnSaveFolder);
            this.panelControl1.Location = new System.Drawing.Point(8, 8);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(702, 96);
            this.panelControl1.TabIndex = 16;
            // 
            // ckyawandpitch
            // 
            this.ckyawandpitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckyawandpitch.EditValue = true;
            this.ckyawandpitch.Location = new System.Drawing.Point(564, 68);
            this.ckyawandpitch.Name = "ckyawandpitch";
            this.ckyawandpitch.Properties.Caption = "启用拍摄姿态";
            this.ckyawandpitch.Size = new System.Drawing.Size(98, 20);
            this.ckyawandpitch.TabIndex = 18;
            // 
            // chkAbsoluteAltitude
            // 
            this.chkAbsoluteAltitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAbsoluteAltitude.EditValue = true;
            this.chkAbsoluteAltitude.Location = new System.Drawing.Point(480, 68);
            this.chkAbsoluteAltitude.Name = "chkAbsoluteAltitude";
            this.chkAbsoluteAltitude.Properties.Caption = "绝对海拔";
            this.chkAbsoluteAltitude.Size = new System.Drawing.Size(80, 20);
            this.chkAbsoluteAltitude.TabIndex = 17;
            // 
            // chkIsPanoramaImg
            // 
            this.chkIsPanoramaImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsPanoramaImg.Location = new System.Drawing.Point(120, 68);
            this.chkIsPanoramaImg.Name = "chkIsPanoramaImg";
            this.chkIsPanoramaImg.Properties.Caption = "是否为全景照片";
            this.chkIsPanoramaImg.Size = new System.Drawing.Size(120, 20);
            this.chkIsPanoramaImg.TabIndex = 16;
            // 
            // FrmPhotoTrackCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 393);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCacel);
            this.Controls.Add(this.btnCreateTrack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.Name = "FrmPhotoTrackCreate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "照片生成轨迹";
            this.Load += new System.EventHandler(this.FrmPhotoTrackCreate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaveFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsThumbnailImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCreatePolyline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckyawandpitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAbsoluteAltitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPanoramaImg.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.TextEdit txtFolderPath;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtSaveFolder;
        private DevExpress.XtraEditors.SimpleButton btnSelectFolder;
        private DevExpress.XtraEditors.SimpleButton btnSaveFolder;
        private DevExpress.XtraEditors.SimpleButton btnCreateTrack;
        private DevExpress.XtraEditors.SimpleButton btnCacel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLon;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLat;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAlt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPath;
        private DevExpress.XtraEditors.LabelControl labInfo;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.XtraEditors.CheckEdit chkIsThumbnailImage;
        private DevExpress.XtraEditors.CheckEdit chkIsCreatePolyline;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chkIsPanoramaImg;
        private DevExpress.XtraEditors.CheckEdit chkAbsoluteAltitude;
        private DevExpress.XtraEditors.CheckEdit ckyawandpitch;
    }
}
