namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmExtractElevation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dataGridViewPoints = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textEditInterval = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButtonExportExcel = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonExportCADCommand = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddByPoint = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddByLine = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddByPolygon = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemoveSelect = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            this.comboBoxEditLayers = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButtonSelectObject = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCoordinateSetting = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditCoordinateType = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCoordinateType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Location = new System.Drawing.Point(16, 69);
            this.gridControl1.MainView = this.dataGridViewPoints;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(598, 152);
            this.gridControl1.TabIndex = 38;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataGridViewPoints});
            // 
            // dataGridViewPoints
            // 
            this.dataGridViewPoints.DetailHeight = 408;
            this.dataGridViewPoints.GridControl = this.gridControl1;
            this.dataGridViewPoints.Name = "dataGridViewPoints";
            this.dataGridViewPoints.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.dataGridViewPoints.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.dataGridViewPoints.OptionsBehavior.Editable = false;
            this.dataGridViewPoints.OptionsBehavior.ReadOnly = true;
            this.dataGridViewPoints.OptionsFind.ShowClearButton = false;
            this.dataGridViewPoints.OptionsFind.ShowCloseButton = false;
            this.dataGridViewPoints.OptionsFind.ShowFindButton = false;
            this.dataGridViewPoints.OptionsMenu.EnableColumnMenu = false;
            this.dataGridViewPoints.OptionsView.ShowGroupPanel = false;
            this.dataGridViewPoints.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.dataGridViewPoints_FocusedRowChanged);
            // 
            // textEditInterval
            // 
            this.textEditInterval.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.textEditInterval.Location = new System.Drawing.Point(254, 32);
            this.textEditInterval.Margin = new System.Windows.Forms.Padding(4);
            this.textEditInterval.Name = "textEditInterval";
            this.textEditInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textEditInterval.Properties.DisplayFormat.FormatString = "F0";
            this.textEditInterval.Properties.EditFormat.FormatString = "F0";
            this.textEditInterval.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditInterval.Properties.IsFloatValue = false;
            this.textEditInterval.Properties.MaskSettings.Set("mask", "N00");
            this.textEditInterval.Properties.MaskSettings.Set("autoHideDecimalSeparator", true);
            this.textEditInterval.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.textEditInterval.Properties.ValidateOnEnterKey = true;
            this.textEditInterval.Size = new System.Drawing.Size(66, 20);
            this.textEditInterval.TabIndex = 37;
            this.textEditInterval.EditValueChanged += new System.EventHandler(this.txtInterval_EditValueChanged);
            // 
            // simpleButtonExportExcel
            // 
            this.simpleButtonExportExcel.Location = new System.Drawing.Point(588, 360);
            this.simpleButtonExportExcel.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonExportExcel.Name = "simpleButtonExportExcel";
            this.simpleButtonExportExcel.Size = new System.Drawing.Size(58, 24);
            this.simpleButtonExportExcel.TabIndex = 36;
            this.simpleButtonExportExcel.Text = "导出";
            this.simpleButtonExportExcel.Click += new System.EventHandler(this.buttonExportExcel_Click);
            // 
            // label3
            // 
            this.label3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label3.Appearance.Options.UseBackColor = true;
            this.label3.Location = new System.Drawing.Point(328, 37);
            this.label3.Margin = new System.Windows.Forms.Padding(4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 14);
            this.label3.TabIndex = 31;
            this.label3.Text = "米";
            // 
            // label4
            // 
            this.label4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.label4.Appearance.Options.UseBackColor = true;
            this.label4.Location = new System.Drawing.Point(184, 37);
            this.label4.Margin = new System.Windows.Forms.Padding(4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 14);
            this.label4.TabIndex = 30;
            this.label4.Text = "采样间距";
            // 
            // simpleButtonExportCADCommand
            // 
            this.simpleButtonExportCADCommand.Location = new System.Drawing.Point(480, 360);
            this.simpleButtonExportCADCommand.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonExportCADCommand.Name = "simpleButtonExportCADCommand";
            this.simpleButtonExportCADCommand.Size = new System.Drawing.Size(100, 24);
            this.simpleButtonExportCADCommand.TabIndex = 27;
            this.simpleButtonExportCADCommand.Text = "生成CAD命令";
            this.simpleButtonExportCADCommand.Click += new System.EventHandler(this.buttonCreateCADCmd_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(0, 214);
            this.progressBarControl1.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(629, 23);
            this.progressBarControl1.TabIndex = 41;
            this.progressBarControl1.Visible = false;
            // 
            // simpleButtonClear
            // 
            this.simpleButtonClear.Location = new System.Drawing.Point(16, 32);
            this.simpleButtonClear.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Size = new System.Drawing.Size(72, 24);
            this.simpleButtonClear.TabIndex = 42;
            this.simpleButtonClear.Text = "清除全部";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // simpleButtonAddByPoint
            // 
            this.simpleButtonAddByPoint.Location = new System.Drawing.Point(424, 32);
            this.simpleButtonAddByPoint.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonAddByPoint.Name = "simpleButtonAddByPoint";
            this.simpleButtonAddByPoint.Size = new System.Drawing.Size(58, 24);
            this.simpleButtonAddByPoint.TabIndex = 43;
            this.simpleButtonAddByPoint.Text = "添加点";
            this.simpleButtonAddByPoint.Click += new System.EventHandler(this.btnAddPoint_Click);
            // 
            // simpleButtonAddByLine
            // 
            this.simpleButtonAddByLine.Location = new System.Drawing.Point(490, 32);
            this.simpleButtonAddByLine.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonAddByLine.Name = "simpleButtonAddByLine";
            this.simpleButtonAddByLine.Size = new System.Drawing.Size(58, 24);
            this.simpleButtonAddByLine.TabIndex = 44;
            this.simpleButtonAddByLine.Text = "添加线";
            this.simpleButtonAddByLine.Click += new System.EventHandler(this.btnAddLine_Click);
            // 
            // simpleButtonAddByPolygon
            // 
            this.simpleButtonAddByPolygon.Location = new System.Drawing.Point(556, 32);
            this.simpleButtonAddByPolygon.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonAddByPolygon.Name = "simpleButtonAddByPolygon";
            this.simpleButtonAddByPolygon.Size = new System.Drawing.Size(58, 24);
            this.simpleButtonAddByPolygon.TabIndex = 45;
            this.simpleButtonAddByPolygon.Text = "添加面";
            this.simpleButtonAddByPolygon.Click += new System.EventHandler(this.btnAddPolygon_Click);
            // 
            // simpleButtonRemoveSelect
            // 
            this.simpleButtonRemoveSelect.Location = new System.Drawing.Point(96, 32);
            this.simpleButtonRemoveSelect.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonRemoveSelect.Name = "simpleButtonRemoveSelect";
            this.simpleButtonRemoveSelect.Size = new System.Drawing.Size(72, 24);
            this.simpleButtonRemoveSelect.TabIndex = 47;
            this.simpleButtonRemoveSelect.Text = "删除选中";
            this.simpleButtonRemoveSelect.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radioGroup1);
            this.groupControl1.Controls.Add(this.comboBoxEditLayers);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(16, 18);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(630, 72);
            this.groupControl1.TabIndex = 48;
            this.groupControl1.Text = "提取设置";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(7, 30);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Columns = 2;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "场景提取"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "文件提取")});
            this.radioGroup1.Size = new System.Drawing.Size(162, 24);
            this.radioGroup1.TabIndex = 52;
            this.radioGroup1.SelectedIndexChanged += new System.EventHandler(this.radioGroup1_SelectedIndexChanged);
            // 
            // comboBoxEditLayers
            // 
            this.comboBoxEditLayers.Location = new System.Drawing.Point(200, 32);
            this.comboBoxEditLayers.Name = "comboBoxEditLayers";
            this.comboBoxEditLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditLayers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditLayers.Size = new System.Drawing.Size(414, 20);
            this.comboBoxEditLayers.TabIndex = 49;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.simpleButtonSelectObject);
            this.groupControl2.Controls.Add(this.simpleButtonRemoveSelect);
            this.groupControl2.Controls.Add(this.simpleButtonAddByPolygon);
            this.groupControl2.Controls.Add(this.label3);
            this.groupControl2.Controls.Add(this.simpleButtonAddByLine);
            this.groupControl2.Controls.Add(this.progressBarControl1);
            this.groupControl2.Controls.Add(this.gridControl1);
            this.groupControl2.Controls.Add(this.simpleButtonAddByPoint);
            this.groupControl2.Controls.Add(this.simpleButtonClear);
            this.groupControl2.Controls.Add(this.textEditInterval);
            this.groupControl2.Controls.Add(this.label4);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(16, 106);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(630, 240);
            this.groupControl2.TabIndex = 49;
            this.groupControl2.Text = "高程点";
            // 
            // simpleButtonSelectObject
            // 
            this.simpleButtonSelectObject.Location = new System.Drawing.Point(358, 32);
            this.simpleButtonSelectObject.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonSelectObject.Name = "simpleButtonSelectObject";
            this.simpleButtonSelectObject.Size = new System.Drawing.Size(58, 24);
            this.simpleButtonSelectObject.TabIndex = 52;
            this.simpleButtonSelectObject.Text = "选择";
            this.simpleButtonSelectObject.Click += new System.EventHandler(this.simpleButtonSelectObject_Click);
            // 
            // simpleButtonCoordinateSetting
            // 
            this.simpleButtonCoordinateSetting.Location = new System.Drawing.Point(304, 360);
            this.simpleButtonCoordinateSetting.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonCoordinateSetting.Name = "simpleButtonCoordinateSetting";
            this.simpleButtonCoordinateSetting.Size = new System.Drawing.Size(86, 24);
            this.simpleButtonCoordinateSetting.TabIndex = 50;
            this.simpleButtonCoordinateSetting.Text = "坐标系设置";
            this.simpleButtonCoordinateSetting.Click += new System.EventHandler(this.simpleButtonCoordinateSetting_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Options.UseBackColor = true;
            this.labelControl1.Location = new System.Drawing.Point(16, 365);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 51;
            this.labelControl1.Text = "坐标系：";
            // 
            // comboBoxEditCoordinateType
            // 
            this.comboBoxEditCoordinateType.Location = new System.Drawing.Point(72, 360);
            this.comboBoxEditCoordinateType.Name = "comboBoxEditCoordinateType";
            this.comboBoxEditCoordinateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditCoordinateType.Properties.Items.AddRange(new object[] {
            "WGS84经纬度",
            "CGCS2000经纬度",
            "自定义坐标系"});
            this.comboBoxEditCoordinateType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditCoordinateType.Size = new System.Drawing.Size(224, 20);
            this.comboBoxEditCoordinateType.TabIndex = 52;
            this.comboBoxEditCoordinateType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditCoordinateType_SelectedIndexChanged);
            // 
            // FrmExtractElevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(660, 400);
            this.Controls.Add(this.comboBoxEditCoordinateType);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.simpleButtonCoordinateSetting);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.simpleButtonExportCADCommand);
            this.Controls.Add(this.simpleButtonExportExcel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmExtractElevation";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提取高程点";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHeightExtract_FormClosing);
            this.Load += new System.EventHandler(this.FrmHeightExtract_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCoordinateType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView dataGridViewPoints;
        private DevExpress.XtraEditors.SpinEdit textEditInterval;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExportExcel;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExportCADCommand;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddByPoint;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddByLine;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddByPolygon;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveSelect;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLayers;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSelectObject;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCoordinateSetting;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCoordinateType;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
    }
}
