namespace GarneVex.Features.UserControl.Point
{
    partial class CtrlRouteModelStyleInfo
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.numUpDownILabelSize = new DevExpress.XtraEditors.SpinEdit();
            this.numUpDownRouteSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditModelRotation = new DevExpress.XtraEditors.SpinEdit();
            this.checkLabelVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchAdvMotion = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchClosedMotion = new DevExpress.XtraEditors.ToggleSwitch();
            this.checkBtnSmoothPre = new DevExpress.XtraEditors.CheckButton();
            this.btnSmoothLine = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinModelScaleEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictBoxLabelTextColor = new CustomColorPickControl();
            this.pictBoxLabelBackColor = new CustomColorPickControl();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILabelSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRouteSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLabelVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchAdvMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchClosedMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModelScaleEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(11, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 14);
            this.label8.TabIndex = 22;
            this.label8.Text = "运动速度:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "背景颜色:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(261, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 14);
            this.label6.TabIndex = 25;
            this.label6.Text = "文字颜色:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 14);
            this.label5.TabIndex = 29;
            this.label5.Text = "标签大小:";
            // 
            // numUpDownILabelSize
            // 
            this.numUpDownILabelSize.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownILabelSize.Location = new System.Drawing.Point(71, 125);
            this.numUpDownILabelSize.Name = "numUpDownILabelSize";
            this.numUpDownILabelSize.Properties.Appearance.Options.UseTextOptions = true;
            this.numUpDownILabelSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numUpDownILabelSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numUpDownILabelSize.Properties.DisplayFormat.FormatString = "f1";
            this.numUpDownILabelSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numUpDownILabelSize.Properties.EditFormat.FormatString = "f1";
            this.numUpDownILabelSize.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numUpDownILabelSize.Properties.IsFloatValue = false;
            this.numUpDownILabelSize.Properties.MaskSettings.Set("mask", "f1");
            this.numUpDownILabelSize.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numUpDownILabelSize.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownILabelSize.Size = new System.Drawing.Size(140, 20);
            this.numUpDownILabelSize.TabIndex = 30;
            this.numUpDownILabelSize.ValueChanged += new System.EventHandler(this.numericUpDownLabelSize_ValueChanged);
            // 
            // numUpDownRouteSpeed
            // 
            this.numUpDownRouteSpeed.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numUpDownRouteSpeed.Location = new System.Drawing.Point(71, 31);
            this.numUpDownRouteSpeed.Name = "numUpDownRouteSpeed";
            this.numUpDownRouteSpeed.Properties.Appearance.Options.UseTextOptions = true;
            this.numUpDownRouteSpeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numUpDownRouteSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numUpDownRouteSpeed.Properties.IsFloatValue = false;
            this.numUpDownRouteSpeed.Properties.MaskSettings.Set("mask", "N00");
            this.numUpDownRouteSpeed.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numUpDownRouteSpeed.Size = new System.Drawing.Size(140, 20);
            this.numUpDownRouteSpeed.TabIndex = 19;
            this.numUpDownRouteSpeed.ValueChanged += new System.EventHandler(this.numericUpDownRouteSpeed_ValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(11, 65);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Text = "模型角度:";
            // 
            // spinEditModelRotation
            // 
            this.spinEditModelRotation.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.spinEditModelRotation.Location = new System.Drawing.Point(71, 63);
            this.spinEditModelRotation.Name = "spinEditModelRotation";
            this.spinEditModelRotation.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditModelRotation.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditModelRotation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditModelRotation.Properties.IsFloatValue = false;
            this.spinEditModelRotation.Properties.MaskSettings.Set("mask", "N00");
            this.spinEditModelRotation.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinEditModelRotation.Size = new System.Drawing.Size(140, 20);
            this.spinEditModelRotation.TabIndex = 32;
            this.spinEditModelRotation.ValueChanged += new System.EventHandler(this.spinEditModelRotation_ValueChanged);
            // 
            // checkLabelVisible
            // 
            this.checkLabelVisible.EditValue = true;
            this.checkLabelVisible.Location = new System.Drawing.Point(11, 99);
            this.checkLabelVisible.Name = "checkLabelVisible";
            this.checkLabelVisible.Properties.Caption = "显示标签";
            this.checkLabelVisible.Size = new System.Drawing.Size(99, 20);
            this.checkLabelVisible.TabIndex = 64;
            this.checkLabelVisible.CheckedChanged += new System.EventHandler(this.checkLabelVisible_CheckedChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(261, 33);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 58;
            this.labelControl5.Text = "闭合运动:";
            // 
            // toggleSwitchAdvMotion
            // 
            this.toggleSwitchAdvMotion.EditValue = true;
            this.toggleSwitchAdvMotion.Location = new System.Drawing.Point(328, 61);
            this.toggleSwitchAdvMotion.Name = "toggleSwitchAdvMotion";
            this.toggleSwitchAdvMotion.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toggleSwitchAdvMotion.Properties.OffText = "Off";
            this.toggleSwitchAdvMotion.Properties.OnText = "On";
            this.toggleSwitchAdvMotion.Properties.ShowText = false;
            this.toggleSwitchAdvMotion.Size = new System.Drawing.Size(80, 19);
            this.toggleSwitchAdvMotion.TabIndex = 55;
            this.toggleSwitchAdvMotion.Visible = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(261, 63);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 54;
            this.labelControl6.Text = "反向运动:";
            this.labelControl6.Visible = false;
            // 
            // toggleSwitchClosedMotion
            // 
            this.toggleSwitchClosedMotion.EditValue = true;
            this.toggleSwitchClosedMotion.Location = new System.Drawing.Point(328, 32);
            this.toggleSwitchClosedMotion.Name = "toggleSwitchClosedMotion";
            this.toggleSwitchClosedMotion.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toggleSwitchClosedMotion.Properties.OffText = "Off";
            this.toggleSwitchClosedMotion.Properties.OnText = "On";
            this.toggleSwitchClosedMotion.Properties.ShowText = false;
            this.toggleSwitchClosedMotion.Size = new System.Drawing.Size(80, 19);
            this.toggleSwitchClosedMotion.TabIndex = 65;
            this.toggleSwitchClosedMotion.Toggled += new System.EventHandler(this.toggleSwitchClosedMotion_Toggled);
            // 
            // checkBtnSmoothPre
            // 
            this.checkBtnSmoothPre.Location = new System.Drawing.Point(357, 97);
            this.checkBtnSmoothPre.Name = "checkBtnSmoothPre";
            this.checkBtnSmoothPre.Size = new System.Drawing.Size(86, 23);
            this.checkBtnSmoothPre.TabIndex = 66;
            this.checkBtnSmoothPre.Text = "平滑预览";
            this.checkBtnSmoothPre.Visible = false;
            this.checkBtnSmoothPre.CheckedChanged += new System.EventHandler(this.checkBtnSmoothPre_CheckedChanged);
            // 
            // btnSmoothLine
            // 
            this.btnSmoothLine.Location = new System.Drawing.Point(261, 97);
            this.btnSmoothLine.Name = "btnSmoothLine";
            this.btnSmoothLine.Size = new System.Drawing.Size(86, 23);
            this.btnSmoothLine.TabIndex = 67;
            this.btnSmoothLine.Text = "轨迹平滑";
            this.btnSmoothLine.Visible = false;
            this.btnSmoothLine.Click += new System.EventHandler(this.btnSmoothLine_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(215, 66);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 69;
            this.labelControl7.Text = "度";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(464, 162);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 72;
            this.labelControl3.Text = "倍";
            // 
            // spinModelScaleEdit
            // 
            this.spinModelScaleEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.spinModelScaleEdit.Location = new System.Drawing.Point(321, 160);
            this.spinModelScaleEdit.Name = "spinModelScaleEdit";
            this.spinModelScaleEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinModelScaleEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinModelScaleEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinModelScaleEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinModelScaleEdit.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinModelScaleEdit.Properties.MaskSettings.Set("mask", "n3");
            this.spinModelScaleEdit.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinModelScaleEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinModelScaleEdit.Size = new System.Drawing.Size(140, 20);
            this.spinModelScaleEdit.TabIndex = 71;
            this.spinModelScaleEdit.EditValueChanged += new System.EventHandler(this.spinModelScaleEdit_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(261, 162);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(52, 14);
            this.labelControl8.TabIndex = 70;
            this.labelControl8.Text = "模型缩放:";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.label8);
            this.groupControl1.Controls.Add(this.spinModelScaleEdit);
            this.groupControl1.Controls.Add(this.label6);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.btnSmoothLine);
            this.groupControl1.Controls.Add(this.pictBoxLabelTextColor);
            this.groupControl1.Controls.Add(this.checkBtnSmoothPre);
            this.groupControl1.Controls.Add(this.pictBoxLabelBackColor);
            this.groupControl1.Controls.Add(this.toggleSwitchClosedMotion);
            this.groupControl1.Controls.Add(this.numUpDownILabelSize);
            this.groupControl1.Controls.Add(this.checkLabelVisible);
            this.groupControl1.Controls.Add(this.spinEditModelRotation);
            this.groupControl1.Controls.Add(this.numUpDownRouteSpeed);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.toggleSwitchAdvMotion);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(490, 202);
            this.groupControl1.TabIndex = 73;
            this.groupControl1.Text = "运动轨迹设置";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(181, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 14);
            this.labelControl1.TabIndex = 68;
            this.labelControl1.Text = "公里/小时";
            this.labelControl1.Visible = false;
            // 
            // pictBoxLabelTextColor
            // 
            this.pictBoxLabelTextColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictBoxLabelTextColor.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.pictBoxLabelTextColor.Location = new System.Drawing.Point(321, 125);
            this.pictBoxLabelTextColor.Name = "pictBoxLabelTextColor";
            this.pictBoxLabelTextColor.Size = new System.Drawing.Size(159, 24);
            this.pictBoxLabelTextColor.TabIndex = 26;
            this.pictBoxLabelTextColor.EditValueChanged += new System.EventHandler(this.pictBoxLabelTextColor_EditValueChanged);
            // 
            // pictBoxLabelBackColor
            // 
            this.pictBoxLabelBackColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictBoxLabelBackColor.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.pictBoxLabelBackColor.Location = new System.Drawing.Point(71, 160);
            this.pictBoxLabelBackColor.Name = "pictBoxLabelBackColor";
            this.pictBoxLabelBackColor.Size = new System.Drawing.Size(163, 24);
            this.pictBoxLabelBackColor.TabIndex = 27;
            this.pictBoxLabelBackColor.EditValueChanged += new System.EventHandler(this.pictBoxLabelBackColor_EditValueChanged);
            // 
            // CtrlRouteModelStyleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "CtrlRouteModelStyleInfo";
            this.Size = new System.Drawing.Size(490, 202);
            this.Load += new System.EventHandler(this.CtrlRouteModelStyleInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILabelSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRouteSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLabelVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchAdvMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchClosedMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModelScaleEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.SpinEdit numUpDownRouteSpeed;
        private CustomColorPickControl pictBoxLabelBackColor;
        private DevExpress.XtraEditors.LabelControl label3;
        private CustomColorPickControl pictBoxLabelTextColor;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.SpinEdit numUpDownILabelSize;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditModelRotation;
        private DevExpress.XtraEditors.CheckEdit checkLabelVisible;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchAdvMotion;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchClosedMotion;
        private DevExpress.XtraEditors.CheckButton checkBtnSmoothPre;
        private DevExpress.XtraEditors.SimpleButton btnSmoothLine;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinModelScaleEdit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
