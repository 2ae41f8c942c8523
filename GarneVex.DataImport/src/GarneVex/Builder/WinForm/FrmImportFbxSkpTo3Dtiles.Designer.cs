namespace GarneVex.Builder.WinForm
{
    partial class FrmImportFbxSkpTo3Dtiles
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSkpPath = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKmlPath = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.comboBoxEditUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditSkpPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditSavePath = new DevExpress.XtraEditors.TextEdit();
            this.groupControlDelta = new DevExpress.XtraEditors.GroupControl();
            this.spinEditZ = new DevExpress.XtraEditors.TextEdit();
            this.spinEditY = new DevExpress.XtraEditors.TextEdit();
            this.spinEditX = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSkpPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSavePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDelta)).BeginInit();
            this.groupControlDelta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "数据路径：";
            // 
            // simpleButtonSkpPath
            // 
            this.simpleButtonSkpPath.Location = new System.Drawing.Point(448, 26);
            this.simpleButtonSkpPath.Name = "simpleButtonSkpPath";
            this.simpleButtonSkpPath.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonSkpPath.TabIndex = 2;
            this.simpleButtonSkpPath.Text = "选择";
            this.simpleButtonSkpPath.Click += new System.EventHandler(this.simpleButtonSkpPath_Click);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(402, 390);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonOk.TabIndex = 12;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(478, 390);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonClose.TabIndex = 13;
            this.simpleButtonClose.Text = "取消";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // simpleButtonKmlPath
            // 
            this.simpleButtonKmlPath.Location = new System.Drawing.Point(448, 57);
            this.simpleButtonKmlPath.Name = "simpleButtonKmlPath";
            this.simpleButtonKmlPath.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonKmlPath.TabIndex = 16;
            this.simpleButtonKmlPath.Text = "选择";
            this.simpleButtonKmlPath.Click += new System.EventHandler(this.simpleButtonKmlPath_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(10, 62);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(72, 14);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "目标文件夹：";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.comboBoxEditUnit);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.simpleButtonKmlPath);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.textEditSkpPath);
            this.groupControl1.Controls.Add(this.textEditSavePath);
            this.groupControl1.Controls.Add(this.simpleButtonSkpPath);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(11, 3);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(523, 124);
            this.groupControl1.TabIndex = 21;
            this.groupControl1.Text = "转换设置";
            // 
            // comboBoxEditUnit
            // 
            this.comboBoxEditUnit.EditValue = "英寸";
            this.comboBoxEditUnit.Location = new System.Drawing.Point(89, 92);
            this.comboBoxEditUnit.Name = "comboBoxEditUnit";
            this.comboBoxEditUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditUnit.Properties.Items.AddRange(new object[] {
            "英寸",
            "米"});
            this.comboBoxEditUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEditUnit.Size = new System.Drawing.Size(86, 20);
            this.comboBoxEditUnit.TabIndex = 56;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(41, 95);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 54;
            this.labelControl7.Text = "单位：";
            // 
            // textEditSkpPath
            // 
            this.textEditSkpPath.Location = new System.Drawing.Point(89, 28);
            this.textEditSkpPath.Name = "textEditSkpPath";
            this.textEditSkpPath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEditSkpPath.Properties.ReadOnly = true;
            this.textEditSkpPath.Size = new System.Drawing.Size(343, 18);
            this.textEditSkpPath.TabIndex = 1;
            // 
            // textEditSavePath
            // 
            this.textEditSavePath.Location = new System.Drawing.Point(89, 59);
            this.textEditSavePath.Name = "textEditSavePath";
            this.textEditSavePath.Properties.ReadOnly = true;
            this.textEditSavePath.Size = new System.Drawing.Size(343, 20);
            this.textEditSavePath.TabIndex = 15;
            // 
            // groupControlDelta
            // 
            this.groupControlDelta.Controls.Add(this.spinEditZ);
            this.groupControlDelta.Controls.Add(this.spinEditY);
            this.groupControlDelta.Controls.Add(this.spinEditX);
            this.groupControlDelta.Controls.Add(this.labelControl4);
            this.groupControlDelta.Controls.Add(this.labelControl3);
            this.groupControlDelta.Controls.Add(this.labelControl9);
            this.groupControlDelta.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControlDelta.Location = new System.Drawing.Point(11, 136);
            this.groupControlDelta.Name = "groupControlDelta";
            this.groupControlDelta.Size = new System.Drawing.Size(523, 68);
            this.groupControlDelta.TabIndex = 22;
            this.groupControlDelta.Text = "偏移量";
            // 
            // spinEditZ
            // 
            this.spinEditZ.EditValue = "0";
            this.spinEditZ.Location = new System.Drawing.Point(420, 33);
            this.spinEditZ.Name = "spinEditZ";
            this.spinEditZ.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditZ.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.spinEditZ.Properties.MaxLength = 13;
            this.spinEditZ.Properties.ValidateOnEnterKey = true;
            this.spinEditZ.Size = new System.Drawing.Size(84, 20);
            this.spinEditZ.TabIndex = 63;
            // 
            // spinEditY
            // 
            this.spinEditY.EditValue = "0";
            this.spinEditY.Location = new System.Drawing.Point(239, 33);
            this.spinEditY.Name = "spinEditY";
            this.spinEditY.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditY.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.spinEditY.Properties.MaxLength = 13;
            this.spinEditY.Properties.ValidateOnEnterKey = true;
            this.spinEditY.Size = new System.Drawing.Size(110, 20);
            this.spinEditY.TabIndex = 62;
            // 
            // spinEditX
            // 
            this.spinEditX.EditValue = "0";
            this.spinEditX.Location = new System.Drawing.Point(62, 33);
            this.spinEditX.Name = "spinEditX";
            this.spinEditX.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditX.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.spinEditX.Properties.MaxLength = 13;
            this.spinEditX.Properties.ValidateOnEnterKey = true;
            this.spinEditX.Size = new System.Drawing.Size(110, 20);
            this.spinEditX.TabIndex = 61;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(371, 36);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(43, 14);
            this.labelControl4.TabIndex = 58;
            this.labelControl4.Text = "Z偏移：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(191, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(44, 14);
            this.labelControl3.TabIndex = 56;
            this.labelControl3.Text = "Y偏移：";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(13, 36);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(43, 14);
            this.labelControl9.TabIndex = 54;
            this.labelControl9.Text = "X偏移：";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(22, 393);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(338, 18);
            this.progressBarControl1.TabIndex = 20;
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            this.memoEdit1.Location = new System.Drawing.Point(11, 243);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(523, 135);
            this.memoEdit1.TabIndex = 76;
            // 
            // simpleButtonCoordinate
            // 
            this.simpleButtonCoordinate.Enabled = false;
            this.simpleButtonCoordinate.Location = new System.Drawing.Point(176, 213);
            this.simpleButtonCoordinate.Name = "simpleButtonCoordinate";
            this.simpleButtonCoordinate.Size = new System.Drawing.Size(87, 24);
            this.simpleButtonCoordinate.TabIndex = 75;
            this.simpleButtonCoordinate.Text = "坐标系配置";
            this.simpleButtonCoordinate.Click += new System.EventHandler(this.simpleButtonCoordinate_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = GarneVex.DataImport.Properties.Resources.help_circle;
            this.pictureEdit2.Location = new System.Drawing.Point(118, 218);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit2.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit2.TabIndex = 74;
            this.pictureEdit2.ToolTip = "例如采用同豪、路易等建模软件导出的通用成果模型，建议开启进行配置";
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.EditValue = true;
            this.checkEditUseProject.Location = new System.Drawing.Point(11, 216);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "工程坐标系转换";
            this.checkEditUseProject.Size = new System.Drawing.Size(107, 20);
            this.checkEditUseProject.TabIndex = 73;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // FrmImportFbxSkpTo3Dtiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(544, 424);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.simpleButtonCoordinate);
            this.Controls.Add(this.pictureEdit2);
            this.Controls.Add(this.checkEditUseProject);
            this.Controls.Add(this.groupControlDelta);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.simpleButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmImportFbxSkpTo3Dtiles";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SKP/FBX数据导入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportFbxSkpTo3Dtiles3_FormClosing);
            this.Load += new System.EventHandler(this.FrmImportFBX_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSkpPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSavePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDelta)).EndInit();
            this.groupControlDelta.ResumeLayout(false);
            this.groupControlDelta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditSkpPath;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSkpPath;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKmlPath;
        private DevExpress.XtraEditors.TextEdit textEditSavePath;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControlDelta;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUnit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit spinEditY;
        private DevExpress.XtraEditors.TextEdit spinEditX;
        private DevExpress.XtraEditors.TextEdit spinEditZ;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCoordinate;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEditUseProject;
    }
}
