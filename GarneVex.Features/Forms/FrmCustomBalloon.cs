/*
 * Shows one map feature's details in a window with two tab pages: a read-only grid of field/value
 * pairs and an embedded Chromium browser for popup content. Callers get the single shared instance
 * from GetFrmCustomBalloon, which rebuilds it once it has been disposed, and then call Init with
 * the content and the feature. Init decides which tabs show, fills the grid, hands the browser to
 * the content and logs a usage record. On Load, SetSize sizes the window from the content's
 * parameters, scaled by the DPI ratio and clamped to the main form's screen. The shown feature's
 * Highlight flag is cleared when another feature replaces it or when the form closes.
 */
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Scene;
using DalnoLin.Data;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.PopupContent;
using Path = System.IO.Path;

namespace GarneVex.Features.Forms
{
    public class FrmCustomBalloon : XtraFormBase
    {
        /// <summary>
        /// Guards the check-and-create in GetFrmCustomBalloon so that concurrent callers cannot
        /// build two forms.
        /// </summary>
        private static object instanceLock = new object(); 
        private static FrmCustomBalloon instance;

        private DevExpress.XtraTab.XtraTabControl tabFt;
        private DevExpress.XtraTab.XtraTabPage tabFtAttrPage;
        private DevExpress.XtraTab.XtraTabPage tabFtContentPage;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;

        /// <summary>
        /// The grid stays bound to this same list object; BindData clears and refills it in place
        /// and then refreshes, so replacing the reference would detach the grid.
        /// </summary>
        private List<FeatureAttr> featureAttrs = new List<FeatureAttr>();

        /// <summary>
        /// Screen scale factor that SetSize multiplies every logical width and height by.
        /// </summary>
        private float ratio = WinFormCommonHelper.GetComputerScreenScaleByDpi();

        private Feature currentFeature = null;
        private BasePopUpContent currentPopUpContent = null;

        private IContainer components = null;
        public FrmCustomBalloon()
        {
            InitializeComponent();
            // Needs the designer-built tabFtContentPage, so it must run after InitializeComponent.
            BubbleCtl();

            InitGrid();

            this.FormClosing += FrmCustomBalloon_FormClosing;
            this.ControlRibbonTreeEnable = false;

            this.Load += FrmCustomBalloon_Load;
            this.FormClosed += FrmCustomBalloon_FormClosed;
        }

        private void InitGrid()
        {
            this.gridView.Columns.Clear();

            this.gridView.OptionsFind.AllowFindPanel = false;
            this.gridView.OptionsSelection.MultiSelect = false;
            this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;

            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowRowSizing = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;

            // Columns bind to FeatureAttr properties by name, so renaming those properties breaks
            // the binding silently.
            this.gridView.Columns.Add(new GridColumn() { Caption = "字段", FieldName = nameof(FeatureAttr.FieldName), Visible = true, VisibleIndex = 1 });
            this.gridView.Columns.Add(new GridColumn() { Caption = "值", FieldName = nameof(FeatureAttr.FieldValue), Visible = true, VisibleIndex = 2 });

            foreach (GridColumn column in gridView.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
            }

            this.gridControl.DataSource = featureAttrs;
        }

        protected ChromiumWebBrowser bubbleBrowser { get; set; }
        protected void BubbleCtl()
        {
            // Starts with no address; the popup content receives this browser in Init and loads
            // its own page into it.
            bubbleBrowser = new ChromiumWebBrowser("")
            {
                Tag = "BubbleCtl",
                MenuHandler = new MenuHandler(),
                KeyboardHandler = new CEFKeyBoardHander(),
                Dock = DockStyle.Fill,
            };
            // Lets pages loaded from file URLs read other file URLs and reach other origins, which
            // local HTML content relies on.
            bubbleBrowser.BrowserSettings = new BrowserSettings(false)
            {
                //允许浏览器中访问除file://和res://协议之外的file://译文
                FileAccessFromFileUrls = CefState.Enabled,
                //允许使用除file://和chrome://协议之外url，如果将其设置为true,跨域访问将失效
                UniversalAccessFromFileUrls = CefState.Enabled,
            };
            this.tabFtContentPage.Controls.Add(bubbleBrowser);
            bubbleBrowser.LoadingStateChanged += BubbleBrowser_LoadingStateChanged;
        }

