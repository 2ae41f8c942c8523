namespace GarneVex.DataImport.Forms.Builder
{
    partial class FrmCADToTpkg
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
            this.groupControlCustom = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.groupControlLocalDB = new DevExpress.XtraEditors.GroupControl();
            this.groupControlFastRegister = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControlCadFilePath = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSelectCadFile = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupProjectType = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.chklayers = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinAngle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocalDB)).BeginInit();
            this.groupControlLocalDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFastRegister)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chklayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAngle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlCustom
            // 
            this.groupControlCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlCustom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlCustom.Location = new System.Drawing.Point(21, 148);
            this.groupControlCustom.Name = "groupControlCustom";
            this.groupControlCustom.ShowCaption = false;
            this.groupControlCustom.Size = new System.Drawing.Size(524, 456);
            this.groupControlCustom.TabIndex = 38;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(336, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "指定投影模式可以选择预设的地理坐标系统方案来精准导入数据";
            // 
            // groupControl4
            // 
            this.groupControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl4.Location = new System.Drawing.Point(22, 52);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(481, 343);
            this.groupControl4.TabIndex = 33;
            // 
            // groupControlLocalDB
            // 
            this.groupControlLocalDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlLocalDB.Controls.Add(this.groupControl4);
            this.groupControlLocalDB.Controls.Add(this.labelControl1);
            this.groupControlLocalDB.Location = new System.Drawing.Point(21, 148);
            this.groupControlLocalDB.LookAndFeel.SkinName = "Office 2013 Light Gray";
            this.groupControlLocalDB.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControlLocalDB.Name = "groupControlLocalDB";
            this.groupControlLocalDB.Size = new System.Drawing.Size(524, 456);
            this.groupControlLocalDB.TabIndex = 36;
            this.groupControlLocalDB.Text = "坐标系信息";
            // 
            // groupControlFastRegister
            // 
            this.groupControlFastRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlFastRegister.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlFastRegister.Location = new System.Drawing.Point(21, 148);
            this.groupControlFastRegister.Name = "groupControlFastRegister";
            this.groupControlFastRegister.Size = new System.Drawing.Size(524, 473);
            this.groupControlFastRegister.TabIndex = 34;
            this.groupControlFastRegister.Text = "快速配准";
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonOk.Location = new System.Drawing.Point(409, 636);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(64, 24);
            this.simpleButtonOk.TabIndex = 31;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.groupControl2.Location = new System.Drawing.Point(-1, 625);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(565, 1);
            this.groupControl2.TabIndex = 32;
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonCancel.Location = new System.Drawing.Point(481, 636);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(64, 24);
            this.simpleButtonCancel.TabIndex = 33;
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(21, 640);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(360, 16);
            this.progressBarControl1.TabIndex = 35;
            // 
            // labelControlCadFilePath
            // 
            this.labelControlCadFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlCadFilePath.AutoEllipsis = true;
            this.labelControlCadFilePath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlCadFilePath.Location = new System.Drawing.Point(100, 28);
            this.labelControlCadFilePath.Name = "labelControlCadFilePath";
            this.labelControlCadFilePath.Size = new System.Drawing.Size(320, 20);
            this.labelControlCadFilePath.TabIndex = 4;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(29, 28);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(60, 14);
            this.labelControl14.TabIndex = 2;
            this.labelControl14.Text = "数据路径：";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(17, 110);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(72, 14);
            this.labelControl15.TabIndex = 9;
            this.labelControl15.Text = "坐标系来源：";
            // 
            // simpleButtonSelectCadFile
            // 
            this.simpleButtonSelectCadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSelectCadFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.simpleButtonSelectCadFile.Location = new System.Drawing.Point(440, 26);
            this.simpleButtonSelectCadFile.Name = "simpleButtonSelectCadFile";
            this.simpleButtonSelectCadFile.Size = new System.Drawing.Size(65, 25);
            this.simpleButtonSelectCadFile.TabIndex = 34;
            this.simpleButtonSelectCadFile.Text = "选择";
            this.simpleButtonSelectCadFile.Click += new System.EventHandler(this.simpleButtonSelectCadFile_Click);
            // 
            // radioGroupProjectType
            // 
            this.radioGroupProjectType.Location = new System.Drawing.Point(92, 104);
            this.radioGroupProjectType.Name = "radioGroupProjectType";
            this.radioGroupProjectType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupProjectType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupProjectType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupProjectType.Properties.ColumnIndent = 20;
            this.radioGroupProjectType.Properties.Columns = 3;
            this.radioGroupProjectType.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.radioGroupProjectType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "自定义配置"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "坐标系未知，快速配准")});
            this.radioGroupProjectType.Size = new System.Drawing.Size(268, 30);
            this.radioGroupProjectType.TabIndex = 35;
            this.radioGroupProjectType.SelectedIndexChanged += new System.EventHandler(this.radioGroupProjectType_SelectedIndexChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl3.Controls.Add(this.chklayers);
            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.spinAngle);
            this.groupControl3.Controls.Add(this.labelControl2);
            this.groupControl3.Controls.Add(this.radioGroupProjectType);
            this.groupControl3.Controls.Add(this.simpleButtonSelectCadFile);
            this.groupControl3.Controls.Add(this.labelControl15);
            this.groupControl3.Controls.Add(this.labelControl14);
            this.groupControl3.Controls.Add(this.labelControlCadFilePath);
            this.groupControl3.GroupStyle = DevExpress.Utils.GroupStyle.Simple;
            this.groupControl3.Location = new System.Drawing.Point(21, 5);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(523, 137);
            this.groupControl3.TabIndex = 34;
            this.groupControl3.Text = "数据信息";
            // 
            // chklayers
            // 
            this.chklayers.Location = new System.Drawing.Point(92, 81);
            this.chklayers.Name = "chklayers";
            this.chklayers.Properties.Caption = "每个图层导出为一个TPKG文件";
            this.chklayers.Size = new System.Drawing.Size(237, 20);
            this.chklayers.TabIndex = 40;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(17, 84);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 39;
            this.labelControl4.Text = "按图层导出：";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(165, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(345, 14);
            this.labelControl3.TabIndex = 38;
            this.labelControl3.Text = "度 （注：0.5~10度之间，数值越小转换结果体积越大，越精确）";
            // 
            // spinAngle
            // 
            this.spinAngle.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinAngle.Location = new System.Drawing.Point(92, 53);
            this.spinAngle.Name = "spinAngle";
            this.spinAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinAngle.Properties.MaskSettings.Set("mask", "");
            this.spinAngle.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinAngle.Size = new System.Drawing.Size(65, 20);
            this.spinAngle.TabIndex = 37;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(29, 55);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 36;
            this.labelControl2.Text = "曲线采样：";
            // 
            // FrmCADToTpkg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(564, 668);
            this.Controls.Add(this.groupControlFastRegister);
            this.Controls.Add(this.groupControlCustom);
            this.Controls.Add(this.groupControlLocalDB);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.simpleButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmCADToTpkg";
            this.PointLocation = new System.Drawing.Point(15, 0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAD数据导入";
            this.Load += new System.EventHandler(this.FrmCoordSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLocalDB)).EndInit();
            this.groupControlLocalDB.ResumeLayout(false);
            this.groupControlLocalDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFastRegister)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProjectType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chklayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAngle.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl groupControlCustom;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControlLocalDB;
        private DevExpress.XtraEditors.GroupControl groupControlFastRegister;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControlCadFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectCadFile;
        private DevExpress.XtraEditors.RadioGroup radioGroupProjectType;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinAngle;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit chklayers;
    }
}
