namespace GarneVex.DataImport.Forms
{
    partial class FrmImportMetadataXmlToJson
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.progressBarLoadOsgb = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonXml = new DevExpress.XtraEditors.SimpleButton();
            this.textEditXml = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditJson = new DevExpress.XtraEditors.TextEdit();
            this.chkMergeEnable = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtJsonName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJsonName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Location = new System.Drawing.Point(14, 351);
            this.progressBarLoadOsgb.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Size = new System.Drawing.Size(355, 20);
            this.progressBarLoadOsgb.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(452, 349);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 57;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOk.Location = new System.Drawing.Point(377, 349);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 24);
            this.buttonOk.TabIndex = 56;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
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
            // simpleButtonXml
            // 
            this.simpleButtonXml.Location = new System.Drawing.Point(432, 28);
            this.simpleButtonXml.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonXml.Name = "simpleButtonXml";
            this.simpleButtonXml.Size = new System.Drawing.Size(60, 22);
            this.simpleButtonXml.TabIndex = 61;
            this.simpleButtonXml.Text = "选择";
            this.simpleButtonXml.Click += new System.EventHandler(this.simpleButtonXml_Click);
            // 
            // textEditXml
            // 
            this.textEditXml.AllowDrop = true;
            this.textEditXml.Location = new System.Drawing.Point(90, 29);
            this.textEditXml.Margin = new System.Windows.Forms.Padding(4);
            this.textEditXml.Name = "textEditXml";
            this.textEditXml.Properties.ReadOnly = true;
            this.textEditXml.Size = new System.Drawing.Size(330, 20);
            toolTipTitleItem1.Text = "数据图层路径";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "选择OSGB的Data文件夹";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.textEditXml.SuperTip = superToolTip1;
            this.textEditXml.TabIndex = 60;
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
            // textEditJson
            // 
            this.textEditJson.AllowDrop = true;
            this.textEditJson.Enabled = false;
            this.textEditJson.Location = new System.Drawing.Point(90, 85);
            this.textEditJson.Margin = new System.Windows.Forms.Padding(4);
            this.textEditJson.Name = "textEditJson";
            this.textEditJson.Properties.ReadOnly = true;
            this.textEditJson.Size = new System.Drawing.Size(330, 20);
            toolTipTitleItem2.Text = "数据图层路径";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "选择OSGB的Data文件夹";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.textEditJson.SuperTip = superToolTip2;
            this.textEditJson.TabIndex = 63;
            // 
            // chkMergeEnable
            // 
            this.chkMergeEnable.Location = new System.Drawing.Point(90, 113);
            this.chkMergeEnable.Name = "chkMergeEnable";
            this.chkMergeEnable.Properties.Caption = "启用";
            this.chkMergeEnable.Size = new System.Drawing.Size(75, 20);
            this.chkMergeEnable.TabIndex = 66;
            this.chkMergeEnable.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(22, 116);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 67;
            this.labelControl3.Text = "高效加载：";
            this.labelControl3.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtJsonName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.textEditXml);
            this.groupBox3.Controls.Add(this.labelControl3);
            this.groupBox3.Controls.Add(this.simpleButtonXml);
            this.groupBox3.Controls.Add(this.chkMergeEnable);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.textEditJson);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupBox3.Location = new System.Drawing.Point(14, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(503, 150);
            this.groupBox3.TabIndex = 68;
            this.groupBox3.Text = "转换设置";
            // 
            // labelWarning
            // 
            this.labelWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F);
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new System.Drawing.Point(438, 53);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 24);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtJsonName
            // 
            this.txtJsonName.AllowDrop = true;
            this.txtJsonName.Location = new System.Drawing.Point(90, 57);
            this.txtJsonName.Margin = new System.Windows.Forms.Padding(4);
            this.txtJsonName.Name = "txtJsonName";
            this.txtJsonName.Size = new System.Drawing.Size(330, 20);
            toolTipTitleItem3.Text = "数据图层路径";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "选择OSGB的Data文件夹";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.txtJsonName.SuperTip = superToolTip3;
            this.txtJsonName.TabIndex = 69;
            this.txtJsonName.TextChanged += new System.EventHandler(this.txtLfpName_TextChanged);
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
            // memoEdit1
            // 
            this.memoEdit1.EditValue = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            this.memoEdit1.Location = new System.Drawing.Point(14, 203);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(503, 135);
            this.memoEdit1.TabIndex = 72;
            // 
            // simpleButtonCoordinate
            // 
            this.simpleButtonCoordinate.Enabled = false;
            this.simpleButtonCoordinate.Location = new System.Drawing.Point(179, 173);
            this.simpleButtonCoordinate.Name = "simpleButtonCoordinate";
            this.simpleButtonCoordinate.Size = new System.Drawing.Size(87, 24);
            this.simpleButtonCoordinate.TabIndex = 71;
            this.simpleButtonCoordinate.Text = "坐标系配置";
            this.simpleButtonCoordinate.Click += new System.EventHandler(this.simpleButtonCoordinate_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::GarneVex.DataImport.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(121, 178);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 70;
            this.pictureEdit1.ToolTip = "建议按照默认导入，如果数据匹配不上，考虑采用工程坐标系导入";
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.Location = new System.Drawing.Point(14, 176);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "工程坐标系转换";
            this.checkEditUseProject.Size = new System.Drawing.Size(107, 20);
            this.checkEditUseProject.TabIndex = 69;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // FrmImportMetadataXmlToJson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(530, 387);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.simpleButtonCoordinate);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.checkEditUseProject);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBarLoadOsgb);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmImportMetadataXmlToJson";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "实景三维数据导入";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJsonName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public DevExpress.XtraEditors.ProgressBarControl progressBarLoadOsgb;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonXml;
        private DevExpress.XtraEditors.TextEdit textEditXml;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditJson;
        private DevExpress.XtraEditors.CheckEdit chkMergeEnable;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCoordinate;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEditUseProject;
        private DevExpress.XtraEditors.TextEdit txtJsonName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelWarning;
    }
}
