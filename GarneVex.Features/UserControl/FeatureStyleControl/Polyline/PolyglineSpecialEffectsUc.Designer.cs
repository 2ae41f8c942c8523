namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    partial class PolyglineSpecialEffectsUc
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
            if (disposing && components != null)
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
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinBreathTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinGrowTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinGrowSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.movSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.combgrow = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.checkgrow = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.chkUsingBreath = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBreathTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGrowTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGrowSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.movSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.combgrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkgrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsingBreath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.spinBreathTime);
            this.groupControl3.Controls.Add(this.labelControl2);
            this.groupControl3.Controls.Add(this.spinGrowTime);
            this.groupControl3.Controls.Add(this.labelControl1);
            this.groupControl3.Controls.Add(this.spinGrowSpeed);
            this.groupControl3.Controls.Add(this.movSwitch);
            this.groupControl3.Controls.Add(this.labelControl16);
            this.groupControl3.Controls.Add(this.combgrow);
            this.groupControl3.Controls.Add(this.labelControl17);
            this.groupControl3.Controls.Add(this.labelControl23);
            this.groupControl3.Controls.Add(this.checkgrow);
            this.groupControl3.Controls.Add(this.labelControl26);
            this.groupControl3.Controls.Add(this.chkUsingBreath);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl3.Location = new System.Drawing.Point(0, 0);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(516, 129);
            this.groupControl3.TabIndex = 13;
            this.groupControl3.Text = "特效";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(458, 32);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(29, 14);
            this.labelControl3.TabIndex = 102;
            this.labelControl3.Text = "秒/次";
            // 
            // spinBreathTime
            // 
            this.spinBreathTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinBreathTime.Location = new System.Drawing.Point(306, 29);
            this.spinBreathTime.Name = "spinBreathTime";
            this.spinBreathTime.Properties.Appearance.Options.UseTextOptions = true;
            this.spinBreathTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinBreathTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBreathTime.Properties.MaskSettings.Set("mask", "f1");
            this.spinBreathTime.Properties.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.spinBreathTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinBreathTime.Properties.UseAdvancedMode = DevExpress.Utils.DefaultBoolean.False;
            this.spinBreathTime.Size = new System.Drawing.Size(148, 20);
            this.spinBreathTime.TabIndex = 101;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(458, 96);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 100;
            this.labelControl2.Text = "秒";
            // 
            // spinGrowTime
            // 
            this.spinGrowTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinGrowTime.Location = new System.Drawing.Point(400, 93);
            this.spinGrowTime.Name = "spinGrowTime";
            this.spinGrowTime.Properties.Appearance.Options.UseTextOptions = true;
            this.spinGrowTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinGrowTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinGrowTime.Properties.IsFloatValue = false;
            this.spinGrowTime.Properties.MaskSettings.Set("mask", "N00");
            this.spinGrowTime.Properties.MaxValue = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.spinGrowTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinGrowTime.Properties.UseAdvancedMode = DevExpress.Utils.DefaultBoolean.False;
            this.spinGrowTime.Size = new System.Drawing.Size(54, 20);
            this.spinGrowTime.TabIndex = 99;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(365, 96);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(29, 14);
            this.labelControl1.TabIndex = 98;
            this.labelControl1.Text = "Km/h";
            // 
            // spinGrowSpeed
            // 
            this.spinGrowSpeed.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinGrowSpeed.Location = new System.Drawing.Point(306, 93);
            this.spinGrowSpeed.Name = "spinGrowSpeed";
            this.spinGrowSpeed.Properties.Appearance.Options.UseTextOptions = true;
            this.spinGrowSpeed.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinGrowSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinGrowSpeed.Properties.MaskSettings.Set("mask", "");
            this.spinGrowSpeed.Properties.MaxValue = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.spinGrowSpeed.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinGrowSpeed.Properties.UseAdvancedMode = DevExpress.Utils.DefaultBoolean.False;
            this.spinGrowSpeed.Size = new System.Drawing.Size(54, 20);
            this.spinGrowSpeed.TabIndex = 97;
            // 
            // movSwitch
            // 
            this.movSwitch.Location = new System.Drawing.Point(306, 60);
            this.movSwitch.Name = "movSwitch";
            this.movSwitch.Properties.OffText = "Off";
            this.movSwitch.Properties.OnText = "On";
            this.movSwitch.Properties.ShowText = false;
            this.movSwitch.Size = new System.Drawing.Size(54, 19);
            this.movSwitch.TabIndex = 96;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(245, 62);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 14);
            this.labelControl16.TabIndex = 95;
            this.labelControl16.Text = "反向生长：";
            // 
            // combgrow
            // 
            this.combgrow.EditValue = "循环生长";
            this.combgrow.Location = new System.Drawing.Point(79, 93);
            this.combgrow.Name = "combgrow";
            this.combgrow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.combgrow.Properties.Items.AddRange(new object[] {
            "循环生长",
            "仅生长一次"});
            this.combgrow.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.combgrow.Size = new System.Drawing.Size(100, 20);
            this.combgrow.TabIndex = 94;
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(13, 96);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(60, 14);
            this.labelControl17.TabIndex = 93;
            this.labelControl17.Text = "生长次数：";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(245, 96);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(60, 14);
            this.labelControl23.TabIndex = 87;
            this.labelControl23.Text = "生长速度：";
            // 
            // checkgrow
            // 
            this.checkgrow.Location = new System.Drawing.Point(13, 59);
            this.checkgrow.Name = "checkgrow";
            this.checkgrow.Properties.Caption = "启用生长效果";
            this.checkgrow.Size = new System.Drawing.Size(102, 20);
            this.checkgrow.TabIndex = 86;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(245, 31);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(60, 14);
            this.labelControl26.TabIndex = 76;
            this.labelControl26.Text = "呼吸频率：";
            // 
            // chkUsingBreath
            // 
            this.chkUsingBreath.Location = new System.Drawing.Point(13, 28);
            this.chkUsingBreath.Name = "chkUsingBreath";
            this.chkUsingBreath.Properties.Caption = "启用呼吸效果";
            this.chkUsingBreath.Size = new System.Drawing.Size(102, 20);
            this.chkUsingBreath.TabIndex = 0;
            // 
            // PolyglineSpecialEffectsUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl3);
            this.Name = "PolyglineSpecialEffectsUc";
            this.Size = new System.Drawing.Size(516, 129);
            this.Load += new System.EventHandler(this.PolyglineSpecialEffectsUc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBreathTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGrowTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGrowSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.movSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.combgrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkgrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsingBreath.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.ComboBoxEdit combgrow;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.CheckEdit checkgrow;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.CheckEdit chkUsingBreath;
        private DevExpress.XtraEditors.ToggleSwitch movSwitch;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinGrowSpeed;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinGrowTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinBreathTime;
    }
}
