namespace DalnoLin.BasePlugin.Forms
{
    partial class FormImportLASto3DTiles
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
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtLfpName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditXml = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonXml = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditLfp = new DevExpress.XtraEditors.TextEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.progressBarLoadOsgb = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCenter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfpName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLfp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.memoEdit1.EditValue = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            this.memoEdit1.Location = new System.Drawing.Point(17, 190);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(475, 135);
            this.memoEdit1.TabIndex = 80;
            // 
            // simpleButtonCoordinate
            // 
            this.simpleButtonCoordinate.Enabled = false;
            this.simpleButtonCoordinate.Location = new System.Drawing.Point(147, 156);
            this.simpleButtonCoordinate.Name = "simpleButtonCoordinate";
            this.simpleButtonCoordinate.Size = new System.Drawing.Size(87, 24);
            this.simpleButtonCoordinate.TabIndex = 79;
            this.simpleButtonCoordinate.Text = "坐标系配置";
            this.simpleButtonCoordinate.Click += new System.EventHandler(this.simpleButtonCoordinate_Click);
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.Location = new System.Drawing.Point(17, 157);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "工程坐标系转换";
            this.checkEditUseProject.Size = new System.Drawing.Size(107, 20);
            this.checkEditUseProject.TabIndex = 77;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWarning.Appearance.Font = new System.Drawing.Font("Yu Gothic Medium", 7.5F);
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new System.Drawing.Point(398, 55);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 26);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLfpName
            // 
            this.txtLfpName.AllowDrop = true;
            this.txtLfpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLfpName.Location = new System.Drawing.Point(90, 57);
            this.txtLfpName.Margin = new System.Windows.Forms.Padding(4);
            this.txtLfpName.Name = "txtLfpName";
            this.txtLfpName.Size = new System.Drawing.Size(286, 20);
            this.txtLfpName.TabIndex = 69;
            this.txtLfpName.TextChanged += new System.EventHandler(this.txtLfpName_TextChanged);
            this.txtLfpName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLfpName_KeyPress);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(22, 60);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 68;
            this.labelControl4.Text = "图层名称：";
            // 
            // textEditXml
            // 
            this.textEditXml.AllowDrop = true;
            this.textEditXml.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditXml.Location = new System.Drawing.Point(90, 29);
            this.textEditXml.Margin = new System.Windows.Forms.Padding(4);
            this.textEditXml.Name = "textEditXml";
            this.textEditXml.Properties.ReadOnly = true;
            this.textEditXml.Size = new System.Drawing.Size(286, 20);
            this.textEditXml.TabIndex = 60;
            // 
            // simpleButtonXml
            // 
            this.simpleButtonXml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonXml.Location = new System.Drawing.Point(397, 28);
            this.simpleButtonXml.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonXml.Name = "simpleButtonXml";
            this.simpleButtonXml.Size = new System.Drawing.Size(60, 22);
            this.simpleButtonXml.TabIndex = 61;
            this.simpleButtonXml.Text = "选择";
            this.simpleButtonXml.Click += new System.EventHandler(this.simpleButtonXml_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtLfpName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.textEditXml);
            this.groupBox3.Controls.Add(this.simpleButtonXml);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.textEditLfp);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(17, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(475, 126);
            this.groupBox3.TabIndex = 76;
            this.groupBox3.Text = "文件信息";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "源数据路径：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 88);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "转换后路径：";
            // 
            // textEditLfp
            // 
            this.textEditLfp.AllowDrop = true;
            this.textEditLfp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditLfp.Location = new System.Drawing.Point(90, 85);
            this.textEditLfp.Margin = new System.Windows.Forms.Padding(4);
            this.textEditLfp.Name = "textEditLfp";
            this.textEditLfp.Properties.ReadOnly = true;
            this.textEditLfp.Size = new System.Drawing.Size(286, 20);
            this.textEditLfp.TabIndex = 63;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::DalnoLin.BasePlugin.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(122, 160);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 78;
            this.pictureEdit1.ToolTip = "建议按照默认导入，如果数据匹配不上，考虑采用工程坐标系导入";
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarLoadOsgb.Location = new System.Drawing.Point(17, 343);
            this.progressBarLoadOsgb.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Properties.ShowTitle = true;
            this.progressBarLoadOsgb.Properties.Step = 1;
            this.progressBarLoadOsgb.Size = new System.Drawing.Size(326, 20);
            this.progressBarLoadOsgb.TabIndex = 73;
            this.progressBarLoadOsgb.Visible = false;
            this.progressBarLoadOsgb.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarLoadOsgb_CustomDisplayText);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(427, 342);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 75;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(354, 341);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 24);
            this.buttonOk.TabIndex = 74;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.Location = new System.Drawing.Point(245, 156);
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Size = new System.Drawing.Size(87, 24);
            this.btnCenter.TabIndex = 81;
            this.btnCenter.Text = "屏幕中心点";
            this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
            // 
            // FormImportLASto3DTiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(510, 383);
            this.Controls.Add(this.btnCenter);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.simpleButtonCoordinate);
            this.Controls.Add(this.checkEditUseProject);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBarLoadOsgb);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormImportLASto3DTiles";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "点云数据导入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImportLASto3DTiles_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormImportLASto3DTiles_FormClosed);
            this.Load += new System.EventHandler(this.FormImportLASto3DTiles_Load);
            this.Shown += new System.EventHandler(this.FormImportLASto3DTiles_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfpName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLfp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCoordinate;
        private DevExpress.XtraEditors.CheckEdit checkEditUseProject;
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.TextEdit txtLfpName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditXml;
        private DevExpress.XtraEditors.SimpleButton simpleButtonXml;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditLfp;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        public DevExpress.XtraEditors.ProgressBarControl progressBarLoadOsgb;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton btnCenter;
    }
}
