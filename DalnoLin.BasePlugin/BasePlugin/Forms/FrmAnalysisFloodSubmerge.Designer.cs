namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmAnalysisFloodSubmerge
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.separatorPanel1 = new DalnoLin.Controls.SeparatorPanel.SeparatorPanel();
            this.separatorPanel2 = new DalnoLin.Controls.SeparatorPanel.SeparatorPanel();
            this.labelPntMax = new DevExpress.XtraEditors.LabelControl();
            this.textBoxPntMax = new DevExpress.XtraEditors.TextEdit();
            this.labelPntMin = new DevExpress.XtraEditors.LabelControl();
            this.textBoxPntMin = new DevExpress.XtraEditors.TextEdit();
            this.labelTotalArea = new DevExpress.XtraEditors.LabelControl();
            this.textBoxTotalArea = new DevExpress.XtraEditors.TextEdit();
            this.labelFloodArea = new DevExpress.XtraEditors.LabelControl();
            this.textBoxFloodArea = new DevExpress.XtraEditors.TextEdit();
            this.txtCurrentHeight = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxFrequency = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDownAddPerTime = new DevExpress.XtraEditors.SpinEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.labelAddPerTime = new DevExpress.XtraEditors.LabelControl();
            this.checkBoxLoopPlay = new DevExpress.XtraEditors.CheckEdit();
            this.btnPlay = new DevExpress.XtraEditors.SimpleButton();
            this.btnReplay = new DevExpress.XtraEditors.SimpleButton();
            this.cklower = new DevExpress.XtraEditors.CheckEdit();
            this.ckheiger = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditHighest = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditLowest = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPntMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPntMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTotalArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFloodArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddPerTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxLoopPlay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cklower.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckheiger.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHighest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLowest.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // separatorPanel1
            // 
            this.separatorPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorPanel1.GroupText = "分析设置";
            this.separatorPanel1.Location = new System.Drawing.Point(0, 0);
            this.separatorPanel1.Name = "separatorPanel1";
            this.separatorPanel1.Size = new System.Drawing.Size(330, 83);
            this.separatorPanel1.TabIndex = 0;
            // 
            // separatorPanel2
            // 
            this.separatorPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.separatorPanel2.GroupText = "淹没信息";
            this.separatorPanel2.Location = new System.Drawing.Point(0, 83);
            this.separatorPanel2.Name = "separatorPanel2";
            this.separatorPanel2.Size = new System.Drawing.Size(330, 204);
            this.separatorPanel2.TabIndex = 1;
            // 
            // labelPntMax
            // 
            this.labelPntMax.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelPntMax.Appearance.Options.UseBackColor = true;
            this.labelPntMax.Location = new System.Drawing.Point(30, 156);
            this.labelPntMax.Name = "labelPntMax";
            this.labelPntMax.Size = new System.Drawing.Size(48, 14);
            this.labelPntMax.TabIndex = 6;
            this.labelPntMax.Text = "最高点：";
            // 
            // textBoxPntMax
            // 
            this.textBoxPntMax.Location = new System.Drawing.Point(77, 152);
            this.textBoxPntMax.Name = "textBoxPntMax";
            this.textBoxPntMax.Properties.ReadOnly = true;
            this.textBoxPntMax.Size = new System.Drawing.Size(232, 20);
            this.textBoxPntMax.TabIndex = 7;
            // 
            // labelPntMin
            // 
            this.labelPntMin.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelPntMin.Appearance.Options.UseBackColor = true;
            this.labelPntMin.Location = new System.Drawing.Point(30, 188);
            this.labelPntMin.Name = "labelPntMin";
            this.labelPntMin.Size = new System.Drawing.Size(48, 14);
            this.labelPntMin.TabIndex = 8;
            this.labelPntMin.Text = "最低点：";
            // 
            // textBoxPntMin
            // 
            this.textBoxPntMin.Location = new System.Drawing.Point(77, 185);
            this.textBoxPntMin.Name = "textBoxPntMin";
            this.textBoxPntMin.Properties.ReadOnly = true;
            this.textBoxPntMin.Size = new System.Drawing.Size(232, 20);
            this.textBoxPntMin.TabIndex = 9;
            // 
            // labelTotalArea
            // 
            this.labelTotalArea.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalArea.Appearance.Options.UseBackColor = true;
            this.labelTotalArea.Location = new System.Drawing.Point(18, 220);
            this.labelTotalArea.Name = "labelTotalArea";
            this.labelTotalArea.Size = new System.Drawing.Size(60, 14);
            this.labelTotalArea.TabIndex = 10;
            this.labelTotalArea.Text = "区域面积：";
            // 
            // textBoxTotalArea
            // 
            this.textBoxTotalArea.Location = new System.Drawing.Point(76, 217);
            this.textBoxTotalArea.Name = "textBoxTotalArea";
            this.textBoxTotalArea.Properties.ReadOnly = true;
            this.textBoxTotalArea.Size = new System.Drawing.Size(233, 20);
            this.textBoxTotalArea.TabIndex = 11;
            // 
            // labelFloodArea
            // 
            this.labelFloodArea.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelFloodArea.Appearance.Options.UseBackColor = true;
            this.labelFloodArea.Location = new System.Drawing.Point(18, 250);
            this.labelFloodArea.Name = "labelFloodArea";
            this.labelFloodArea.Size = new System.Drawing.Size(60, 14);
            this.labelFloodArea.TabIndex = 12;
            this.labelFloodArea.Text = "淹没面积：";
            // 
            // textBoxFloodArea
            // 
            this.textBoxFloodArea.Location = new System.Drawing.Point(77, 247);
            this.textBoxFloodArea.Name = "textBoxFloodArea";
            this.textBoxFloodArea.Properties.ReadOnly = true;
            this.textBoxFloodArea.Size = new System.Drawing.Size(232, 20);
            this.textBoxFloodArea.TabIndex = 13;
            // 
            // txtCurrentHeight
            // 
            this.txtCurrentHeight.Location = new System.Drawing.Point(77, 121);
            this.txtCurrentHeight.Name = "txtCurrentHeight";
            this.txtCurrentHeight.Properties.ReadOnly = true;
            this.txtCurrentHeight.Size = new System.Drawing.Size(232, 20);
            this.txtCurrentHeight.TabIndex = 15;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Location = new System.Drawing.Point(19, 125);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "当前高度：";
            // 
            // label3
            // 
            this.label3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label3.Appearance.Options.UseBackColor = true;
            this.label3.Location = new System.Drawing.Point(15, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 21;
            this.label3.Text = "播放频次：";
            // 
            // textBoxFrequency
            // 
            this.textBoxFrequency.EditValue = "20";
            this.textBoxFrequency.Location = new System.Drawing.Point(71, 23);
            this.textBoxFrequency.Name = "textBoxFrequency";
            this.textBoxFrequency.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textBoxFrequency.Properties.Appearance.Options.UseBackColor = true;
            this.textBoxFrequency.Properties.Appearance.Options.UseTextOptions = true;
            this.textBoxFrequency.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textBoxFrequency.Size = new System.Drawing.Size(36, 20);
            this.textBoxFrequency.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label4.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.Appearance.Options.UseBackColor = true;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Location = new System.Drawing.Point(110, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "次/秒";
            // 
            // numericUpDownAddPerTime
            // 
            this.numericUpDownAddPerTime.EditValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownAddPerTime.Location = new System.Drawing.Point(231, 23);
            this.numericUpDownAddPerTime.Name = "numericUpDownAddPerTime";
            this.numericUpDownAddPerTime.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.numericUpDownAddPerTime.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.numericUpDownAddPerTime.Properties.Appearance.Options.UseBackColor = true;
            this.numericUpDownAddPerTime.Properties.Appearance.Options.UseForeColor = true;
            this.numericUpDownAddPerTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownAddPerTime.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownAddPerTime.Size = new System.Drawing.Size(63, 20);
            this.numericUpDownAddPerTime.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label1.Appearance.Options.UseBackColor = true;
            this.label1.Location = new System.Drawing.Point(297, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 14);
            this.label1.TabIndex = 24;
            this.label1.Text = "米";
            // 
            // labelAddPerTime
            // 
            this.labelAddPerTime.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelAddPerTime.Appearance.Options.UseBackColor = true;
            this.labelAddPerTime.Location = new System.Drawing.Point(176, 26);
            this.labelAddPerTime.Name = "labelAddPerTime";
            this.labelAddPerTime.Size = new System.Drawing.Size(60, 14);
            this.labelAddPerTime.TabIndex = 23;
            this.labelAddPerTime.Text = "每次升高：";
            // 
            // checkBoxLoopPlay
            // 
            this.checkBoxLoopPlay.Location = new System.Drawing.Point(12, 54);
            this.checkBoxLoopPlay.Name = "checkBoxLoopPlay";
            this.checkBoxLoopPlay.Properties.Caption = "循环播放";
            this.checkBoxLoopPlay.Size = new System.Drawing.Size(84, 20);
            this.checkBoxLoopPlay.TabIndex = 26;
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(154, 53);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(75, 23);
            this.btnPlay.TabIndex = 27;
            this.btnPlay.Text = "淹没模拟";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnReplay
            // 
            this.btnReplay.Location = new System.Drawing.Point(235, 53);
            this.btnReplay.Name = "btnReplay";
            this.btnReplay.Size = new System.Drawing.Size(75, 23);
            this.btnReplay.TabIndex = 28;
            this.btnReplay.Text = "重新模拟";
            this.btnReplay.Click += new System.EventHandler(this.btnReplay_Click);
            // 
            // cklower
            // 
            this.cklower.Location = new System.Drawing.Point(12, 46);
            this.cklower.Name = "cklower";
            this.cklower.Properties.Caption = "最低点：";
            this.cklower.Size = new System.Drawing.Size(64, 20);
            this.cklower.TabIndex = 29;
            this.cklower.Visible = false;
            this.cklower.CheckedChanged += new System.EventHandler(this.cklower_CheckedChanged);
            // 
            // ckheiger
            // 
            this.ckheiger.Location = new System.Drawing.Point(167, 48);
            this.ckheiger.Name = "ckheiger";
            this.ckheiger.Properties.Caption = "最高点：";
            this.ckheiger.Size = new System.Drawing.Size(62, 20);
            this.ckheiger.TabIndex = 30;
            this.ckheiger.Visible = false;
            this.ckheiger.CheckedChanged += new System.EventHandler(this.ckheiger_CheckedChanged);
            // 
            // spinEditHighest
            // 
            this.spinEditHighest.EditValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinEditHighest.Location = new System.Drawing.Point(232, 49);
            this.spinEditHighest.Name = "spinEditHighest";
            this.spinEditHighest.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.spinEditHighest.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.spinEditHighest.Properties.Appearance.Options.UseBackColor = true;
            this.spinEditHighest.Properties.Appearance.Options.UseForeColor = true;
            this.spinEditHighest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditHighest.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinEditHighest.Size = new System.Drawing.Size(63, 20);
            this.spinEditHighest.TabIndex = 32;
            this.spinEditHighest.Visible = false;
            this.spinEditHighest.EditValueChanged += new System.EventHandler(this.spinEditHighest_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl2.Appearance.Options.UseBackColor = true;
            this.labelControl2.Location = new System.Drawing.Point(298, 52);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 31;
            this.labelControl2.Text = "米";
            this.labelControl2.Visible = false;
            // 
            // spinEditLowest
            // 
            this.spinEditLowest.EditValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinEditLowest.Location = new System.Drawing.Point(77, 45);
            this.spinEditLowest.Name = "spinEditLowest";
            this.spinEditLowest.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.spinEditLowest.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.spinEditLowest.Properties.Appearance.Options.UseBackColor = true;
            this.spinEditLowest.Properties.Appearance.Options.UseForeColor = true;
            this.spinEditLowest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditLowest.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinEditLowest.Size = new System.Drawing.Size(63, 20);
            this.spinEditLowest.TabIndex = 34;
            this.spinEditLowest.Visible = false;
            this.spinEditLowest.EditValueChanged += new System.EventHandler(this.spinEditLowest_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl3.Appearance.Options.UseBackColor = true;
            this.labelControl3.Location = new System.Drawing.Point(143, 48);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 33;
            this.labelControl3.Text = "米";
            this.labelControl3.Visible = false;
            // 
            // FrmAnalysisFloodSubmerge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(330, 287);
            this.Controls.Add(this.spinEditLowest);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinEditHighest);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.ckheiger);
            this.Controls.Add(this.cklower);
            this.Controls.Add(this.btnReplay);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.checkBoxLoopPlay);
            this.Controls.Add(this.numericUpDownAddPerTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelAddPerTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxFrequency);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCurrentHeight);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textBoxFloodArea);
            this.Controls.Add(this.labelFloodArea);
            this.Controls.Add(this.textBoxTotalArea);
            this.Controls.Add(this.labelTotalArea);
            this.Controls.Add(this.textBoxPntMin);
            this.Controls.Add(this.labelPntMin);
            this.Controls.Add(this.textBoxPntMax);
            this.Controls.Add(this.labelPntMax);
            this.Controls.Add(this.separatorPanel2);
            this.Controls.Add(this.separatorPanel1);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmAnalysisFloodSubmerge";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "淹没模拟";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAnalysisFloodSubmerge_FormClosed);
            this.Load += new System.EventHandler(this.FrmAnalysisFloodSubmerge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPntMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxPntMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTotalArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFloodArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAddPerTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxLoopPlay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cklower.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckheiger.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHighest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditLowest.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DalnoLin.Controls.SeparatorPanel.SeparatorPanel separatorPanel1;
        private DalnoLin.Controls.SeparatorPanel.SeparatorPanel separatorPanel2;
        private DevExpress.XtraEditors.LabelControl labelPntMax;
        private DevExpress.XtraEditors.TextEdit textBoxPntMax;
        private DevExpress.XtraEditors.LabelControl labelPntMin;
        private DevExpress.XtraEditors.TextEdit textBoxPntMin;
        private DevExpress.XtraEditors.LabelControl labelTotalArea;
        private DevExpress.XtraEditors.TextEdit textBoxTotalArea;
        private DevExpress.XtraEditors.LabelControl labelFloodArea;
        private DevExpress.XtraEditors.TextEdit textBoxFloodArea;
        private DevExpress.XtraEditors.TextEdit txtCurrentHeight;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit textBoxFrequency;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SpinEdit numericUpDownAddPerTime;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl labelAddPerTime;
        private DevExpress.XtraEditors.CheckEdit checkBoxLoopPlay;
        private DevExpress.XtraEditors.SimpleButton btnPlay;
        private DevExpress.XtraEditors.SimpleButton btnReplay;
        private DevExpress.XtraEditors.CheckEdit cklower;
        private DevExpress.XtraEditors.CheckEdit ckheiger;
        private DevExpress.XtraEditors.SpinEdit spinEditHighest;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditLowest;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
