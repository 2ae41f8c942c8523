namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    partial class Control_CoordinateSystemEntityLookUp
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
			this.pictureEditImportEpsg = new DevExpress.XtraEditors.PictureEdit();
			this.treeListLookUpEdit1 = new DevExpress.XtraEditors.TreeListLookUpEdit();
			this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEditImportEpsg.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureEditImportEpsg
			// 
			this.pictureEditImportEpsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureEditImportEpsg.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureEditImportEpsg.EditValue = global::GarneVex.PluginCommon.Properties.Resources.管理;
			this.pictureEditImportEpsg.Location = new System.Drawing.Point(296, 0);
			this.pictureEditImportEpsg.Name = "pictureEditImportEpsg";
			this.pictureEditImportEpsg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pictureEditImportEpsg.Properties.ShowMenu = false;
			this.pictureEditImportEpsg.Size = new System.Drawing.Size(24, 24);
			this.pictureEditImportEpsg.TabIndex = 3;
			this.pictureEditImportEpsg.ToolTip = "输入EPSG值";
			this.pictureEditImportEpsg.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureEditCoordinateManager_MouseClick);
			// 
			// treeListLookUpEdit1
			// 
			this.treeListLookUpEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.treeListLookUpEdit1.EditValue = "";
			this.treeListLookUpEdit1.Location = new System.Drawing.Point(0, 0);
			this.treeListLookUpEdit1.Name = "treeListLookUpEdit1";
			this.treeListLookUpEdit1.Properties.AllowSelectOnHover = false;
			this.treeListLookUpEdit1.Properties.AutoComplete = false;
			this.treeListLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
			this.treeListLookUpEdit1.Properties.ImmediatePopup = true;
			this.treeListLookUpEdit1.Properties.NullText = "";
			this.treeListLookUpEdit1.Properties.NullValuePrompt = "请输入坐标信息或EPSG编号";
			this.treeListLookUpEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.treeListLookUpEdit1.Properties.TreeList = this.treeListLookUpEdit1TreeList;
			this.treeListLookUpEdit1.Size = new System.Drawing.Size(288, 20);
			this.treeListLookUpEdit1.TabIndex = 9;
			this.treeListLookUpEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.treeListLookUpEdit1_EditValueChanging);
			// 
			// treeListLookUpEdit1TreeList
			// 
			this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
			this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
			this.treeListLookUpEdit1TreeList.OptionsBehavior.Editable = false;
			this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowFilter = false;
			this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowSort = false;
			this.treeListLookUpEdit1TreeList.OptionsFilter.AllowColumnMRUFilterList = false;
			this.treeListLookUpEdit1TreeList.OptionsFilter.AllowFilterEditor = false;
			this.treeListLookUpEdit1TreeList.OptionsMenu.EnableColumnMenu = false;
			this.treeListLookUpEdit1TreeList.OptionsMenu.EnableFooterMenu = false;
			this.treeListLookUpEdit1TreeList.OptionsMenu.ShowAutoFilterRowItem = false;
			this.treeListLookUpEdit1TreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
			this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
			this.treeListLookUpEdit1TreeList.OptionsView.ShowIndicator = false;
			this.treeListLookUpEdit1TreeList.OptionsView.ShowVertLines = false;
			this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
			this.treeListLookUpEdit1TreeList.TabIndex = 0;
			// 
			// memoEdit1
			// 
			this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.memoEdit1.Location = new System.Drawing.Point(0, 36);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Properties.ReadOnly = true;
			this.memoEdit1.Size = new System.Drawing.Size(326, 272);
			this.memoEdit1.TabIndex = 37;
			// 
			// Control_CoordinateSystemEntityLookUp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.memoEdit1);
			this.Controls.Add(this.treeListLookUpEdit1);
			this.Controls.Add(this.pictureEditImportEpsg);
			this.Name = "Control_CoordinateSystemEntityLookUp";
			this.Size = new System.Drawing.Size(326, 308);
			this.Load += new System.EventHandler(this.Control_CoordinateSystemEntity_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureEditImportEpsg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		private DevExpress.XtraEditors.PictureEdit pictureEditImportEpsg;
		private DevExpress.XtraEditors.TreeListLookUpEdit treeListLookUpEdit1;
		private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
	}
}
