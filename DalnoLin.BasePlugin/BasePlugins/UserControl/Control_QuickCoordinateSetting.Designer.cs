namespace DalnoLin.BasePlugins.UserControl
{
    partial class Control_QuickCoordinateSetting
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            groupControlFastRegister = new DevExpress.XtraEditors.GroupControl();
            lookUpLatLonFormatEdit = new DevExpress.XtraEditors.LookUpEdit();
            btnExportCoord = new DevExpress.XtraEditors.SimpleButton();
            btnImportCoord = new DevExpress.XtraEditors.SimpleButton();
            btnDeleteAll = new DevExpress.XtraEditors.SimpleButton();
            btnDeleteChoose = new DevExpress.XtraEditors.SimpleButton();
            label9 = new DevExpress.XtraEditors.LabelControl();
            btnAddControlPoints = new DevExpress.XtraEditors.SimpleButton();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)groupControlFastRegister).BeginInit();
            groupControlFastRegister.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpLatLonFormatEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // groupControlFastRegister
            // 
            groupControlFastRegister.Controls.Add(lookUpLatLonFormatEdit);
            groupControlFastRegister.Controls.Add(btnExportCoord);
            groupControlFastRegister.Controls.Add(btnImportCoord);
            groupControlFastRegister.Controls.Add(btnDeleteAll);
            groupControlFastRegister.Controls.Add(btnDeleteChoose);
            groupControlFastRegister.Controls.Add(label9);
            groupControlFastRegister.Controls.Add(btnAddControlPoints);
            groupControlFastRegister.Controls.Add(labelControl2);
            groupControlFastRegister.Controls.Add(gridControl1);
            groupControlFastRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControlFastRegister.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            groupControlFastRegister.Location = new System.Drawing.Point(0, 0);
            groupControlFastRegister.Name = "groupControlFastRegister";
            groupControlFastRegister.Size = new System.Drawing.Size(523, 434);
            groupControlFastRegister.TabIndex = 35;
            groupControlFastRegister.Text = "快速配准";
            // 
            // lookUpLatLonFormatEdit
            // 
            lookUpLatLonFormatEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lookUpLatLonFormatEdit.Location = new System.Drawing.Point(102, 347);
            lookUpLatLonFormatEdit.Name = "lookUpLatLonFormatEdit";
            lookUpLatLonFormatEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            lookUpLatLonFormatEdit.Properties.NullText = "";
            lookUpLatLonFormatEdit.Size = new System.Drawing.Size(100, 20);
            lookUpLatLonFormatEdit.TabIndex = 42;
            // 
            // btnExportCoord
            // 
            btnExportCoord.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnExportCoord.Cursor = System.Windows.Forms.Cursors.Hand;
            btnExportCoord.Location = new System.Drawing.Point(333, 388);
            btnExportCoord.Name = "btnExportCoord";
            btnExportCoord.Size = new System.Drawing.Size(84, 25);
            btnExportCoord.TabIndex = 41;
            btnExportCoord.Text = "导出";
            btnExportCoord.Click += btnExportCoord_Click;
            // 
            // btnImportCoord
            // 
            btnImportCoord.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnImportCoord.Cursor = System.Windows.Forms.Cursors.Hand;
            btnImportCoord.Location = new System.Drawing.Point(221, 388);
            btnImportCoord.Name = "btnImportCoord";
            btnImportCoord.Size = new System.Drawing.Size(84, 25);
            btnImportCoord.TabIndex = 40;
            btnImportCoord.Text = "导入";
            btnImportCoord.Click += btnImportCoord_Click;
            // 
            // btnDeleteAll
            // 
            btnDeleteAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDeleteAll.Cursor = System.Windows.Forms.Cursors.Hand;
            btnDeleteAll.Location = new System.Drawing.Point(117, 388);
            btnDeleteAll.Name = "btnDeleteAll";
            btnDeleteAll.Size = new System.Drawing.Size(84, 25);
            btnDeleteAll.TabIndex = 39;
            btnDeleteAll.Text = "全部清除";
            btnDeleteAll.Click += btnDeleteAll_Click;
            // 
            // btnDeleteChoose
            // 
            btnDeleteChoose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDeleteChoose.Cursor = System.Windows.Forms.Cursors.Hand;
            btnDeleteChoose.Location = new System.Drawing.Point(12, 388);
            btnDeleteChoose.Name = "btnDeleteChoose";
            btnDeleteChoose.Size = new System.Drawing.Size(84, 25);
            btnDeleteChoose.TabIndex = 38;
            btnDeleteChoose.Text = "删除选中";
            btnDeleteChoose.Click += btnDeleteChoose_Click;
            // 
            // label9
            // 
            label9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label9.Location = new System.Drawing.Point(16, 347);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(72, 14);
            label9.TabIndex = 36;
            label9.Text = "经纬度格式：";
            // 
            // btnAddControlPoints
            // 
            btnAddControlPoints.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAddControlPoints.Location = new System.Drawing.Point(14, 70);
            btnAddControlPoints.Name = "btnAddControlPoints";
            btnAddControlPoints.Size = new System.Drawing.Size(84, 25);
            btnAddControlPoints.TabIndex = 35;
            btnAddControlPoints.Text = "添加点对";
            btnAddControlPoints.Click += btnAddControlPoints_Click;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(15, 35);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(323, 14);
            labelControl2.TabIndex = 3;
            labelControl2.Text = "请分别于地图以及CAD上选取两对以上相同位置的坐标点对：";
            // 
            // gridControl1
            // 
            gridControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridControl1.Location = new System.Drawing.Point(15, 101);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(490, 227);
            gridControl1.TabIndex = 1;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowValidationErrors = false;
            gridView1.OptionsCustomization.AllowSort = false;
            gridView1.OptionsFind.AllowFindPanel = false;
            gridView1.OptionsFind.FindNullPrompt = "";
            gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Control_QuickCoordinateSetting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupControlFastRegister);
            LookAndFeel.UseDefaultLookAndFeel = false;
            Name = "Control_QuickCoordinateSetting";
            Size = new System.Drawing.Size(523, 434);
            Load += Control_QuickCoordinateSetting_Load;
            ((System.ComponentModel.ISupportInitialize)groupControlFastRegister).EndInit();
            groupControlFastRegister.ResumeLayout(false);
            groupControlFastRegister.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lookUpLatLonFormatEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion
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
