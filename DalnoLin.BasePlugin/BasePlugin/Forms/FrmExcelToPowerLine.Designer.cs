namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmExcelToPowerLine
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

        private void InitializeComponent()
        {
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.txtExcelPath = new DevExpress.XtraEditors.TextEdit();
            this.btnExcelPath = new DevExpress.XtraEditors.SimpleButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtTemplate = new DevExpress.XtraEditors.TextEdit();
            this.btnTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.groupPower = new DevExpress.XtraEditors.GroupControl();
            this.cobRotateType = new System.Windows.Forms.ComboBox();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.btnYes = new DevExpress.XtraEditors.SimpleButton();
            this.btnNo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtExcelPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPower)).BeginInit();
            this.groupPower.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Excel文件地址：";
            // 
            // txtExcelPath
            // 
            this.txtExcelPath.Location = new System.Drawing.Point(132, 14);
            this.txtExcelPath.Name = "txtExcelPath";
            this.txtExcelPath.Properties.ReadOnly = true;
            this.txtExcelPath.Size = new System.Drawing.Size(491, 20);
            this.txtExcelPath.TabIndex = 1;
            this.txtExcelPath.EditValueChanged += new System.EventHandler(this.txtExcelPath_EditValueChanged);
            // 
            // btnExcelPath
            // 
            this.btnExcelPath.Location = new System.Drawing.Point(630, 10);
            this.btnExcelPath.Name = "btnExcelPath";
            this.btnExcelPath.Size = new System.Drawing.Size(58, 26);
            this.btnExcelPath.TabIndex = 2;
            this.btnExcelPath.Text = "...";
            this.btnExcelPath.Click += new System.EventHandler(this.btnExcelPath_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(16, 84);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(672, 260);
            this.dataGridView1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "杆塔模板地址：";
            // 
            // txtTemplate
            // 
            this.txtTemplate.EditValue = "";
            this.txtTemplate.Location = new System.Drawing.Point(132, 49);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Properties.ReadOnly = true;
            this.txtTemplate.Size = new System.Drawing.Size(491, 20);
            this.txtTemplate.TabIndex = 1;
            // 
            // btnTemplate
            // 
            this.btnTemplate.Location = new System.Drawing.Point(630, 45);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(58, 26);
            this.btnTemplate.TabIndex = 2;
            this.btnTemplate.Text = "...";
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // groupPower
            // 
            this.groupPower.Controls.Add(this.cobRotateType);
            this.groupPower.Controls.Add(this.label3);
            this.groupPower.Location = new System.Drawing.Point(16, 351);
            this.groupPower.Name = "groupPower";
            this.groupPower.Size = new System.Drawing.Size(348, 92);
            this.groupPower.TabIndex = 4;
            this.groupPower.Text = "电力线设置";
            // 
            // cobRotateType
            // 
            this.cobRotateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobRotateType.FormattingEnabled = true;
            this.cobRotateType.Items.AddRange(new object[] {
            "根据Excel中旋转角的值赋予旋转角",
            "根据电力线走向自动计算旋转角"});
            this.cobRotateType.Location = new System.Drawing.Point(9, 56);
            this.cobRotateType.Name = "cobRotateType";
            this.cobRotateType.Size = new System.Drawing.Size(332, 22);
            this.cobRotateType.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "选择节点旋转类型：";
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(415, 360);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(234, 34);
            this.btnYes.TabIndex = 5;
            this.btnYes.Text = "生成";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(415, 402);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(234, 34);
            this.btnNo.TabIndex = 5;
            this.btnNo.Text = "取消";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // FrmExcelToPowerLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 449);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.groupPower);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnTemplate);
            this.Controls.Add(this.btnExcelPath);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.txtExcelPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExcelToPowerLine";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Excel导入电力线";
            this.Load += new System.EventHandler(this.FrmExcelToPowerLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtExcelPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPower)).EndInit();
            this.groupPower.ResumeLayout(false);
            this.groupPower.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit txtExcelPath;
        private DevExpress.XtraEditors.SimpleButton btnExcelPath;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtTemplate;
        private DevExpress.XtraEditors.SimpleButton btnTemplate;
        private DevExpress.XtraEditors.GroupControl groupPower;
        private System.Windows.Forms.ComboBox cobRotateType;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.SimpleButton btnYes;
        private DevExpress.XtraEditors.SimpleButton btnNo;
    }
}
