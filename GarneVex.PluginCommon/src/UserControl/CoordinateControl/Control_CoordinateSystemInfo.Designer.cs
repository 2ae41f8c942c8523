namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    partial class Control_CoordinateSystemInfo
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonCalculateParam = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlParamConvert = new DevExpress.XtraEditors.GroupControl();
            this.groupControlParam7 = new DevExpress.XtraEditors.GroupControl();
            this.textEditScale = new DevExpress.XtraEditors.TextEdit();
            this.textEditMoveZ = new DevExpress.XtraEditors.TextEdit();
            this.textEditMoveY = new DevExpress.XtraEditors.TextEdit();
            this.textEditMoveX = new DevExpress.XtraEditors.TextEdit();
            this.textEditRotateZ = new DevExpress.XtraEditors.TextEdit();
            this.textEditRotateY = new DevExpress.XtraEditors.TextEdit();
            this.textEditRotateX = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlParam4 = new DevExpress.XtraEditors.GroupControl();
            this.textEditMoveYParam4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditMoveXParam4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditScaleParam4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditRotateParam4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupParamConvertType = new DevExpress.XtraEditors.RadioGroup();
            this.checkEditUseParamConvert = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.panelControlPrjInfo = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParamConvert)).BeginInit();
            this.groupControlParamConvert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParam7)).BeginInit();
            this.groupControlParam7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParam4)).BeginInit();
            this.groupControlParam4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveYParam4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveXParam4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditScaleParam4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateParam4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupParamConvertType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseParamConvert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPrjInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCalculateParam
            // 
            this.simpleButtonCalculateParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCalculateParam.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.simpleButtonCalculateParam.Location = new System.Drawing.Point(395, 51);
            this.simpleButtonCalculateParam.Name = "simpleButtonCalculateParam";
            this.simpleButtonCalculateParam.Size = new System.Drawing.Size(102, 21);
            this.simpleButtonCalculateParam.TabIndex = 27;
            this.simpleButtonCalculateParam.Text = "参数计算器";
            this.simpleButtonCalculateParam.Click += new System.EventHandler(this.btnCalculateParam_Click);
            // 
            // groupControlParamConvert
            // 
            this.groupControlParamConvert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlParamConvert.Controls.Add(this.groupControlParam7);
            this.groupControlParamConvert.Controls.Add(this.groupControlParam4);
            this.groupControlParamConvert.Controls.Add(this.radioGroupParamConvertType);
            this.groupControlParamConvert.Controls.Add(this.simpleButtonCalculateParam);
            this.groupControlParamConvert.Controls.Add(this.checkEditUseParamConvert);
            this.groupControlParamConvert.Controls.Add(this.labelControl16);
            this.groupControlParamConvert.Controls.Add(this.labelControl10);
            this.groupControlParamConvert.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControlParamConvert.Location = new System.Drawing.Point(0, 192);
            this.groupControlParamConvert.Name = "groupControlParamConvert";
            this.groupControlParamConvert.Size = new System.Drawing.Size(523, 225);
            this.groupControlParamConvert.TabIndex = 2;
            this.groupControlParamConvert.Text = "转换参数信息";
            // 
            // groupControlParam7
            // 
            this.groupControlParam7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlParam7.Controls.Add(this.textEditScale);
            this.groupControlParam7.Controls.Add(this.textEditMoveZ);
            this.groupControlParam7.Controls.Add(this.textEditMoveY);
            this.groupControlParam7.Controls.Add(this.textEditMoveX);
            this.groupControlParam7.Controls.Add(this.textEditRotateZ);
            this.groupControlParam7.Controls.Add(this.textEditRotateY);
            this.groupControlParam7.Controls.Add(this.textEditRotateX);
            this.groupControlParam7.Controls.Add(this.labelControl13);
            this.groupControlParam7.Controls.Add(this.labelControl7);
            this.groupControlParam7.Controls.Add(this.labelControl6);
            this.groupControlParam7.Controls.Add(this.labelControl37);
            this.groupControlParam7.Controls.Add(this.labelControl26);
            this.groupControlParam7.Controls.Add(this.labelControl38);
            this.groupControlParam7.Controls.Add(this.labelControl32);
            this.groupControlParam7.Controls.Add(this.labelControl30);
            this.groupControlParam7.Controls.Add(this.labelControl34);
            this.groupControlParam7.Controls.Add(this.labelControl29);
            this.groupControlParam7.Controls.Add(this.labelControl35);
            this.groupControlParam7.Controls.Add(this.labelControl28);
            this.groupControlParam7.Controls.Add(this.labelControl27);
            this.groupControlParam7.Controls.Add(this.labelControl36);
            this.groupControlParam7.Location = new System.Drawing.Point(24, 88);
            this.groupControlParam7.Name = "groupControlParam7";
            this.groupControlParam7.Size = new System.Drawing.Size(476, 132);
            this.groupControlParam7.TabIndex = 48;
            this.groupControlParam7.Text = "groupControl1";
            // 
            // textEditScale
            // 
            this.textEditScale.Location = new System.Drawing.Point(66, 107);
            this.textEditScale.Name = "textEditScale";
            this.textEditScale.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditScale.Properties.ReadOnly = true;
            this.textEditScale.Size = new System.Drawing.Size(120, 20);
            this.textEditScale.TabIndex = 68;
            // 
            // textEditMoveZ
            // 
            this.textEditMoveZ.Location = new System.Drawing.Point(66, 72);
            this.textEditMoveZ.Name = "textEditMoveZ";
            this.textEditMoveZ.Properties.DisplayFormat.FormatString = "F3";
            this.textEditMoveZ.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditMoveZ.Properties.ReadOnly = true;
            this.textEditMoveZ.Size = new System.Drawing.Size(120, 20);
            this.textEditMoveZ.TabIndex = 62;
            // 
            // textEditMoveY
            // 
            this.textEditMoveY.Location = new System.Drawing.Point(66, 36);
            this.textEditMoveY.Name = "textEditMoveY";
            this.textEditMoveY.Properties.DisplayFormat.FormatString = "F3";
            this.textEditMoveY.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditMoveY.Properties.ReadOnly = true;
            this.textEditMoveY.Size = new System.Drawing.Size(120, 20);
            this.textEditMoveY.TabIndex = 56;
            // 
            // textEditMoveX
            // 
            this.textEditMoveX.Location = new System.Drawing.Point(66, 1);
            this.textEditMoveX.Name = "textEditMoveX";
            this.textEditMoveX.Properties.DisplayFormat.FormatString = "F3";
            this.textEditMoveX.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditMoveX.Properties.ReadOnly = true;
            this.textEditMoveX.Size = new System.Drawing.Size(120, 20);
            this.textEditMoveX.TabIndex = 50;
            // 
            // textEditRotateZ
            // 
            this.textEditRotateZ.Location = new System.Drawing.Point(313, 72);
            this.textEditRotateZ.Name = "textEditRotateZ";
            this.textEditRotateZ.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditRotateZ.Properties.ReadOnly = true;
            this.textEditRotateZ.Size = new System.Drawing.Size(120, 20);
            this.textEditRotateZ.TabIndex = 65;
            // 
            // textEditRotateY
            // 
            this.textEditRotateY.Location = new System.Drawing.Point(313, 36);
            this.textEditRotateY.Name = "textEditRotateY";
            this.textEditRotateY.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditRotateY.Properties.ReadOnly = true;
            this.textEditRotateY.Size = new System.Drawing.Size(120, 20);
            this.textEditRotateY.TabIndex = 59;
            // 
            // textEditRotateX
            // 
            this.textEditRotateX.Location = new System.Drawing.Point(313, 1);
            this.textEditRotateX.Name = "textEditRotateX";
            this.textEditRotateX.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditRotateX.Properties.ReadOnly = true;
            this.textEditRotateX.Size = new System.Drawing.Size(120, 20);
            this.textEditRotateX.TabIndex = 53;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(437, 74);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(27, 14);
            this.labelControl13.TabIndex = 73;
            this.labelControl13.Text = "s(秒)";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(437, 38);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(27, 14);
            this.labelControl7.TabIndex = 72;
            this.labelControl7.Text = "s(秒)";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(437, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(27, 14);
            this.labelControl6.TabIndex = 71;
            this.labelControl6.Text = "s(秒)";
            // 
            // labelControl37
            // 
            this.labelControl37.Location = new System.Drawing.Point(189, 109);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(94, 14);
            this.labelControl37.TabIndex = 70;
            this.labelControl37.Text = "ppm(百万分之一)";
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(17, 4);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(43, 14);
            this.labelControl26.TabIndex = 51;
            this.labelControl26.Text = "X平移：";
            // 
            // labelControl38
            // 
            this.labelControl38.Location = new System.Drawing.Point(26, 110);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(36, 14);
            this.labelControl38.TabIndex = 69;
            this.labelControl38.Text = "缩放：";
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(17, 39);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(44, 14);
            this.labelControl32.TabIndex = 57;
            this.labelControl32.Text = "Y平移：";
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(252, 3);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(55, 14);
            this.labelControl30.TabIndex = 54;
            this.labelControl30.Text = "X轴旋转：";
            // 
            // labelControl34
            // 
            this.labelControl34.Location = new System.Drawing.Point(252, 74);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(55, 14);
            this.labelControl34.TabIndex = 66;
            this.labelControl34.Text = "Z轴旋转：";
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(189, 38);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(32, 14);
            this.labelControl29.TabIndex = 58;
            this.labelControl29.Text = "m(米)";
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(189, 74);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(32, 14);
            this.labelControl35.TabIndex = 64;
            this.labelControl35.Text = "m(米)";
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(189, 3);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(32, 14);
            this.labelControl28.TabIndex = 52;
            this.labelControl28.Text = "m(米)";
            // 
            // labelControl27
            // 
            this.labelControl27.Location = new System.Drawing.Point(252, 38);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(56, 14);
            this.labelControl27.TabIndex = 60;
            this.labelControl27.Text = "Y轴旋转：";
            // 
            // labelControl36
            // 
            this.labelControl36.Location = new System.Drawing.Point(17, 75);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(43, 14);
            this.labelControl36.TabIndex = 63;
            this.labelControl36.Text = "Z平移：";
            // 
            // groupControlParam4
            // 
            this.groupControlParam4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControlParam4.Controls.Add(this.textEditMoveYParam4);
            this.groupControlParam4.Controls.Add(this.textEditMoveXParam4);
            this.groupControlParam4.Controls.Add(this.textEditScaleParam4);
            this.groupControlParam4.Controls.Add(this.textEditRotateParam4);
            this.groupControlParam4.Controls.Add(this.labelControl21);
            this.groupControlParam4.Controls.Add(this.labelControl24);
            this.groupControlParam4.Controls.Add(this.labelControl19);
            this.groupControlParam4.Controls.Add(this.labelControl17);
            this.groupControlParam4.Controls.Add(this.labelControl20);
            this.groupControlParam4.Controls.Add(this.labelControl22);
            this.groupControlParam4.Controls.Add(this.labelControl23);
            this.groupControlParam4.Controls.Add(this.labelControl18);
            this.groupControlParam4.Location = new System.Drawing.Point(24, 88);
            this.groupControlParam4.Name = "groupControlParam4";
            this.groupControlParam4.Size = new System.Drawing.Size(476, 70);
            this.groupControlParam4.TabIndex = 47;
            this.groupControlParam4.Text = "groupControl1";
            // 
            // textEditMoveYParam4
            // 
            this.textEditMoveYParam4.Location = new System.Drawing.Point(313, 2);
            this.textEditMoveYParam4.Name = "textEditMoveYParam4";
            this.textEditMoveYParam4.Properties.DisplayFormat.FormatString = "F2";
            this.textEditMoveYParam4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditMoveYParam4.Properties.ReadOnly = true;
            this.textEditMoveYParam4.Size = new System.Drawing.Size(120, 20);
            this.textEditMoveYParam4.TabIndex = 44;
            // 
            // textEditMoveXParam4
            // 
            this.textEditMoveXParam4.Location = new System.Drawing.Point(66, 2);
            this.textEditMoveXParam4.Name = "textEditMoveXParam4";
            this.textEditMoveXParam4.Properties.DisplayFormat.FormatString = "F2";
            this.textEditMoveXParam4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditMoveXParam4.Properties.ReadOnly = true;
            this.textEditMoveXParam4.Size = new System.Drawing.Size(120, 20);
            this.textEditMoveXParam4.TabIndex = 41;
            // 
            // textEditScaleParam4
            // 
            this.textEditScaleParam4.Location = new System.Drawing.Point(313, 37);
            this.textEditScaleParam4.Name = "textEditScaleParam4";
            this.textEditScaleParam4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditScaleParam4.Properties.ReadOnly = true;
            this.textEditScaleParam4.Size = new System.Drawing.Size(120, 20);
            this.textEditScaleParam4.TabIndex = 50;
            // 
            // textEditRotateParam4
            // 
            this.textEditRotateParam4.Location = new System.Drawing.Point(66, 37);
            this.textEditRotateParam4.Name = "textEditRotateParam4";
            this.textEditRotateParam4.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditRotateParam4.Properties.ReadOnly = true;
            this.textEditRotateParam4.Size = new System.Drawing.Size(120, 20);
            this.textEditRotateParam4.TabIndex = 47;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(436, 39);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(0, 14);
            this.labelControl21.TabIndex = 52;
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(25, 38);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(36, 14);
            this.labelControl24.TabIndex = 48;
            this.labelControl24.Text = "旋转：";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(17, 3);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(43, 14);
            this.labelControl19.TabIndex = 42;
            this.labelControl19.Text = "X平移：";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(436, 4);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(32, 14);
            this.labelControl17.TabIndex = 46;
            this.labelControl17.Text = "m(米)";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(263, 3);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(44, 14);
            this.labelControl20.TabIndex = 45;
            this.labelControl20.Text = "Y平移：";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(271, 38);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(36, 14);
            this.labelControl22.TabIndex = 51;
            this.labelControl22.Text = "缩放：";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(189, 39);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(51, 14);
            this.labelControl23.TabIndex = 49;
            this.labelControl23.Text = "rad(弧度)";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(189, 4);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(32, 14);
            this.labelControl18.TabIndex = 43;
            this.labelControl18.Text = "m(米)";
            // 
            // radioGroupParamConvertType
            // 
            this.radioGroupParamConvertType.EditValue = 1;
            this.radioGroupParamConvertType.Location = new System.Drawing.Point(93, 48);
            this.radioGroupParamConvertType.Name = "radioGroupParamConvertType";
            this.radioGroupParamConvertType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupParamConvertType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupParamConvertType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupParamConvertType.Properties.ColumnIndent = 20;
            this.radioGroupParamConvertType.Properties.Columns = 2;
            this.radioGroupParamConvertType.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.radioGroupParamConvertType.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.radioGroupParamConvertType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "四参数"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "七参数")});
            this.radioGroupParamConvertType.Size = new System.Drawing.Size(253, 32);
            this.radioGroupParamConvertType.TabIndex = 8;
            this.radioGroupParamConvertType.SelectedIndexChanged += new System.EventHandler(this.radioGroupParamConvertType_SelectedIndexChanged);
            // 
            // checkEditUseParamConvert
            // 
            this.checkEditUseParamConvert.EditValue = true;
            this.checkEditUseParamConvert.Location = new System.Drawing.Point(96, 22);
            this.checkEditUseParamConvert.Name = "checkEditUseParamConvert";
            this.checkEditUseParamConvert.Properties.AutoWidth = true;
            this.checkEditUseParamConvert.Properties.Caption = "启用";
            this.checkEditUseParamConvert.Size = new System.Drawing.Size(47, 20);
            this.checkEditUseParamConvert.TabIndex = 6;
            this.checkEditUseParamConvert.CheckedChanged += new System.EventHandler(this.checkEditUseParamConvert_CheckedChanged);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(24, 55);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 7;
            this.labelControl16.Text = "参数类型：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(24, 24);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 5;
            this.labelControl10.Text = "转换参数：";
            // 
            // panelControlPrjInfo
            // 
            this.panelControlPrjInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlPrjInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlPrjInfo.Location = new System.Drawing.Point(0, 0);
            this.panelControlPrjInfo.Name = "panelControlPrjInfo";
            this.panelControlPrjInfo.Size = new System.Drawing.Size(523, 188);
            this.panelControlPrjInfo.TabIndex = 3;
            // 
            // Control_CoordinateSystemInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlPrjInfo);
            this.Controls.Add(this.groupControlParamConvert);
            this.Name = "Control_CoordinateSystemInfo";
            this.Size = new System.Drawing.Size(523, 417);
            this.Load += new System.EventHandler(this.Control_CoordinateSystemEntity_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParamConvert)).EndInit();
            this.groupControlParamConvert.ResumeLayout(false);
            this.groupControlParamConvert.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParam7)).EndInit();
            this.groupControlParam7.ResumeLayout(false);
            this.groupControlParam7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParam4)).EndInit();
            this.groupControlParam4.ResumeLayout(false);
            this.groupControlParam4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveYParam4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMoveXParam4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditScaleParam4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRotateParam4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupParamConvertType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseParamConvert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPrjInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButtonCalculateParam;
        private DevExpress.XtraEditors.GroupControl groupControlParamConvert;
        private DevExpress.XtraEditors.RadioGroup radioGroupParamConvertType;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.CheckEdit checkEditUseParamConvert;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.TextEdit textEditScale;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.TextEdit textEditRotateZ;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.TextEdit textEditMoveZ;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.TextEdit textEditRotateX;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit textEditRotateY;
        private DevExpress.XtraEditors.TextEdit textEditMoveX;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.TextEdit textEditMoveY;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.TextEdit textEditMoveYParam4;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit textEditScaleParam4;
        private DevExpress.XtraEditors.TextEdit textEditMoveXParam4;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit textEditRotateParam4;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.GroupControl groupControlParam4;
        private DevExpress.XtraEditors.GroupControl groupControlParam7;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl panelControlPrjInfo;
    }
}
