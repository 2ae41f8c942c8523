namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    partial class Control_QuickCoordinateSetting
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
            this.groupControlFastRegister = new DevExpress.XtraEditors.GroupControl();
            this.lookUpLatLonFormatEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.btnExportCoord = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportCoord = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteChoose = new DevExpress.XtraEditors.SimpleButton();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddControlPoints = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFastRegister)).BeginInit();
            this.groupControlFastRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpLatLonFormatEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlFastRegister
            // 
            this.groupControlFastRegister.Controls.Add(this.lookUpLatLonFormatEdit);
            this.groupControlFastRegister.Controls.Add(this.btnExportCoord);
            this.groupControlFastRegister.Controls.Add(this.btnImportCoord);
            this.groupControlFastRegister.Controls.Add(this.btnDeleteAll);
            this.groupControlFastRegister.Controls.Add(this.btnDeleteChoose);
            this.groupControlFastRegister.Controls.Add(this.label9);
            this.groupControlFastRegister.Controls.Add(this.btnAddControlPoints);
            this.groupControlFastRegister.Controls.Add(this.labelControl2);
            this.groupControlFastRegister.Controls.Add(this.gridControl1);
            this.groupControlFastRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlFastRegister.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControlFastRegister.Location = new System.Drawing.Point(0, 0);
            this.groupControlFastRegister.Name = "groupControlFastRegister";
            this.groupControlFastRegister.Size = new System.Drawing.Size(523, 434);
            this.groupControlFastRegister.TabIndex = 35;
            this.groupControlFastRegister.Text = "快速配准";
            // 
            // lookUpLatLonFormatEdit
            // 
            this.lookUpLatLonFormatEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lookUpLatLonFormatEdit.Location = new System.Drawing.Point(102, 347);
            this.lookUpLatLonFormatEdit.Name = "lookUpLatLonFormatEdit";
            this.lookUpLatLonFormatEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpLatLonFormatEdit.Properties.NullText = "";
            this.lookUpLatLonFormatEdit.Size = new System.Drawing.Size(100, 20);
            this.lookUpLatLonFormatEdit.TabIndex = 42;
            // 
            // btnExportCoord
            // 
            this.btnExportCoord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportCoord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportCoord.Location = new System.Drawing.Point(333, 388);
            this.btnExportCoord.Name = "btnExportCoord";
            this.btnExportCoord.Size = new System.Drawing.Size(84, 25);
            this.btnExportCoord.TabIndex = 41;
            this.btnExportCoord.Text = "导出";
            this.btnExportCoord.Click += new System.EventHandler(this.btnExportCoord_Click);
            // 
            // btnImportCoord
            // 
            this.btnImportCoord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImportCoord.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportCoord.Location = new System.Drawing.Point(221, 388);
            this.btnImportCoord.Name = "btnImportCoord";
            this.btnImportCoord.Size = new System.Drawing.Size(84, 25);
            this.btnImportCoord.TabIndex = 40;
            this.btnImportCoord.Text = "导入";
            this.btnImportCoord.Click += new System.EventHandler(this.btnImportCoord_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteAll.Location = new System.Drawing.Point(117, 388);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(84, 25);
            this.btnDeleteAll.TabIndex = 39;
            this.btnDeleteAll.Text = "全部清除";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnDeleteChoose
            // 
            this.btnDeleteChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteChoose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteChoose.Location = new System.Drawing.Point(12, 388);
            this.btnDeleteChoose.Name = "btnDeleteChoose";
            this.btnDeleteChoose.Size = new System.Drawing.Size(84, 25);
            this.btnDeleteChoose.TabIndex = 38;
            this.btnDeleteChoose.Text = "删除选中";
            this.btnDeleteChoose.Click += new System.EventHandler(this.btnDeleteChoose_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.Location = new System.Drawing.Point(16, 347);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 14);
            this.label9.TabIndex = 36;
            this.label9.Text = "经纬度格式：";
            // 
            // btnAddControlPoints
            // 
            this.btnAddControlPoints.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddControlPoints.Location = new System.Drawing.Point(14, 70);
            this.btnAddControlPoints.Name = "btnAddControlPoints";
            this.btnAddControlPoints.Size = new System.Drawing.Size(84, 25);
            this.btnAddControlPoints.TabIndex = 35;
            this.btnAddControlPoints.Text = "添加点对";
            this.btnAddControlPoints.Click += new System.EventHandler(this.btnAddControlPoints_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(15, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(323, 14);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "请分别于地图以及CAD上选取两对以上相同位置的坐标点对：";
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(15, 101);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(490, 227);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowValidationErrors = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsFind.FindNullPrompt = "";
            this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Control_QuickCoordinateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControlFastRegister);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "Control_QuickCoordinateSetting";
            this.Size = new System.Drawing.Size(523, 434);
            this.Load += new System.EventHandler(this.Control_QuickCoordinateSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFastRegister)).EndInit();
            this.groupControlFastRegister.ResumeLayout(false);
            this.groupControlFastRegister.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpLatLonFormatEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControlFastRegister;
        private DevExpress.XtraEditors.LookUpEdit lookUpLatLonFormatEdit;
        private DevExpress.XtraEditors.SimpleButton btnExportCoord;
        private DevExpress.XtraEditors.SimpleButton btnImportCoord;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAll;
        private DevExpress.XtraEditors.SimpleButton btnDeleteChoose;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.SimpleButton btnAddControlPoints;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
