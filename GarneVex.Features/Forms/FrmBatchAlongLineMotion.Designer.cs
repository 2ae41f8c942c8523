using System.Windows.Forms;

namespace GarneVex.Features.Forms
{
    partial class FrmBatchAlongLineMotion
    {
        /// <summary>
        /// 运动起点下拉框
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblMotionStart;
        private DevExpress.XtraEditors.ComboBoxEdit cmbMotionStart;

        /// <summary>
        /// 运动速度
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblMotionSpeed;
        private DevExpress.XtraEditors.SpinEdit spinSpeedMin;
        private DevExpress.XtraEditors.LabelControl lblTildeSpeed;
        private DevExpress.XtraEditors.SpinEdit spinSpeedMax;
        private DevExpress.XtraEditors.LabelControl lblKmH;

        /// <summary>
        /// 运动次数
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblMotionCount;
        private DevExpress.XtraEditors.RadioGroup radioMotionCount;

        /// <summary>
        /// 运动方向
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblMotionDirection;
        private DevExpress.XtraEditors.RadioGroup radioMotionDirection;

        /// <summary>
        /// 运动闭合
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblMotionClosed;
        private DevExpress.XtraEditors.RadioGroup radioMotionClosed;

        /// <summary>
        /// 是否覆盖
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblOverwrite;
        private DevExpress.XtraEditors.CheckEdit chkOverwriteStatus;

