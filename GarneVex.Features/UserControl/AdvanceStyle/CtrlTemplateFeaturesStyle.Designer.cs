using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Features.UserControl.AdvanceStyle
{
    /// <summary>
    /// 模板页
    /// </summary>
    partial class CtrlTemplateFeaturesStyle
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer? components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.winExplorerView = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.titleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.KindColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IndexColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelEffect = new DevExpress.XtraEditors.PanelControl();
            this.panelStyle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEditLabelAvoidance = new DevExpress.XtraEditors.CheckEdit();
            this.cbxAltitudeMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAltitude = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelEffect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelAvoidance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 37);
            this.gridControl1.MainView = this.winExplorerView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(398, 272);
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
            this.winExplorerView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Content;
            this.winExplorerView.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(30, 0);
            this.winExplorerView.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(60, 40);
            this.winExplorerView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.IndexColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.winExplorerView.FocusedRowObjectChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler(this.WinExplorerView_FocusedRowObjectChanged);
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
            this.IndexColumn.MinWidth = 200;
            this.IndexColumn.Name = "IndexColumn";
            this.IndexColumn.Visible = true;
            this.IndexColumn.VisibleIndex = 1;
            this.IndexColumn.Width = 200;
            // 
            // panelEffect
            // 
            this.panelEffect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelEffect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEffect.Location = new System.Drawing.Point(0, 344);
            this.panelEffect.Name = "panelEffect";
            this.panelEffect.Size = new System.Drawing.Size(398, 35);
            this.panelEffect.TabIndex = 4;
            this.panelEffect.Visible = false;
            // 
            // panelStyle
            // 
            this.panelStyle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelStyle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStyle.Location = new System.Drawing.Point(0, 309);
            this.panelStyle.Name = "panelStyle";
            this.panelStyle.Size = new System.Drawing.Size(398, 35);
            this.panelStyle.TabIndex = 5;
            this.panelStyle.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.checkEditLabelAvoidance);
            this.panelControl1.Controls.Add(this.cbxAltitudeMode);
            this.panelControl1.Controls.Add(this.labelAltitude);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(398, 37);
            this.panelControl1.TabIndex = 6;
            // 
            // checkEditLabelAvoidance
            // 
            this.checkEditLabelAvoidance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditLabelAvoidance.Location = new System.Drawing.Point(294, 6);
            this.checkEditLabelAvoidance.Name = "checkEditLabelAvoidance";
            this.checkEditLabelAvoidance.Properties.Caption = "标签允许重叠";
            this.checkEditLabelAvoidance.Size = new System.Drawing.Size(101, 20);
            this.checkEditLabelAvoidance.TabIndex = 76;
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
            this.cbxAltitudeMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // CtrlTemplateFeaturesStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelStyle);
            this.Controls.Add(this.panelEffect);
            this.Name = "CtrlTemplateFeaturesStyle";
            this.Size = new System.Drawing.Size(398, 379);
            this.Load += new System.EventHandler(this.CtrlTemplateFeaturesStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.winExplorerView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelEffect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLabelAvoidance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAltitudeMode.Properties)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView;
        private GridColumn titleColumn;
        private GridColumn imgColumn;
        private GridColumn KindColumn;
        private GridColumn IndexColumn;
        private DevExpress.XtraEditors.PanelControl panelEffect;
        private DevExpress.XtraEditors.PanelControl panelStyle;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditLabelAvoidance;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAltitudeMode;
        private DevExpress.XtraEditors.LabelControl labelAltitude;
    }
}
