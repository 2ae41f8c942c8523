namespace GarneVex.Features
{
    partial class CtrlAdvanceStyleTemplate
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            this.gcRecentlyUsed = new DevExpress.XtraEditors.GroupControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridRecentlyUsed = new DevExpress.XtraGrid.GridControl();
            this.wevRecentlyUsed = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSystem = new DevExpress.XtraEditors.GroupControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridSys = new DevExpress.XtraGrid.GridControl();
            this.wevSys = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCustom = new DevExpress.XtraEditors.GroupControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.gridCustom = new DevExpress.XtraGrid.GridControl();
            this.wevCustom = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.titleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcRecentlyUsed)).BeginInit();
            this.gcRecentlyUsed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecentlyUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevRecentlyUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSystem)).BeginInit();
            this.gcSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevSys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCustom)).BeginInit();
            this.gcCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevCustom)).BeginInit();
            this.SuspendLayout();
            // 
            // gcRecentlyUsed
            // 
            this.gcRecentlyUsed.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gcRecentlyUsed.AppearanceCaption.Options.UseFont = true;
            this.gcRecentlyUsed.Controls.Add(this.panelControl1);
            this.gcRecentlyUsed.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcRecentlyUsed.Location = new System.Drawing.Point(0, 0);
            this.gcRecentlyUsed.Name = "gcRecentlyUsed";
            this.gcRecentlyUsed.Size = new System.Drawing.Size(554, 105);
            this.gcRecentlyUsed.TabIndex = 0;
            this.gcRecentlyUsed.Text = "最近使用";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridRecentlyUsed);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(2, 23);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.panelControl1.Size = new System.Drawing.Size(550, 80);
            this.panelControl1.TabIndex = 4;
            // 
            // gridRecentlyUsed
            // 
            this.gridRecentlyUsed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRecentlyUsed.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridRecentlyUsed.Location = new System.Drawing.Point(0, 4);
            this.gridRecentlyUsed.MainView = this.wevRecentlyUsed;
            this.gridRecentlyUsed.Name = "gridRecentlyUsed";
            this.gridRecentlyUsed.Size = new System.Drawing.Size(550, 72);
            this.gridRecentlyUsed.TabIndex = 3;
            this.gridRecentlyUsed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wevRecentlyUsed});
            // 
            // wevRecentlyUsed
            // 
            this.wevRecentlyUsed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.wevRecentlyUsed.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
            this.wevRecentlyUsed.ColumnSet.LargeImageColumn = this.gridColumn4;
            this.wevRecentlyUsed.ColumnSet.MediumImageColumn = this.gridColumn4;
            this.wevRecentlyUsed.ColumnSet.TextColumn = this.gridColumn3;
            this.wevRecentlyUsed.GridControl = this.gridRecentlyUsed;
            this.wevRecentlyUsed.Name = "wevRecentlyUsed";
            this.wevRecentlyUsed.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Large;
            this.wevRecentlyUsed.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(-1, -1);
            this.wevRecentlyUsed.OptionsViewStyles.Large.ContentMargins = new System.Windows.Forms.Padding(0);
            this.wevRecentlyUsed.OptionsViewStyles.Large.HorizontalIndent = 2;
            this.wevRecentlyUsed.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(65, 35);
            this.wevRecentlyUsed.ViewCaptionHeight = 0;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "名称";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "图片";
            this.gridColumn4.FieldName = "ImageIcon";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            // 
            // gcSystem
            // 
            this.gcSystem.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gcSystem.AppearanceCaption.Options.UseFont = true;
            this.gcSystem.Controls.Add(this.panelControl2);
            this.gcSystem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gcSystem.Location = new System.Drawing.Point(0, 344);
            this.gcSystem.Name = "gcSystem";
            this.gcSystem.Size = new System.Drawing.Size(554, 105);
            this.gcSystem.TabIndex = 17;
            this.gcSystem.Text = "系统模板";
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gridSys);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(2, 23);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.panelControl2.Size = new System.Drawing.Size(550, 80);
            this.panelControl2.TabIndex = 5;
            // 
            // gridSys
            // 
            this.gridSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSys.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridSys.Location = new System.Drawing.Point(0, 4);
            this.gridSys.MainView = this.wevSys;
            this.gridSys.Name = "gridSys";
            this.gridSys.Size = new System.Drawing.Size(550, 72);
            this.gridSys.TabIndex = 3;
            this.gridSys.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wevSys});
            // 
            // wevSys
            // 
            this.wevSys.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.wevSys.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.wevSys.ColumnSet.LargeImageColumn = this.gridColumn2;
            this.wevSys.ColumnSet.MediumImageColumn = this.gridColumn2;
            this.wevSys.ColumnSet.TextColumn = this.gridColumn1;
            this.wevSys.GridControl = this.gridSys;
            this.wevSys.Name = "wevSys";
            this.wevSys.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Large;
            this.wevSys.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(-1, -1);
            this.wevSys.OptionsViewStyles.Large.ContentMargins = new System.Windows.Forms.Padding(0);
            this.wevSys.OptionsViewStyles.Large.HorizontalIndent = 2;
            this.wevSys.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(65, 35);
            this.wevSys.ViewCaptionHeight = 0;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "名称";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "图片";
            this.gridColumn2.FieldName = "ImageIcon";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gcCustom
            // 
            this.gcCustom.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gcCustom.AppearanceCaption.Options.UseFont = true;
            this.gcCustom.Controls.Add(this.panelControl4);
            this.buttonImageOptions1.Image = global::GarneVex.Features.Properties.Resources.新建;
            this.buttonImageOptions2.Image = global::GarneVex.Features.Properties.Resources.导入;
            this.gcCustom.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("新建", true, this.buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("导入", true, this.buttonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1)});
            this.gcCustom.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.gcCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcCustom.Location = new System.Drawing.Point(0, 105);
            this.gcCustom.Name = "gcCustom";
            this.gcCustom.Size = new System.Drawing.Size(554, 239);
            this.gcCustom.TabIndex = 18;
            this.gcCustom.Text = "自定义模板";
            this.gcCustom.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.groupControl3_CustomButtonClick);
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.gridCustom);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(2, 23);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.panelControl4.Size = new System.Drawing.Size(550, 214);
            this.panelControl4.TabIndex = 5;
            // 
            // gridCustom
            // 
            this.gridCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCustom.Font = new System.Drawing.Font("Tahoma", 9F);
            this.gridCustom.Location = new System.Drawing.Point(0, 4);
            this.gridCustom.MainView = this.wevCustom;
            this.gridCustom.Name = "gridCustom";
            this.gridCustom.Size = new System.Drawing.Size(550, 206);
            this.gridCustom.TabIndex = 3;
            this.gridCustom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.wevCustom});
            // 
            // wevCustom
            // 
            this.wevCustom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.wevCustom.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.titleColumn,
            this.gridColumn8});
            this.wevCustom.ColumnSet.LargeImageColumn = this.gridColumn8;
            this.wevCustom.ColumnSet.MediumImageColumn = this.gridColumn8;
            this.wevCustom.ColumnSet.TextColumn = this.titleColumn;
            this.wevCustom.GridControl = this.gridCustom;
            this.wevCustom.Name = "wevCustom";
            this.wevCustom.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Large;
            this.wevCustom.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(-1, -1);
            this.wevCustom.OptionsViewStyles.Large.ContentMargins = new System.Windows.Forms.Padding(0);
            this.wevCustom.OptionsViewStyles.Large.HorizontalIndent = 2;
            this.wevCustom.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(65, 35);
            this.wevCustom.ViewCaptionHeight = 0;
            // 
            // titleColumn
            // 
            this.titleColumn.Caption = "名称";
            this.titleColumn.FieldName = "Name";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "图片";
            this.gridColumn8.FieldName = "ImageIcon";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 1;
            // 
            // CtrlAdvanceStyleTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcCustom);
            this.Controls.Add(this.gcSystem);
            this.Controls.Add(this.gcRecentlyUsed);
            this.height = 449;
            this.Name = "CtrlAdvanceStyleTemplate";
            this.Size = new System.Drawing.Size(554, 449);
            this.width = 554;
            this.Load += new System.EventHandler(this.CtrlAdvanceStyleTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcRecentlyUsed)).EndInit();
            this.gcRecentlyUsed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecentlyUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevRecentlyUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSystem)).EndInit();
            this.gcSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevSys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCustom)).EndInit();
            this.gcCustom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wevCustom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1;
        private DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2;
        private DevExpress.XtraEditors.GroupControl gcRecentlyUsed;
        private DevExpress.XtraGrid.GridControl gridRecentlyUsed;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView wevRecentlyUsed;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.GroupControl gcSystem;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gridSys;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView wevSys;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.GroupControl gcCustom;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraGrid.GridControl gridCustom;
        private DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView wevCustom;
        private DevExpress.XtraGrid.Columns.GridColumn titleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    }
}
