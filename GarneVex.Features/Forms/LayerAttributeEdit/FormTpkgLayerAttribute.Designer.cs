using CefSharp;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWaitForm;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Reflection.Emit;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Scene.FeatureAnalysis;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        /// <summary>
        /// Shown on progressPanelAttributeLoad while a layer's table loads into the tabs.
        /// </summary>
        private const string AttributeLoadCaption = "正在加载属性表...";
        /// <summary>
        /// Shown on progressPanelNameFieldApply while a chosen name or label field is applied.
        /// </summary>
        private const string NameFieldApplyCaption = "设置中，请稍后...";

        /// <summary>
        /// Docked Fill below the ribbon. It holds the tab control and both busy panels, so a panel
        /// can be raised above the tabs while work runs.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelAttributeHost;
        private DevExpress.XtraTab.XtraTabControl xtraTabLayerAttribute;
        /// <summary>
        /// Both progress panels sit in panelAttributeHost at the same point with Anchor None, so
        /// they stay in place on resize instead of stretching. They start hidden and must be shown
        /// on demand.
        /// </summary>
        private DevExpress.XtraWaitForm.ProgressPanel progressPanelNameFieldApply;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanelAttributeLoad;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barBtnSearch;
        private DevExpress.XtraBars.BarButtonItem barBtnAddField;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem barBtnCoord;
        private DevExpress.XtraBars.BarButtonItem barBtnHeight;
        private DevExpress.XtraBars.BarButtonItem barBtnLineLength;
        private DevExpress.XtraBars.BarButtonItem barBtnPerimeter;
        private DevExpress.XtraBars.BarButtonItem barButtonArea;
        private DevExpress.XtraBars.BarButtonItem barButtonSetNameField;
        private DevExpress.XtraBars.BarButtonItem barBtnSetLabelText;
        private DevExpress.XtraBars.BarButtonItem barBtnExportExcel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        /// <summary>
        /// This item only opens popupMenu1. Sorting is done by the ascending, descending and cancel
        /// items in that menu.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnItemSort;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barBtnAscendingOrder;
        private DevExpress.XtraBars.BarButtonItem barBtnDescendingOrder;
        private DevExpress.XtraBars.BarButtonItem barBtnCancelSort;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sizes the grid on the selected tab to fit, unless the form is already disposed.
        /// </summary>
        private void FitAttributeGridIfNotDisposed()
        {
            // The IsDisposed check lets this run from a deferred or late callback after the window
            // has closed, without touching the disposed tab and grid controls.
            if (this.IsDisposed)
                return;
            FitAttributeGridOnSelectedTab();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelAttributeHost = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabLayerAttribute = new DevExpress.XtraTab.XtraTabControl();
            this.progressPanelNameFieldApply = new DevExpress.XtraWaitForm.ProgressPanel();
            this.progressPanelAttributeLoad = new DevExpress.XtraWaitForm.ProgressPanel();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barBtnSearch = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnAddField = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCoord = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnHeight = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnLineLength = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPerimeter = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonArea = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSetNameField = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSetLabelText = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnExportExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnItemSort = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barBtnAscendingOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDescendingOrder = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCancelSort = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.panelAttributeHost)).BeginInit();
            this.panelAttributeHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabLayerAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAttributeHost
            // 
            this.panelAttributeHost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelAttributeHost.Controls.Add(this.xtraTabLayerAttribute);
            this.panelAttributeHost.Controls.Add(this.progressPanelNameFieldApply);
            this.panelAttributeHost.Controls.Add(this.progressPanelAttributeLoad);
            this.panelAttributeHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAttributeHost.Location = new System.Drawing.Point(0, 101);
            this.panelAttributeHost.Name = "panelAttributeHost";
            this.panelAttributeHost.Size = new System.Drawing.Size(998, 467);
            this.panelAttributeHost.TabIndex = 1;
            // 
            // xtraTabLayerAttribute
            // 
            this.xtraTabLayerAttribute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabLayerAttribute.Location = new System.Drawing.Point(0, 0);
            this.xtraTabLayerAttribute.Name = "xtraTabLayerAttribute";
            this.xtraTabLayerAttribute.Size = new System.Drawing.Size(998, 467);
            this.xtraTabLayerAttribute.TabIndex = 0;
            // 
            // progressPanelNameFieldApply
            // 
            this.progressPanelNameFieldApply.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanelNameFieldApply.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.progressPanelNameFieldApply.Appearance.ForeColor = System.Drawing.Color.White;
            this.progressPanelNameFieldApply.Appearance.Options.UseBackColor = true;
            this.progressPanelNameFieldApply.Appearance.Options.UseFont = true;
            this.progressPanelNameFieldApply.Appearance.Options.UseForeColor = true;
            this.progressPanelNameFieldApply.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            this.progressPanelNameFieldApply.AppearanceCaption.Options.UseFont = true;
            this.progressPanelNameFieldApply.AppearanceCaption.Options.UseForeColor = true;
            this.progressPanelNameFieldApply.AutoHeight = true;
            this.progressPanelNameFieldApply.AutoWidth = true;
            this.progressPanelNameFieldApply.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanelNameFieldApply.Caption = NameFieldApplyCaption;
            this.progressPanelNameFieldApply.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanelNameFieldApply.Location = new System.Drawing.Point(349, 209);
            this.progressPanelNameFieldApply.Name = "progressPanelNameFieldApply";
            this.progressPanelNameFieldApply.ShowDescription = false;
            this.progressPanelNameFieldApply.Size = new System.Drawing.Size(150, 44);
            this.progressPanelNameFieldApply.TabIndex = 3;
            this.progressPanelNameFieldApply.Visible = false;
            this.progressPanelNameFieldApply.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.DoubleCircle;
            // 
            // progressPanelAttributeLoad
            // 
            this.progressPanelAttributeLoad.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanelAttributeLoad.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanelAttributeLoad.Appearance.Options.UseBackColor = true;
            this.progressPanelAttributeLoad.AutoHeight = true;
            this.progressPanelAttributeLoad.AutoWidth = true;
            this.progressPanelAttributeLoad.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressPanelAttributeLoad.Caption = AttributeLoadCaption;
            this.progressPanelAttributeLoad.Location = new System.Drawing.Point(349, 209);
            this.progressPanelAttributeLoad.Name = "progressPanelAttributeLoad";
            this.progressPanelAttributeLoad.ShowDescription = false;
            this.progressPanelAttributeLoad.Size = new System.Drawing.Size(174, 37);
            this.progressPanelAttributeLoad.TabIndex = 1;
            this.progressPanelAttributeLoad.Text = "progressPanelAttributeLoad";
            this.progressPanelAttributeLoad.Visible = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            // 
            // 
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.barBtnSearch,
            this.barBtnAddField,
            this.barBtnCoord,
            this.barBtnHeight,
            this.barBtnLineLength,
            this.barBtnPerimeter,
            this.barButtonArea,
            this.barButtonSetNameField,
            this.barBtnSetLabelText,
            this.barBtnExportExcel,
            this.barBtnItemSort,
            this.barBtnAscendingOrder,
            this.barBtnDescendingOrder,
            this.barBtnCancelSort});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 17;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(998, 101);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Below;
            // 
            // barBtnSearch
            // 
            this.barBtnSearch.Caption = "查找";
            this.barBtnSearch.Id = 2;
            this.barBtnSearch.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.查找;
            this.barBtnSearch.Name = "barBtnSearch";
            this.barBtnSearch.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSearch_ItemClick);
            // 
            // barBtnAddField
            // 
            this.barBtnAddField.Caption = "添加字段";
            this.barBtnAddField.Id = 3;
            this.barBtnAddField.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.添加字段;
            this.barBtnAddField.Name = "barBtnAddField";
            this.barBtnAddField.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnAddField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAddField_ItemClick);
            // 
            // barBtnCoord
            // 
            this.barBtnCoord.Caption = "坐标";
            this.barBtnCoord.Id = 4;
            this.barBtnCoord.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.坐标;
            this.barBtnCoord.Name = "barBtnCoord";
            this.barBtnCoord.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnCoord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCoord_ItemClick);
            // 
            // barBtnHeight
            // 
            this.barBtnHeight.Caption = "高程";
            this.barBtnHeight.Id = 5;
            this.barBtnHeight.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.高程;
            this.barBtnHeight.Name = "barBtnHeight";
            this.barBtnHeight.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnHeight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnHeight_ItemClick);
            // 
            // barBtnLineLength
            // 
            this.barBtnLineLength.Caption = "长度";
            this.barBtnLineLength.Id = 6;
            this.barBtnLineLength.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.长度;
            this.barBtnLineLength.Name = "barBtnLineLength";
            this.barBtnLineLength.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnLineLength.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLineLength_ItemClick);
            // 
            // barBtnPerimeter
            // 
            this.barBtnPerimeter.Caption = "周长";
            this.barBtnPerimeter.Id = 7;
            this.barBtnPerimeter.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.周长;
            this.barBtnPerimeter.Name = "barBtnPerimeter";
            this.barBtnPerimeter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnPerimeter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPerimeter_ItemClick);
            // 
            // barButtonArea
            // 
            this.barButtonArea.Caption = "面积";
            this.barButtonArea.Id = 8;
            this.barButtonArea.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.面积;
            this.barButtonArea.Name = "barButtonArea";
            this.barButtonArea.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonArea.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonArea_ItemClick);
            // 
            // barButtonSetNameField
            // 
            this.barButtonSetNameField.Caption = "名称";
            this.barButtonSetNameField.Id = 9;
            this.barButtonSetNameField.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.名称;
            this.barButtonSetNameField.Name = "barButtonSetNameField";
            this.barButtonSetNameField.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonSetNameField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSetNameField_ItemClick);
            // 
            // barBtnSetLabelText
            // 
            this.barBtnSetLabelText.Caption = "标注";
            this.barBtnSetLabelText.Id = 10;
            this.barBtnSetLabelText.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.标注;
            this.barBtnSetLabelText.Name = "barBtnSetLabelText";
            this.barBtnSetLabelText.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnSetLabelText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetLabelText_ItemClick);
            // 
            // barBtnExportExcel
            // 
            this.barBtnExportExcel.Caption = "表格";
            this.barBtnExportExcel.Id = 11;
            this.barBtnExportExcel.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.导出excel;
            this.barBtnExportExcel.Name = "barBtnExportExcel";
            this.barBtnExportExcel.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnExportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExportExcel_ItemClick);
            // 
            // barBtnItemSort
            // 
            this.barBtnItemSort.ActAsDropDown = true;
            this.barBtnItemSort.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barBtnItemSort.Caption = "排序";
            this.barBtnItemSort.DropDownControl = this.popupMenu1;
            this.barBtnItemSort.Id = 13;
            this.barBtnItemSort.ImageOptions.Image = global::GarneVex.Features.Properties.Resources.筛选;
            this.barBtnItemSort.Name = "barBtnItemSort";
            this.barBtnItemSort.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.barBtnAscendingOrder);
            this.popupMenu1.ItemLinks.Add(this.barBtnDescendingOrder);
            this.popupMenu1.ItemLinks.Add(this.barBtnCancelSort);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl1;
            // 
            // barBtnAscendingOrder
            // 
            this.barBtnAscendingOrder.Caption = "升序";
            this.barBtnAscendingOrder.Id = 14;
            this.barBtnAscendingOrder.ImageOptions.SvgImage = global::GarneVex.Features.Properties.Resources.sortasc;
            this.barBtnAscendingOrder.Name = "barBtnAscendingOrder";
            this.barBtnAscendingOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAscendingOrder_ItemClick);
            // 
            // barBtnDescendingOrder
            // 
            this.barBtnDescendingOrder.Caption = "降序";
            this.barBtnDescendingOrder.Id = 15;
            this.barBtnDescendingOrder.ImageOptions.SvgImage = global::GarneVex.Features.Properties.Resources.sortdesc;
            this.barBtnDescendingOrder.Name = "barBtnDescendingOrder";
            this.barBtnDescendingOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDescendingOrder_ItemClick);
            // 
            // barBtnCancelSort
            // 
            this.barBtnCancelSort.Caption = "取消排序";
            this.barBtnCancelSort.Id = 16;
            this.barBtnCancelSort.Name = "barBtnCancelSort";
            this.barBtnCancelSort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCancelSort_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4,
            this.ribbonPageGroup5});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barBtnSearch);
            this.ribbonPageGroup1.ItemLinks.Add(this.barBtnItemSort);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "数据";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barBtnAddField);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "字段";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.barBtnCoord);
            this.ribbonPageGroup3.ItemLinks.Add(this.barBtnHeight);
            this.ribbonPageGroup3.ItemLinks.Add(this.barBtnLineLength);
            this.ribbonPageGroup3.ItemLinks.Add(this.barBtnPerimeter);
            this.ribbonPageGroup3.ItemLinks.Add(this.barButtonArea);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "添加几何属性";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonSetNameField);
            this.ribbonPageGroup4.ItemLinks.Add(this.barBtnSetLabelText);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "标注";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barBtnExportExcel);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "导出";
            // 
            // FormTpkgLayerAttribute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(998, 568);
            this.Controls.Add(this.panelAttributeHost);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormTpkgLayerAttribute";
            this.PointLocation = new System.Drawing.Point(15, 0);
            this.Text = "属性表";
            this.Load += new System.EventHandler(this.FormTpkgLayerAttribute_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelAttributeHost)).EndInit();
            this.panelAttributeHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabLayerAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