        /// <summary>
        /// 确定和取消按钮
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SpinEdit spininterv;
        private DevExpress.XtraEditors.LabelControl labelmetre;
        private DevExpress.XtraEditors.TrackBarControl trackBarpercent;
        private DevExpress.XtraEditors.RadioGroup radhirefrence;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        private System.ComponentModel.IContainer components = null;
           
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMotionStart = new DevExpress.XtraEditors.LabelControl();
            this.cmbMotionStart = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMotionSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spinSpeedMin = new DevExpress.XtraEditors.SpinEdit();
            this.lblTildeSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spinSpeedMax = new DevExpress.XtraEditors.SpinEdit();
            this.lblKmH = new DevExpress.XtraEditors.LabelControl();
            this.lblMotionCount = new DevExpress.XtraEditors.LabelControl();
            this.radioMotionCount = new DevExpress.XtraEditors.RadioGroup();
            this.lblMotionDirection = new DevExpress.XtraEditors.LabelControl();
            this.radioMotionDirection = new DevExpress.XtraEditors.RadioGroup();
            this.lblMotionClosed = new DevExpress.XtraEditors.LabelControl();
            this.radioMotionClosed = new DevExpress.XtraEditors.RadioGroup();
            this.lblOverwrite = new DevExpress.XtraEditors.LabelControl();
            this.chkOverwriteStatus = new DevExpress.XtraEditors.CheckEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.spininterv = new DevExpress.XtraEditors.SpinEdit();
            this.labelmetre = new DevExpress.XtraEditors.LabelControl();
            this.trackBarpercent = new DevExpress.XtraEditors.TrackBarControl();
            this.radhirefrence = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMotionStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMotionCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMotionDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMotionClosed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwriteStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spininterv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarpercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarpercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radhirefrence.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMotionStart
            // 
            this.lblMotionStart.Location = new System.Drawing.Point(12, 14);
            this.lblMotionStart.Name = "lblMotionStart";
            this.lblMotionStart.Size = new System.Drawing.Size(52, 14);
            this.lblMotionStart.TabIndex = 0;
            this.lblMotionStart.Text = "运动起点:";
            // 
            // cmbMotionStart
            // 
            this.cmbMotionStart.Location = new System.Drawing.Point(78, 12);
            this.cmbMotionStart.Name = "cmbMotionStart";
            this.cmbMotionStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMotionStart.Properties.Items.AddRange(new object[] {
            "从头开始",
            "间隔运动",
            "随机位置"});
            this.cmbMotionStart.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbMotionStart.Size = new System.Drawing.Size(92, 20);
            this.cmbMotionStart.TabIndex = 1;
            this.cmbMotionStart.SelectedIndexChanged += new System.EventHandler(this.cmbMotionStart_SelectedIndexChanged);
            // 
            // lblMotionSpeed
            // 
            this.lblMotionSpeed.Location = new System.Drawing.Point(12, 42);
            this.lblMotionSpeed.Name = "lblMotionSpeed";
            this.lblMotionSpeed.Size = new System.Drawing.Size(52, 14);
            this.lblMotionSpeed.TabIndex = 2;
            this.lblMotionSpeed.Text = "运动速度:";
            // 
            // spinSpeedMin
            // 
            this.spinSpeedMin.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinSpeedMin.Location = new System.Drawing.Point(78, 40);
            this.spinSpeedMin.Name = "spinSpeedMin";
            this.spinSpeedMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSpeedMin.Properties.IsFloatValue = false;
            this.spinSpeedMin.Properties.MaskSettings.Set("mask", "d");
            this.spinSpeedMin.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinSpeedMin.Size = new System.Drawing.Size(92, 20);
            this.spinSpeedMin.TabIndex = 3;
            // 
            // lblTildeSpeed
            // 
            this.lblTildeSpeed.Location = new System.Drawing.Point(175, 42);
            this.lblTildeSpeed.Name = "lblTildeSpeed";
            this.lblTildeSpeed.Size = new System.Drawing.Size(9, 14);
            this.lblTildeSpeed.TabIndex = 4;
            this.lblTildeSpeed.Text = "~";
            // 
            // spinSpeedMax
            // 
            this.spinSpeedMax.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinSpeedMax.Location = new System.Drawing.Point(190, 40);
            this.spinSpeedMax.Name = "spinSpeedMax";
            this.spinSpeedMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSpeedMax.Properties.IsFloatValue = false;
            this.spinSpeedMax.Properties.MaskSettings.Set("mask", "d");
            this.spinSpeedMax.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinSpeedMax.Size = new System.Drawing.Size(92, 20);
            this.spinSpeedMax.TabIndex = 5;
            // 
            // lblKmH
            // 
            this.lblKmH.Location = new System.Drawing.Point(290, 44);
            this.lblKmH.Name = "lblKmH";
            this.lblKmH.Size = new System.Drawing.Size(30, 14);
            this.lblKmH.TabIndex = 6;
            this.lblKmH.Text = "Km/H";
            // 
            // lblMotionCount
            // 
            this.lblMotionCount.Location = new System.Drawing.Point(12, 70);
            this.lblMotionCount.Name = "lblMotionCount";
            this.lblMotionCount.Size = new System.Drawing.Size(52, 14);
            this.lblMotionCount.TabIndex = 7;
            this.lblMotionCount.Text = "运动次数:";
            // 
            // radioMotionCount
            // 
            this.radioMotionCount.Location = new System.Drawing.Point(78, 65);
            this.radioMotionCount.Name = "radioMotionCount";
            this.radioMotionCount.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioMotionCount.Properties.Appearance.Options.UseBackColor = true;
            this.radioMotionCount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioMotionCount.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "一次"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "重复"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "随机")});
            this.radioMotionCount.Size = new System.Drawing.Size(239, 24);
            this.radioMotionCount.TabIndex = 8;
            // 
            // lblMotionDirection
            // 
            this.lblMotionDirection.Location = new System.Drawing.Point(12, 98);
            this.lblMotionDirection.Name = "lblMotionDirection";
            this.lblMotionDirection.Size = new System.Drawing.Size(52, 14);
            this.lblMotionDirection.TabIndex = 9;
            this.lblMotionDirection.Text = "运动方向:";
            // 
            // radioMotionDirection
            // 
            this.radioMotionDirection.Location = new System.Drawing.Point(78, 94);
            this.radioMotionDirection.Name = "radioMotionDirection";
            this.radioMotionDirection.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioMotionDirection.Properties.Appearance.Options.UseBackColor = true;
            this.radioMotionDirection.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioMotionDirection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "正向"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "反向"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "随机")});
            this.radioMotionDirection.Size = new System.Drawing.Size(239, 24);
            this.radioMotionDirection.TabIndex = 10;
            // 
            // lblMotionClosed
            // 
            this.lblMotionClosed.Location = new System.Drawing.Point(12, 126);
            this.lblMotionClosed.Name = "lblMotionClosed";
            this.lblMotionClosed.Size = new System.Drawing.Size(52, 14);
            this.lblMotionClosed.TabIndex = 11;
            this.lblMotionClosed.Text = "运动闭合:";
            // 
            // radioMotionClosed
            // 
            this.radioMotionClosed.Location = new System.Drawing.Point(78, 122);
            this.radioMotionClosed.Name = "radioMotionClosed";
            this.radioMotionClosed.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radioMotionClosed.Properties.Appearance.Options.UseBackColor = true;
            this.radioMotionClosed.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioMotionClosed.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "开启"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "关闭"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "随机")});
            this.radioMotionClosed.Size = new System.Drawing.Size(239, 24);
            this.radioMotionClosed.TabIndex = 12;
            // 
            // lblOverwrite
            // 
            this.lblOverwrite.Location = new System.Drawing.Point(12, 182);
            this.lblOverwrite.Name = "lblOverwrite";
            this.lblOverwrite.Size = new System.Drawing.Size(52, 14);
            this.lblOverwrite.TabIndex = 13;
            this.lblOverwrite.Text = "是否覆盖:";
            // 
            // chkOverwriteStatus
            // 
            this.chkOverwriteStatus.Location = new System.Drawing.Point(78, 180);
            this.chkOverwriteStatus.Name = "chkOverwriteStatus";
            this.chkOverwriteStatus.Properties.Caption = "覆盖要素既有运动状态";
            this.chkOverwriteStatus.Size = new System.Drawing.Size(200, 20);
            this.chkOverwriteStatus.TabIndex = 14;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(154, 214);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(244, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // spininterv
            // 
            this.spininterv.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spininterv.Location = new System.Drawing.Point(190, 12);
            this.spininterv.Name = "spininterv";
            this.spininterv.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spininterv.Properties.IsFloatValue = false;
            this.spininterv.Properties.MaskSettings.Set("mask", "d");
            this.spininterv.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spininterv.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spininterv.Size = new System.Drawing.Size(92, 20);
            this.spininterv.TabIndex = 17;
            // 
            // labelmetre
            // 
            this.labelmetre.Location = new System.Drawing.Point(290, 16);
            this.labelmetre.Name = "labelmetre";
            this.labelmetre.Size = new System.Drawing.Size(12, 14);
            this.labelmetre.TabIndex = 18;
            this.labelmetre.Text = "米";
            // 
            // trackBarpercent
            // 
            this.trackBarpercent.EditValue = null;
            this.trackBarpercent.Location = new System.Drawing.Point(186, 12);
            this.trackBarpercent.Name = "trackBarpercent";
            this.trackBarpercent.Properties.AutoSizeMode = DevExpress.XtraEditors.Repository.TrackBarAutoSizeMode.Horizontal;
            this.trackBarpercent.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarpercent.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarpercent.Properties.Maximum = 100;
            this.trackBarpercent.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarpercent.Size = new System.Drawing.Size(101, 20);
            this.trackBarpercent.TabIndex = 19;
            this.trackBarpercent.EditValueChanged += new System.EventHandler(this.trackBarpercent_EditValueChanged);
            // 
            // radhirefrence
            // 
            this.radhirefrence.Location = new System.Drawing.Point(78, 152);
            this.radhirefrence.Name = "radhirefrence";
            this.radhirefrence.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.radhirefrence.Properties.Appearance.Options.UseBackColor = true;
            this.radhirefrence.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radhirefrence.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "海拔高度"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "依附模型")});
            this.radhirefrence.Size = new System.Drawing.Size(239, 24);
            this.radhirefrence.TabIndex = 21;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 156);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "高度模式:";
            // 
            // FrmBatchAlongLineMotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(338, 247);
            this.Controls.Add(this.radhirefrence);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.trackBarpercent);
            this.Controls.Add(this.labelmetre);
            this.Controls.Add(this.spininterv);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkOverwriteStatus);
            this.Controls.Add(this.lblOverwrite);
            this.Controls.Add(this.radioMotionClosed);
            this.Controls.Add(this.lblMotionClosed);
            this.Controls.Add(this.radioMotionDirection);
            this.Controls.Add(this.lblMotionDirection);
            this.Controls.Add(this.radioMotionCount);
            this.Controls.Add(this.lblMotionCount);
            this.Controls.Add(this.lblKmH);
            this.Controls.Add(this.spinSpeedMax);
            this.Controls.Add(this.lblTildeSpeed);
            this.Controls.Add(this.spinSpeedMin);
            this.Controls.Add(this.lblMotionSpeed);
            this.Controls.Add(this.cmbMotionStart);
            this.Controls.Add(this.lblMotionStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmBatchAlongLineMotion";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "批量沿线运动";
            ((System.ComponentModel.ISupportInitialize)(this.cmbMotionStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSpeedMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMotionCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMotionDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioMotionClosed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOverwriteStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spininterv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarpercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarpercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radhirefrence.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
