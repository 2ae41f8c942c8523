namespace GarneVex.Features.UserControl.AdvanceStyle
{
    partial class CtrlTemplateStyle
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
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.titleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KindColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelFoot = new DevExpress.XtraEditors.PanelControl();
            this.panelQuickStyleSetting = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelQuickStyleSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.winExplorerView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(390, 215);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.winExplorerView});
            // 
            // winExplorerView
            // 
            this.winExplorerView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.winExplorerView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.titleColumn,
            this.imgColumn,
            this.KindColumn,
            this.IndexColumn});
            this.winExplorerView.ColumnSet.GroupColumn = this.IndexColumn;
            this.winExplorerView.ColumnSet.LargeImageColumn = this.imgColumn;
            this.winExplorerView.ColumnSet.MediumImageColumn = this.imgColumn;
            this.winExplorerView.ColumnSet.TextColumn = this.titleColumn;
            this.winExplorerView.GridControl = this.gridControl;
            this.winExplorerView.GroupCount = 1;
            this.winExplorerView.Name = "winExplorerView";
            this.winExplorerView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Large;
            this.winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(30, 0);
            this.winExplorerView.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(60, 40);
            this.winExplorerView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.IndexColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // titleColumn
            // 
            this.titleColumn.Caption = "gridColumn1";
            this.titleColumn.FieldName = "Name";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            // 
            // imgColumn
            // 
            this.imgColumn.Caption = "gridColumn1";
            this.imgColumn.FieldName = "ImageIcon";
            this.imgColumn.Name = "imgColumn";
            this.imgColumn.Visible = true;
            this.imgColumn.VisibleIndex = 0;
            // 
            // KindColumn
            // 
            this.KindColumn.Caption = "gridColumn1";
            this.KindColumn.FieldName = "Kind";
            this.KindColumn.Name = "KindColumn";
            this.KindColumn.Visible = true;
            this.KindColumn.VisibleIndex = 1;
            // 
            // IndexColumn
            // 
            this.IndexColumn.Caption = "gridColumn1";
            this.IndexColumn.FieldName = "Index";
            this.IndexColumn.MaxWidth = 500;
            this.IndexColumn.Name = "IndexColumn";
            this.IndexColumn.Visible = true;
            this.IndexColumn.VisibleIndex = 1;
            this.IndexColumn.Width = 200;
            // 
            // panelFoot
            // 
            this.panelFoot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFoot.Location = new System.Drawing.Point(0, 250);
            this.panelFoot.Name = "panelFoot";
            this.panelFoot.Size = new System.Drawing.Size(390, 35);
            this.panelFoot.TabIndex = 2;
            // 
            // panelQuickStyleSetting
            // 
            this.panelQuickStyleSetting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelQuickStyleSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelQuickStyleSetting.Location = new System.Drawing.Point(0, 215);
            this.panelQuickStyleSetting.Name = "panelQuickStyleSetting";
            this.panelQuickStyleSetting.Size = new System.Drawing.Size(390, 35);
            this.panelQuickStyleSetting.TabIndex = 1;
            // 
            // CtrlTemplateStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelQuickStyleSetting);
            this.Controls.Add(this.panelFoot);
            this.Name = "CtrlTemplateStyle";
            this.Size = new System.Drawing.Size(390, 285);
            this.Load += new System.EventHandler(this.CtrlTemplateStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelQuickStyleSetting)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView;
        private DevExpress.XtraGrid.Columns.GridColumn titleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn imgColumn;
        private DevExpress.XtraGrid.Columns.GridColumn KindColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IndexColumn;
        private DevExpress.XtraEditors.PanelControl panelQuickStyleSetting;
        private DevExpress.XtraEditors.PanelControl panelFoot;
    }
}