        private void BubbleBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            // Runs when a page load finishes, so the current content can act on a fully loaded
            // page.
            if (!e.IsLoading)
            {
                currentPopUpContent?.BubbleLoaded();
            }
        }

        private void FrmCustomBalloon_Load(object sender, EventArgs e)
        {
            SetSize();
        }

        /// <summary>
        /// 设置尺寸
        /// </summary>
        public void SetSize()
        {
            if (currentPopUpContent != null)
            {
                // Content sizes are logical pixels; for example 600x400 at ratio 1.5 becomes
                // 900x600 before GetFormWH clamps it.
                var width = (int)(currentPopUpContent.DicParams.Width * ratio);
                var height = (int)(currentPopUpContent.DicParams.Height * ratio);
                var tuple = GetFormWH(width, height);
                this.Width = tuple.Item1;
                this.Height = tuple.Item2;
            }
            else
            {
                // Fallback size when no popup content has been set.
                var width = (int)(344 * ratio);
                var height = (int)(388 * ratio);
                this.Width = width;
                this.Height = height;
            }

            LoadLoc();
        }

        /// <summary>
        /// Keeps the aspect ratio while capping height at 95% of the screen height and width at the
        /// screen width. For example, on a 1920x1080 screen fromH is 1026, so 1200x2000 becomes
        /// 615x1026. If either input is zero or negative, the values come back truncated and
        /// unscaled.
        /// </summary>
        public Tuple<int, int> GetFormWH(double w, double h)
        {
            // The limits come from the screen holding the main form, not the screen holding this
            // form.
            Form Form = VelviVio.Instance.MainForm as Form;
            var currentSc = Screen.FromControl(Form);
            double fromH = currentSc.Bounds.Height * 0.95;
            int fromW = currentSc.Bounds.Width;
            if (w > 0 && h > 0)
            {
                if (h > fromH)
                {
                    w = w / h * fromH;
                    h = fromH;
                    //判断当前宽度是否大于屏幕范围,如果大于缩小高度
                    if (w > fromW)
                    {
                        h = h / w * fromW;
                        w = fromW;
                    }
                }
                else if (h < fromH)
                {
                    //判断当前宽度是否大于屏幕范围,如果大于缩小高度
                    if (w > fromW)
                    {
                        h = h / w * fromW;
                        w = fromW;
                    }
                }
            }
            return new Tuple<int, int>((int)w, (int)h);
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <returns></returns>
        public static FrmCustomBalloon GetFrmCustomBalloon()
        {
            lock (instanceLock)
            {
                // A closed form is disposed, so a new one is built rather than reusing the dead
                // instance.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FrmCustomBalloon();
                }
                return instance;
            }
        }

