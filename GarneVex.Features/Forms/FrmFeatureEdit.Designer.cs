namespace GarneVex.Features.Forms
{
    partial class FrmFeatureEdit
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureFeatLoc = new DevExpress.XtraEditors.PictureEdit();
            this.pictureName = new DevExpress.XtraEditors.PictureEdit();
            this.textBoxName = new DevExpress.XtraEditors.TextEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.tabControlMain = new DevExpress.XtraBars.Navigation.TabPane();
            this.btnAdvanceStyle = new DevExpress.XtraEditors.SimpleButton();
            this.btnLabelText = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFeatLoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureFeatLoc);
            this.panelControl1.Controls.Add(this.pictureName);
            this.panelControl1.Controls.Add(this.textBoxName);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(510, 45);
            this.panelControl1.TabIndex = 1;
            // 
            // pictureFeatLoc
            // 
            this.pictureFeatLoc.EditValue = global::GarneVex.Features.Properties.Resources.要素定位;
            this.pictureFeatLoc.Location = new System.Drawing.Point(468, 15);
            this.pictureFeatLoc.Name = "pictureFeatLoc";
            this.pictureFeatLoc.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureFeatLoc.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureFeatLoc.Size = new System.Drawing.Size(20, 20);
            this.pictureFeatLoc.TabIndex = 8;
            this.pictureFeatLoc.ToolTip = "点击定位至要素位置。";
            this.pictureFeatLoc.Click += new System.EventHandler(this.pictureFeatLoc_Click);
            // 
            // pictureName
            // 
            this.pictureName.EditValue = global::GarneVex.Features.Properties.Resources.要素名称1;
            this.pictureName.Location = new System.Drawing.Point(15, 15);
            this.pictureName.Name = "pictureName";
            this.pictureName.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureName.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureName.Size = new System.Drawing.Size(20, 20);
            this.pictureName.TabIndex = 7;
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(41, 15);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxName.Properties.Appearance.Options.UseFont = true;
            this.textBoxName.Properties.MaxLength = 30;
            this.textBoxName.Size = new System.Drawing.Size(421, 20);
            this.textBoxName.TabIndex = 5;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.tabControlMain);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 90);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.panelControl3.Size = new System.Drawing.Size(510, 326);
            this.panelControl3.TabIndex = 3;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(15, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.RegularSize = new System.Drawing.Size(480, 326);
            this.tabControlMain.SelectedPage = null;
            this.tabControlMain.Size = new System.Drawing.Size(480, 326);
            this.tabControlMain.TabIndex = 5;
            // 
            // btnAdvanceStyle
            // 
            this.btnAdvanceStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdvanceStyle.Location = new System.Drawing.Point(15, 8);
            this.btnAdvanceStyle.Name = "btnAdvanceStyle";
            this.btnAdvanceStyle.Size = new System.Drawing.Size(56, 24);
            this.btnAdvanceStyle.TabIndex = 10;
            this.btnAdvanceStyle.Text = "高级样式";
            this.btnAdvanceStyle.Click += new System.EventHandler(this.btnAdvanceStyle_Click);
            // 
            // btnLabelText
            // 
            this.btnLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLabelText.Location = new System.Drawing.Point(88, 8);
            this.btnLabelText.Name = "btnLabelText";
            this.btnLabelText.Size = new System.Drawing.Size(56, 24);
            this.btnLabelText.TabIndex = 11;
            this.btnLabelText.Text = "标签文本";
            this.btnLabelText.Click += new System.EventHandler(this.btnLabelText_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(368, 8);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(56, 24);
            this.buttonOk.TabIndex = 12;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(439, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 24);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Location = new System.Drawing.Point(333, 15);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowCaption = false;
            this.progressPanel.ShowDescription = false;
            this.progressPanel.ShowToolTips = false;
            this.progressPanel.Size = new System.Drawing.Size(29, 17);
            this.progressPanel.TabIndex = 14;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.Visible = false;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.progressPanel);
            this.panelControl2.Controls.Add(this.buttonCancel);
            this.panelControl2.Controls.Add(this.buttonOk);
            this.panelControl2.Controls.Add(this.btnLabelText);
            this.panelControl2.Controls.Add(this.btnAdvanceStyle);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 416);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(510, 41);
            this.panelControl2.TabIndex = 2;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 45);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(510, 45);
            this.panelControl4.TabIndex = 9;
            // 
            // FrmFeatureEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(510, 457);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmFeatureEdit";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "属性";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFeatureEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmFeatureEdit_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureFeatLoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit textBoxName;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraBars.Navigation.TabPane tabControlMain;
        private DevExpress.XtraEditors.SimpleButton btnAdvanceStyle;
        private DevExpress.XtraEditors.SimpleButton btnLabelText;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureName;
        private DevExpress.XtraEditors.PictureEdit pictureFeatLoc;
        private DevExpress.XtraEditors.PanelControl panelControl4;
    }
}
