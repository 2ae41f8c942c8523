namespace DalnoLin.Feature.UserControl.AdvanceStyle
{
    partial class CtrlTemplateFeaturesStyle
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbxAltitudeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAltitude = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.titleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KindColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cbxAltitudeMode);
            this.panelControl1.Controls.Add(this.labelAltitude);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(398, 37);
            this.panelControl1.TabIndex = 2;
            // 
            // cbxAltitudeMode
            // 
            this.cbxAltitudeMode.EditValue = "";
            this.cbxAltitudeMode.Location = new System.Drawing.Point(62, 5);
            this.cbxAltitudeMode.Name = "cbxAltitudeMode";
            this.cbxAltitudeMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAltitudeMode.Properties.Items.AddRange(new object[] {
            "海拔高度",
            "相对地表",
            "紧贴地表",
            "依附模型"});
            this.cbxAltitudeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxAltitudeMode.Size = new System.Drawing.Size(154, 20);
            this.cbxAltitudeMode.TabIndex = 74;
            // 
            // labelAltitude
            // 
            this.labelAltitude.Location = new System.Drawing.Point(5, 8);
            this.labelAltitude.Name = "labelAltitude";
            this.labelAltitude.Size = new System.Drawing.Size(60, 14);
            this.labelAltitude.TabIndex = 75;
            this.labelAltitude.Text = "高度模式：";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 37);
            this.gridControl1.MainView = this.winExplorerView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(398, 246);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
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
            this.winExplorerView.GridControl = this.gridControl1;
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
            this.IndexColumn.Name = "IndexColumn";
            this.IndexColumn.Visible = true;
            this.IndexColumn.VisibleIndex = 1;
            // 
            // CtrlTemplateFeaturesStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "CtrlTemplateFeaturesStyle";
            this.Size = new System.Drawing.Size(398, 283);
            this.Load += new System.EventHandler(this.CtrlTemplateFeaturesStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView;
        private DevExpress.XtraGrid.Columns.GridColumn titleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn imgColumn;
        private DevExpress.XtraGrid.Columns.GridColumn KindColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IndexColumn;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAltitudeMode;
        private DevExpress.XtraEditors.LabelControl labelAltitude;
    }
}
