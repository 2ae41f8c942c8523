namespace DalnoLin.Feature.UserControl.Point
{
    partial class CtrlDynamicLineStyleInfo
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.pictureLineColor = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.trackBarArrowSize = new DevExpress.XtraEditors.TrackBarControl();
            this.pictureArrowColor = new DevExpress.XtraEditors.PictureEdit();
            this.trackBarArrowOpaque = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.toggleSwitchCoverArrow = new DevExpress.XtraEditors.ToggleSwitch();
            this.trackBarArrowGap = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.cbxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.trackBarLineOpaque = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.trackBarLineWidth = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.checkLineMotion = new DevExpress.XtraEditors.CheckEdit();
            this.trackBarMotionSpeed = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.checkShowLabel = new DevExpress.XtraEditors.CheckEdit();
            this.toggleCounterMotionSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureArrowColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowOpaque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCoverArrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineOpaque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLineMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleCounterMotionSwitch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "箭头大小：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "轨迹颜色：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(205, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 29;
            this.label5.Text = "箭头颜色：";
            // 
            // pictureLineColor
            // 
            this.pictureLineColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureLineColor.Location = new System.Drawing.Point(76, 98);
            this.pictureLineColor.Name = "pictureLineColor";
            this.pictureLineColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureLineColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureLineColor.Properties.NullText = " ";
            this.pictureLineColor.Properties.ShowMenu = false;
            this.pictureLineColor.Size = new System.Drawing.Size(105, 24);
            this.pictureLineColor.TabIndex = 27;
            this.pictureLineColor.Click += new System.EventHandler(this.pictureBoxOutlineColor_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(356, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 33;
            this.labelControl3.Text = "倍";
            // 
            // trackBarArrowSize
            // 
            this.trackBarArrowSize.EditValue = 6;
            this.trackBarArrowSize.Location = new System.Drawing.Point(76, 10);
            this.trackBarArrowSize.Name = "trackBarArrowSize";
            this.trackBarArrowSize.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarArrowSize.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarArrowSize.Properties.Maximum = 60;
            this.trackBarArrowSize.Properties.Minimum = 1;
            this.trackBarArrowSize.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarArrowSize.Size = new System.Drawing.Size(105, 45);
            this.trackBarArrowSize.TabIndex = 34;
            this.trackBarArrowSize.Value = 6;
            this.trackBarArrowSize.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // pictureArrowColor
            // 
            this.pictureArrowColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureArrowColor.Location = new System.Drawing.Point(265, 10);
            this.pictureArrowColor.Name = "pictureArrowColor";
            this.pictureArrowColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureArrowColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureArrowColor.Properties.NullText = " ";
            this.pictureArrowColor.Properties.ShowMenu = false;
            this.pictureArrowColor.Size = new System.Drawing.Size(105, 24);
            this.pictureArrowColor.TabIndex = 35;
            this.pictureArrowColor.Click += new System.EventHandler(this.pictureArrowColor_Click);
            // 
            // trackBarArrowOpaque
            // 
            this.trackBarArrowOpaque.EditValue = 80;
            this.trackBarArrowOpaque.Location = new System.Drawing.Point(263, 74);
            this.trackBarArrowOpaque.Name = "trackBarArrowOpaque";
            this.trackBarArrowOpaque.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarArrowOpaque.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarArrowOpaque.Properties.Maximum = 100;
            this.trackBarArrowOpaque.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarArrowOpaque.Size = new System.Drawing.Size(105, 45);
            this.trackBarArrowOpaque.TabIndex = 37;
            this.trackBarArrowOpaque.Value = 80;
            this.trackBarArrowOpaque.Visible = false;
            this.trackBarArrowOpaque.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            this.trackBarArrowOpaque.MouseHover += new System.EventHandler(this.trackBarLineOpaque_MouseHover);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(205, 77);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 36;
            this.labelControl4.Text = "不透明度：";
            this.labelControl4.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(205, 47);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 38;
            this.labelControl5.Text = "不被遮挡：";
            // 
            // toggleSwitchCoverArrow
            // 
            this.toggleSwitchCoverArrow.EditValue = true;
            this.toggleSwitchCoverArrow.Location = new System.Drawing.Point(265, 45);
            this.toggleSwitchCoverArrow.Name = "toggleSwitchCoverArrow";
            this.toggleSwitchCoverArrow.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toggleSwitchCoverArrow.Properties.OffText = "Off";
            this.toggleSwitchCoverArrow.Properties.OnText = "On";
            this.toggleSwitchCoverArrow.Properties.ShowText = false;
            this.toggleSwitchCoverArrow.Size = new System.Drawing.Size(105, 19);
            this.toggleSwitchCoverArrow.TabIndex = 39;
            this.toggleSwitchCoverArrow.Toggled += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // trackBarArrowGap
            // 
            this.trackBarArrowGap.EditValue = 50;
            this.trackBarArrowGap.Location = new System.Drawing.Point(76, 41);
            this.trackBarArrowGap.Name = "trackBarArrowGap";
            this.trackBarArrowGap.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarArrowGap.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarArrowGap.Properties.Maximum = 400;
            this.trackBarArrowGap.Properties.Minimum = 1;
            this.trackBarArrowGap.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarArrowGap.Size = new System.Drawing.Size(105, 45);
            this.trackBarArrowGap.TabIndex = 41;
            this.trackBarArrowGap.Value = 50;
            this.trackBarArrowGap.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(16, 41);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 40;
            this.labelControl6.Text = "箭头密度：";
            // 
            // checkEditLineVisible
            // 
            this.checkEditLineVisible.EditValue = true;
            this.checkEditLineVisible.Location = new System.Drawing.Point(16, 71);
            this.checkEditLineVisible.Name = "checkEditLineVisible";
            this.checkEditLineVisible.Properties.Caption = "显示轨迹线";
            this.checkEditLineVisible.Size = new System.Drawing.Size(99, 20);
            this.checkEditLineVisible.TabIndex = 42;
            this.checkEditLineVisible.CheckedChanged += new System.EventHandler(this.checkEditOutlineVisible_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(205, 100);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 14);
            this.label9.TabIndex = 44;
            this.label9.Text = "轨迹线型：";
            // 
            // cbxLineType
            // 
            this.cbxLineType.EditValue = "Solid";
            this.cbxLineType.Location = new System.Drawing.Point(265, 98);
            this.cbxLineType.Margin = new System.Windows.Forms.Padding(4);
            this.cbxLineType.Name = "cbxLineType";
            this.cbxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线",
            "点线",
            "点虚线",
            "点点线"});
            this.cbxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxLineType.Size = new System.Drawing.Size(100, 20);
            this.cbxLineType.TabIndex = 45;
            this.cbxLineType.SelectedIndexChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // trackBarLineOpaque
            // 
            this.trackBarLineOpaque.EditValue = 80;
            this.trackBarLineOpaque.Location = new System.Drawing.Point(265, 132);
            this.trackBarLineOpaque.Name = "trackBarLineOpaque";
            this.trackBarLineOpaque.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarLineOpaque.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarLineOpaque.Properties.Maximum = 100;
            this.trackBarLineOpaque.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarLineOpaque.Size = new System.Drawing.Size(105, 45);
            this.trackBarLineOpaque.TabIndex = 49;
            this.trackBarLineOpaque.Value = 80;
            this.trackBarLineOpaque.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            this.trackBarLineOpaque.MouseHover += new System.EventHandler(this.trackBarLineOpaque_MouseHover);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(205, 132);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 48;
            this.labelControl2.Text = "不透明度：";
            // 
            // trackBarLineWidth
            // 
            this.trackBarLineWidth.EditValue = 1;
            this.trackBarLineWidth.Location = new System.Drawing.Point(76, 132);
            this.trackBarLineWidth.Name = "trackBarLineWidth";
            this.trackBarLineWidth.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarLineWidth.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarLineWidth.Properties.Minimum = 1;
            this.trackBarLineWidth.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarLineWidth.Size = new System.Drawing.Size(105, 45);
            this.trackBarLineWidth.TabIndex = 47;
            this.trackBarLineWidth.Value = 1;
            this.trackBarLineWidth.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(16, 132);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 46;
            this.labelControl7.Text = "轨迹宽度：";
            // 
            // checkLineMotion
            // 
            this.checkLineMotion.EditValue = true;
            this.checkLineMotion.Location = new System.Drawing.Point(16, 162);
            this.checkLineMotion.Name = "checkLineMotion";
            this.checkLineMotion.Properties.Caption = "沿线运动";
            this.checkLineMotion.Size = new System.Drawing.Size(99, 20);
            this.checkLineMotion.TabIndex = 50;
            this.checkLineMotion.CheckedChanged += new System.EventHandler(this.checkLineMotion_CheckedChanged);
            // 
            // trackBarMotionSpeed
            // 
            this.trackBarMotionSpeed.EditValue = 35;
            this.trackBarMotionSpeed.Location = new System.Drawing.Point(76, 188);
            this.trackBarMotionSpeed.Name = "trackBarMotionSpeed";
            this.trackBarMotionSpeed.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarMotionSpeed.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarMotionSpeed.Properties.Maximum = 200;
            this.trackBarMotionSpeed.Properties.Minimum = 1;
            this.trackBarMotionSpeed.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMotionSpeed.Size = new System.Drawing.Size(105, 45);
            this.trackBarMotionSpeed.TabIndex = 53;
            this.trackBarMotionSpeed.Value = 35;
            this.trackBarMotionSpeed.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(16, 188);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 52;
            this.labelControl8.Text = "运动速度：";
            // 
            // checkShowLabel
            // 
            this.checkShowLabel.Location = new System.Drawing.Point(16, 218);
            this.checkShowLabel.Name = "checkShowLabel";
            this.checkShowLabel.Properties.Caption = "显示标签";
            this.checkShowLabel.Size = new System.Drawing.Size(99, 20);
            this.checkShowLabel.TabIndex = 54;
            this.checkShowLabel.CheckedChanged += new System.EventHandler(this.checkShowLabel_CheckedChanged);
            // 
            // toggleCounterMotionSwitch
            // 
            this.toggleCounterMotionSwitch.Location = new System.Drawing.Point(265, 188);
            this.toggleCounterMotionSwitch.Name = "toggleCounterMotionSwitch";
            this.toggleCounterMotionSwitch.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toggleCounterMotionSwitch.Properties.OffText = "Off";
            this.toggleCounterMotionSwitch.Properties.OnText = "On";
            this.toggleCounterMotionSwitch.Properties.ShowText = false;
            this.toggleCounterMotionSwitch.Size = new System.Drawing.Size(105, 19);
            this.toggleCounterMotionSwitch.TabIndex = 56;
            this.toggleCounterMotionSwitch.Toggled += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(205, 188);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 55;
            this.labelControl9.Text = "反向运动：";
            // 
            // CtrlDynamicLineStyleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toggleCounterMotionSwitch);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.checkShowLabel);
            this.Controls.Add(this.trackBarMotionSpeed);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.checkLineMotion);
            this.Controls.Add(this.trackBarLineOpaque);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.trackBarLineWidth);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.cbxLineType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.checkEditLineVisible);
            this.Controls.Add(this.trackBarArrowGap);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.toggleSwitchCoverArrow);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.trackBarArrowOpaque);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.pictureArrowColor);
            this.Controls.Add(this.trackBarArrowSize);
            this.Controls.Add(this.pictureLineColor);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelControl1);
            this.Name = "CtrlDynamicLineStyleInfo";
            this.Size = new System.Drawing.Size(386, 254);
            this.Load += new System.EventHandler(this.CtrlDynamicLineStyleInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureArrowColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowOpaque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCoverArrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineOpaque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLineMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleCounterMotionSwitch.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureLineColor;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TrackBarControl trackBarArrowSize;
        private DevExpress.XtraEditors.PictureEdit pictureArrowColor;
        private DevExpress.XtraEditors.TrackBarControl trackBarArrowOpaque;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCoverArrow;
        private DevExpress.XtraEditors.TrackBarControl trackBarArrowGap;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit checkEditLineVisible;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLineType;
        private DevExpress.XtraEditors.TrackBarControl trackBarLineOpaque;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TrackBarControl trackBarLineWidth;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit checkLineMotion;
        private DevExpress.XtraEditors.TrackBarControl trackBarMotionSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckEdit checkShowLabel;
        private DevExpress.XtraEditors.ToggleSwitch toggleCounterMotionSwitch;
        private DevExpress.XtraEditors.LabelControl labelControl9;
    }
}
