namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmExtractAltitude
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new DevExpress.XtraEditors.LabelControl();
            label2 = new DevExpress.XtraEditors.LabelControl();
            txtInterval = new DevExpress.XtraEditors.TextEdit();
            label3 = new DevExpress.XtraEditors.LabelControl();
            txtCount = new DevExpress.XtraEditors.TextEdit();
            btnExtract = new DevExpress.XtraEditors.SimpleButton();
            btnExport = new DevExpress.XtraEditors.SimpleButton();
            lblAreaRange = new DevExpress.XtraEditors.LabelControl();
            label4 = new DevExpress.XtraEditors.LabelControl();
            label5 = new DevExpress.XtraEditors.LabelControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(txtInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(11, 18);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 14);
            label1.TabIndex = 0;
            label1.Text = "所选区域的范围:";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(13, 51);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(48, 14);
            label2.TabIndex = 1;
            label2.Text = "采样间距";
            // 
            // txtInterval
            // 
            txtInterval.Location = new System.Drawing.Point(82, 48);
            txtInterval.Margin = new System.Windows.Forms.Padding(4);
            txtInterval.Name = "txtInterval";
            txtInterval.Size = new System.Drawing.Size(108, 20);
            txtInterval.TabIndex = 2;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(223, 51);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(48, 14);
            label3.TabIndex = 3;
            label3.Text = "采样点数";
            // 
            // txtCount
            // 
            txtCount.Enabled = false;
            txtCount.Location = new System.Drawing.Point(291, 48);
            txtCount.Margin = new System.Windows.Forms.Padding(4);
            txtCount.Name = "txtCount";
            txtCount.Size = new System.Drawing.Size(105, 20);
            txtCount.TabIndex = 4;
            // 
            // btnExtract
            // 
            btnExtract.Location = new System.Drawing.Point(426, 47);
            btnExtract.Margin = new System.Windows.Forms.Padding(4);
            btnExtract.Name = "btnExtract";
            btnExtract.Size = new System.Drawing.Size(64, 22);
            btnExtract.TabIndex = 5;
            btnExtract.Text = "提取";
            btnExtract.Click += btnExtract_Click;
            // 
            // btnExport
            // 
            btnExport.Location = new System.Drawing.Point(426, 415);
            btnExport.Margin = new System.Windows.Forms.Padding(4);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(64, 27);
            btnExport.TabIndex = 7;
            btnExport.Text = "导出";
            btnExport.Click += btnExport_Click;
            // 
            // lblAreaRange
            // 
            lblAreaRange.Location = new System.Drawing.Point(143, 18);
            lblAreaRange.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblAreaRange.Name = "lblAreaRange";
            lblAreaRange.Size = new System.Drawing.Size(24, 14);
            lblAreaRange.TabIndex = 8;
            lblAreaRange.Text = "长宽";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(192, 51);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(12, 14);
            label4.TabIndex = 9;
            label4.Text = "米";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(400, 51);
            label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(12, 14);
            label5.TabIndex = 10;
            label5.Text = "个";
            // 
            // gridControl1
            // 
            gridControl1.Location = new System.Drawing.Point(13, 79);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(477, 327);
            gridControl1.TabIndex = 11;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // FrmExtractAltitude
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(505, 452);
            Controls.Add(gridControl1);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(lblAreaRange);
            Controls.Add(btnExport);
            Controls.Add(btnExtract);
            Controls.Add(txtCount);
            Controls.Add(label3);
            Controls.Add(txtInterval);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            Name = "FrmExtractAltitude";
            ShowIcon = false;
            Text = "提取高程";
            TopMost = true;
            FormClosing += FrmExtractAltitude_FormClosing;
            Load += FrmExtractAltitude_Load;
            ((System.ComponentModel.ISupportInitialize)(txtInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtInterval;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit txtCount;
        private DevExpress.XtraEditors.SimpleButton btnExtract;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.LabelControl lblAreaRange;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
