namespace DalnoLin.Feature.Forms
{
    partial class FormFeatureAdvancedStyle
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
            this.tabControlMain = new DevExpress.XtraBars.Navigation.TabPane();
            this.btnSaveAsTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureTemplateEdit = new DevExpress.XtraEditors.PictureEdit();
            this.txtTemplateName = new DevExpress.XtraEditors.TextEdit();
            this.labelFeatureType = new DevExpress.XtraEditors.LabelControl();
            this.cbxAltitudeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAltitude = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTemplateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControlMain.Location = new System.Drawing.Point(15, 44);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.RegularSize = new System.Drawing.Size(504, 370);
            this.tabControlMain.SelectedPage = null;
            this.tabControlMain.Size = new System.Drawing.Size(504, 370);
            this.tabControlMain.TabIndex = 5;
            // 
            // btnSaveAsTemplate
            // 
            this.btnSaveAsTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAsTemplate.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.help_circle;
            this.btnSaveAsTemplate.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopRight;
            this.btnSaveAsTemplate.Location = new System.Drawing.Point(15, 436);
            this.btnSaveAsTemplate.Name = "btnSaveAsTemplate";
            this.btnSaveAsTemplate.Size = new System.Drawing.Size(110, 24);
            this.btnSaveAsTemplate.TabIndex = 8;
            this.btnSaveAsTemplate.Text = "保存为模板";
            this.btnSaveAsTemplate.ToolTip = "模板仅保存样式设置内的信息和高度模式。";
            this.btnSaveAsTemplate.Click += new System.EventHandler(this.btnSaveAsTemplate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(464, 436);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(400, 436);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 24);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureTemplateEdit);
            this.panelControl1.Controls.Add(this.txtTemplateName);
            this.panelControl1.Controls.Add(this.labelFeatureType);
            this.panelControl1.Location = new System.Drawing.Point(16, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(503, 42);
            this.panelControl1.TabIndex = 11;
            // 
            // pictureTemplateEdit
            // 
            this.pictureTemplateEdit.Location = new System.Drawing.Point(476, 14);
            this.pictureTemplateEdit.Name = "pictureTemplateEdit";
            this.pictureTemplateEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureTemplateEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureTemplateEdit.Size = new System.Drawing.Size(24, 24);
            this.pictureTemplateEdit.TabIndex = 12;
            this.pictureTemplateEdit.Click += new System.EventHandler(this.pictureTemplateEdit_Click);
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Location = new System.Drawing.Point(71, 14);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Properties.MaxLength = 10;
            this.txtTemplateName.Size = new System.Drawing.Size(402, 20);
            this.txtTemplateName.TabIndex = 11;
            // 
            // labelFeatureType
            // 
            this.labelFeatureType.Location = new System.Drawing.Point(1, 18);
            this.labelFeatureType.Name = "labelFeatureType";
            this.labelFeatureType.Size = new System.Drawing.Size(60, 14);
            this.labelFeatureType.TabIndex = 10;
            this.labelFeatureType.Text = "模板名称：";
            // 
            // cbxAltitudeMode
            // 
            this.cbxAltitudeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbxAltitudeMode.EditValue = "依附模型";
            this.cbxAltitudeMode.Location = new System.Drawing.Point(87, 436);
            this.cbxAltitudeMode.Name = "cbxAltitudeMode";
            this.cbxAltitudeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAltitudeMode.Properties.Items.AddRange(new object[] {
            "海拔高度",
            "相对地表",
            "紧贴地表",
            "依附模型"});
            this.cbxAltitudeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAltitudeMode.Size = new System.Drawing.Size(153, 20);
            this.cbxAltitudeMode.TabIndex = 74;
            this.cbxAltitudeMode.Visible = false;
            // 
            // labelAltitude
            // 
            this.labelAltitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelAltitude.Location = new System.Drawing.Point(17, 440);
            this.labelAltitude.Name = "labelAltitude";
            this.labelAltitude.Size = new System.Drawing.Size(60, 14);
            this.labelAltitude.TabIndex = 75;
            this.labelAltitude.Text = "高度模式：";
            this.labelAltitude.Visible = false;
            // 
            // FormFeatureAdvancedStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(534, 468);
            this.Controls.Add(this.cbxAltitudeMode);
            this.Controls.Add(this.labelAltitude);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveAsTemplate);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ColorizeInactiveIcon = DevExpress.Utils.DefaultBoolean.True;
            this.IconOptions.ShowIcon = false;
            this.Location = new System.Drawing.Point(15, -13);
            this.Name = "FormFeatureAdvancedStyle";
            this.ShowInTaskbar = false;
            this.Text = "高级样式";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFeatureAdvancedStyle_FormClosed);
            this.Load += new System.EventHandler(this.FormFeatureAdvancedStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTemplateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Navigation.TabPane tabControlMain;
        private DevExpress.XtraEditors.SimpleButton btnSaveAsTemplate;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelFeatureType;
        private DevExpress.XtraEditors.TextEdit txtTemplateName;
        private DevExpress.XtraEditors.PictureEdit pictureTemplateEdit;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAltitudeMode;
        private DevExpress.XtraEditors.LabelControl labelAltitude;
    }
}
