namespace DalnoLin.Feature.UserControls
{
	partial class CtrlSimpleLineSpaceInfo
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

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.buttonMoveAllZ = new DevExpress.XtraEditors.SimpleButton();
			this.cmbZHeight = new DevExpress.XtraEditors.ComboBoxEdit();
			this.textBoxAllZAdded = new DevExpress.XtraEditors.SpinEdit();
			this.label19 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxAltMode = new DevExpress.XtraEditors.ComboBoxEdit();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyWithOutHeight = new System.Windows.Forms.ToolStripMenuItem();
			this.copyLine = new System.Windows.Forms.ToolStripMenuItem();
			this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyAll = new System.Windows.Forms.ToolStripMenuItem();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.cmblatlonType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbZHeight.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxAllZAdded.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxAltMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmblatlonType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(386, 208);
			this.gridControl1.TabIndex = 36;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			this.gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDoubleClick);
			this.gridControl1.Validated += new System.EventHandler(this.gridControl1_Validated);
			// 
			// gridView1
			// 
			this.gridView1.DetailHeight = 408;
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsSelection.ShowCheckBoxSelectorInPrintExport = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.GridView1_RowCellClick);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView1_CellValueChanged);
			// 
			// buttonMoveAllZ
			// 
			this.buttonMoveAllZ.Location = new System.Drawing.Point(329, 11);
			this.buttonMoveAllZ.Margin = new System.Windows.Forms.Padding(4);
			this.buttonMoveAllZ.Name = "buttonMoveAllZ";
			this.buttonMoveAllZ.Size = new System.Drawing.Size(48, 23);
			this.buttonMoveAllZ.TabIndex = 9;
			this.buttonMoveAllZ.Text = "确定";
			this.buttonMoveAllZ.Click += new System.EventHandler(this.buttonMoveAllZ_Click);
			// 
			// cmbZHeight
			// 
			this.cmbZHeight.EditValue = "Z值统一增加";
			this.cmbZHeight.Location = new System.Drawing.Point(72, 11);
			this.cmbZHeight.Margin = new System.Windows.Forms.Padding(4);
			this.cmbZHeight.Name = "cmbZHeight";
			this.cmbZHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbZHeight.Properties.Items.AddRange(new object[] {
			"Z值统一增加",
			"Z值统一设置"});
			this.cmbZHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbZHeight.Size = new System.Drawing.Size(103, 20);
			this.cmbZHeight.TabIndex = 39;
			// 
			// textBoxAllZAdded
			// 
			this.textBoxAllZAdded.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.textBoxAllZAdded.Location = new System.Drawing.Point(182, 11);
			this.textBoxAllZAdded.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxAllZAdded.Name = "textBoxAllZAdded";
			this.textBoxAllZAdded.Properties.Appearance.Options.UseTextOptions = true;
			this.textBoxAllZAdded.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.textBoxAllZAdded.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.textBoxAllZAdded.Properties.MaxValue = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.textBoxAllZAdded.Properties.MinValue = new decimal(new int[] {
			10000,
			0,
			0,
			-2147483648});
			this.textBoxAllZAdded.Size = new System.Drawing.Size(141, 20);
			this.textBoxAllZAdded.TabIndex = 7;
			this.textBoxAllZAdded.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAllZAdded_KeyPress);
			// 
			// label19
			// 
			this.label19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.label19.Location = new System.Drawing.Point(4, 4);
			this.label19.Margin = new System.Windows.Forms.Padding(4);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(60, 20);
			this.label19.TabIndex = 39;
			this.label19.Text = "高度模式：";
			// 
			// comboBoxAltMode
			// 
			this.comboBoxAltMode.EditValue = "紧贴地表";
			this.comboBoxAltMode.Location = new System.Drawing.Point(72, 4);
			this.comboBoxAltMode.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxAltMode.Name = "comboBoxAltMode";
			this.comboBoxAltMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxAltMode.Properties.Items.AddRange(new object[] {
			"海拔高度",
			"紧贴地表",
			"相对地表",
			"依附模型"});
			this.comboBoxAltMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboBoxAltMode.Size = new System.Drawing.Size(103, 20);
			this.comboBoxAltMode.TabIndex = 8;
			this.comboBoxAltMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxAltMode_SelectedIndexChanged);
			// 
			// dxErrorProvider1
			// 
			this.dxErrorProvider1.ContainerControl = this;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyWithOutHeight,
			this.copyLine,
			this.删除ToolStripMenuItem,
			this.copyAll});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(125, 92);
			// 
			// copyWithOutHeight
			// 
			this.copyWithOutHeight.Name = "copyWithOutHeight";
			this.copyWithOutHeight.Size = new System.Drawing.Size(124, 22);
			this.copyWithOutHeight.Text = "插入节点";
			this.copyWithOutHeight.Click += new System.EventHandler(this.InsertNode_Click);
			// 
			// copyLine
			// 
			this.copyLine.Name = "copyLine";
			this.copyLine.Size = new System.Drawing.Size(124, 22);
			this.copyLine.Text = "复制坐标";
			this.copyLine.Click += new System.EventHandler(this.CopyLine_Click);
			// 
			// 删除ToolStripMenuItem
			// 
			this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
			this.删除ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.删除ToolStripMenuItem.Text = "删除节点";
			this.删除ToolStripMenuItem.Click += new System.EventHandler(this.RemoveNode_Click);
			// 
			// copyAll
			// 
			this.copyAll.Name = "copyAll";
			this.copyAll.Size = new System.Drawing.Size(124, 22);
			this.copyAll.Text = "导出";
			this.copyAll.Click += new System.EventHandler(this.ExportGrid_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(4, 13);
			this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(60, 14);
			this.labelControl1.TabIndex = 40;
			this.labelControl1.Text = "高度设置：";
			// 
			// cmblatlonType
			// 
			this.cmblatlonType.EditValue = "经纬度-小数";
			this.cmblatlonType.Location = new System.Drawing.Point(251, 4);
			this.cmblatlonType.Margin = new System.Windows.Forms.Padding(4);
			this.cmblatlonType.Name = "cmblatlonType";
			this.cmblatlonType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmblatlonType.Properties.Items.AddRange(new object[] {
			"经纬度-小数",
			"经纬度-度分",
			"经纬度-度分秒",
			"工程平面坐标"});
			this.cmblatlonType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmblatlonType.Size = new System.Drawing.Size(103, 20);
			this.cmblatlonType.TabIndex = 46;
			this.cmblatlonType.SelectedIndexChanged += new System.EventHandler(this.cmblatlonType_SelectedIndexChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl3.Location = new System.Drawing.Point(183, 4);
			this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(60, 20);
			this.labelControl3.TabIndex = 45;
			this.labelControl3.Text = "坐标类型：";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.flowLayoutPanel1);
			this.panelControl1.Controls.Add(this.buttonMoveAllZ);
			this.panelControl1.Controls.Add(this.textBoxAllZAdded);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Controls.Add(this.cmbZHeight);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 208);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(386, 74);
			this.panelControl1.TabIndex = 0;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.label19);
			this.flowLayoutPanel1.Controls.Add(this.comboBoxAltMode);
			this.flowLayoutPanel1.Controls.Add(this.labelControl3);
			this.flowLayoutPanel1.Controls.Add(this.cmblatlonType);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 35);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(383, 34);
			this.flowLayoutPanel1.TabIndex = 47;
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.gridControl1);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(386, 208);
			this.panelControl2.TabIndex = 37;
			// 
			// CtrlSimpleLineSpaceInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "CtrlSimpleLineSpaceInfo";
			this.Size = new System.Drawing.Size(386, 282);
			this.Load += new System.EventHandler(this.CtrlPolylineSpaceInfo_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbZHeight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxAllZAdded.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxAltMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmblatlonType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton buttonMoveAllZ;
		private DevExpress.XtraEditors.LabelControl label19;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxAltMode;
		private DevExpress.XtraEditors.SpinEdit textBoxAllZAdded;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.ComboBoxEdit cmbZHeight;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyLine;
		private System.Windows.Forms.ToolStripMenuItem copyAll;
		private System.Windows.Forms.ToolStripMenuItem copyWithOutHeight;
		private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cmblatlonType;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
