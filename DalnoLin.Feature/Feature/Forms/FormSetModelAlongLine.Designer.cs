namespace DalnoLin.Feature.Forms
{
    partial class FormSetModelAlongLine
    {
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditModelRotateZ = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditModelRotateY = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditModelRotateX = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditModelScaleSize = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditModelInterval = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotateZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotateY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotateX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelScaleSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.spinEditModelRotateZ);
            this.groupControl1.Controls.Add(this.spinEditModelRotateY);
            this.groupControl1.Controls.Add(this.spinEditModelRotateX);
            this.groupControl1.Controls.Add(this.spinEditModelScaleSize);
            this.groupControl1.Controls.Add(this.spinEditModelInterval);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(16, 16);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(439, 104);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "沿线摆放设置";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(409, 71);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(12, 14);
            this.labelControl10.TabIndex = 31;
            this.labelControl10.Text = "度";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(291, 71);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 30;
            this.labelControl9.Text = "度";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(164, 71);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 29;
            this.labelControl8.Text = "度";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(192, 39);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 28;
            this.labelControl7.Text = "米";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(321, 71);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(7, 14);
            this.labelControl6.TabIndex = 27;
            this.labelControl6.Text = "Z";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(204, 71);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(8, 14);
            this.labelControl5.TabIndex = 26;
            this.labelControl5.Text = "Y";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(76, 71);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(7, 14);
            this.labelControl4.TabIndex = 25;
            this.labelControl4.Text = "X";
            // 
            // spinEditModelRotateZ
            // 
            this.spinEditModelRotateZ.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditModelRotateZ.Location = new System.Drawing.Point(333, 67);
            this.spinEditModelRotateZ.Name = "spinEditModelRotateZ";
            this.spinEditModelRotateZ.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditModelRotateZ.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditModelRotateZ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditModelRotateZ.Properties.MaskSettings.Set("mask", "n2");
            this.spinEditModelRotateZ.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
            this.spinEditModelRotateZ.Size = new System.Drawing.Size(72, 20);
            this.spinEditModelRotateZ.TabIndex = 24;
            this.spinEditModelRotateZ.EditValueChanged += new System.EventHandler(this.spinEditModelRotateZ_EditValueChanged);
            // 
            // spinEditModelRotateY
            // 
            this.spinEditModelRotateY.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditModelRotateY.Location = new System.Drawing.Point(215, 67);
            this.spinEditModelRotateY.Name = "spinEditModelRotateY";
            this.spinEditModelRotateY.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditModelRotateY.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditModelRotateY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditModelRotateY.Properties.MaskSettings.Set("mask", "n2");
            this.spinEditModelRotateY.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
            this.spinEditModelRotateY.Size = new System.Drawing.Size(72, 20);
            this.spinEditModelRotateY.TabIndex = 23;
            this.spinEditModelRotateY.EditValueChanged += new System.EventHandler(this.spinEditModelRotateY_EditValueChanged);
            // 
            // spinEditModelRotateX
            // 
            this.spinEditModelRotateX.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinEditModelRotateX.Location = new System.Drawing.Point(88, 67);
            this.spinEditModelRotateX.Name = "spinEditModelRotateX";
            this.spinEditModelRotateX.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditModelRotateX.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditModelRotateX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditModelRotateX.Properties.MaskSettings.Set("mask", "n2");
            this.spinEditModelRotateX.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
            this.spinEditModelRotateX.Size = new System.Drawing.Size(72, 20);
            this.spinEditModelRotateX.TabIndex = 22;
            this.spinEditModelRotateX.EditValueChanged += new System.EventHandler(this.spinEditModelRotateX_EditValueChanged);
            // 
            // spinEditModelScaleSize
            // 
            this.spinEditModelScaleSize.EditValue = new decimal(new int[] { 10, 0, 0, 65536 });
            this.spinEditModelScaleSize.Location = new System.Drawing.Point(301, 35);
            this.spinEditModelScaleSize.Name = "spinEditModelScaleSize";
            this.spinEditModelScaleSize.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditModelScaleSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditModelScaleSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditModelScaleSize.Properties.MaskSettings.Set("mask", "n2");
            this.spinEditModelScaleSize.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinEditModelScaleSize.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 131072 });
            this.spinEditModelScaleSize.Size = new System.Drawing.Size(112, 20);
            this.spinEditModelScaleSize.TabIndex = 21;
            this.spinEditModelScaleSize.EditValueChanged += new System.EventHandler(this.spinEditModelScaleSize_EditValueChanged);
            // 
            // spinEditModelInterval
            // 
            this.spinEditModelInterval.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.spinEditModelInterval.Location = new System.Drawing.Point(76, 35);
            this.spinEditModelInterval.Name = "spinEditModelInterval";
            this.spinEditModelInterval.Properties.Appearance.Options.UseTextOptions = true;
            this.spinEditModelInterval.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinEditModelInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditModelInterval.Properties.MaskSettings.Set("mask", "n2");
            this.spinEditModelInterval.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spinEditModelInterval.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 131072 });
            this.spinEditModelInterval.Size = new System.Drawing.Size(112, 20);
            this.spinEditModelInterval.TabIndex = 20;
            this.spinEditModelInterval.EditValueChanged += new System.EventHandler(this.spinEditModelInterval_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(241, 39);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "模型缩放：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(16, 71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "模型旋转：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 39);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "模型间距：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(399, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(335, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(56, 24);
            this.btnOk.TabIndex = 32;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(16, 140);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Properties.TextOrientation = DevExpress.Utils.Drawing.TextOrientation.Horizontal;
            this.progressBarControl1.Size = new System.Drawing.Size(303, 18);
            this.progressBarControl1.TabIndex = 31;
            this.progressBarControl1.Visible = false;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            this.progressBarControl1.VisibleChanged += new System.EventHandler(this.progressBarControl1_VisibleChanged);
            // 
            // FormSetModelAlongLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(469, 176);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl1);
            this.IconOptions.ShowIcon = false;
            this.Name = "FormSetModelAlongLine";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "沿线摆放";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetModelAlongLine_FormClosing);
            this.Shown += new System.EventHandler(this.FormSetModelAlongLine_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotateZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotateY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelRotateX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelScaleSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditModelInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