        private void FrmCustomBalloon_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dropping the reference lets the next GetFrmCustomBalloon call create a fresh form.
            instance = null;
        }

        public void Init(BasePopUpContent popUpContent, Feature feature)
        {
            this.currentPopUpContent = popUpContent;
            // The content drives the browser itself; without this reference it has nowhere to
            // render.
            if (popUpContent != null)
                popUpContent.bubbleBrowser = this.bubbleBrowser;

            // Only one feature stays highlighted: the previous one is switched off before the new
            // one is stored.
            if (this.currentFeature != null)
            {
                this.currentFeature.Highlight = false;
            }
            this.currentFeature = feature;

            // feature must be non-null; its Name is read here and again when logging.
            this.Text = feature.Name;

            var showContent = popUpContent != null;
            var showAttrs = false;
            // A layer that is not a FeatureLayer yields a count of 0, so the attribute tab stays
            // hidden.
            var attrs = (feature.Layer as FeatureLayer)?.AttributeSchema;
            var attrCount = attrs?.Length ?? 0;
            // A schema with only a "Name" field is not worth a tab, since the title already shows
            // the name; one field with any other name, or two or more fields, does show it.
            if (attrCount > 1)
            {
                showAttrs = true;
            }
            else if (attrCount == 1)
            {
                if (!attrs[0].name.Equals("Name"))
                {
                    showAttrs = true;
                }
            }
            // With both pages the header is shown and the attribute page opens first; with one
            // page the header is hidden and that page is selected; with neither, the tab state is
            // left untouched.
            if (showContent && showAttrs)
            {
                tabFt.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                tabFt.SelectedTabPage = tabFtAttrPage;
            }
            else if (showContent || showAttrs)
            {
                tabFt.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                tabFt.SelectedTabPage = showAttrs ? tabFtAttrPage : tabFtContentPage;
            }

            if (showAttrs)
            {
                BindData(feature);
            }

            // Values may be null, for example when no project is open or there is no content.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("projectName", VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentProjectInfo?.Title);
            dict.Add("featureName", currentFeature.Name);
            dict.Add("contentType", currentPopUpContent?.Name);
            // The extension is added only for an external file that actually has content.
            if (currentPopUpContent is ExternalLinkFile && currentPopUpContent.HasContent)
                dict.Add("fileExtension", Path.GetExtension((currentPopUpContent as ExternalLinkFile).GetFilePath()));
            // The whole logging step is skipped when BuriedMgr is null.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5040, true, dict);
            });
        }

        private void BindData(Feature feature)
        {
            var featureLayer = feature.Layer as FeatureLayer;

            // Cleared before the early return so that rows from the previous feature do not
            // linger.
            featureAttrs.Clear();

            if (featureLayer == null)
            {
                this.gridControl.RefreshDataSource();
                return;
            }

            Dictionary<string, string> dictAliases = null;
            // If the alias lookup fails or returns nothing, the raw field names are shown.
            try
            {
                var userDefInfo = FeatureLayerMethEx.GetUserDefineInfo(featureLayer);
                dictAliases = userDefInfo?.FieldAliases;
            }
            catch
            {
                dictAliases = null;
            }

            foreach (var item in featureLayer.AttributeSchema)
            {
                string fieldNameToShow = item.name;
                if (dictAliases != null)
                {
                    // Blank aliases are ignored and the field name is kept.
                    if (dictAliases.TryGetValue(item.name, out var alias) && !string.IsNullOrWhiteSpace(alias))
                        fieldNameToShow = alias;
                }
                featureAttrs.Add(new FeatureAttr(fieldNameToShow, feature.GetAttributeValue(item.name)));
            }
            this.gridControl.RefreshDataSource();
        }

        private void FrmCustomBalloon_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mirrors the un-highlighting in Init so that no feature stays highlighted after the
            // window closes.
            if (this.currentFeature != null)
            {
                this.currentFeature.Highlight = false;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabFt = new DevExpress.XtraTab.XtraTabControl();
            this.tabFtAttrPage = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabFtContentPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabFt)).BeginInit();
            this.tabFt.SuspendLayout();
            this.tabFtAttrPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabFt
            // 
            this.tabFt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFt.Location = new System.Drawing.Point(10, 10);
            this.tabFt.Name = "tabFt";
            this.tabFt.SelectedTabPage = this.tabFtAttrPage;
            this.tabFt.Size = new System.Drawing.Size(554, 505);
            this.tabFt.TabIndex = 0;
            this.tabFt.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabFtAttrPage,
            this.tabFtContentPage});
            // 
            // tabFtAttrPage
            // 
            this.tabFtAttrPage.Controls.Add(this.gridControl);
            this.tabFtAttrPage.Name = "tabFtAttrPage";
            this.tabFtAttrPage.Size = new System.Drawing.Size(552, 479);
            this.tabFtAttrPage.Text = "属性信息";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(552, 479);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // tabFtContentPage
            // 
            this.tabFtContentPage.Name = "tabFtContentPage";
            this.tabFtContentPage.Size = new System.Drawing.Size(542, 484);
            this.tabFtContentPage.Text = "标注内容";
            // 
            // FrmCustomBalloon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(574, 525);
            this.Controls.Add(this.tabFt);
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmCustomBalloon";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "信息展示";
            ((System.ComponentModel.ISupportInitialize)(this.tabFt)).EndInit();
            this.tabFt.ResumeLayout(false);
            this.tabFtAttrPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
