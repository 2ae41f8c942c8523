namespace DalnoLin.Feature.UserControl.Point
{
    partial class CtrlRouteModelStyleInfo
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            this.pictBoxLabelBackColor = new DevExpress.XtraEditors.PictureEdit();
            this.pictBoxLabelTextColor = new DevExpress.XtraEditors.PictureEdit();
            this.numUpDownRouteSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditModelRotation = new DevExpress.XtraEditors.SpinEdit();
            this.checkLabelVisible = new DevExpress.XtraEditors.CheckEdit();
            this.trackBarLabelOpaque = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.checkAlongLineMotion = new DevExpress.XtraEditors.CheckEdit();
            this.toggleSwitchAdvMotion = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchClosedMotion = new DevExpress.XtraEditors.ToggleSwitch();
            this.checkBtnSmoothPre = new DevExpress.XtraEditors.CheckButton();
            this.btnSmoothLine = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinModelScaleEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILabelSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLabelBackColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLabelTextColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRouteSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLabelVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLabelOpaque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLabelOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAlongLineMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchAdvMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchClosedMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModelScaleEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 22;
            this.label8.Text = "运动速度：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 189);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "背景颜色：";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(266, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 25;
            this.label6.Text = "文字颜色：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 29;
            this.label5.Text = "标签大小：";
            // 
            // numUpDownILabelSize
            // 
            this.numUpDownILabelSize.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDownILabelSize.Location = new System.Drawing.Point(76, 152);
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
            this.numUpDownILabelSize.Size = new System.Drawing.Size(134, 20);
            this.numUpDownILabelSize.TabIndex = 30;
            this.numUpDownILabelSize.ValueChanged += new System.EventHandler(this.numericUpDownIconScale_ValueChanged);
            // 
            // pictBoxLabelBackColor
            // 
            this.pictBoxLabelBackColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictBoxLabelBackColor.Location = new System.Drawing.Point(76, 187);
            this.pictBoxLabelBackColor.Name = "pictBoxLabelBackColor";
            this.pictBoxLabelBackColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxLabelBackColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictBoxLabelBackColor.Properties.NullText = " ";
            this.pictBoxLabelBackColor.Properties.ShowMenu = false;
            this.pictBoxLabelBackColor.Size = new System.Drawing.Size(134, 24);
            this.pictBoxLabelBackColor.TabIndex = 27;
            this.pictBoxLabelBackColor.Click += new System.EventHandler(this.pictureBoxOutlineColor_Click);
            // 
            // pictBoxLabelTextColor
            // 
            this.pictBoxLabelTextColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictBoxLabelTextColor.Location = new System.Drawing.Point(333, 152);
            this.pictBoxLabelTextColor.Name = "pictBoxLabelTextColor";
            this.pictBoxLabelTextColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictBoxLabelTextColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictBoxLabelTextColor.Properties.NullText = " ";
            this.pictBoxLabelTextColor.Properties.ShowMenu = false;
            this.pictBoxLabelTextColor.Size = new System.Drawing.Size(115, 24);
            this.pictBoxLabelTextColor.TabIndex = 26;
            this.pictBoxLabelTextColor.Click += new System.EventHandler(this.pictureBoxTextColor_Click);
            // 
            // numUpDownRouteSpeed
            // 
            this.numUpDownRouteSpeed.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numUpDownRouteSpeed.Location = new System.Drawing.Point(76, 37);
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
            this.numUpDownRouteSpeed.Size = new System.Drawing.Size(104, 20);
            this.numUpDownRouteSpeed.TabIndex = 19;
            this.numUpDownRouteSpeed.ValueChanged += new System.EventHandler(this.numericUpDownTextSize_ValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(16, 69);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Text = "模型角度：";
            // 
            // spinEditModelRotation
            // 
            this.spinEditModelRotation.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.spinEditModelRotation.Location = new System.Drawing.Point(76, 69);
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
            this.spinEditModelRotation.Size = new System.Drawing.Size(104, 20);
            this.spinEditModelRotation.TabIndex = 32;
            this.spinEditModelRotation.ValueChanged += new System.EventHandler(this.spinEditOutlineWidth_ValueChanged);
            // 
            // checkLabelVisible
            // 
            this.checkLabelVisible.EditValue = true;
            this.checkLabelVisible.Location = new System.Drawing.Point(16, 126);
            this.checkLabelVisible.Name = "checkLabelVisible";
            this.checkLabelVisible.Properties.Caption = "显示标签";
            this.checkLabelVisible.Size = new System.Drawing.Size(99, 20);
            this.checkLabelVisible.TabIndex = 64;
            this.checkLabelVisible.CheckedChanged += new System.EventHandler(this.checkLabelVisible_CheckedChanged);
            // 
            // trackBarLabelOpaque
            // 
            this.trackBarLabelOpaque.EditValue = 80;
            this.trackBarLabelOpaque.Location = new System.Drawing.Point(333, 189);
            this.trackBarLabelOpaque.Name = "trackBarLabelOpaque";
            this.trackBarLabelOpaque.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarLabelOpaque.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarLabelOpaque.Properties.Maximum = 100;
            this.trackBarLabelOpaque.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarLabelOpaque.Size = new System.Drawing.Size(115, 45);
            this.trackBarLabelOpaque.TabIndex = 63;
            this.trackBarLabelOpaque.Value = 80;
            this.trackBarLabelOpaque.EditValueChanged += new System.EventHandler(this.trackBarLabelOpaque_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(266, 189);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 62;
            this.labelControl4.Text = "不透明度：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(266, 37);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 58;
            this.labelControl5.Text = "闭合运动：";
            // 
            // checkAlongLineMotion
            // 
            this.checkAlongLineMotion.EditValue = true;
            this.checkAlongLineMotion.Location = new System.Drawing.Point(16, 6);
            this.checkAlongLineMotion.Name = "checkAlongLineMotion";
            this.checkAlongLineMotion.Properties.Caption = "沿线轨迹运动";
            this.checkAlongLineMotion.Size = new System.Drawing.Size(99, 20);
            this.checkAlongLineMotion.TabIndex = 57;
            this.checkAlongLineMotion.CheckedChanged += new System.EventHandler(this.checkAlongLineMotion_CheckedChanged);
            // 
            // toggleSwitchAdvMotion
            // 
            this.toggleSwitchAdvMotion.EditValue = true;
            this.toggleSwitchAdvMotion.Location = new System.Drawing.Point(333, 67);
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
            this.labelControl6.Location = new System.Drawing.Point(266, 69);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 54;
            this.labelControl6.Text = "反向运动：";
            this.labelControl6.Visible = false;
            // 
            // toggleSwitchClosedMotion
            // 
            this.toggleSwitchClosedMotion.EditValue = true;
            this.toggleSwitchClosedMotion.Location = new System.Drawing.Point(333, 38);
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
            this.checkBtnSmoothPre.Location = new System.Drawing.Point(362, 103);
            this.checkBtnSmoothPre.Name = "checkBtnSmoothPre";
            this.checkBtnSmoothPre.Size = new System.Drawing.Size(86, 23);
            this.checkBtnSmoothPre.TabIndex = 66;
            this.checkBtnSmoothPre.Text = "平滑预览";
            this.checkBtnSmoothPre.CheckedChanged += new System.EventHandler(this.checkBtnSmoothPre_CheckedChanged);
            // 
            // btnSmoothLine
            // 
            this.btnSmoothLine.Location = new System.Drawing.Point(266, 103);
            this.btnSmoothLine.Name = "btnSmoothLine";
            this.btnSmoothLine.Size = new System.Drawing.Size(86, 23);
            this.btnSmoothLine.TabIndex = 67;
            this.btnSmoothLine.Text = "轨迹平滑";
            this.btnSmoothLine.Click += new System.EventHandler(this.btnSmoothLine_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(186, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 14);
            this.labelControl1.TabIndex = 68;
            this.labelControl1.Text = "公里/小时";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(186, 72);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 69;
            this.labelControl7.Text = "度";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(194, 224);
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
            this.spinModelScaleEdit.Location = new System.Drawing.Point(76, 221);
            this.spinModelScaleEdit.Name = "spinModelScaleEdit";
            this.spinModelScaleEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.spinModelScaleEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinModelScaleEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinModelScaleEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinModelScaleEdit.Properties.MaskSettings.Set("mask", "f2");
            this.spinModelScaleEdit.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinModelScaleEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinModelScaleEdit.Size = new System.Drawing.Size(112, 20);
            this.spinModelScaleEdit.TabIndex = 71;
            this.spinModelScaleEdit.EditValueChanged += new System.EventHandler(this.spinModelScaleEdit_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(16, 224);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 70;
            this.labelControl8.Text = "模型缩放：";
            // 
            // CtrlRouteModelStyleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinModelScaleEdit);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnSmoothLine);
            this.Controls.Add(this.checkBtnSmoothPre);
            this.Controls.Add(this.toggleSwitchClosedMotion);
            this.Controls.Add(this.checkLabelVisible);
            this.Controls.Add(this.trackBarLabelOpaque);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.checkAlongLineMotion);
            this.Controls.Add(this.toggleSwitchAdvMotion);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.numUpDownRouteSpeed);
            this.Controls.Add(this.spinEditModelRotation);
            this.Controls.Add(this.numUpDownILabelSize);
            this.Controls.Add(this.pictBoxLabelBackColor);
            this.Controls.Add(this.pictBoxLabelTextColor);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Name = "CtrlRouteModelStyleInfo";
            this.Size = new System.Drawing.Size(470, 254);
            this.Load += new System.EventHandler(this.CtrlRouteModelStyleInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownILabelSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLabelBackColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxLabelTextColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownRouteSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLabelVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLabelOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLabelOpaque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAlongLineMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchAdvMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchClosedMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModelScaleEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.SpinEdit numUpDownRouteSpeed;
        private DevExpress.XtraEditors.PictureEdit pictBoxLabelBackColor;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.PictureEdit pictBoxLabelTextColor;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.SpinEdit numUpDownILabelSize;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditModelRotation;
        private DevExpress.XtraEditors.CheckEdit checkLabelVisible;
        private DevExpress.XtraEditors.TrackBarControl trackBarLabelOpaque;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit checkAlongLineMotion;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchAdvMotion;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchClosedMotion;
        private DevExpress.XtraEditors.CheckButton checkBtnSmoothPre;
        private DevExpress.XtraEditors.SimpleButton btnSmoothLine;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinModelScaleEdit;
        private DevExpress.XtraEditors.LabelControl labelControl8;
    }
}
