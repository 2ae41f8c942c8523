namespace DalnoLin.Feature.UserControl.FeatureStyleControl
{
    partial class CtrlDynamicPolylineStylePage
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

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.colorLinePickEdit = new CustomColorPickControl();
            this.checkEditLineVisible = new DevExpress.XtraEditors.CheckEdit();
            this.cbxLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.trackBarLineWidth = new DevExpress.XtraEditors.TrackBarControl();
            this.toggleCounterMotionSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.checkLineMotion = new DevExpress.XtraEditors.CheckEdit();
            this.trackBarArrowGap = new DevExpress.XtraEditors.TrackBarControl();
            this.toggleSwitchCoverArrow = new DevExpress.XtraEditors.ToggleSwitch();
            this.trackBarArrowSize = new DevExpress.XtraEditors.TrackBarControl();
            this.trackBarMotionSpeed = new DevExpress.XtraEditors.TrackBarControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.colorArrowPickEdit = new CustomColorPickControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLineVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleCounterMotionSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLineMotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCoverArrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 92);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "箭头大小：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 28;
            this.label3.Text = "轨迹颜色：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(248, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 29;
            this.label5.Text = "箭头颜色：";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(248, 124);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 38;
            this.labelControl5.Text = "不被遮挡：";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 124);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(60, 14);
            this.labelControl6.TabIndex = 40;
            this.labelControl6.Text = "箭头间距：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(248, 60);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 14);
            this.label9.TabIndex = 44;
            this.label9.Text = "轨迹线型：";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 92);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 14);
            this.labelControl7.TabIndex = 46;
            this.labelControl7.Text = "轨迹宽度：";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 60);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(60, 14);
            this.labelControl8.TabIndex = 52;
            this.labelControl8.Text = "运动速度：";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(248, 60);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 55;
            this.labelControl9.Text = "反向运动：";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.colorLinePickEdit);
            this.groupControl1.Controls.Add(this.checkEditLineVisible);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.label9);
            this.groupControl1.Controls.Add(this.cbxLineType);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.trackBarLineWidth);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(504, 121);
            this.groupControl1.TabIndex = 57;
            this.groupControl1.Text = "轨迹线设置";
            // 
            // colorLinePickEdit
            // 
            this.colorLinePickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorLinePickEdit.Location = new System.Drawing.Point(72, 58);
            this.colorLinePickEdit.Name = "colorLinePickEdit";
            this.colorLinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorLinePickEdit.TabIndex = 58;
            this.colorLinePickEdit.EditValueChanged += new System.EventHandler(this.colorLinePickEdit_EditValueChanged);
            // 
            // checkEditLineVisible
            // 
            this.checkEditLineVisible.EditValue = true;
            this.checkEditLineVisible.Location = new System.Drawing.Point(12, 28);
            this.checkEditLineVisible.Name = "checkEditLineVisible";
            this.checkEditLineVisible.Properties.Caption = "显示轨迹线";
            this.checkEditLineVisible.Size = new System.Drawing.Size(100, 20);
            this.checkEditLineVisible.TabIndex = 42;
            this.checkEditLineVisible.CheckedChanged += new System.EventHandler(this.checkEditOutlineVisible_CheckedChanged);
            // 
            // cbxLineType
            // 
            this.cbxLineType.EditValue = "Solid";
            this.cbxLineType.Location = new System.Drawing.Point(318, 58);
            this.cbxLineType.Margin = new System.Windows.Forms.Padding(4);
            this.cbxLineType.Name = "cbxLineType";
            this.cbxLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbxLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxLineType.Size = new System.Drawing.Size(154, 20);
            this.cbxLineType.TabIndex = 45;
            this.cbxLineType.SelectedIndexChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // trackBarLineWidth
            // 
            this.trackBarLineWidth.EditValue = 1;
            this.trackBarLineWidth.Location = new System.Drawing.Point(72, 90);
            this.trackBarLineWidth.Name = "trackBarLineWidth";
            this.trackBarLineWidth.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarLineWidth.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarLineWidth.Properties.Minimum = 1;
            this.trackBarLineWidth.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarLineWidth.Size = new System.Drawing.Size(154, 45);
            this.trackBarLineWidth.TabIndex = 47;
            this.trackBarLineWidth.Value = 1;
            this.trackBarLineWidth.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // toggleCounterMotionSwitch
            // 
            this.toggleCounterMotionSwitch.Location = new System.Drawing.Point(318, 58);
            this.toggleCounterMotionSwitch.Name = "toggleCounterMotionSwitch";
            this.toggleCounterMotionSwitch.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toggleCounterMotionSwitch.Properties.OffText = "Off";
            this.toggleCounterMotionSwitch.Properties.OnText = "On";
            this.toggleCounterMotionSwitch.Properties.ShowText = false;
            this.toggleCounterMotionSwitch.Size = new System.Drawing.Size(106, 19);
            this.toggleCounterMotionSwitch.TabIndex = 56;
            this.toggleCounterMotionSwitch.Toggled += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // checkLineMotion
            // 
            this.checkLineMotion.EditValue = true;
            this.checkLineMotion.Location = new System.Drawing.Point(12, 28);
            this.checkLineMotion.Name = "checkLineMotion";
            this.checkLineMotion.Properties.Caption = "沿线运动";
            this.checkLineMotion.Size = new System.Drawing.Size(100, 20);
            this.checkLineMotion.TabIndex = 50;
            this.checkLineMotion.CheckedChanged += new System.EventHandler(this.checkLineMotion_CheckedChanged);
            // 
            // trackBarArrowGap
            // 
            this.trackBarArrowGap.EditValue = 50;
            this.trackBarArrowGap.Location = new System.Drawing.Point(72, 122);
            this.trackBarArrowGap.Name = "trackBarArrowGap";
            this.trackBarArrowGap.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarArrowGap.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarArrowGap.Properties.Maximum = 400;
            this.trackBarArrowGap.Properties.Minimum = 1;
            this.trackBarArrowGap.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarArrowGap.Size = new System.Drawing.Size(106, 45);
            this.trackBarArrowGap.TabIndex = 41;
            this.trackBarArrowGap.Value = 50;
            this.trackBarArrowGap.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // toggleSwitchCoverArrow
            // 
            this.toggleSwitchCoverArrow.EditValue = true;
            this.toggleSwitchCoverArrow.Location = new System.Drawing.Point(318, 122);
            this.toggleSwitchCoverArrow.Name = "toggleSwitchCoverArrow";
            this.toggleSwitchCoverArrow.Properties.ContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.toggleSwitchCoverArrow.Properties.OffText = "Off";
            this.toggleSwitchCoverArrow.Properties.OnText = "On";
            this.toggleSwitchCoverArrow.Properties.ShowText = false;
            this.toggleSwitchCoverArrow.Size = new System.Drawing.Size(105, 19);
            this.toggleSwitchCoverArrow.TabIndex = 39;
            this.toggleSwitchCoverArrow.Toggled += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // trackBarArrowSize
            // 
            this.trackBarArrowSize.EditValue = 6;
            this.trackBarArrowSize.Location = new System.Drawing.Point(72, 90);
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
            // trackBarMotionSpeed
            // 
            this.trackBarMotionSpeed.EditValue = 35;
            this.trackBarMotionSpeed.Location = new System.Drawing.Point(72, 58);
            this.trackBarMotionSpeed.Name = "trackBarMotionSpeed";
            this.trackBarMotionSpeed.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarMotionSpeed.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarMotionSpeed.Properties.Maximum = 200;
            this.trackBarMotionSpeed.Properties.Minimum = 1;
            this.trackBarMotionSpeed.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMotionSpeed.Size = new System.Drawing.Size(106, 45);
            this.trackBarMotionSpeed.TabIndex = 53;
            this.trackBarMotionSpeed.Value = 35;
            this.trackBarMotionSpeed.EditValueChanged += new System.EventHandler(this.UpdateStyleChanged);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.colorArrowPickEdit);
            this.groupControl2.Controls.Add(this.checkLineMotion);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.trackBarArrowGap);
            this.groupControl2.Controls.Add(this.toggleCounterMotionSwitch);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.toggleSwitchCoverArrow);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.labelControl5);
            this.groupControl2.Controls.Add(this.label5);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Controls.Add(this.trackBarArrowSize);
            this.groupControl2.Controls.Add(this.trackBarMotionSpeed);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(0, 121);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(504, 205);
            this.groupControl2.TabIndex = 58;
            this.groupControl2.Text = "箭头设置";
            // 
            // colorArrowPickEdit
            // 
            this.colorArrowPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorArrowPickEdit.Location = new System.Drawing.Point(318, 90);
            this.colorArrowPickEdit.Name = "colorArrowPickEdit";
            this.colorArrowPickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorArrowPickEdit.TabIndex = 57;
            this.colorArrowPickEdit.EditValueChanged += new System.EventHandler(this.colorArrowPickEdit_EditValueChanged);
            // 
            // CtrlDynamicPolylineStylePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "CtrlDynamicPolylineStylePage";
            this.Size = new System.Drawing.Size(504, 276);
            this.Load += new System.EventHandler(this.CtrlDynamicLineStyleInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLineVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleCounterMotionSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLineMotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowGap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitchCoverArrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarArrowSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMotionSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.TrackBarControl trackBarArrowSize;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ToggleSwitch toggleSwitchCoverArrow;
        private DevExpress.XtraEditors.TrackBarControl trackBarArrowGap;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit checkEditLineVisible;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLineType;
        private DevExpress.XtraEditors.TrackBarControl trackBarLineWidth;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit checkLineMotion;
        private DevExpress.XtraEditors.TrackBarControl trackBarMotionSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ToggleSwitch toggleCounterMotionSwitch;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private CustomColorPickControl colorArrowPickEdit;
        private CustomColorPickControl colorLinePickEdit;
    }
}
