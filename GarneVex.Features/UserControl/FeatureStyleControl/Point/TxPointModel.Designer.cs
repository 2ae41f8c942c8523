namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    partial class TxPointModel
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.textEditPath = new DevExpress.XtraEditors.ButtonEdit();
            this.spinEditScale = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditRotateX = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditRotateZ = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditRotateY = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditModel = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.spinEmtter = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.cbount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.colorEndColor = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.spinMaximumImageSizeW = new DevExpress.XtraEditors.SpinEdit();
            this.spinMaximumImageSizeH = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.spinMinimumImageSizeW = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.spinMinimumImageSizeH = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.colorStartColor = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.chkLoop = new DevExpress.XtraEditors.CheckEdit();
            this.spinStartScale = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.spinEndScale = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.pictureArrow = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.checkParticle = new DevExpress.XtraEditors.CheckEdit();
            this.spinMaximumParticleLife = new DevExpress.XtraEditors.SpinEdit();
            this.spinLifetime = new DevExpress.XtraEditors.SpinEdit();
            this.spinMaximumSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.spinMinimumParticleLife = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.spinEmissionRate = new DevExpress.XtraEditors.SpinEdit();
            this.spinMinimumSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEmitter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinGravity = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.spinEmitterZ = new DevExpress.XtraEditors.SpinEdit();
            this.spinEmitterW = new DevExpress.XtraEditors.SpinEdit();
            this.spinEmitterH = new DevExpress.XtraEditors.SpinEdit();
            this.labelEmW = new DevExpress.XtraEditors.LabelControl();
            this.labelEmH = new DevExpress.XtraEditors.LabelControl();
            this.labelEmZ = new DevExpress.XtraEditors.LabelControl();
            this.spinPitch = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.spinHeading = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotateX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotateZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotateY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmtter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumImageSizeW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumImageSizeH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumImageSizeW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumImageSizeH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLoop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEndScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureArrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkParticle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumParticleLife.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLifetime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumParticleLife.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmissionRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEmitter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGravity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmitterZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmitterW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmitterH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeading.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.textEditPath);
            this.groupControl1.Controls.Add(this.spinEditScale);
            this.groupControl1.Controls.Add(this.spinEditRotateX);
            this.groupControl1.Controls.Add(this.spinEditRotateZ);
            this.groupControl1.Controls.Add(this.spinEditRotateY);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.checkEditModel);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(534, 142);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "模型";
            // 
            // textEditPath
            // 
            this.textEditPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditPath.Location = new System.Drawing.Point(75, 51);
            this.textEditPath.Name = "textEditPath";
            this.textEditPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditPath.Properties.ReadOnly = true;
            this.textEditPath.Size = new System.Drawing.Size(444, 20);
            this.textEditPath.TabIndex = 38;
            this.textEditPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditPath_ButtonClick);
            // 
            // spinEditScale
            // 
            this.spinEditScale.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditScale.Location = new System.Drawing.Point(75, 79);
            this.spinEditScale.Name = "spinEditScale";
            this.spinEditScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEditScale.Properties.MaskSettings.Set("mask", "n3");
            this.spinEditScale.Properties.MaskSettings.Set("autoHideDecimalSeparator", null);
            this.spinEditScale.Properties.MaskSettings.Set("hideInsignificantZeros", null);
            this.spinEditScale.Properties.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            196608});
            this.spinEditScale.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinEditScale.Size = new System.Drawing.Size(140, 20);
            this.spinEditScale.TabIndex = 29;
            // 
            // spinEditRotateX
            // 
            this.spinEditRotateX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRotateX.Location = new System.Drawing.Point(75, 109);
            this.spinEditRotateX.Name = "spinEditRotateX";
            this.spinEditRotateX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRotateX.Properties.MaskSettings.Set("mask", "f2");
            this.spinEditRotateX.Properties.MaxValue = new decimal(new int[] {
            35999,
            0,
            0,
            131072});
            this.spinEditRotateX.Size = new System.Drawing.Size(140, 20);
            this.spinEditRotateX.TabIndex = 30;
            // 
            // spinEditRotateZ
            // 
            this.spinEditRotateZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEditRotateZ.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRotateZ.Location = new System.Drawing.Point(347, 79);
            this.spinEditRotateZ.Name = "spinEditRotateZ";
            this.spinEditRotateZ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRotateZ.Properties.MaskSettings.Set("mask", "f2");
            this.spinEditRotateZ.Properties.MaxValue = new decimal(new int[] {
            35999,
            0,
            0,
            131072});
            this.spinEditRotateZ.Size = new System.Drawing.Size(155, 20);
            this.spinEditRotateZ.TabIndex = 36;
            // 
            // spinEditRotateY
            // 
            this.spinEditRotateY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEditRotateY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRotateY.Location = new System.Drawing.Point(347, 109);
            this.spinEditRotateY.Name = "spinEditRotateY";
            this.spinEditRotateY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRotateY.Properties.MaskSettings.Set("mask", "f2");
            this.spinEditRotateY.Properties.MaxValue = new decimal(new int[] {
            35999,
            0,
            0,
            131072});
            this.spinEditRotateY.Size = new System.Drawing.Size(155, 20);
            this.spinEditRotateY.TabIndex = 33;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(34, 81);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(36, 14);
            this.labelControl9.TabIndex = 26;
            this.labelControl9.Text = "缩放：";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(217, 111);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 27;
            this.labelControl8.Text = "度";
            // 
            // labelControl14
            // 
            this.labelControl14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl14.Location = new System.Drawing.Point(286, 81);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(55, 14);
            this.labelControl14.TabIndex = 37;
            this.labelControl14.Text = "Z轴旋转：";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(217, 82);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 28;
            this.labelControl7.Text = "倍";
            // 
            // labelControl15
            // 
            this.labelControl15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl15.Location = new System.Drawing.Point(507, 82);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(12, 14);
            this.labelControl15.TabIndex = 35;
            this.labelControl15.Text = "度";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(15, 111);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(55, 14);
            this.labelControl11.TabIndex = 31;
            this.labelControl11.Text = "X轴旋转：";
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Location = new System.Drawing.Point(285, 111);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(56, 14);
            this.labelControl12.TabIndex = 34;
            this.labelControl12.Text = "Y轴旋转：";
            // 
            // labelControl13
            // 
            this.labelControl13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl13.Location = new System.Drawing.Point(507, 111);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(12, 14);
            this.labelControl13.TabIndex = 32;
            this.labelControl13.Text = "度";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(34, 54);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "路径：";
            // 
            // checkEditModel
            // 
            this.checkEditModel.Location = new System.Drawing.Point(34, 26);
            this.checkEditModel.Name = "checkEditModel";
            this.checkEditModel.Properties.Caption = "启用关联模型";
            this.checkEditModel.Size = new System.Drawing.Size(99, 20);
            this.checkEditModel.TabIndex = 0;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.spinEmtter);
            this.groupControl2.Controls.Add(this.labelControl33);
            this.groupControl2.Controls.Add(this.cbount);
            this.groupControl2.Controls.Add(this.labelControl16);
            this.groupControl2.Controls.Add(this.labelControl31);
            this.groupControl2.Controls.Add(this.colorEndColor);
            this.groupControl2.Controls.Add(this.labelControl18);
            this.groupControl2.Controls.Add(this.spinMaximumImageSizeW);
            this.groupControl2.Controls.Add(this.spinMaximumImageSizeH);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.labelControl32);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.spinMinimumImageSizeW);
            this.groupControl2.Controls.Add(this.labelControl19);
            this.groupControl2.Controls.Add(this.spinMinimumImageSizeH);
            this.groupControl2.Controls.Add(this.labelControl4);
            this.groupControl2.Controls.Add(this.colorStartColor);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.labelControl39);
            this.groupControl2.Controls.Add(this.labelControl42);
            this.groupControl2.Controls.Add(this.labelControl43);
            this.groupControl2.Controls.Add(this.labelControl28);
            this.groupControl2.Controls.Add(this.labelControl30);
            this.groupControl2.Controls.Add(this.chkLoop);
            this.groupControl2.Controls.Add(this.spinStartScale);
            this.groupControl2.Controls.Add(this.labelControl38);
            this.groupControl2.Controls.Add(this.spinEndScale);
            this.groupControl2.Controls.Add(this.labelControl37);
            this.groupControl2.Controls.Add(this.pictureArrow);
            this.groupControl2.Controls.Add(this.labelControl23);
            this.groupControl2.Controls.Add(this.labelControl34);
            this.groupControl2.Controls.Add(this.labelControl41);
            this.groupControl2.Controls.Add(this.labelControl29);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.labelControl22);
            this.groupControl2.Controls.Add(this.labelControl26);
            this.groupControl2.Controls.Add(this.labelControl24);
            this.groupControl2.Controls.Add(this.labelControl21);
            this.groupControl2.Controls.Add(this.labelControl25);
            this.groupControl2.Controls.Add(this.checkParticle);
            this.groupControl2.Controls.Add(this.spinMaximumParticleLife);
            this.groupControl2.Controls.Add(this.spinLifetime);
            this.groupControl2.Controls.Add(this.spinMaximumSpeed);
            this.groupControl2.Controls.Add(this.spinMinimumParticleLife);
            this.groupControl2.Controls.Add(this.labelControl17);
            this.groupControl2.Controls.Add(this.spinEmissionRate);
            this.groupControl2.Controls.Add(this.spinMinimumSpeed);
            this.groupControl2.Controls.Add(this.labelControl40);
            this.groupControl2.Controls.Add(this.labelControl20);
            this.groupControl2.Controls.Add(this.comboBoxEmitter);
            this.groupControl2.Controls.Add(this.spinGravity);
            this.groupControl2.Controls.Add(this.labelControl27);
            this.groupControl2.Controls.Add(this.spinEmitterZ);
            this.groupControl2.Controls.Add(this.spinEmitterW);
            this.groupControl2.Controls.Add(this.spinEmitterH);
            this.groupControl2.Controls.Add(this.labelEmW);
            this.groupControl2.Controls.Add(this.labelEmH);
            this.groupControl2.Controls.Add(this.labelEmZ);
            this.groupControl2.Controls.Add(this.spinPitch);
            this.groupControl2.Controls.Add(this.labelControl35);
            this.groupControl2.Controls.Add(this.spinHeading);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControl2.Location = new System.Drawing.Point(0, 142);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(534, 309);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "粒子模型";
            this.groupControl2.Visible = false;
            // 
            // spinEmtter
            // 
            this.spinEmtter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEmtter.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEmtter.Location = new System.Drawing.Point(348, 51);
            this.spinEmtter.Name = "spinEmtter";
            this.spinEmtter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEmtter.Properties.MaxValue = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.spinEmtter.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmtter.Size = new System.Drawing.Size(172, 20);
            this.spinEmtter.TabIndex = 128;
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(219, 218);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(12, 14);
            this.labelControl33.TabIndex = 144;
            this.labelControl33.Text = "倍";
            // 
            // cbount
            // 
            this.cbount.Location = new System.Drawing.Point(75, 149);
            this.cbount.Name = "cbount";
            this.cbount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbount.Properties.Items.AddRange(new object[] {
            "米",
            "像素"});
            this.cbount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbount.Size = new System.Drawing.Size(162, 20);
            this.cbount.TabIndex = 143;
            // 
            // labelControl16
            // 
            this.labelControl16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl16.Location = new System.Drawing.Point(281, 249);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 142;
            this.labelControl16.Text = "结束尺寸：";
            this.labelControl16.ToolTip = " 粒子图像的宽度和高度";
            // 
            // labelControl31
            // 
            this.labelControl31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl31.Location = new System.Drawing.Point(281, 281);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(60, 14);
            this.labelControl31.TabIndex = 141;
            this.labelControl31.Text = "结束颜色：";
            this.labelControl31.ToolTip = "该粒子在其生命周期所呈现的颜色";
            // 
            // colorEndColor
            // 
            this.colorEndColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorEndColor.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorEndColor.Location = new System.Drawing.Point(348, 279);
            this.colorEndColor.Name = "colorEndColor";
            this.colorEndColor.Size = new System.Drawing.Size(171, 24);
            this.colorEndColor.TabIndex = 131;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(75, 218);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(18, 14);
            this.labelControl18.TabIndex = 140;
            this.labelControl18.Text = "Min";
            // 
            // spinMaximumImageSizeW
            // 
            this.spinMaximumImageSizeW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinMaximumImageSizeW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaximumImageSizeW.Location = new System.Drawing.Point(372, 246);
            this.spinMaximumImageSizeW.Name = "spinMaximumImageSizeW";
            this.spinMaximumImageSizeW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMaximumImageSizeW.Properties.MaskSettings.Set("mask", "");
            this.spinMaximumImageSizeW.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinMaximumImageSizeW.Size = new System.Drawing.Size(50, 20);
            this.spinMaximumImageSizeW.TabIndex = 92;
            this.spinMaximumImageSizeW.ToolTip = "该粒子在其诞生之初应用于图像的缩放系数";
            // 
            // spinMaximumImageSizeH
            // 
            this.spinMaximumImageSizeH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinMaximumImageSizeH.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaximumImageSizeH.Location = new System.Drawing.Point(456, 246);
            this.spinMaximumImageSizeH.Name = "spinMaximumImageSizeH";
            this.spinMaximumImageSizeH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMaximumImageSizeH.Properties.MaskSettings.Set("mask", "");
            this.spinMaximumImageSizeH.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinMaximumImageSizeH.Size = new System.Drawing.Size(50, 20);
            this.spinMaximumImageSizeH.TabIndex = 93;
            this.spinMaximumImageSizeH.ToolTip = "该粒子在其生命周期结束时应用于图像的缩放系数";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 248);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 87;
            this.labelControl3.Text = "初始尺寸：";
            this.labelControl3.ToolTip = " 粒子图像的宽度和高度";
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl10.Location = new System.Drawing.Point(351, 249);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(12, 14);
            this.labelControl10.TabIndex = 94;
            this.labelControl10.Text = "长";
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(13, 282);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(60, 14);
            this.labelControl32.TabIndex = 83;
            this.labelControl32.Text = "初始颜色：";
            this.labelControl32.ToolTip = "该粒子在其生命周期所呈现的颜色";
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl6.Location = new System.Drawing.Point(437, 249);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 95;
            this.labelControl6.Text = "宽";
            // 
            // spinMinimumImageSizeW
            // 
            this.spinMinimumImageSizeW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinimumImageSizeW.Location = new System.Drawing.Point(94, 246);
            this.spinMinimumImageSizeW.Name = "spinMinimumImageSizeW";
            this.spinMinimumImageSizeW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMinimumImageSizeW.Properties.MaskSettings.Set("mask", "");
            this.spinMinimumImageSizeW.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinMinimumImageSizeW.Size = new System.Drawing.Size(40, 20);
            this.spinMinimumImageSizeW.TabIndex = 88;
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(137, 218);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(30, 14);
            this.labelControl19.TabIndex = 139;
            this.labelControl19.Text = "~Max";
            // 
            // spinMinimumImageSizeH
            // 
            this.spinMinimumImageSizeH.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinimumImageSizeH.Location = new System.Drawing.Point(175, 246);
            this.spinMinimumImageSizeH.Name = "spinMinimumImageSizeH";
            this.spinMinimumImageSizeH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMinimumImageSizeH.Properties.MaskSettings.Set("mask", "");
            this.spinMinimumImageSizeH.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinMinimumImageSizeH.Size = new System.Drawing.Size(40, 20);
            this.spinMinimumImageSizeH.TabIndex = 89;
            this.spinMinimumImageSizeH.ToolTip = "该粒子在其生命周期结束时应用于图像的缩放系数";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(75, 249);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 90;
            this.labelControl4.Text = "长";
            // 
            // colorStartColor
            // 
            this.colorStartColor.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorStartColor.Location = new System.Drawing.Point(75, 279);
            this.colorStartColor.Name = "colorStartColor";
            this.colorStartColor.Size = new System.Drawing.Size(162, 24);
            this.colorStartColor.TabIndex = 130;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(154, 249);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 91;
            this.labelControl5.Text = "宽";
            // 
            // labelControl39
            // 
            this.labelControl39.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl39.Location = new System.Drawing.Point(351, 217);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(18, 14);
            this.labelControl39.TabIndex = 137;
            this.labelControl39.Text = "Min";
            // 
            // labelControl42
            // 
            this.labelControl42.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl42.Location = new System.Drawing.Point(423, 218);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(30, 14);
            this.labelControl42.TabIndex = 136;
            this.labelControl42.Text = "~Max";
            // 
            // labelControl43
            // 
            this.labelControl43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl43.Location = new System.Drawing.Point(507, 218);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(12, 14);
            this.labelControl43.TabIndex = 135;
            this.labelControl43.Text = "秒";
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(75, 184);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(18, 14);
            this.labelControl28.TabIndex = 134;
            this.labelControl28.Text = "Min";
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(13, 216);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(60, 14);
            this.labelControl30.TabIndex = 79;
            this.labelControl30.Text = "初始缩放：";
            this.labelControl30.ToolTip = "该粒子在其生命周期应用于图像的缩放系数";
            // 
            // chkLoop
            // 
            this.chkLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLoop.Location = new System.Drawing.Point(464, 116);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.Properties.Caption = "循环";
            this.chkLoop.Size = new System.Drawing.Size(58, 20);
            this.chkLoop.TabIndex = 133;
            // 
            // spinStartScale
            // 
            this.spinStartScale.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinStartScale.Location = new System.Drawing.Point(94, 215);
            this.spinStartScale.Name = "spinStartScale";
            this.spinStartScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinStartScale.Properties.MaskSettings.Set("mask", "");
            this.spinStartScale.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinStartScale.Size = new System.Drawing.Size(40, 20);
            this.spinStartScale.TabIndex = 80;
            this.spinStartScale.ToolTip = "该粒子在其诞生之初应用于图像的缩放系数";
            // 
            // labelControl38
            // 
            this.labelControl38.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl38.Location = new System.Drawing.Point(473, 87);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(46, 14);
            this.labelControl38.TabIndex = 132;
            this.labelControl38.Text = "(±1000)";
            // 
            // spinEndScale
            // 
            this.spinEndScale.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEndScale.Location = new System.Drawing.Point(175, 215);
            this.spinEndScale.Name = "spinEndScale";
            this.spinEndScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEndScale.Properties.MaskSettings.Set("mask", "");
            this.spinEndScale.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinEndScale.Size = new System.Drawing.Size(40, 20);
            this.spinEndScale.TabIndex = 81;
            this.spinEndScale.ToolTip = "该粒子在其生命周期结束时应用于图像的缩放系数";
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(78, 86);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(24, 14);
            this.labelControl37.TabIndex = 131;
            this.labelControl37.Text = "偏北";
            // 
            // pictureArrow
            // 
            this.pictureArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureArrow.EditValue = global::GarneVex.Features.Properties.Resources.smoke;
            this.pictureArrow.Location = new System.Drawing.Point(347, 147);
            this.pictureArrow.Name = "pictureArrow";
            this.pictureArrow.Properties.AllowFocused = false;
            this.pictureArrow.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.pictureArrow.Properties.Appearance.Options.UseBackColor = true;
            this.pictureArrow.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureArrow.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureArrow.Size = new System.Drawing.Size(172, 57);
            this.pictureArrow.TabIndex = 67;
            // 
            // labelControl23
            // 
            this.labelControl23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl23.Location = new System.Drawing.Point(281, 152);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(60, 14);
            this.labelControl23.TabIndex = 66;
            this.labelControl23.Text = "模型贴图：";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(164, 86);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(24, 14);
            this.labelControl34.TabIndex = 129;
            this.labelControl34.Text = "俯仰";
            // 
            // labelControl41
            // 
            this.labelControl41.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl41.Location = new System.Drawing.Point(305, 54);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(36, 14);
            this.labelControl41.TabIndex = 124;
            this.labelControl41.Text = "尺寸：";
            this.labelControl41.ToolTip = " 粒子图像的宽度和高度";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(13, 151);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(60, 14);
            this.labelControl29.TabIndex = 77;
            this.labelControl29.Text = "粒子单位：";
            this.labelControl29.ToolTip = "粒子的大小单位为米或像素 ";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(281, 86);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 48;
            this.labelControl2.Text = "重力参数：";
            this.labelControl2.ToolTip = "重力，数值为正时向上飘，数值为负值时向下沉";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(137, 184);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(30, 14);
            this.labelControl22.TabIndex = 106;
            this.labelControl22.Text = "~Max";
            // 
            // labelControl26
            // 
            this.labelControl26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl26.Location = new System.Drawing.Point(440, 120);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(12, 14);
            this.labelControl26.TabIndex = 72;
            this.labelControl26.Text = "秒";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(13, 120);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(60, 14);
            this.labelControl24.TabIndex = 69;
            this.labelControl24.Text = "粒子数量：";
            this.labelControl24.ToolTip = "每秒发射的粒子数量";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(217, 184);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(20, 14);
            this.labelControl21.TabIndex = 105;
            this.labelControl21.Text = "m/s";
            // 
            // labelControl25
            // 
            this.labelControl25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl25.Location = new System.Drawing.Point(281, 120);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(60, 14);
            this.labelControl25.TabIndex = 71;
            this.labelControl25.Text = "发射时长：";
            // 
            // checkParticle
            // 
            this.checkParticle.Location = new System.Drawing.Point(34, 24);
            this.checkParticle.Name = "checkParticle";
            this.checkParticle.Properties.Caption = "启用粒子模型";
            this.checkParticle.Size = new System.Drawing.Size(99, 20);
            this.checkParticle.TabIndex = 1;
            // 
            // spinMaximumParticleLife
            // 
            this.spinMaximumParticleLife.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinMaximumParticleLife.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaximumParticleLife.Location = new System.Drawing.Point(456, 214);
            this.spinMaximumParticleLife.Name = "spinMaximumParticleLife";
            this.spinMaximumParticleLife.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMaximumParticleLife.Properties.MaskSettings.Set("mask", "");
            this.spinMaximumParticleLife.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinMaximumParticleLife.Size = new System.Drawing.Size(50, 20);
            this.spinMaximumParticleLife.TabIndex = 104;
            this.spinMaximumParticleLife.ToolTip = "粒子的最大寿命（单位：秒） 最大最小寿命不相同时，粒子的寿命在最大最小之间随机插值得到";
            // 
            // spinLifetime
            // 
            this.spinLifetime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinLifetime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLifetime.Location = new System.Drawing.Point(348, 117);
            this.spinLifetime.Name = "spinLifetime";
            this.spinLifetime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinLifetime.Properties.IsFloatValue = false;
            this.spinLifetime.Properties.MaskSettings.Set("mask", "d");
            this.spinLifetime.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinLifetime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLifetime.Size = new System.Drawing.Size(88, 20);
            this.spinLifetime.TabIndex = 73;
            // 
            // spinMaximumSpeed
            // 
            this.spinMaximumSpeed.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMaximumSpeed.Location = new System.Drawing.Point(175, 181);
            this.spinMaximumSpeed.Name = "spinMaximumSpeed";
            this.spinMaximumSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMaximumSpeed.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMaximumSpeed.Properties.MaskSettings.Set("mask", "");
            this.spinMaximumSpeed.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMaximumSpeed.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinMaximumSpeed.Size = new System.Drawing.Size(40, 20);
            this.spinMaximumSpeed.TabIndex = 99;
            this.spinMaximumSpeed.ToolTip = " 粒子的最大初始速度（单位：米/秒） 最大、最小初始速度不同时，生成的粒子的初始速度会在之间随机插值得到";
            // 
            // spinMinimumParticleLife
            // 
            this.spinMinimumParticleLife.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinMinimumParticleLife.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinimumParticleLife.Location = new System.Drawing.Point(372, 214);
            this.spinMinimumParticleLife.Name = "spinMinimumParticleLife";
            this.spinMinimumParticleLife.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMinimumParticleLife.Properties.MaskSettings.Set("mask", "");
            this.spinMinimumParticleLife.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            65536});
            this.spinMinimumParticleLife.Size = new System.Drawing.Size(50, 20);
            this.spinMinimumParticleLife.TabIndex = 103;
            this.spinMinimumParticleLife.ToolTip = "粒子的最小寿命（单位：秒） 最大最小寿命不相同时，粒子的寿命在最大最小之间随机插值得到";
            // 
            // labelControl17
            // 
            this.labelControl17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl17.Location = new System.Drawing.Point(281, 216);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(60, 14);
            this.labelControl17.TabIndex = 97;
            this.labelControl17.Text = "生命周期：";
            // 
            // spinEmissionRate
            // 
            this.spinEmissionRate.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEmissionRate.Location = new System.Drawing.Point(75, 117);
            this.spinEmissionRate.Name = "spinEmissionRate";
            this.spinEmissionRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEmissionRate.Properties.IsFloatValue = false;
            this.spinEmissionRate.Properties.MaskSettings.Set("mask", "d");
            this.spinEmissionRate.Properties.MaxValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.spinEmissionRate.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEmissionRate.Size = new System.Drawing.Size(127, 20);
            this.spinEmissionRate.TabIndex = 70;
            this.spinEmissionRate.ToolTip = "每秒发射的粒子数量";
            // 
            // spinMinimumSpeed
            // 
            this.spinMinimumSpeed.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinMinimumSpeed.Location = new System.Drawing.Point(94, 181);
            this.spinMinimumSpeed.Name = "spinMinimumSpeed";
            this.spinMinimumSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMinimumSpeed.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinMinimumSpeed.Properties.MaskSettings.Set("mask", "");
            this.spinMinimumSpeed.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMinimumSpeed.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinMinimumSpeed.Size = new System.Drawing.Size(40, 20);
            this.spinMinimumSpeed.TabIndex = 98;
            this.spinMinimumSpeed.ToolTip = "粒子的最小初始速度（单位：米/秒） 最大、最小初始速度不同时，生成的粒子的初始速度会在之间随机插值得到";
            // 
            // labelControl40
            // 
            this.labelControl40.Location = new System.Drawing.Point(22, 54);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(48, 14);
            this.labelControl40.TabIndex = 116;
            this.labelControl40.Text = "发射器：";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(13, 182);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(60, 14);
            this.labelControl20.TabIndex = 102;
            this.labelControl20.Text = "粒子速度：";
            this.labelControl20.ToolTip = "粒子的寿命";
            // 
            // comboBoxEmitter
            // 
            this.comboBoxEmitter.Location = new System.Drawing.Point(75, 51);
            this.comboBoxEmitter.Name = "comboBoxEmitter";
            this.comboBoxEmitter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEmitter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEmitter.Size = new System.Drawing.Size(162, 20);
            this.comboBoxEmitter.TabIndex = 117;
            // 
            // spinGravity
            // 
            this.spinGravity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinGravity.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinGravity.Location = new System.Drawing.Point(347, 84);
            this.spinGravity.Name = "spinGravity";
            this.spinGravity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinGravity.Properties.MaskSettings.Set("mask", "");
            this.spinGravity.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinGravity.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.spinGravity.Size = new System.Drawing.Size(120, 20);
            this.spinGravity.TabIndex = 51;
            this.spinGravity.ToolTip = "重力，数值为正时向上飘，数值为负值时向下沉";
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(208, 120);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(29, 14);
            this.labelControl27.TabIndex = 74;
            this.labelControl27.Text = "个/秒";
            // 
            // spinEmitterZ
            // 
            this.spinEmitterZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEmitterZ.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmitterZ.Location = new System.Drawing.Point(479, 51);
            this.spinEmitterZ.Name = "spinEmitterZ";
            this.spinEmitterZ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEmitterZ.Properties.MaxValue = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.spinEmitterZ.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmitterZ.Size = new System.Drawing.Size(40, 20);
            this.spinEmitterZ.TabIndex = 120;
            // 
            // spinEmitterW
            // 
            this.spinEmitterW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEmitterW.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmitterW.Location = new System.Drawing.Point(363, 51);
            this.spinEmitterW.Name = "spinEmitterW";
            this.spinEmitterW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEmitterW.Properties.MaxValue = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.spinEmitterW.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmitterW.Size = new System.Drawing.Size(40, 20);
            this.spinEmitterW.TabIndex = 118;
            // 
            // spinEmitterH
            // 
            this.spinEmitterH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEmitterH.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmitterH.Location = new System.Drawing.Point(422, 51);
            this.spinEmitterH.Name = "spinEmitterH";
            this.spinEmitterH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEmitterH.Properties.MaxValue = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.spinEmitterH.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEmitterH.Size = new System.Drawing.Size(40, 20);
            this.spinEmitterH.TabIndex = 119;
            // 
            // labelEmW
            // 
            this.labelEmW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEmW.Location = new System.Drawing.Point(407, 54);
            this.labelEmW.Name = "labelEmW";
            this.labelEmW.Size = new System.Drawing.Size(12, 14);
            this.labelEmW.TabIndex = 121;
            this.labelEmW.Text = "宽";
            // 
            // labelEmH
            // 
            this.labelEmH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEmH.Location = new System.Drawing.Point(465, 54);
            this.labelEmH.Name = "labelEmH";
            this.labelEmH.Size = new System.Drawing.Size(12, 14);
            this.labelEmH.TabIndex = 122;
            this.labelEmH.Text = "高";
            // 
            // labelEmZ
            // 
            this.labelEmZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEmZ.Location = new System.Drawing.Point(348, 54);
            this.labelEmZ.Name = "labelEmZ";
            this.labelEmZ.Size = new System.Drawing.Size(12, 14);
            this.labelEmZ.TabIndex = 123;
            this.labelEmZ.Text = "长";
            // 
            // spinPitch
            // 
            this.spinPitch.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPitch.Location = new System.Drawing.Point(192, 83);
            this.spinPitch.Name = "spinPitch";
            this.spinPitch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinPitch.Properties.MaskSettings.Set("mask", "f1");
            this.spinPitch.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.spinPitch.Properties.MinValue = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.spinPitch.Size = new System.Drawing.Size(45, 20);
            this.spinPitch.TabIndex = 111;
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(10, 86);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(60, 14);
            this.labelControl35.TabIndex = 109;
            this.labelControl35.Text = "旋转角度：";
            // 
            // spinHeading
            // 
            this.spinHeading.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinHeading.Location = new System.Drawing.Point(106, 83);
            this.spinHeading.Name = "spinHeading";
            this.spinHeading.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinHeading.Properties.MaskSettings.Set("mask", "f1");
            this.spinHeading.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinHeading.Size = new System.Drawing.Size(45, 20);
            this.spinHeading.TabIndex = 108;
            // 
            // TxPointModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "TxPointModel";
            this.Size = new System.Drawing.Size(534, 463);
            this.Load += new System.EventHandler(this.PointModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotateX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotateZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotateY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmtter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumImageSizeW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumImageSizeH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumImageSizeW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumImageSizeH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLoop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEndScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureArrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkParticle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumParticleLife.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLifetime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaximumSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumParticleLife.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmissionRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMinimumSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEmitter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGravity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmitterZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmitterW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEmitterH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinHeading.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditModel;
        private DevExpress.XtraEditors.SpinEdit spinEditScale;
        private DevExpress.XtraEditors.SpinEdit spinEditRotateX;
        private DevExpress.XtraEditors.SpinEdit spinEditRotateZ;
        private DevExpress.XtraEditors.SpinEdit spinEditRotateY;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.ButtonEdit textEditPath;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit checkParticle;
        private DevExpress.XtraEditors.PictureEdit pictureArrow;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.SpinEdit spinGravity;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.SpinEdit spinEmissionRate;
        private DevExpress.XtraEditors.SpinEdit spinLifetime;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.SpinEdit spinStartScale;
        private DevExpress.XtraEditors.SpinEdit spinEndScale;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinMinimumImageSizeH;
        private DevExpress.XtraEditors.SpinEdit spinMinimumImageSizeW;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SpinEdit spinMaximumImageSizeH;
        private DevExpress.XtraEditors.SpinEdit spinMaximumImageSizeW;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.SpinEdit spinMaximumSpeed;
        private DevExpress.XtraEditors.SpinEdit spinMinimumSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.SpinEdit spinMaximumParticleLife;
        private DevExpress.XtraEditors.SpinEdit spinMinimumParticleLife;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.SpinEdit spinHeading;
        private DevExpress.XtraEditors.SpinEdit spinPitch;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEmitter;
        private DevExpress.XtraEditors.SpinEdit spinEmitterZ;
        private DevExpress.XtraEditors.SpinEdit spinEmitterW;
        private DevExpress.XtraEditors.LabelControl labelEmW;
        private DevExpress.XtraEditors.SpinEdit spinEmitterH;
        private DevExpress.XtraEditors.LabelControl labelEmZ;
        private DevExpress.XtraEditors.LabelControl labelEmH;
        private DevExpress.XtraEditors.SpinEdit spinEmtter;
        private CustomColorPickControl colorStartColor;
        private CustomColorPickControl colorEndColor;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.CheckEdit chkLoop;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.LabelControl labelControl43;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.ComboBoxEdit cbount;
        private DevExpress.XtraEditors.LabelControl labelControl33;
    }
}
