namespace DalnoLin.Feature.Forms
{
    partial class FrmFeatureGroundOverlayEdit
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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnselectend = new DevExpress.XtraEditors.SimpleButton();
            this.btnselectstart = new DevExpress.XtraEditors.SimpleButton();
            this.endpositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.startPositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btncancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnsure = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.spinEditRotate = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditScale = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControl1 = new DevExpress.XtraEditors.ImageListBoxControl();
            this.pictureBoxTextColor = new DevExpress.XtraEditors.PictureEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.comboxFontStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.trackBarControlBackgroundColorOpqua = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTextColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlBackgroundColorOpqua.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlBackgroundColorOpqua)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnselectend);
            this.groupControl1.Controls.Add(this.btnselectstart);
            this.groupControl1.Controls.Add(this.endpositiontxt);
            this.groupControl1.Controls.Add(this.startPositiontxt);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.UltraFlat;
            this.groupControl1.Location = new System.Drawing.Point(12, 321);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(401, 103);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "平移升降";
            // 
            // btnselectend
            // 
            this.btnselectend.Location = new System.Drawing.Point(327, 70);
            this.btnselectend.Name = "btnselectend";
            this.btnselectend.Size = new System.Drawing.Size(45, 20);
            this.btnselectend.TabIndex = 15;
            this.btnselectend.Text = "选择";
            this.btnselectend.Click += new System.EventHandler(this.btnselectend_Click);
            // 
            // btnselectstart
            // 
            this.btnselectstart.Location = new System.Drawing.Point(327, 36);
            this.btnselectstart.Name = "btnselectstart";
            this.btnselectstart.Size = new System.Drawing.Size(45, 20);
            this.btnselectstart.TabIndex = 14;
            this.btnselectstart.Text = "选择";
            this.btnselectstart.Click += new System.EventHandler(this.btnselectstart_Click);
            // 
            // endpositiontxt
            // 
            this.endpositiontxt.Location = new System.Drawing.Point(105, 70);
            this.endpositiontxt.Name = "endpositiontxt";
            this.endpositiontxt.Properties.NullValuePrompt = "请在地图选择目标点";
            this.endpositiontxt.Size = new System.Drawing.Size(196, 20);
            this.endpositiontxt.TabIndex = 8;
            // 
            // startPositiontxt
            // 
            this.startPositiontxt.Location = new System.Drawing.Point(105, 36);
            this.startPositiontxt.Name = "startPositiontxt";
            this.startPositiontxt.Properties.NullValuePrompt = "请在地图选择起始点";
            this.startPositiontxt.Size = new System.Drawing.Size(196, 20);
            this.startPositiontxt.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(27, 73);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "目标点位置：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(27, 39);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "起始点位置：";
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(352, 552);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(60, 23);
            this.btncancel.TabIndex = 6;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnsure
            // 
            this.btnsure.Location = new System.Drawing.Point(266, 552);
            this.btnsure.Name = "btnsure";
            this.btnsure.Size = new System.Drawing.Size(60, 23);
            this.btnsure.TabIndex = 5;
            this.btnsure.Text = "确定";
            this.btnsure.Click += new System.EventHandler(this.btnsure_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.spinEditRotate);
            this.groupControl2.Controls.Add(this.spinEditScale);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.UltraFlat;
            this.groupControl2.Location = new System.Drawing.Point(11, 430);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(401, 103);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "旋转缩放";
            // 
            // spinEditRotate
            // 
            this.spinEditRotate.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRotate.Location = new System.Drawing.Point(105, 29);
            this.spinEditRotate.Name = "spinEditRotate";
            this.spinEditRotate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRotate.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinEditRotate.Properties.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.spinEditRotate.Size = new System.Drawing.Size(75, 20);
            this.spinEditRotate.TabIndex = 17;
            this.spinEditRotate.EditValueChanged += new System.EventHandler(this.spinEditRotate_EditValueChanged);
            // 
            // spinEditScale
            // 
            this.spinEditScale.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditScale.Location = new System.Drawing.Point(106, 63);
            this.spinEditScale.Name = "spinEditScale";
            this.spinEditScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEditScale.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spinEditScale.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinEditScale.Size = new System.Drawing.Size(75, 20);
            this.spinEditScale.TabIndex = 16;
            this.spinEditScale.EditValueChanged += new System.EventHandler(this.spinEditScale_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(187, 66);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "倍";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(187, 32);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 12;
            this.labelControl8.Text = "度";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(27, 66);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(72, 14);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "缩放倍数值：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(27, 32);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(72, 14);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "旋转角度值：";
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(90, 13);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Leave += new System.EventHandler(this.textEdit1_Properties_Leave);
            this.textEdit1.Size = new System.Drawing.Size(309, 20);
            this.textEdit1.TabIndex = 11;
            this.textEdit1.EditValueChanged += new System.EventHandler(this.textEdit1_EditValueChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(36, 16);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(36, 14);
            this.labelControl11.TabIndex = 10;
            this.labelControl11.Text = "名称：";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(36, 57);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(36, 14);
            this.labelControl12.TabIndex = 12;
            this.labelControl12.Text = "底图：";
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.ColumnWidth = 120;
            this.listBoxControl1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.listBoxControl1.HorzScrollStep = 1;
            this.listBoxControl1.ItemHeight = 48;
            this.listBoxControl1.ItemPadding = new System.Windows.Forms.Padding(4);
            this.listBoxControl1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageListBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 1),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 2),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 3),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 4),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 5),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 6),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem(null, "", 7)});
            this.listBoxControl1.Location = new System.Drawing.Point(90, 39);
            this.listBoxControl1.MultiColumn = true;
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(309, 82);
            this.listBoxControl1.TabIndex = 35;
            // 
            // pictureBoxTextColor
            // 
            this.pictureBoxTextColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxTextColor.Location = new System.Drawing.Point(90, 166);
            this.pictureBoxTextColor.Name = "pictureBoxTextColor";
            this.pictureBoxTextColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxTextColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxTextColor.Properties.NullText = " ";
            this.pictureBoxTextColor.Properties.ShowMenu = false;
            this.pictureBoxTextColor.Size = new System.Drawing.Size(105, 24);
            this.pictureBoxTextColor.TabIndex = 39;
            this.pictureBoxTextColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxTextColor_MouseClick);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 169);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 38;
            this.label6.Text = "文字颜色：";
            // 
            // comboxFontStyle
            // 
            this.comboxFontStyle.EditValue = "黑体";
            this.comboxFontStyle.Location = new System.Drawing.Point(294, 132);
            this.comboxFontStyle.Name = "comboxFontStyle";
            this.comboxFontStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboxFontStyle.Properties.Items.AddRange(new object[] {
            "微软雅黑",
            "新宋体",
            "黑体",
            "宋体",
            "楷体",
            "华文仿宋"});
            this.comboxFontStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboxFontStyle.Size = new System.Drawing.Size(105, 20);
            this.comboxFontStyle.TabIndex = 36;
            this.comboxFontStyle.SelectedIndexChanged += new System.EventHandler(this.comboxFontStyle_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(219, 135);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 37;
            this.label12.Text = "文字字体：";
            // 
            // trackBarControlBackgroundColorOpqua
            // 
            this.trackBarControlBackgroundColorOpqua.EditValue = 100;
            this.trackBarControlBackgroundColorOpqua.Location = new System.Drawing.Point(90, 133);
            this.trackBarControlBackgroundColorOpqua.Name = "trackBarControlBackgroundColorOpqua";
            this.trackBarControlBackgroundColorOpqua.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlBackgroundColorOpqua.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlBackgroundColorOpqua.Properties.Maximum = 100;
            this.trackBarControlBackgroundColorOpqua.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarControlBackgroundColorOpqua.Size = new System.Drawing.Size(113, 45);
            this.trackBarControlBackgroundColorOpqua.TabIndex = 41;
            this.trackBarControlBackgroundColorOpqua.Value = 100;
            this.trackBarControlBackgroundColorOpqua.EditValueChanged += new System.EventHandler(this.trackBarControlBackgroundColorOpqua_EditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(12, 135);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(60, 14);
            this.labelControl13.TabIndex = 40;
            this.labelControl13.Text = "不透明度：";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.pictureEdit1);
            this.groupControl3.Controls.Add(this.simpleButtonApply);
            this.groupControl3.GroupStyle = DevExpress.Utils.GroupStyle.UltraFlat;
            this.groupControl3.Location = new System.Drawing.Point(11, 205);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(401, 103);
            this.groupControl3.TabIndex = 42;
            this.groupControl3.Text = "预览";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.Location = new System.Drawing.Point(27, 26);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.NullText = " ";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(275, 64);
            this.pictureEdit1.TabIndex = 40;
            // 
            // simpleButtonApply
            // 
            this.simpleButtonApply.Location = new System.Drawing.Point(317, 26);
            this.simpleButtonApply.Name = "simpleButtonApply";
            this.simpleButtonApply.Size = new System.Drawing.Size(71, 64);
            this.simpleButtonApply.TabIndex = 14;
            this.simpleButtonApply.Text = "地图预览";
            this.simpleButtonApply.Click += new System.EventHandler(this.simpleButtonApply_Click);
            // 
            // FrmFeatureGroundOverlayEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(426, 596);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.pictureBoxTextColor);
            this.Controls.Add(this.comboxFontStyle);
            this.Controls.Add(this.listBoxControl1);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.trackBarControlBackgroundColorOpqua);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsure);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmFeatureGroundOverlayEdit";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "其它模型数据编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPageLodLayerAttr_FormClosing);
            this.Load += new System.EventHandler(this.FrmModelEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTextColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboxFontStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlBackgroundColorOpqua.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlBackgroundColorOpqua)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btncancel;
        private DevExpress.XtraEditors.SimpleButton btnsure;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit endpositiontxt;
        private DevExpress.XtraEditors.TextEdit startPositiontxt;
        private DevExpress.XtraEditors.SimpleButton btnselectstart;
        private DevExpress.XtraEditors.SimpleButton btnselectend;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditScale;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SpinEdit spinEditRotate;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.ImageListBoxControl listBoxControl1;
        private DevExpress.XtraEditors.PictureEdit pictureBoxTextColor;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.ComboBoxEdit comboxFontStyle;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlBackgroundColorOpqua;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonApply;
    }
}
