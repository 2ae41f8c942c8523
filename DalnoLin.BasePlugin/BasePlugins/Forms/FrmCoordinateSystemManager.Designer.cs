using System.Drawing;
using System.Windows.Forms;
using DalnoLin.BasePlugin.UserControl;
namespace DalnoLin.BasePlugins.Forms
{
    partial class FrmCoordinateSystemManager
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
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCopy = new DevExpress.XtraEditors.SimpleButton();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            treeList1 = new DevExpress.XtraTreeList.TreeList();
            treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            textEditKey = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            pictureEditExportCfg = new DevExpress.XtraEditors.PictureEdit();
            pictureEditImportCfg = new DevExpress.XtraEditors.PictureEdit();
            pictureEditUnFavorite = new DevExpress.XtraEditors.PictureEdit();
            pictureEditFavorite = new DevExpress.XtraEditors.PictureEdit();
            pictureEditCreate = new DevExpress.XtraEditors.PictureEdit();
            simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl3).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)treeList1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditKey.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditExportCfg.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditImportCfg.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditUnFavorite.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditFavorite.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditCreate.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl1.Location = new Point(451, 17);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(517, 631);
            groupControl1.TabIndex = 16;
            groupControl1.Text = "groupControl1";
            // 
            // simpleButtonOk
            // 
            simpleButtonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButtonOk.Appearance.BackColor = Color.White;
            simpleButtonOk.Appearance.BackColor2 = Color.White;
            simpleButtonOk.Appearance.BorderColor = Color.FromArgb(215, 215, 215);
            simpleButtonOk.Appearance.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            simpleButtonOk.Appearance.Options.UseBackColor = true;
            simpleButtonOk.Appearance.Options.UseBorderColor = true;
            simpleButtonOk.Appearance.Options.UseFont = true;
            simpleButtonOk.AppearanceHovered.BorderColor = Color.Black;
            simpleButtonOk.AppearanceHovered.Options.UseBorderColor = true;
            simpleButtonOk.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            simpleButtonOk.Cursor = Cursors.Hand;
            simpleButtonOk.Location = new Point(901, 655);
            simpleButtonOk.Name = "simpleButtonOk";
            simpleButtonOk.Size = new Size(67, 32);
            simpleButtonOk.TabIndex = 31;
            simpleButtonOk.Text = "保存";
            simpleButtonOk.Click += simpleButtonOk_Click;
            // 
            // simpleButtonCopy
            // 
            simpleButtonCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButtonCopy.Appearance.BackColor = Color.White;
            simpleButtonCopy.Appearance.BackColor2 = Color.White;
            simpleButtonCopy.Appearance.BorderColor = Color.FromArgb(215, 215, 215);
            simpleButtonCopy.Appearance.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            simpleButtonCopy.Appearance.Options.UseBackColor = true;
            simpleButtonCopy.Appearance.Options.UseBorderColor = true;
            simpleButtonCopy.Appearance.Options.UseFont = true;
            simpleButtonCopy.AppearanceHovered.BorderColor = Color.Black;
            simpleButtonCopy.AppearanceHovered.Options.UseBorderColor = true;
            simpleButtonCopy.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            simpleButtonCopy.Cursor = Cursors.Hand;
            simpleButtonCopy.Location = new Point(821, 655);
            simpleButtonCopy.Name = "simpleButtonCopy";
            simpleButtonCopy.Size = new Size(67, 32);
            simpleButtonCopy.TabIndex = 33;
            simpleButtonCopy.Text = "复制";
            simpleButtonCopy.Click += simpleButtonCopy_Click;
            // 
            // groupControl3
            // 
            groupControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            groupControl3.Controls.Add(treeList1);
            groupControl3.Controls.Add(groupControl2);
            groupControl3.Location = new Point(17, 3);
            groupControl3.Name = "groupControl3";
            groupControl3.Size = new Size(416, 683);
            groupControl3.TabIndex = 34;
            // 
            // treeList1
            // 
            treeList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            treeList1.Appearance.HeaderPanel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            treeList1.Appearance.HeaderPanel.Options.UseFont = true;
            treeList1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            treeList1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeList1.Appearance.Row.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            treeList1.Appearance.Row.Options.UseFont = true;
            treeList1.Appearance.SelectedRow.FontStyleDelta = FontStyle.Bold;
            treeList1.Appearance.SelectedRow.Options.UseFont = true;
            treeList1.ColumnPanelRowHeight = 24;
            treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { treeListColumn1, treeListColumn2 });
            treeList1.Cursor = Cursors.Default;
            treeList1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            treeList1.HorzScrollStep = 2;
            treeList1.Location = new Point(1, 72);
            treeList1.MinWidth = 16;
            treeList1.Name = "treeList1";
            treeList1.BeginUnboundLoad();
            treeList1.AppendNode(new object[] { "111", "222" }, -1);
            treeList1.AppendNode(new object[] { "qweqwe", "qweqwe" }, 0);
            treeList1.AppendNode(new object[] { "333", null }, -1);
            treeList1.AppendNode(new object[] { "666", "333" }, 2);
            treeList1.EndUnboundLoad();
            treeList1.OptionsBehavior.AutoNodeHeight = false;
            treeList1.OptionsBehavior.Editable = false;
            treeList1.OptionsCustomization.AllowFilter = false;
            treeList1.OptionsCustomization.AllowSort = false;
            treeList1.OptionsFilter.AllowColumnMRUFilterList = false;
            treeList1.OptionsFilter.AllowFilterEditor = false;
            treeList1.OptionsMenu.EnableColumnMenu = false;
            treeList1.OptionsMenu.EnableFooterMenu = false;
            treeList1.OptionsMenu.ShowAutoFilterRowItem = false;
            treeList1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            treeList1.OptionsView.ShowIndicator = false;
            treeList1.OptionsView.ShowVertLines = false;
            treeList1.RowHeight = 24;
            treeList1.Size = new Size(415, 611);
            treeList1.TabIndex = 1;
            treeList1.TreeLevelWidth = 14;
            treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            treeList1.FocusedNodeChanged += treeList1_FocusedNodeChanged;
            // 
            // treeListColumn1
            // 
            treeListColumn1.Caption = "坐标系";
            treeListColumn1.FieldName = "坐标系";
            treeListColumn1.MinWidth = 16;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            treeListColumn1.Width = 60;
            // 
            // treeListColumn2
            // 
            treeListColumn2.Caption = "信息";
            treeListColumn2.FieldName = "信息";
            treeListColumn2.MinWidth = 16;
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 1;
            treeListColumn2.Width = 60;
            // 
            // groupControl2
            // 
            groupControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupControl2.Controls.Add(textEditKey);
            groupControl2.Controls.Add(labelControl1);
            groupControl2.Controls.Add(pictureEditExportCfg);
            groupControl2.Controls.Add(pictureEditImportCfg);
            groupControl2.Controls.Add(pictureEditUnFavorite);
            groupControl2.Controls.Add(pictureEditFavorite);
            groupControl2.Controls.Add(pictureEditCreate);
            groupControl2.Location = new Point(11, 24);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new Size(395, 42);
            groupControl2.TabIndex = 0;
            // 
            // textEditKey
            // 
            textEditKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textEditKey.Location = new Point(191, 5);
            textEditKey.Name = "textEditKey";
            textEditKey.Properties.Appearance.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            textEditKey.Properties.Appearance.Options.UseFont = true;
            textEditKey.Properties.AutoHeight = false;
            textEditKey.Properties.NullValuePrompt = "请输入坐标信息或者EPSG编号";
            textEditKey.Size = new Size(203, 30);
            textEditKey.TabIndex = 10;
            textEditKey.KeyUp += textEditKey_KeyUp;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.ForeColor = Color.FromArgb(204, 204, 204);
            labelControl1.Appearance.Options.UseForeColor = true;
            labelControl1.Location = new Point(112, 13);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(5, 14);
            labelControl1.TabIndex = 9;
            labelControl1.Text = "|";
            // 
            // pictureEditExportCfg
            // 
            pictureEditExportCfg.Cursor = Cursors.Hand;
            pictureEditExportCfg.EditValue = DalnoLin.BasePlugin.Properties.Resources.导出;
            pictureEditExportCfg.Location = new Point(158, 8);
            pictureEditExportCfg.Name = "pictureEditExportCfg";
            pictureEditExportCfg.Properties.Appearance.BackColor = Color.Transparent;
            pictureEditExportCfg.Properties.Appearance.Options.UseBackColor = true;
            pictureEditExportCfg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEditExportCfg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEditExportCfg.Properties.ShowMenu = false;
            pictureEditExportCfg.Size = new Size(25, 25);
            pictureEditExportCfg.TabIndex = 8;
            pictureEditExportCfg.ToolTip = "导出坐标系";
            pictureEditExportCfg.Click += pictureEditExportCfg_Click;
            // 
            // pictureEditImportCfg
            // 
            pictureEditImportCfg.Cursor = Cursors.Hand;
            pictureEditImportCfg.EditValue = DalnoLin.BasePlugin.Properties.Resources.导入;
            pictureEditImportCfg.Location = new Point(125, 8);
            pictureEditImportCfg.Name = "pictureEditImportCfg";
            pictureEditImportCfg.Properties.Appearance.BackColor = Color.Transparent;
            pictureEditImportCfg.Properties.Appearance.Options.UseBackColor = true;
            pictureEditImportCfg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEditImportCfg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEditImportCfg.Properties.ShowMenu = false;
            pictureEditImportCfg.Size = new Size(25, 25);
            pictureEditImportCfg.TabIndex = 7;
            pictureEditImportCfg.ToolTip = "导入坐标系";
            pictureEditImportCfg.Click += pictureEditImportCfg_Click;
            // 
            // pictureEditUnFavorite
            // 
            pictureEditUnFavorite.Cursor = Cursors.Hand;
            pictureEditUnFavorite.EditValue = DalnoLin.BasePlugin.Properties.Resources.收藏;
            pictureEditUnFavorite.Location = new Point(80, 8);
            pictureEditUnFavorite.Name = "pictureEditUnFavorite";
            pictureEditUnFavorite.Properties.Appearance.BackColor = Color.Transparent;
            pictureEditUnFavorite.Properties.Appearance.Options.UseBackColor = true;
            pictureEditUnFavorite.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEditUnFavorite.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEditUnFavorite.Properties.ShowMenu = false;
            pictureEditUnFavorite.Size = new Size(25, 25);
            pictureEditUnFavorite.TabIndex = 6;
            pictureEditUnFavorite.ToolTip = "取消收藏坐标系";
            pictureEditUnFavorite.Click += pictureEditUnFavorite_Click;
            // 
            // pictureEditFavorite
            // 
            pictureEditFavorite.Cursor = Cursors.Hand;
            pictureEditFavorite.EditValue = DalnoLin.BasePlugin.Properties.Resources.取消收藏;
            pictureEditFavorite.Location = new Point(45, 8);
            pictureEditFavorite.Name = "pictureEditFavorite";
            pictureEditFavorite.Properties.Appearance.BackColor = Color.Transparent;
            pictureEditFavorite.Properties.Appearance.Options.UseBackColor = true;
            pictureEditFavorite.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEditFavorite.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEditFavorite.Properties.ShowMenu = false;
            pictureEditFavorite.Size = new Size(25, 25);
            pictureEditFavorite.TabIndex = 5;
            pictureEditFavorite.ToolTip = "收藏坐标系";
            pictureEditFavorite.Click += pictureEditFavorite_Click;
            // 
            // pictureEditCreate
            // 
            pictureEditCreate.Cursor = Cursors.Hand;
            pictureEditCreate.EditValue = DalnoLin.BasePlugin.Properties.Resources.坐标系新建;
            pictureEditCreate.Location = new Point(11, 8);
            pictureEditCreate.Name = "pictureEditCreate";
            pictureEditCreate.Properties.Appearance.BackColor = Color.Transparent;
            pictureEditCreate.Properties.Appearance.Options.UseBackColor = true;
            pictureEditCreate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEditCreate.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            pictureEditCreate.Properties.ShowMenu = false;
            pictureEditCreate.Size = new Size(25, 25);
            pictureEditCreate.TabIndex = 4;
            pictureEditCreate.ToolTip = "新建坐标系";
            pictureEditCreate.Click += pictureEditCreate_Click;
            // 
            // simpleButtonDelete
            // 
            simpleButtonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButtonDelete.Appearance.BackColor = Color.White;
            simpleButtonDelete.Appearance.BackColor2 = Color.White;
            simpleButtonDelete.Appearance.BorderColor = Color.FromArgb(215, 215, 215);
            simpleButtonDelete.Appearance.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            simpleButtonDelete.Appearance.Options.UseBackColor = true;
            simpleButtonDelete.Appearance.Options.UseBorderColor = true;
            simpleButtonDelete.Appearance.Options.UseFont = true;
            simpleButtonDelete.AppearanceHovered.BorderColor = Color.Black;
            simpleButtonDelete.AppearanceHovered.Options.UseBorderColor = true;
            simpleButtonDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            simpleButtonDelete.Cursor = Cursors.Hand;
            simpleButtonDelete.Location = new Point(451, 655);
            simpleButtonDelete.Name = "simpleButtonDelete";
            simpleButtonDelete.Size = new Size(69, 32);
            simpleButtonDelete.TabIndex = 35;
            simpleButtonDelete.Text = "删除";
            simpleButtonDelete.Click += simpleButtonDelete_Click;
            // 
            // FrmCoordinateSystemManager
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(984, 699);
            Controls.Add(simpleButtonDelete);
            Controls.Add(groupControl3);
            Controls.Add(simpleButtonCopy);
            Controls.Add(simpleButtonOk);
            Controls.Add(groupControl1);
            Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            IconOptions.ShowIcon = false;
            Margin = new Padding(2);
            Name = "FrmCoordinateSystemManager";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "工程坐标系管理";
            Load += FrmCoordSetting_Load;
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl3).EndInit();
            groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)treeList1).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditKey.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditExportCfg.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditImportCfg.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditUnFavorite.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditFavorite.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureEditCreate.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopy;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.TextEdit textEditKey;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEditExportCfg;
        private DevExpress.XtraEditors.PictureEdit pictureEditImportCfg;
        private DevExpress.XtraEditors.PictureEdit pictureEditUnFavorite;
        private DevExpress.XtraEditors.PictureEdit pictureEditFavorite;
        private DevExpress.XtraEditors.PictureEdit pictureEditCreate;
    }
}
