namespace DalnoLin.BasePlugin.Forms
{
    partial class FormContourLinesSetting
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

        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkExtraContourVisible = new DevExpress.XtraEditors.CheckEdit();
            this.chkHalfIntervalContourVisible = new DevExpress.XtraEditors.CheckEdit();
            this.chkStandardContourVisible = new DevExpress.XtraEditors.CheckEdit();
            this.chkIndexContourVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtExtraContourWidth = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.btnExtraContourColor = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtHalfIntervalContourWidth = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.btnHalfIntervalContourColor = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtStandardContourWidth = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.btnStandardContourColor = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtIndexContourWidth = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnIndexContourColor = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lookupInterval = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtraContourVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHalfIntervalContourVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStandardContourVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIndexContourVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtraContourWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHalfIntervalContourWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardContourWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndexContourWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupInterval.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.lookupInterval);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(10, 1);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(327, 63);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "线距设置";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(182, 37);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "米";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 37);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "等高距：";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.chkExtraContourVisible);
            this.groupControl2.Controls.Add(this.chkHalfIntervalContourVisible);
            this.groupControl2.Controls.Add(this.chkStandardContourVisible);
            this.groupControl2.Controls.Add(this.chkIndexContourVisible);
            this.groupControl2.Controls.Add(this.labelControl15);
            this.groupControl2.Controls.Add(this.txtExtraContourWidth);
            this.groupControl2.Controls.Add(this.labelControl16);
            this.groupControl2.Controls.Add(this.btnExtraContourColor);
            this.groupControl2.Controls.Add(this.labelControl12);
            this.groupControl2.Controls.Add(this.txtHalfIntervalContourWidth);
            this.groupControl2.Controls.Add(this.labelControl13);
            this.groupControl2.Controls.Add(this.btnHalfIntervalContourColor);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.txtStandardContourWidth);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.btnStandardContourColor);
            this.groupControl2.Controls.Add(this.labelControl6);
            this.groupControl2.Controls.Add(this.txtIndexContourWidth);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.btnIndexContourColor);
            this.groupControl2.Controls.Add(this.simpleButton1);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(10, 70);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(327, 240);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "颜色设置";
            // 
            // chkExtraContourVisible
            // 
            this.chkExtraContourVisible.Location = new System.Drawing.Point(3, 205);
            this.chkExtraContourVisible.Name = "chkExtraContourVisible";
            this.chkExtraContourVisible.Properties.Caption = "助曲线颜色：";
            this.chkExtraContourVisible.Size = new System.Drawing.Size(89, 20);
            this.chkExtraContourVisible.TabIndex = 29;
            // 
            // chkHalfIntervalContourVisible
            // 
            this.chkHalfIntervalContourVisible.Location = new System.Drawing.Point(3, 161);
            this.chkHalfIntervalContourVisible.Name = "chkHalfIntervalContourVisible";
            this.chkHalfIntervalContourVisible.Properties.Caption = "间曲线颜色：";
            this.chkHalfIntervalContourVisible.Size = new System.Drawing.Size(89, 20);
            this.chkHalfIntervalContourVisible.TabIndex = 28;
            // 
            // chkStandardContourVisible
            // 
            this.chkStandardContourVisible.Location = new System.Drawing.Point(3, 117);
            this.chkStandardContourVisible.Name = "chkStandardContourVisible";
            this.chkStandardContourVisible.Properties.Caption = "首曲线颜色：";
            this.chkStandardContourVisible.Size = new System.Drawing.Size(89, 20);
            this.chkStandardContourVisible.TabIndex = 27;
            // 
            // chkIndexContourVisible
            // 
            this.chkIndexContourVisible.Location = new System.Drawing.Point(3, 73);
            this.chkIndexContourVisible.Name = "chkIndexContourVisible";
            this.chkIndexContourVisible.Properties.Caption = "计曲线颜色：";
            this.chkIndexContourVisible.Size = new System.Drawing.Size(89, 20);
            this.chkIndexContourVisible.TabIndex = 26;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(280, 208);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(24, 14);
            this.labelControl15.TabIndex = 25;
            this.labelControl15.Text = "像素";
            // 
            // txtExtraContourWidth
            // 
            this.txtExtraContourWidth.EditValue = "1";
            this.txtExtraContourWidth.Location = new System.Drawing.Point(224, 205);
            this.txtExtraContourWidth.Name = "txtExtraContourWidth";
            this.txtExtraContourWidth.Size = new System.Drawing.Size(48, 20);
            this.txtExtraContourWidth.TabIndex = 24;
            this.txtExtraContourWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEdit_KeyDown);
            this.txtExtraContourWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextEdit_KeyPress);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(182, 208);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(36, 14);
            this.labelControl16.TabIndex = 23;
            this.labelControl16.Text = "线宽：";
            // 
            // btnExtraContourColor
            // 
            this.btnExtraContourColor.Location = new System.Drawing.Point(101, 204);
            this.btnExtraContourColor.Name = "btnExtraContourColor";
            this.btnExtraContourColor.Size = new System.Drawing.Size(69, 23);
            this.btnExtraContourColor.TabIndex = 22;
            this.btnExtraContourColor.Click += new System.EventHandler(this.ButtonSelectColorClick);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(280, 163);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(24, 14);
            this.labelControl12.TabIndex = 20;
            this.labelControl12.Text = "像素";
            // 
            // txtHalfIntervalContourWidth
            // 
            this.txtHalfIntervalContourWidth.EditValue = "1";
            this.txtHalfIntervalContourWidth.Location = new System.Drawing.Point(224, 160);
            this.txtHalfIntervalContourWidth.Name = "txtHalfIntervalContourWidth";
            this.txtHalfIntervalContourWidth.Size = new System.Drawing.Size(48, 20);
            this.txtHalfIntervalContourWidth.TabIndex = 19;
            this.txtHalfIntervalContourWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEdit_KeyDown);
            this.txtHalfIntervalContourWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextEdit_KeyPress);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(182, 163);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(36, 14);
            this.labelControl13.TabIndex = 18;
            this.labelControl13.Text = "线宽：";
            // 
            // btnHalfIntervalContourColor
            // 
            this.btnHalfIntervalContourColor.Location = new System.Drawing.Point(101, 159);
            this.btnHalfIntervalContourColor.Name = "btnHalfIntervalContourColor";
            this.btnHalfIntervalContourColor.Size = new System.Drawing.Size(69, 23);
            this.btnHalfIntervalContourColor.TabIndex = 17;
            this.btnHalfIntervalContourColor.Click += new System.EventHandler(this.ButtonSelectColorClick);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(280, 119);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(24, 14);
            this.labelControl9.TabIndex = 15;
            this.labelControl9.Text = "像素";
            // 
            // txtStandardContourWidth
            // 
            this.txtStandardContourWidth.EditValue = "1.8";
            this.txtStandardContourWidth.Location = new System.Drawing.Point(224, 116);
            this.txtStandardContourWidth.Name = "txtStandardContourWidth";
            this.txtStandardContourWidth.Size = new System.Drawing.Size(48, 20);
            this.txtStandardContourWidth.TabIndex = 14;
            this.txtStandardContourWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEdit_KeyDown);
            this.txtStandardContourWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextEdit_KeyPress);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(182, 119);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(36, 14);
            this.labelControl10.TabIndex = 13;
            this.labelControl10.Text = "线宽：";
            // 
            // btnStandardContourColor
            // 
            this.btnStandardContourColor.Appearance.BackColor = System.Drawing.Color.FromArgb(243, 210, 143);
            this.btnStandardContourColor.Appearance.Options.UseBackColor = true;
            this.btnStandardContourColor.Location = new System.Drawing.Point(101, 115);
            this.btnStandardContourColor.Name = "btnStandardContourColor";
            this.btnStandardContourColor.Size = new System.Drawing.Size(69, 23);
            this.btnStandardContourColor.TabIndex = 12;
            this.btnStandardContourColor.Click += new System.EventHandler(this.ButtonSelectColorClick);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(280, 75);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(24, 14);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "像素";
            // 
            // txtIndexContourWidth
            // 
            this.txtIndexContourWidth.EditValue = "2.5";
            this.txtIndexContourWidth.Location = new System.Drawing.Point(224, 72);
            this.txtIndexContourWidth.Name = "txtIndexContourWidth";
            this.txtIndexContourWidth.Size = new System.Drawing.Size(48, 20);
            this.txtIndexContourWidth.TabIndex = 9;
            this.txtIndexContourWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEdit_KeyDown);
            this.txtIndexContourWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextEdit_KeyPress);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(182, 75);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = "线宽：";
            // 
            // btnIndexContourColor
            // 
            this.btnIndexContourColor.Appearance.BackColor = System.Drawing.Color.FromArgb(176, 243, 143);
            this.btnIndexContourColor.Appearance.Options.UseBackColor = true;
            this.btnIndexContourColor.Location = new System.Drawing.Point(101, 71);
            this.btnIndexContourColor.Name = "btnIndexContourColor";
            this.btnIndexContourColor.Size = new System.Drawing.Size(69, 23);
            this.btnIndexContourColor.TabIndex = 7;
            this.btnIndexContourColor.Click += new System.EventHandler(this.ButtonSelectColorClick);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.BackColor = System.Drawing.Color.FromArgb(252, 222, 111);
            this.simpleButton1.Appearance.ForeColor = System.Drawing.Color.FromArgb(252, 222, 111);
            this.simpleButton1.Appearance.Options.UseBackColor = true;
            this.simpleButton1.Appearance.Options.UseForeColor = true;
            this.simpleButton1.Location = new System.Drawing.Point(101, 32);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(69, 23);
            this.simpleButton1.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(22, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "选中线颜色：";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(167, 320);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(262, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lookupInterval
            // 
            this.lookupInterval.Location = new System.Drawing.Point(101, 34);
            this.lookupInterval.Name = "lookupInterval";
            this.lookupInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupInterval.Properties.NullText = "";
            this.lookupInterval.Size = new System.Drawing.Size(69, 20);
            this.lookupInterval.TabIndex = 11;
            // 
            // FormContourLinesSetting
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 355);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FormContourLinesSetting";
            this.Text = "等高线设置";
            this.Load += new System.EventHandler(this.FormContourLinesSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExtraContourVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHalfIntervalContourVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStandardContourVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIndexContourVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtraContourWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHalfIntervalContourWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandardContourWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIndexContourWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupInterval.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkExtraContourVisible;
        private DevExpress.XtraEditors.CheckEdit chkHalfIntervalContourVisible;
        private DevExpress.XtraEditors.CheckEdit chkStandardContourVisible;
        private DevExpress.XtraEditors.CheckEdit chkIndexContourVisible;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtExtraContourWidth;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.SimpleButton btnExtraContourColor;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtHalfIntervalContourWidth;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.SimpleButton btnHalfIntervalContourColor;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtStandardContourWidth;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton btnStandardContourColor;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtIndexContourWidth;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SimpleButton btnIndexContourColor;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LookUpEdit lookupInterval;
    }
}
