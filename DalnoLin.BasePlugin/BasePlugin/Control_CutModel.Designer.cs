namespace DalnoLin.BasePlugin
{
    partial class Control_CutModel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView1 = new DalnoLin.Frame._TreeViewList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_selectPolygon = new System.Windows.Forms.ToolStripButton();
            this.btn_drawPolygon = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_import = new System.Windows.Forms.ToolStripButton();
            this.barButtonItemRename = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(128, 205, 230, 247);
            this.treeView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 33);
            this.treeView1.Name = "treeView1";
            this.treeView1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeView1.OptionsBehavior.Editable = false;
            this.treeView1.OptionsBehavior.ReadOnly = true;
            this.treeView1.OptionsView.ShowCheckBoxes = true;
            this.treeView1.OptionsView.ShowColumns = false;
            this.treeView1.OptionsView.ShowHorzLines = false;
            this.treeView1.OptionsView.ShowIndicator = false;
            this.treeView1.OptionsView.ShowVertLines = false;
            this.treeView1.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.treeView1.Size = new System.Drawing.Size(285, 581);
            this.treeView1.TabIndex = 4;
            this.treeView1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeView1_AfterCheckNode);
            this.treeView1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TvLayersOnCustomDrawNodeCell);
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listiew1_MouseClick);
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeView1_MouseDoubleClick);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.Width = 400;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_selectPolygon,
            this.btn_drawPolygon,
            this.toolStripSeparator1,
            this.btn_delete,
            this.toolStripSeparator2,
            this.btn_import});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(285, 33);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_selectPolygon
            // 
            this.btn_selectPolygon.AutoSize = false;
            this.btn_selectPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_selectPolygon.Enabled = false;
            this.btn_selectPolygon.Image = DalnoLin.BasePlugin.Properties.Resources.选择区域;
            this.btn_selectPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_selectPolygon.Name = "btn_selectPolygon";
            this.btn_selectPolygon.Size = new System.Drawing.Size(30, 30);
            this.btn_selectPolygon.Text = "选择裁剪面";
            this.btn_selectPolygon.ToolTipText = "选择裁剪面";
            this.btn_selectPolygon.Click += new System.EventHandler(this.btn_selectPolygon_Click);
            // 
            // btn_drawPolygon
            // 
            this.btn_drawPolygon.AutoSize = false;
            this.btn_drawPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_drawPolygon.Enabled = false;
            this.btn_drawPolygon.Image = DalnoLin.BasePlugin.Properties.Resources.重命名;
            this.btn_drawPolygon.ImageTransparentColor = System.Drawing.Color.LightSteelBlue;
            this.btn_drawPolygon.Name = "btn_drawPolygon";
            this.btn_drawPolygon.Size = new System.Drawing.Size(30, 30);
            this.btn_drawPolygon.Text = "绘制裁剪面";
            this.btn_drawPolygon.Click += new System.EventHandler(this.btn_drawPolygon_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // btn_delete
            // 
            this.btn_delete.AutoSize = false;
            this.btn_delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_delete.Enabled = false;
            this.btn_delete.Image = DalnoLin.BasePlugin.Properties.Resources.delete;
            this.btn_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(30, 30);
            this.btn_delete.Text = "删除\\清空";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_ItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // btn_import
            // 
            this.btn_import.AutoSize = false;
            this.btn_import.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_import.Enabled = false;
            this.btn_import.Image = DalnoLin.BasePlugin.Properties.Resources.导入;
            this.btn_import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(30, 30);
            this.btn_import.Text = "导入裁剪面";
            this.btn_import.ToolTipText = "导入裁剪面";
            this.btn_import.Click += new System.EventHandler(this.btn_import_ItemClick);
            // 
            // barButtonItemRename
            // 
            this.barButtonItemRename.Caption = "重命名";
            this.barButtonItemRename.Id = 0;
            this.barButtonItemRename.Name = "barButtonItemRename";
            // 
            // barButtonItemEdit
            // 
            this.barButtonItemEdit.Caption = "编辑";
            this.barButtonItemEdit.Id = 1;
            this.barButtonItemEdit.Name = "barButtonItemEdit";
            this.barButtonItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdit_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemRename,
            this.barButtonItemEdit});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(285, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 614);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(285, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 614);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(285, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 614);
            // 
            // Control_CutModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Control_CutModel";
            this.Size = new System.Drawing.Size(340, 614);
            this.Load += new System.EventHandler(this.Control_CutModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DalnoLin.Frame._TreeViewList treeView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_selectPolygon;
        private System.Windows.Forms.ToolStripButton btn_drawPolygon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btn_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btn_import;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRename;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEdit;
    }
}
