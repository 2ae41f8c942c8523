namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmAnalysisDigFillWithModel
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
            this.components = new System.ComponentModel.Container();
            this.buttonAnalyse = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.textBoxDFVolume = new DevExpress.XtraEditors.TextEdit();
            this.textBoxDigVolume = new DevExpress.XtraEditors.TextEdit();
            this.textBoxFillVolume = new DevExpress.XtraEditors.TextEdit();
            this.labelDFVolume = new DevExpress.XtraEditors.LabelControl();
            this.labelDigVolume = new DevExpress.XtraEditors.LabelControl();
            this.labelFillVolume = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.btnExportSamplePoints = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelEx2 = new DevExpress.XtraEditors.PanelControl();
            this.radioButtonLow = new System.Windows.Forms.RadioButton();
            this.radioButtonMedium = new System.Windows.Forms.RadioButton();
            this.radioButtonHeight = new System.Windows.Forms.RadioButton();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.buttonBuilderModel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditPoint = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDeletePoint = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAddPoint = new DevExpress.XtraEditors.SimpleButton();
            this.dataGridViewPoints = new System.Windows.Forms.DataGridView();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.x = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.y = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.z = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDFVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDigVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFillVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelEx2)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAnalyse
            // 
            this.buttonAnalyse.Location = new System.Drawing.Point(352, 347);
            this.buttonAnalyse.Name = "buttonAnalyse";
            this.buttonAnalyse.Size = new System.Drawing.Size(61, 24);
            this.buttonAnalyse.TabIndex = 16;
            this.buttonAnalyse.Text = "分析";
            this.buttonAnalyse.Click += new System.EventHandler(this.buttonAnalyse_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(7, 347);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(337, 23);
            this.progressBar1.TabIndex = 32;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxDFVolume);
            this.groupBox1.Controls.Add(this.textBoxDigVolume);
            this.groupBox1.Controls.Add(this.textBoxFillVolume);
            this.groupBox1.Controls.Add(this.labelDFVolume);
            this.groupBox1.Controls.Add(this.labelDigVolume);
            this.groupBox1.Controls.Add(this.labelFillVolume);
            this.groupBox1.Location = new System.Drawing.Point(7, 373);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(405, 104);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.Text = "分析结果";
            // 
            // textBoxDFVolume
            // 
            this.textBoxDFVolume.Location = new System.Drawing.Point(131, 77);
            this.textBoxDFVolume.Name = "textBoxDFVolume";
            this.textBoxDFVolume.Properties.ReadOnly = true;
            this.textBoxDFVolume.Size = new System.Drawing.Size(255, 20);
            this.textBoxDFVolume.TabIndex = 32;
            // 
            // textBoxDigVolume
            // 
            this.textBoxDigVolume.Location = new System.Drawing.Point(131, 51);
            this.textBoxDigVolume.Name = "textBoxDigVolume";
            this.textBoxDigVolume.Properties.ReadOnly = true;
            this.textBoxDigVolume.Size = new System.Drawing.Size(255, 20);
            this.textBoxDigVolume.TabIndex = 31;
            // 
            // textBoxFillVolume
            // 
            this.textBoxFillVolume.Location = new System.Drawing.Point(131, 26);
            this.textBoxFillVolume.Name = "textBoxFillVolume";
            this.textBoxFillVolume.Properties.ReadOnly = true;
            this.textBoxFillVolume.Size = new System.Drawing.Size(255, 20);
            this.textBoxFillVolume.TabIndex = 30;
            // 
            // labelDFVolume
            // 
            this.labelDFVolume.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelDFVolume.Appearance.Options.UseBackColor = true;
            this.labelDFVolume.Location = new System.Drawing.Point(15, 80);
            this.labelDFVolume.Name = "labelDFVolume";
            this.labelDFVolume.Size = new System.Drawing.Size(72, 14);
            this.labelDFVolume.TabIndex = 29;
            this.labelDFVolume.Text = "挖填方总量：";
            // 
            // labelDigVolume
            // 
            this.labelDigVolume.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelDigVolume.Appearance.Options.UseBackColor = true;
            this.labelDigVolume.Location = new System.Drawing.Point(15, 55);
            this.labelDigVolume.Name = "labelDigVolume";
            this.labelDigVolume.Size = new System.Drawing.Size(48, 14);
            this.labelDigVolume.TabIndex = 28;
            this.labelDigVolume.Text = "挖方量：";
            // 
            // labelFillVolume
            // 
            this.labelFillVolume.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelFillVolume.Appearance.Options.UseBackColor = true;
            this.labelFillVolume.Location = new System.Drawing.Point(15, 29);
            this.labelFillVolume.Name = "labelFillVolume";
            this.labelFillVolume.Size = new System.Drawing.Size(48, 14);
            this.labelFillVolume.TabIndex = 27;
            this.labelFillVolume.Text = "填方量：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnExportSamplePoints);
            this.groupBox2.Controls.Add(this.dropDownButton1);
            this.groupBox2.Controls.Add(this.panelEx2);
            this.groupBox2.Controls.Add(this.buttonBuilderModel);
            this.groupBox2.Controls.Add(this.buttonEditPoint);
            this.groupBox2.Controls.Add(this.buttonDeletePoint);
            this.groupBox2.Controls.Add(this.buttonAddPoint);
            this.groupBox2.Controls.Add(this.dataGridViewPoints);
            this.groupBox2.Location = new System.Drawing.Point(6, 4);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(405, 336);
            this.groupBox2.TabIndex = 42;
            this.groupBox2.Text = "采样点列表";
            // 
            // btnExportSamplePoints
            // 
            this.btnExportSamplePoints.Location = new System.Drawing.Point(87, 241);
            this.btnExportSamplePoints.Name = "btnExportSamplePoints";
            this.btnExportSamplePoints.Size = new System.Drawing.Size(70, 24);
            this.btnExportSamplePoints.TabIndex = 44;
            this.btnExportSamplePoints.Text = "导入采样点";
            this.btnExportSamplePoints.ToolTip = "列名为[Longitude,Latitude,Elevation]";
            this.btnExportSamplePoints.Click += new System.EventHandler(this.btnExportSamplePoints_Click);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.DropDownControl = this.popupMenu1;
            this.dropDownButton1.Location = new System.Drawing.Point(315, 241);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(80, 24);
            this.dropDownButton1.TabIndex = 43;
            this.dropDownButton1.Text = "清空列表";
            this.dropDownButton1.Click += new System.EventHandler(this.dropDownButton1_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "删除最后一个采样点";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1});
            this.barManager1.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(417, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 481);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(417, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 481);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(417, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 481);
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.radioButtonLow);
            this.panelEx2.Controls.Add(this.radioButtonMedium);
            this.panelEx2.Controls.Add(this.radioButtonHeight);
            this.panelEx2.Controls.Add(this.numericUpDown1);
            this.panelEx2.Controls.Add(this.label4);
            this.panelEx2.Controls.Add(this.label3);
            this.panelEx2.Location = new System.Drawing.Point(12, 273);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(384, 57);
            this.panelEx2.TabIndex = 42;
            // 
            // radioButtonLow
            // 
            this.radioButtonLow.AutoSize = true;
            this.radioButtonLow.Location = new System.Drawing.Point(255, 7);
            this.radioButtonLow.Name = "radioButtonLow";
            this.radioButtonLow.Size = new System.Drawing.Size(61, 18);
            this.radioButtonLow.TabIndex = 42;
            this.radioButtonLow.TabStop = true;
            this.radioButtonLow.Text = "低精度";
            this.radioButtonLow.UseVisualStyleBackColor = true;
            this.radioButtonLow.CheckedChanged += new System.EventHandler(this.radioButtonLow_CheckedChanged);
            // 
            // radioButtonMedium
            // 
            this.radioButtonMedium.AutoSize = true;
            this.radioButtonMedium.Location = new System.Drawing.Point(140, 7);
            this.radioButtonMedium.Name = "radioButtonMedium";
            this.radioButtonMedium.Size = new System.Drawing.Size(73, 18);
            this.radioButtonMedium.TabIndex = 41;
            this.radioButtonMedium.TabStop = true;
            this.radioButtonMedium.Text = "中等精度";
            this.radioButtonMedium.UseVisualStyleBackColor = true;
            this.radioButtonMedium.CheckedChanged += new System.EventHandler(this.radioButtonMedium_CheckedChanged);
            // 
            // radioButtonHeight
            // 
            this.radioButtonHeight.AutoSize = true;
            this.radioButtonHeight.Location = new System.Drawing.Point(34, 7);
            this.radioButtonHeight.Name = "radioButtonHeight";
            this.radioButtonHeight.Size = new System.Drawing.Size(61, 18);
            this.radioButtonHeight.TabIndex = 40;
            this.radioButtonHeight.TabStop = true;
            this.radioButtonHeight.Text = "高精度";
            this.radioButtonHeight.UseVisualStyleBackColor = true;
            this.radioButtonHeight.CheckedChanged += new System.EventHandler(this.radioButtonHeight_CheckedChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(139, 29);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDown1.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Size = new System.Drawing.Size(140, 20);
            this.numericUpDown1.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label4.Appearance.Options.UseBackColor = true;
            this.label4.Location = new System.Drawing.Point(303, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 14);
            this.label4.TabIndex = 39;
            this.label4.Text = "米";
            // 
            // label3
            // 
            this.label3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label3.Appearance.Options.UseBackColor = true;
            this.label3.Location = new System.Drawing.Point(31, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 38;
            this.label3.Text = "采样精度：";
            // 
            // buttonBuilderModel
            // 
            this.buttonBuilderModel.Location = new System.Drawing.Point(163, 241);
            this.buttonBuilderModel.Name = "buttonBuilderModel";
            this.buttonBuilderModel.Size = new System.Drawing.Size(70, 24);
            this.buttonBuilderModel.TabIndex = 20;
            this.buttonBuilderModel.Text = "构建斜面";
            this.buttonBuilderModel.Click += new System.EventHandler(this.buttonBuilderModel_Click);
            // 
            // buttonEditPoint
            // 
            this.buttonEditPoint.Location = new System.Drawing.Point(239, 241);
            this.buttonEditPoint.Name = "buttonEditPoint";
            this.buttonEditPoint.Size = new System.Drawing.Size(70, 24);
            this.buttonEditPoint.TabIndex = 19;
            this.buttonEditPoint.Text = "刷新列表";
            this.buttonEditPoint.Click += new System.EventHandler(this.buttonEditPoint_Click);
            // 
            // buttonDeletePoint
            // 
            this.buttonDeletePoint.Location = new System.Drawing.Point(315, 241);
            this.buttonDeletePoint.Name = "buttonDeletePoint";
            this.buttonDeletePoint.Size = new System.Drawing.Size(80, 24);
            this.buttonDeletePoint.TabIndex = 18;
            this.buttonDeletePoint.Text = "清空列表";
            this.buttonDeletePoint.Visible = false;
            this.buttonDeletePoint.Click += new System.EventHandler(this.buttonDeletePoint_Click);
            // 
            // buttonAddPoint
            // 
            this.buttonAddPoint.Location = new System.Drawing.Point(11, 241);
            this.buttonAddPoint.Name = "buttonAddPoint";
            this.buttonAddPoint.Size = new System.Drawing.Size(70, 24);
            this.buttonAddPoint.TabIndex = 17;
            this.buttonAddPoint.Text = "增加采样点";
            this.buttonAddPoint.Click += new System.EventHandler(this.buttonAddPoint_Click);
            // 
            // dataGridViewPoints
            // 
            this.dataGridViewPoints.AllowUserToAddRows = false;
            this.dataGridViewPoints.AllowUserToDeleteRows = false;
            this.dataGridViewPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.number,
            this.x,
            this.y,
            this.z});
            this.dataGridViewPoints.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewPoints.Location = new System.Drawing.Point(4, 23);
            this.dataGridViewPoints.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridViewPoints.Name = "dataGridViewPoints";
            this.dataGridViewPoints.RowHeadersVisible = false;
            this.dataGridViewPoints.RowTemplate.Height = 27;
            this.dataGridViewPoints.Size = new System.Drawing.Size(397, 210);
            this.dataGridViewPoints.TabIndex = 0;
            this.dataGridViewPoints.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPoints_CellEndEdit);
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(242, 349);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "隐藏基准面";
            this.checkEdit1.Size = new System.Drawing.Size(100, 19);
            this.checkEdit1.TabIndex = 43;
            this.checkEdit1.Visible = false;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // number
            // 
            this.number.HeaderText = "编号";
            this.number.Name = "number";
            this.number.ReadOnly = true;
            // 
            // x
            // 
            this.x.HeaderText = "经度";
            this.x.Name = "x";
            this.x.ReadOnly = true;
            // 
            // y
            // 
            this.y.HeaderText = "纬度";
            this.y.Name = "y";
            this.y.ReadOnly = true;
            // 
            // z
            // 
            this.z.HeaderText = "高程";
            this.z.Name = "z";
            // 
            // FrmAnalysisDigFillWithModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 481);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonAnalyse);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAnalysisDigFillWithModel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "斜面体积量算";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAnalysisDigFillWithModel_FormClosing);
            this.Load += new System.EventHandler(this.FrmAnalysisDigFill_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDFVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxDigVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxFillVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelEx2)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton buttonAnalyse;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.TextEdit textBoxDFVolume;
        private DevExpress.XtraEditors.TextEdit textBoxDigVolume;
        private DevExpress.XtraEditors.TextEdit textBoxFillVolume;
        private DevExpress.XtraEditors.LabelControl labelDFVolume;
        private DevExpress.XtraEditors.LabelControl labelDigVolume;
        private DevExpress.XtraEditors.LabelControl labelFillVolume;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private System.Windows.Forms.DataGridView dataGridViewPoints;
        private DevExpress.XtraEditors.SimpleButton buttonBuilderModel;
        private DevExpress.XtraEditors.SimpleButton buttonEditPoint;
        private DevExpress.XtraEditors.SimpleButton buttonDeletePoint;
        private DevExpress.XtraEditors.SimpleButton buttonAddPoint;
        private DevExpress.XtraEditors.PanelControl panelEx2;
        private System.Windows.Forms.RadioButton radioButtonLow;
        private System.Windows.Forms.RadioButton radioButtonMedium;
        private System.Windows.Forms.RadioButton radioButtonHeight;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnExportSamplePoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn number;
        private System.Windows.Forms.DataGridViewTextBoxColumn x;
        private System.Windows.Forms.DataGridViewTextBoxColumn y;
        private System.Windows.Forms.DataGridViewTextBoxColumn z;
    }
}
