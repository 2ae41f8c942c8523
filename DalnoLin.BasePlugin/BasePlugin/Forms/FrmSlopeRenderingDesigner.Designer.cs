namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmSlopeRenderingDesigner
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
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.gridColorView = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gbxColorSetting = new DevExpress.XtraEditors.GroupControl();
            this.nudColorAlpa = new DevExpress.XtraEditors.SpinEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.btnColorSelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtEndSlope = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtBeginSlope = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddSlopeRange = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridColorView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.gbxColorSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColorAlpa.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridColorView);
            this.panel1.Location = new System.Drawing.Point(9, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(367, 237);
            this.panel1.TabIndex = 0;
            // 
            // gridColorView
            // 
            this.gridColorView.Location = new System.Drawing.Point(2, 3);
            this.gridColorView.MainView = this.gridView1;
            this.gridColorView.Name = "gridColorView";
            this.gridColorView.Size = new System.Drawing.Size(362, 224);
            this.gridColorView.TabIndex = 0;
            this.gridColorView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridColorView;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gbxColorSetting
            // 
            this.gbxColorSetting.Controls.Add(this.nudColorAlpa);
            this.gbxColorSetting.Controls.Add(this.label3);
            this.gbxColorSetting.Controls.Add(this.btnColorSelect);
            this.gbxColorSetting.Controls.Add(this.btnOK);
            this.gbxColorSetting.Controls.Add(this.txtEndSlope);
            this.gbxColorSetting.Controls.Add(this.label2);
            this.gbxColorSetting.Controls.Add(this.txtBeginSlope);
            this.gbxColorSetting.Controls.Add(this.label1);
            this.gbxColorSetting.Location = new System.Drawing.Point(9, 289);
            this.gbxColorSetting.Name = "gbxColorSetting";
            this.gbxColorSetting.Size = new System.Drawing.Size(367, 89);
            this.gbxColorSetting.TabIndex = 1;
            this.gbxColorSetting.TabStop = false;
            this.gbxColorSetting.Text = "坡度颜色设置";
            this.gbxColorSetting.Visible = false;
            // 
            // nudColorAlpa
            // 
            this.nudColorAlpa.Location = new System.Drawing.Point(324, 28);
            this.nudColorAlpa.Name = "nudColorAlpa";
            this.nudColorAlpa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.nudColorAlpa.Properties.DisplayFormat.FormatString = "F10";
            this.nudColorAlpa.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudColorAlpa.Properties.EditFormat.FormatString = "F10";
            this.nudColorAlpa.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.nudColorAlpa.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudColorAlpa.Size = new System.Drawing.Size(40, 21);
            this.nudColorAlpa.TabIndex = 8;
            this.nudColorAlpa.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(254, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "颜色透明度：";
            // 
            // btnColorSelect
            // 
            this.btnColorSelect.BackColor = System.Drawing.Color.Black;
            this.btnColorSelect.ForeColor = System.Drawing.Color.Transparent;
            this.btnColorSelect.Location = new System.Drawing.Point(218, 28);
            this.btnColorSelect.Name = "btnColorSelect";
            this.btnColorSelect.Size = new System.Drawing.Size(30, 25);
            this.btnColorSelect.TabIndex = 6;
            this.btnColorSelect.Click += new System.EventHandler(this.ButtonColorChangeClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(99, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(183, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtEndSlope
            // 
            this.txtEndSlope.Location = new System.Drawing.Point(171, 31);
            this.txtEndSlope.Name = "txtEndSlope";
            this.txtEndSlope.Size = new System.Drawing.Size(40, 21);
            this.txtEndSlope.TabIndex = 3;
            this.txtEndSlope.TextChanged += new System.EventHandler(this.txtEndSlope_TextChanged);
            this.txtEndSlope.MouseLeave += new System.EventHandler(this.txtEndSlope_MouseLeave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(113, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "终止坡度：";
            // 
            // txtBeginSlope
            // 
            this.txtBeginSlope.Location = new System.Drawing.Point(63, 31);
            this.txtBeginSlope.Name = "txtBeginSlope";
            this.txtBeginSlope.Size = new System.Drawing.Size(40, 21);
            this.txtBeginSlope.TabIndex = 1;
            this.txtBeginSlope.TextChanged += new System.EventHandler(this.txtBeginSlope_TextChanged);
            this.txtBeginSlope.MouseLeave += new System.EventHandler(this.txtBeginSlope_MouseLeave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "起始坡度：";
            // 
            // btnAddSlopeRange
            // 
            this.btnAddSlopeRange.Location = new System.Drawing.Point(108, 260);
            this.btnAddSlopeRange.Name = "btnAddSlopeRange";
            this.btnAddSlopeRange.Size = new System.Drawing.Size(75, 23);
            this.btnAddSlopeRange.TabIndex = 2;
            this.btnAddSlopeRange.Text = "添加";
            this.btnAddSlopeRange.Click += new System.EventHandler(this.btnAddSlopeRange_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(216, 260);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 3;
            this.simpleButton2.Text = "删除";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // FrmSlopeRenderingDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 390);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.btnAddSlopeRange);
            this.Controls.Add(this.gbxColorSetting);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSlopeRenderingDesigner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "坡度渲染颜色设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSlopeRenderingDesigner_FormClosing);
            this.Load += new System.EventHandler(this.FrmSlopeRenderingDesigner_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridColorView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.gbxColorSetting.ResumeLayout(false);
            this.gbxColorSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColorAlpa.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.GroupControl gbxColorSetting;
        private DevExpress.XtraEditors.TextEdit txtEndSlope;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtBeginSlope;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnAddSlopeRange;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton btnColorSelect;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraGrid.GridControl gridColorView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.SpinEdit nudColorAlpa;
    }
}
