using DalnoLin.Controls;
using DalnoLin.Controls.Entity.Control.AlertMessage;
using DalnoLin.Controls.Entity.Control.Message;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Frame
{
    partial class FormMain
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.ribbonControl = new _RibbonControl();
            this.backstageViewControl = new _Backstage();
            this.skinDropDownButtonItem1 = new DevExpress.XtraBars.SkinDropDownButtonItem();
            this.skinPaletteDropDownButtonItem1 = new DevExpress.XtraBars.SkinPaletteDropDownButtonItem();
            this.skinRibbonGalleryBarItem1 = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.barStaticText = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.dockManager = new _DockBarManager(this.components);
            this.bottomDockPanel = new _Dockbar();
            this.bottomDockPanel_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.treeDockPanel = new _Dockbar();
            this.treedockPanel_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.globeDockPanel = new TxPanelControl();
            this.pptPanel = new DevExpress.XtraEditors.PanelControl();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.commandPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.backstageViewManager = new DevExpress.XtraBars.Ribbon.BackstageViewManager();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backstageViewControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.bottomDockPanel.SuspendLayout();
            this.treeDockPanel.SuspendLayout();
            this.globeDockPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pptPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).BeginInit();
            this.splitContainerControl.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commandPanelControl)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.actionKey = null;
            this.ribbonControl.ApplicationButtonDropDownControl = this.backstageViewControl;
            this.ribbonControl.ApplicationButtonText = "开始";
            this.ribbonControl.args = null;
            this.ribbonControl.CheckedColor = System.Drawing.Color.Empty;
            this.ribbonControl.checkStyle = false;
            this.ribbonControl.childControls = null;
            this.ribbonControl.controlKey = "ribbonControl";
            this.ribbonControl.CurrentSelectedPage = null;
            this.ribbonControl.data = null;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.height = 0;
            this.ribbonControl.index = 0;
            this.ribbonControl.itemBeginGroup = false;
            this.ribbonControl.itemCaption = null;
            this.ribbonControl.itemChecked = System.Windows.Forms.CheckState.Unchecked;
            this.ribbonControl.itemEnable = true;
            this.ribbonControl.itemImage = null;
            this.ribbonControl.itemLargeImage = null;
            this.ribbonControl.itemLocation = DalnoLin.Core.BarItemLocation.Default;
            this.ribbonControl.itemRibbonStyle = DalnoLin.Core.RibbonStyles.Default;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.ribbonControl.SearchEditItem,
            this.skinDropDownButtonItem1,
            this.skinPaletteDropDownButtonItem1,
            this.skinRibbonGalleryBarItem1,
            this.barStaticText});
            this.ribbonControl.ItemsVertAlign = DevExpress.Utils.VertAlignment.Center;
            this.ribbonControl.itemVisible = true;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.mainCtl = null;
            this.ribbonControl.MaxItemId = 10;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.OptionsPageCategories.Alignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
            this.ribbonControl.parentControl = null;
            this.ribbonControl.shortcutKey = null;
            this.ribbonControl.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Default;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(898, 59);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.tabKey = null;
            this.ribbonControl.tip = null;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.width = 0;
            // 
            // backstageViewControl
            // 
            this.backstageViewControl.actionKey = null;
            this.backstageViewControl.args = null;
            this.backstageViewControl.CanHide = true;
            this.backstageViewControl.CaptionHorizontalAlignment = DevExpress.Utils.Drawing.ItemHorizontalAlignment.Center;
            this.backstageViewControl.CaptionVerticalAlignment = DevExpress.Utils.Drawing.ItemVerticalAlignment.Center;
            this.backstageViewControl.childControls = null;
            this.backstageViewControl.controlKey = "backstageViewControl";
            this.backstageViewControl.data = null;
            this.backstageViewControl.GlyphHorizontalAlignment = DevExpress.Utils.Drawing.ItemHorizontalAlignment.Center;
            this.backstageViewControl.GlyphLocation = DevExpress.Utils.Drawing.ItemLocation.Left;
            this.backstageViewControl.height = 0;
            this.backstageViewControl.index = 0;
            this.backstageViewControl.itemBeginGroup = false;
            this.backstageViewControl.itemCaption = "backstageViewControl";
            this.backstageViewControl.itemChecked = System.Windows.Forms.CheckState.Unchecked;
            this.backstageViewControl.itemEnable = true;
            this.backstageViewControl.itemImage = null;
            this.backstageViewControl.itemLocation = DalnoLin.Core.BarItemLocation.Default;
            this.backstageViewControl.itemVisible = true;
            this.backstageViewControl.Location = new System.Drawing.Point(0, 145);
            this.backstageViewControl.mainCtl = null;
            this.backstageViewControl.Name = "backstageViewControl";
            this.backstageViewControl.OwnerControl = this.ribbonControl;
            this.backstageViewControl.PaintStyle = DevExpress.XtraBars.Ribbon.BackstageViewPaintStyle.Flat;
            this.backstageViewControl.parentControl = null;
            this.backstageViewControl.shortcutKey = null;
            this.backstageViewControl.Size = new System.Drawing.Size(360, 205);
            this.backstageViewControl.TabIndex = 1;
            this.backstageViewControl.tabKey = null;
            this.backstageViewControl.Text = "backstageViewControl";
            this.backstageViewControl.tip = null;
            this.backstageViewControl.Visible = false;
            this.backstageViewControl.VisibleInDesignTime = true;
            this.backstageViewControl.width = 0;
            // 
            // skinDropDownButtonItem1
            // 
            this.skinDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinDropDownButtonItem1.Id = 5;
            this.skinDropDownButtonItem1.Name = "skinDropDownButtonItem1";
            // 
            // skinPaletteDropDownButtonItem1
            // 
            this.skinPaletteDropDownButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinPaletteDropDownButtonItem1.Id = 6;
            this.skinPaletteDropDownButtonItem1.Name = "skinPaletteDropDownButtonItem1";
            // 
            // skinRibbonGalleryBarItem1
            // 
            this.skinRibbonGalleryBarItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.skinRibbonGalleryBarItem1.Caption = "skinRibbonGalleryBarItem1";
            this.skinRibbonGalleryBarItem1.Id = 7;
            this.skinRibbonGalleryBarItem1.Name = "skinRibbonGalleryBarItem1";
            // 
            // barStaticText
            // 
            this.barStaticText.Id = 9;
            this.barStaticText.Name = "barStaticText";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticText);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 775);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(898, 24);
            // 
            // dockManager
            // 
            this.dockManager.DockingOptions.AllowDockToCenter = DevExpress.Utils.DefaultBoolean.False;
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.FloatPanelsAlwaysOnTop = DevExpress.Utils.DefaultBoolean.False;
            this.dockManager.DockMode = DevExpress.XtraBars.Docking.Helpers.DockMode.VS2005;
            this.dockManager.Form = this;
            this.dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.bottomDockPanel});
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.treeDockPanel});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DalnoLin.Frame._RibbonControl",
            "DevExpress.XtraEditors.PanelControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            // 
            // bottomDockPanel
            // 
            this.bottomDockPanel.AllowFloating = true;
            this.bottomDockPanel.AutoHide = false;
            this.bottomDockPanel.BarFloatSize = new System.Drawing.Size(0, 0);
            this.bottomDockPanel.BarHeight = 0;
            this.bottomDockPanel.BarWidth = 0;
            this.bottomDockPanel.Control = null;
            this.bottomDockPanel.ControlName = null;
            this.bottomDockPanel.Controls.Add(this.bottomDockPanel_Container);
            this.bottomDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.bottomDockPanel.DockBarManager = null;
            this.bottomDockPanel.DockLocation = new System.Drawing.Point(177, 437);
            this.bottomDockPanel.DockState = DalnoLin.Core.UIPanelDockState.UIPanelStyleDockLeftAutoHide;
            this.bottomDockPanel.DockStyle = System.Windows.Forms.DockStyle.None;
            this.bottomDockPanel.FloatDockLocation = new System.Drawing.Point(0, 0);
            this.bottomDockPanel.FloatSize = new System.Drawing.Size(0, 0);
            this.bottomDockPanel.ID = new System.Guid("222a061c-a115-43de-9f7d-1a8d4a39f9b5");
            this.bottomDockPanel.IsEnabled = true;
            this.bottomDockPanel.IsTabled = false;
            this.bottomDockPanel.Location = new System.Drawing.Point(177, 437);
            this.bottomDockPanel.Name = "bottomDockPanel";
            this.bottomDockPanel.OriginalSize = new System.Drawing.Size(200, 64);
            this.bottomDockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.bottomDockPanel.SavedIndex = 2;
            this.bottomDockPanel.ShowAutoHideButton = true;
            this.bottomDockPanel.ShowCloseButton = true;
            this.bottomDockPanel.Size = new System.Drawing.Size(423, 64);
            this.bottomDockPanel.Text = "bottomDockPanel";
            this.bottomDockPanel.Title = "bottomDockPanel";
            this.bottomDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // bottomDockPanel_Container
            // 
            this.bottomDockPanel_Container.Location = new System.Drawing.Point(0, 23);
            this.bottomDockPanel_Container.Name = "bottomDockPanel_Container";
            this.bottomDockPanel_Container.Size = new System.Drawing.Size(423, 41);
            this.bottomDockPanel_Container.TabIndex = 0;
            // 
            // treeDockPanel
            // 
            this.treeDockPanel.AllowFloating = false;
            this.treeDockPanel.AutoHide = false;
            this.treeDockPanel.BarFloatSize = new System.Drawing.Size(0, 0);
            this.treeDockPanel.BarHeight = 0;
            this.treeDockPanel.BarWidth = 0;
            this.treeDockPanel.Control = null;
            this.treeDockPanel.ControlName = null;
            this.treeDockPanel.Controls.Add(this.treedockPanel_Container);
            this.treeDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.treeDockPanel.DockBarManager = this.dockManager;
            this.treeDockPanel.DockLocation = new System.Drawing.Point(0, 59);
            this.treeDockPanel.DockState = DalnoLin.Core.UIPanelDockState.UIPanelStyleDockLeftAutoHide;
            this.treeDockPanel.DockStyle = System.Windows.Forms.DockStyle.None;
            this.treeDockPanel.FloatDockLocation = new System.Drawing.Point(0, 0);
            this.treeDockPanel.FloatSize = new System.Drawing.Size(0, 0);
            this.treeDockPanel.FloatVertical = true;
            this.treeDockPanel.ID = new System.Guid("c5d5a1ec-f9ec-4f41-bbdb-073d6c90affd");
            this.treeDockPanel.IsEnabled = true;
            this.treeDockPanel.IsTabled = false;
            this.treeDockPanel.Location = new System.Drawing.Point(0, 59);
            this.treeDockPanel.Name = "treeDockPanel";
            this.treeDockPanel.Options.AllowFloating = false;
            this.treeDockPanel.Options.ShowAutoHideButton = false;
            this.treeDockPanel.Options.ShowCloseButton = false;
            this.treeDockPanel.Options.ShowMaximizeButton = false;
            this.treeDockPanel.Options.ShowMinimizeButton = false;
            this.treeDockPanel.OriginalSize = new System.Drawing.Size(310, 155);
            this.treeDockPanel.ShowAutoHideButton = false;
            this.treeDockPanel.ShowCloseButton = false;
            this.treeDockPanel.Size = new System.Drawing.Size(310, 716);
            this.treeDockPanel.Text = "图层数据";
            this.treeDockPanel.Title = "图层数据";
            // 
            // treedockPanel_Container
            // 
            this.treedockPanel_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treedockPanel_Container.Location = new System.Drawing.Point(3, 26);
            this.treedockPanel_Container.Name = "treedockPanel_Container";
            this.treedockPanel_Container.Size = new System.Drawing.Size(303, 687);
            this.treedockPanel_Container.TabIndex = 0;
            // 
            // globeDockPanel
            // 
            this.globeDockPanel.Controls.Add(this.pptPanel);
            this.globeDockPanel.Controls.Add(this.splitContainerControl);
            this.globeDockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.globeDockPanel.Location = new System.Drawing.Point(310, 59);
            this.globeDockPanel.Name = "globeDockPanel";
            this.globeDockPanel.Size = new System.Drawing.Size(588, 716);
            this.globeDockPanel.TabIndex = 5;
            // 
            // pptPanel
            // 
            this.pptPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pptPanel.Location = new System.Drawing.Point(403, 45);
            this.pptPanel.Name = "pptPanel";
            this.pptPanel.Size = new System.Drawing.Size(94, 71);
            this.pptPanel.TabIndex = 2;
            this.pptPanel.Visible = false;
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            // 
            // splitContainerControl.Panel1
            // 
            this.splitContainerControl.Panel1.Controls.Add(this.backstageViewControl);
            this.splitContainerControl.Panel1.Text = "Panel1";
            // 
            // splitContainerControl.Panel2
            // 
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.splitContainerControl.Size = new System.Drawing.Size(588, 716);
            this.splitContainerControl.TabIndex = 0;
            // 
            // commandPanelControl
            // 
            this.commandPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.commandPanelControl.Location = new System.Drawing.Point(0, 469);
            this.commandPanelControl.Name = "commandPanelControl";
            this.commandPanelControl.Size = new System.Drawing.Size(800, 32);
            this.commandPanelControl.TabIndex = 0;
            // 
            // backstageViewManager
            // 
            this.backstageViewManager.BackstageView = this.backstageViewControl;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 799);
            this.Controls.Add(this.globeDockPanel);
            this.Controls.Add(this.treeDockPanel);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FormMain.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormMain";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backstageViewControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.bottomDockPanel.ResumeLayout(false);
            this.treeDockPanel.ResumeLayout(false);
            this.globeDockPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pptPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).EndInit();
            this.splitContainerControl.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commandPanelControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private _RibbonControl ribbonControl;
        private _DockBarManager dockManager;
        public TxPanelControl globeDockPanel;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        public _Dockbar treeDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer treedockPanel_Container;
        public _Dockbar bottomDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer bottomDockPanel_Container;
        private _Backstage backstageViewControl;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl commandPanelControl;
        private DevExpress.XtraBars.BarStaticItem barStaticText;
        private DevExpress.XtraBars.SkinDropDownButtonItem skinDropDownButtonItem1;
        private DevExpress.XtraBars.SkinPaletteDropDownButtonItem skinPaletteDropDownButtonItem1;
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem skinRibbonGalleryBarItem1;
        private DevExpress.XtraBars.Ribbon.BackstageViewManager backstageViewManager;
        private DevExpress.XtraEditors.PanelControl pptPanel;
    }
}
