namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmContourPreview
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
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAreaRange = new DevExpress.XtraEditors.LabelControl();
            this.lblContourRange = new DevExpress.XtraEditors.LabelControl();
            this.txtInterval = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.txtPointDensity = new DevExpress.XtraEditors.TextEdit();
            this.txtContourInterval = new DevExpress.XtraEditors.TextEdit();
            this.txtPointCount = new DevExpress.XtraEditors.TextEdit();
            this.txtContourLayer = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPointDensity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContourInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPointCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContourLayer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 14);
            this.label1.TabIndex = 0;
            // 
            // lblAreaRange
            // 
            this.lblAreaRange.Location = new System.Drawing.Point(11, 9);
            this.lblAreaRange.Name = "lblAreaRange";
            this.lblAreaRange.Size = new System.Drawing.Size(31, 14);
            this.lblAreaRange.TabIndex = 1;
            this.lblAreaRange.Text = "label2";
            // 
            // lblContourRange
            // 
            this.lblContourRange.Location = new System.Drawing.Point(11, 31);
            this.lblContourRange.Name = "lblContourRange";
            this.lblContourRange.Size = new System.Drawing.Size(31, 14);
            this.lblContourRange.TabIndex = 3;
            this.lblContourRange.Text = "label4";
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(8, 57);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(48, 14);
            this.txtInterval.TabIndex = 4;
            this.txtInterval.Text = "取点密度";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(150, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(12, 14);
            this.label6.TabIndex = 5;
            this.label6.Text = "米";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(220, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 14);
            this.label7.TabIndex = 6;
            this.label7.Text = "取点个数";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 7;
            this.label8.Text = "等高线间距";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(150, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(12, 14);
            this.label9.TabIndex = 8;
            this.label9.Text = "米";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(220, 83);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 14);
            this.label10.TabIndex = 9;
            this.label10.Text = "等高线层数";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 146);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(346, 70);
            this.label11.TabIndex = 10;
            this.label11.Text = "等高线预览是根据内存中加载的地形数据进行采样动态生成的，\r\n\r\n场景浏览视角发生改变时，再次点击“预览”按钮即可刷新等高线。\r\n\r\n如果需要精准的等高线数据，请使用“等高线生成”功能。";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(8, 106);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(350, 28);
            this.btnPreview.TabIndex = 11;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // txtPointDensity
            // 
            this.txtPointDensity.Location = new System.Drawing.Point(75, 54);
            this.txtPointDensity.Name = "txtPointDensity";
            this.txtPointDensity.Size = new System.Drawing.Size(70, 20);
            this.txtPointDensity.TabIndex = 12;
            // 
            // txtContourInterval
            // 
            this.txtContourInterval.Location = new System.Drawing.Point(75, 80);
            this.txtContourInterval.Name = "txtContourInterval";
            this.txtContourInterval.Size = new System.Drawing.Size(70, 20);
            this.txtContourInterval.TabIndex = 13;
            // 
            // txtPointCount
            // 
            this.txtPointCount.Enabled = false;
            this.txtPointCount.Location = new System.Drawing.Point(286, 54);
            this.txtPointCount.Name = "txtPointCount";
            this.txtPointCount.Size = new System.Drawing.Size(70, 20);
            this.txtPointCount.TabIndex = 14;
            // 
            // txtContourLayer
            // 
            this.txtContourLayer.Enabled = false;
            this.txtContourLayer.Location = new System.Drawing.Point(286, 80);
            this.txtContourLayer.Name = "txtContourLayer";
            this.txtContourLayer.Size = new System.Drawing.Size(70, 20);
            this.txtContourLayer.TabIndex = 15;
            // 
            // FrmContourPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 231);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtContourLayer);
            this.Controls.Add(this.txtPointCount);
            this.Controls.Add(this.txtContourInterval);
            this.Controls.Add(this.txtPointDensity);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.lblContourRange);
            this.Controls.Add(this.lblAreaRange);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmContourPreview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "等高线预览";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmContourPreview_FormClosed);
            this.Load += new System.EventHandler(this.FrmContourPreview_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPointDensity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContourInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPointCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContourLayer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl lblAreaRange;
        private DevExpress.XtraEditors.LabelControl lblContourRange;
        private DevExpress.XtraEditors.LabelControl txtInterval;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.TextEdit txtPointDensity;
        private DevExpress.XtraEditors.TextEdit txtContourInterval;
        private DevExpress.XtraEditors.TextEdit txtPointCount;
        private DevExpress.XtraEditors.TextEdit txtContourLayer;
    }
}
