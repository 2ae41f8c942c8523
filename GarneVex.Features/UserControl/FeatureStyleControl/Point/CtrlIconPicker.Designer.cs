namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    partial class CtrlIconPicker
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
            this.popupContainerEdit1 = new GarneVex.Features.Class.PopupContainerWithOkButtonEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraAddTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.contextTabItemMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.重命名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除分类ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.contextIconItemMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除图标ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.contextTabItemMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.contextIconItemMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupContainerEdit1
            // 
            this.popupContainerEdit1.Dock = System.Windows.Forms.DockStyle.Right;
            this.popupContainerEdit1.Location = new System.Drawing.Point(31, 0);
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupContainerEdit1.Size = new System.Drawing.Size(24, 20);
            this.popupContainerEdit1.TabIndex = 1;
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.xtraTabControl1);
            this.popupContainerControl1.Location = new System.Drawing.Point(24, 26);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(514, 322);
            this.popupContainerControl1.TabIndex = 2;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AllowDrop = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(16, 16);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraAddTabPage;
            this.xtraTabControl1.Size = new System.Drawing.Size(482, 290);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraAddTabPage});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.xtraTabControl1_DragDrop);
            this.xtraTabControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.xtraTabControl1_DragEnter);
            this.xtraTabControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtraTabControl1_MouseDown);
            this.xtraTabControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xtraTabControl1_MouseUp);
            // 
            // xtraAddTabPage
            // 
            this.xtraAddTabPage.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.加;
            this.xtraAddTabPage.Name = "xtraAddTabPage";
            this.xtraAddTabPage.Size = new System.Drawing.Size(480, 262);
            // 
            // contextTabItemMenuStrip
            // 
            this.contextTabItemMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.重命名ToolStripMenuItem,
            this.删除分类ToolStripMenuItem});
            this.contextTabItemMenuStrip.Name = "contextTabItemMenuStrip";
            this.contextTabItemMenuStrip.Size = new System.Drawing.Size(125, 48);
            // 
            // 重命名ToolStripMenuItem
            // 
            this.重命名ToolStripMenuItem.Name = "重命名ToolStripMenuItem";
            this.重命名ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.重命名ToolStripMenuItem.Text = "重命名";
            this.重命名ToolStripMenuItem.Click += new System.EventHandler(this.重命名ToolStripMenuItem_Click);
            // 
            // 删除分类ToolStripMenuItem
            // 
            this.删除分类ToolStripMenuItem.Name = "删除分类ToolStripMenuItem";
            this.删除分类ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除分类ToolStripMenuItem.Text = "删除分类";
            this.删除分类ToolStripMenuItem.Click += new System.EventHandler(this.删除分类ToolStripMenuItem_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Size = new System.Drawing.Size(31, 20);
            this.pictureEdit1.TabIndex = 0;
            // 
            // contextIconItemMenuStrip
            // 
            this.contextIconItemMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除图标ToolStripMenuItem});
            this.contextIconItemMenuStrip.Name = "contextIconItemMenuStrip";
            this.contextIconItemMenuStrip.Size = new System.Drawing.Size(125, 26);
            // 
            // 删除图标ToolStripMenuItem
            // 
            this.删除图标ToolStripMenuItem.Name = "删除图标ToolStripMenuItem";
            this.删除图标ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除图标ToolStripMenuItem.Text = "删除图标";
            this.删除图标ToolStripMenuItem.Click += new System.EventHandler(this.删除图标ToolStripMenuItem_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // CtrlIconPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.popupContainerEdit1);
            this.Controls.Add(this.popupContainerControl1);
            this.Name = "CtrlIconPicker";
            this.Size = new System.Drawing.Size(55, 20);
            this.Load += new System.EventHandler(this.CtrlIconPicker_Load);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.contextTabItemMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.contextIconItemMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private GarneVex.Features.Class.PopupContainerWithOkButtonEdit popupContainerEdit1;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraAddTabPage;
        private System.Windows.Forms.ContextMenuStrip contextIconItemMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 删除图标ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextTabItemMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 重命名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除分类ToolStripMenuItem;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}
