/*
 * Hosts a DevExpress wizard for importing coordinate text files in three steps: a welcome drop
 * zone, a parsing step and a result step. The constructor builds the designer controls, then hooks
 * drag-and-drop, resize, keyboard, timer and scroll handlers, seeds the export folder and shows
 * the welcome step. Welcome-step layout is computed in code from the device DPI, and bursts of
 * resize events are collapsed into one deferred pass through a queued flag. A single Disposed
 * handler undoes most of the wiring, stops both suggestion timers and cancels and disposes the
 * pending token sources.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors;
using DalnoLin.CommonTools;
using GarneVex.AiCoordsAssistant.Services;
using GarneVex.AiCoordsAssistant.Workbench;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    public partial class UcTextCoordsWorkbench : XtraUserControl
    {
        /// <summary>
        /// Waits 300 ms after input before its Tick fires (interval set in the constructor). It is
        /// unhooked, stopped and disposed when the control is disposed.
        /// </summary>
        private readonly System.Windows.Forms.Timer _placeSuggestDebounceTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Uses a 200 ms interval, set in the constructor. Disposal stops and releases it in the
        /// same order as the debounce timer.
        /// </summary>
        private readonly System.Windows.Forms.Timer _placeSuggestHideTimer = new System.Windows.Forms.Timer();
        private string _currentPath;
        private AiTextCoordsParsePreviewResult _lastPreview;
        /// <summary>
        /// Token source for the running parse. The Disposed handler cancels it before disposing it.
        /// </summary>
        private CancellationTokenSource _parseCts;
        private bool _recognMoreExpanded;
        /// <summary>
        /// Marked volatile so reads from other threads see the latest write without a lock.
        /// </summary>
        private volatile bool _parseBusy;
        private volatile bool _exportBusy;
        private string _lastParsedFileText;
        private TextCoordsReadResult _lastReadResult;
        private double _placeRecommendBandStep = 3.0;
        private bool _namePickUserTouched;
        private bool _elevPickUserTouched;
        private bool _suppressPickComboEvents;
        private bool _suppressExportGeomCheckEvents;
        private string _stickyNamePickKey;
        private string _stickyElevPickKey;
        private PictureEdit _picRecognMoreWarn;
        /// <summary>
        /// PanelResultBody_Resize compares the result panel's client size with this value and skips
        /// the reflow when they are equal. It starts as Size.Empty, so the first real size always
        /// differs.
        /// </summary>
        private Size _resultBodyLastReflowClient = Size.Empty;
        /// <summary>
        /// Token source for the pending place-suggestion fetch. Disposal cancels it and then
        /// disposes it.
        /// </summary>
        private CancellationTokenSource _placeSuggestFetchCts;
        private string _placeSuggestBoundQuery;
        private int _placeSuggestToolTipIndex = -1;
        /// <summary>
        /// Created with the control. Disposal hides any visible hint before disposing it.
        /// </summary>
        private readonly DevExpress.Utils.ToolTipController _placeSuggestToolTip = new DevExpress.Utils.ToolTipController();
        private volatile bool _placeRecommendCommitBusy;
        private string _pickedPlaceTextNormalized;
        private double? _pickedCentralMeridian;
        private PlaceCmAdjustStage _placeCmAdjustStage;
        private double? _placeRecommendBaseCm;
        private string _placeRecommendBandMode;
        private bool _suppressPlaceSuggestTextSync;
        private bool _oneShotUseAdvancedProjectCrs;
        private bool _persistAdvancedProjectCrsForCurrentFile;
        /// <summary>
        /// True while a deferred welcome reflow is posted but has not run yet.
        /// ScheduleWelcomeLayoutReflow refuses to post a second one while it is set.
        /// </summary>
        private bool _welcomeLayoutReflowQueued;
        /// <summary>
        /// While true, PanelResultBody_Resize returns at once, so resize events raised during a
        /// result-step reflow do not start a nested one.
        /// </summary>
        private bool _inResultStepReflow;

        private Size? _placeSuggestPopupSize;
        private bool _placeSuggestGripDragging;
        private Point _placeSuggestGripDragStartScreen;
        private Size _placeSuggestGripSizeStart;
        private int _mapPreviewSeq;
        /// <summary>辅助表单首行左缘（确认弹窗左缘与本区域对齐）。</summary>
        private const int RecognitionLabelLeft = 36;
        /// <summary>辅助行标签列宽（总计本列 = <see cref="RecognitionLabelLeft"/> + 本列）；须足以放下「业务用途：」。</summary>
        private const int RecognitionLabelColumnWidth = 152;
        /// <summary>辅助行标签与值之间间距（略加大，避免拥挤）。</summary>
        private const int RecognitionValueGap = 8;
        private PanelControl panelRoot;
        private PanelControl panelStepWelcome;
        private PanelControl panelDropZone;
        private PictureEdit picWelcomeFolder;
        private LabelControl lblDropMainTitle;
        private LabelControl lblDropHintPrefix;
        private HyperlinkLabelControl hlDropPick;
        private LabelControl lblDropArrow;
        private PanelControl panelChipRow;
        private SimpleButton btnFmtCsv;
        private SimpleButton btnFmtXlsx;
        private SimpleButton btnFmtXls;
        private SimpleButton btnFmtTxt;
        private SimpleButton btnFmtDat;
        private SimpleButton btnPickFile;
        private PanelControl panelUsageSection;
        private LabelControl lblUsageInfoMark;
        private LabelControl lblUsageSectionTitle;
        private PictureEdit picUsageBadge1;
        private PictureEdit picUsageBadge2;
        private PictureEdit picUsageBadge3;
        private PictureEdit picUsageBadge4;
        private LabelControl lblUsageStep1;
        private LabelControl lblUsageStep2;
        private LabelControl lblUsageStep3;
        private LabelControl lblUsageStep4;
        private PanelControl panelTemplateCard;
        private PictureEdit picTemplateDl;
        private LabelControl lblTemplateCardTitle;
        private LabelControl lblTemplateMeta;
        private SimpleButton btnTemplateDownload;
        private HyperlinkLabelControl hlWelcomeAdvanced;
        private PanelControl panelStepParsing;
        private PanelControl panelParsingBody;
        private PanelControl panelParsingFileCard;
        private LabelControl lblParsingFileName;
        private LabelControl lblParsingFileMeta;
        private SimpleButton btnParsingRemoveFile;
        private PanelControl panelParsingBusy;
        private MarqueeProgressBarControl marqueeParsing;
        private LabelControl lblParsingStatus;
        private PanelControl panelParsingFooter;
        private SimpleButton btnParsingAdvanced;
        private SimpleButton btnParsingStartImport;
        private SimpleButton btnParsingCancel;
        private PanelControl panelStepResult;
        private PanelControl panelResultBody;
        private PanelControl panelResultFileCard;
        private LabelControl lblResultFileName;
        private HyperlinkLabelControl hlResultChangeFile;
        private LabelControl lblResultFileMeta;
        private SimpleButton btnResultRemoveFile;
        private GroupControl groupRecognition;
        private PanelControl panelRecognMore;
        private XtraScrollableControl scrollRecognMore;
        private LabelControl lblRecognExtra;
        private SimpleButton btnRecognMore;
        private PictureEdit picRtCrs;
        private PictureEdit picRtName;
        private PictureEdit picRtElev;
        private PictureEdit picRtLat;
        private PictureEdit picRtLon;
        private PictureEdit picTierStatus;
        private LabelControl lblRecognSummary;
        private LabelControl lblRowBiz;
        private LabelControl lblRowBizVal;
        private LabelControl lblRowCrs;
        private LabelControl lblRowCrsVal;
        private LabelControl lblRowElev;
        private LabelControl lblRowElevVal;
        private LabelControl lblRowName;
        private LabelControl lblRowNameVal;
        private LabelControl lblRowAttr;
        private LabelControl lblRowAttrVal;
        private TextEdit txtAuxRegion;
        private SimpleButton btnAuxHelp;
        private LabelControl lblAuxCmHint;
        private LabelControl lblProjectCrsHint;
        private LabelControl lblPickName;
        private ComboBoxEdit cmbPickName;
        private LabelControl lblPickElev;
        private ComboBoxEdit cmbPickElev;
        private SimpleButton btnProjectCrs;
        private PanelControl panelPlaceSuggest;
        private ListBoxControl listPlaceSuggest;
        private PanelControl panelPlaceSuggestGrip;
        private GroupControl groupExport;
        private LabelControl lblExportFeature;
        private CheckEdit chkExportPoint;
        private CheckEdit chkExportLine;
        private CheckEdit chkExportPolygon;
        private LabelControl lblExportPath;
        private TextEdit txtExportDir;
        private SimpleButton btnExportBrowse;
        private PanelControl panelResultFooter;
        private SimpleButton btnResultAdvanced;
        private SimpleButton btnResultPreview;
        private SimpleButton btnResultImport;
        private SimpleButton btnResultCancel;
        private System.ComponentModel.IContainer components = null;

        public UcTextCoordsWorkbench()
        {
            // Must run first: every statement below reads designer-created controls.
            InitializeComponent();
            panelDropZone.AllowDrop = true;
            panelDropZone.DragEnter += PanelDropZone_DragEnter;
            panelDropZone.DragDrop += PanelDropZone_DragDrop;
            // Each block is null-checked because it runs during teardown. The handler detaches the
            // resize, scroll, key, mouse and paint handlers, stops the marquee, cancels then
            // disposes both token sources, releases the tooltip and timers, and clears the map
            // preview.
            Disposed += (_, __) =>
            {
                if (panelResultBody != null)
                {
                    panelResultBody.Resize -= PanelResultBody_Resize;
                    panelResultBody.Scroll -= PanelResultBody_Scroll;
                }

                if (panelParsingBody != null)
                    panelParsingBody.Resize -= PanelParsingBody_Resize;
                if (panelStepWelcome != null)
                {
                    panelStepWelcome.Resize -= PanelStepWelcome_Resize;
                    Load -= Welcome_LoadReflow;
                }

                if (panelDropZone != null)
                {
                    panelDropZone.Paint -= PanelDropZone_DashedBorderPaint;
                    panelDropZone.Resize -= PanelDropZone_WelcomeResize;
                    UnwireDropZoneWholeAreaClick(panelDropZone);
                }
                marqueeParsing.Properties.Stopped = true;
                // Cancel comes before Dispose so that work still observing the token sees the
                // cancellation.
                _parseCts?.Cancel();
                _parseCts?.Dispose();
                if (txtAuxRegion != null)
                {
                    txtAuxRegion.KeyDown -= TxtAuxRegion_KeyDown;
                    txtAuxRegion.TextChanged -= TxtAuxRegion_TextChanged;
                    txtAuxRegion.Leave -= TxtAuxRegion_Leave;
                }

                if (listPlaceSuggest != null)
                {
                    listPlaceSuggest.KeyDown -= ListPlaceSuggest_KeyDown;
                    listPlaceSuggest.MouseMove -= ListPlaceSuggest_MouseMove;
                    listPlaceSuggest.MouseLeave -= ListPlaceSuggest_MouseLeave;
                }

                if (panelPlaceSuggestGrip != null)
                {
                    panelPlaceSuggestGrip.MouseDown -= PanelPlaceSuggestGrip_MouseDown;
                    panelPlaceSuggestGrip.MouseMove -= PanelPlaceSuggestGrip_MouseMove;
                    panelPlaceSuggestGrip.MouseUp -= PanelPlaceSuggestGrip_MouseUp;
                    panelPlaceSuggestGrip.Paint -= PanelPlaceSuggestGrip_Paint;
                }

                _placeSuggestToolTip.HideHint();
                _placeSuggestToolTip.Dispose();

                if (txtExportDir != null)
                    txtExportDir.EditValueChanged -= TxtExportDir_EditValueChanged;
                if (scrollRecognMore != null)
                    scrollRecognMore.SizeChanged -= ScrollRecognMore_SizeChanged;

                // Ticks are unhooked before the timers are stopped and disposed, so no queued Tick
                // can reach a handler on a control that is going away.
                _placeSuggestDebounceTimer.Tick -= PlaceSuggestDebounceTimer_Tick;
                _placeSuggestHideTimer.Tick -= PlaceSuggestHideTimer_Tick;
                _placeSuggestDebounceTimer.Stop();
                _placeSuggestHideTimer.Stop();
                _placeSuggestDebounceTimer.Dispose();
                _placeSuggestHideTimer.Dispose();
                _placeSuggestFetchCts?.Cancel();
                _placeSuggestFetchCts?.Dispose();
                ClearMapPreviewGlobe();
            };
            ApplyWorkbenchChrome();
            // Debounce of 300 ms for suggestion lookups and a 200 ms delay before hiding the list.
            // Both handlers are attached only once, here.
            _placeSuggestDebounceTimer.Interval = 300;
            _placeSuggestDebounceTimer.Tick += PlaceSuggestDebounceTimer_Tick;
            _placeSuggestHideTimer.Interval = 200;
            _placeSuggestHideTimer.Tick += PlaceSuggestHideTimer_Tick;
            // The text box may be absent in some layouts, so its three handlers are attached only
            // when it exists.
            if (txtAuxRegion != null)
            {
                txtAuxRegion.KeyDown += TxtAuxRegion_KeyDown;
                // 编辑器若只有 TextChanged、无 EditValueChanged，调事件会避免「事件已挂却永不执行」
                txtAuxRegion.TextChanged += TxtAuxRegion_TextChanged;
                // 浮层点击可能先失去输入框焦点：为接受与下拉 MouseDown/ActivateItem 留出时间。
                txtAuxRegion.Leave += TxtAuxRegion_Leave;
            }

            if (listPlaceSuggest != null)
            {
                listPlaceSuggest.KeyDown += ListPlaceSuggest_KeyDown;
            }
            // Both the welcome panel's Resize and the control's Load trigger the welcome layout,
            // so the first paint is correct even if the host resizes later.
            panelStepWelcome.Resize += PanelStepWelcome_Resize;
            Load += Welcome_LoadReflow;
            panelParsingBody.Resize += PanelParsingBody_Resize;
            // Resize and Scroll on the result body share the reflow guard fields declared above.
            panelResultBody.Resize += PanelResultBody_Resize;
            panelResultBody.Scroll += PanelResultBody_Scroll;
            if (scrollRecognMore != null)
                scrollRecognMore.SizeChanged += ScrollRecognMore_SizeChanged;

            WireExportGeomCheckPreview();

            WelcomeApplyDesignAndAssets();
            // Seeds the export folder before any file is chosen, which is why the argument is
            // null.
            txtExportDir.Text = BuildDefaultTpkgOutputPath(null);
            // The wizard always opens on the welcome step.
            ShowStep(WizardStep.Welcome);
        }

        /// <summary>
        /// Returns true only if the path is non-blank, the file exists and its extension is in
        /// TextCoordsImportExtensions. The checks short-circuit in that order, so File.Exists never
        /// sees a blank path. Whether ".CSV" matches ".csv" depends on that set's comparer.
        /// </summary>
        private static bool IsTextCoordsImportSupportedPath(string path)
            => !string.IsNullOrWhiteSpace(path)
               && File.Exists(path)
               && TextCoordsImportExtensions.Contains(Path.GetExtension(path));

        /// <summary>
        /// Looks under PluginDirectory\Workbench\Icons. It returns null both when the file is
        /// missing and when loading throws, so callers get no image instead of an exception.
        /// </summary>
        private static System.Drawing.Image TryLoadIcon(string fileName)
        {
            try
            {
                var p = Path.Combine(AiCoordsPaths.PluginDirectory, "Workbench", "Icons", fileName);
                if (!File.Exists(p)) return null;
                return System.Drawing.Image.FromFile(p);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>页面图标等资源；Designer 见 UcTextCoordsWorkbench.Designer.cs。</summary>
        private void WelcomeApplyDesignAndAssets()
        {
            picWelcomeFolder.Image = TryLoadIcon("welcome-folder.png");
            picTemplateDl.Image = TryLoadIcon("welcome-download.png");
            // Numbered badges 1 to 4, each rendered at 20 px by WelcomeUiHelper.
            picUsageBadge1.Image = WelcomeUiHelper.CreateStepNumberBadge(1, 20);
            picUsageBadge2.Image = WelcomeUiHelper.CreateStepNumberBadge(2, 20);
            picUsageBadge3.Image = WelcomeUiHelper.CreateStepNumberBadge(3, 20);
            picUsageBadge4.Image = WelcomeUiHelper.CreateStepNumberBadge(4, 20);
            lblUsageInfoMark.Text = "ℹ";
            // The info glyph gets an 11 pt bold font built from the label's own family.
            lblUsageInfoMark.Appearance.Font = new Font(lblUsageInfoMark.Font.FontFamily, 11f, System.Drawing.FontStyle.Bold);

            RefreshTemplateZipMeta();

            // CSV, XLSX and XLS share the amber chip style, TXT is orange and DAT is lavender.
            StyleFormatChip(btnFmtCsv, amber: true, orange: false, lavender: false);
            StyleFormatChip(btnFmtXlsx, amber: true, orange: false, lavender: false);
            StyleFormatChip(btnFmtXls, amber: true, orange: false, lavender: false);
            StyleFormatChip(btnFmtTxt, amber: false, orange: true, lavender: false);
            StyleFormatChip(btnFmtDat, amber: false, orange: false, lavender: true);

            btnPickFile.TabStop = false;

            // The hand cursor and the click handler are pushed down the whole control tree, so a
            // left click anywhere on the card, including its labels and icon, opens the file
            // picker.
            panelDropZone.Cursor = Cursors.Hand;
            ApplyDropZoneHandCursor(panelDropZone);
            WireDropZoneWholeAreaClick(panelDropZone);
            // Detaching before attaching keeps exactly one Paint and one Resize subscription if
            // this method runs more than once.
            panelDropZone.Paint -= PanelDropZone_DashedBorderPaint;
            panelDropZone.Paint += PanelDropZone_DashedBorderPaint;
            panelDropZone.Resize -= PanelDropZone_WelcomeResize;
            panelDropZone.Resize += PanelDropZone_WelcomeResize;
        }

        /// <summary>
        /// Clears the queued flag before the layout runs, so a resize raised during the reflow can
        /// queue a fresh pass. The IsDisposed check covers a posted callback that arrives after
        /// disposal.
        /// </summary>
        private void WelcomeLayoutReflowDeferred()
        {
            _welcomeLayoutReflowQueued = false;
            if (!IsDisposed) WelcomeLayoutReflow();
        }

        /// <summary>
        /// With a window handle, the reflow is posted through BeginInvoke, so a run of Resize
        /// events costs one layout pass. Without a handle BeginInvoke would throw, so the reflow
        /// runs synchronously instead.
        /// </summary>
        private void ScheduleWelcomeLayoutReflow()
        {
            if (IsDisposed) return;
            if (_welcomeLayoutReflowQueued) return;
            _welcomeLayoutReflowQueued = true;
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(WelcomeLayoutReflowDeferred));
            else WelcomeLayoutReflowDeferred();
        }

        private void PanelStepWelcome_Resize(object sender, EventArgs e) => ScheduleWelcomeLayoutReflow();

        private void Welcome_LoadReflow(object sender, EventArgs e)
        {
            // 宿主尚未将插件窗体布完时第一次 Load 可能高度仅为扁平条；此处立即排版，后续缩放/重载再次 Resize 时由
            // PanelStepWelcome_Resize 触发重算，避免首屏拖拽区露成细条。
            WelcomeLayoutReflow();
        }

        private void PanelParsingBody_Resize(object sender, EventArgs e) => ParsingStepReflow();

        /// <summary>
        /// Exits while a result reflow is already running, or when the client size matches the last
        /// reflowed size. For example, a second Resize reporting the same 800×600 client area does
        /// no work.
        /// </summary>
        private void PanelResultBody_Resize(object sender, EventArgs e)
        {
            if (_inResultStepReflow || panelResultBody == null) return;
            var cs = panelResultBody.ClientSize;
            if (cs == _resultBodyLastReflowClient) return;
            ResultStepReflow();
        }

        private void ScrollRecognMore_SizeChanged(object sender, EventArgs e) => SyncRecognExtraLabelWidth();

        /// <summary>
        /// Keeps the extra-info label exactly as wide as the scroll host's client area, with a
        /// floor of 60 px. A 40 px client area gives a 60 px label.
        /// </summary>
        private void SyncRecognExtraLabelWidth()
        {
            if (scrollRecognMore == null || lblRecognExtra == null) return;
            lblRecognExtra.Width = Math.Max(60, scrollRecognMore.ClientSize.Width);
        }

        /// <summary>
        /// Lays the welcome step out top to bottom: drop zone, usage section, template card,
        /// advanced link. It then sets the scroll minimum so the panel scrolls only when that stack
        /// is taller than it.
        /// </summary>
        private void WelcomeLayoutReflow()
        {
            if (IsDisposed || panelStepWelcome == null || panelDropZone == null) return;
            var k = DeviceDpi / 96f;
            // Drop-zone height grows with DPI. At 96 dpi (k=1) it is 212+0+28 = 240. At 144 dpi
            // (k=1.5) it is 212+48+42 = 302. At 192 dpi it is 212+96+56 = 364.
            int dropLayoutH = (int)Math.Ceiling(212f + Math.Max(0f, k - 1f) * 96f + 28f * k);

            int innerW = panelStepWelcome.ClientSize.Width;
            // A width of 24 or less means the panel is not laid out yet. Continuing would give
            // cards with no usable width, so the method stops.
            if (innerW <= 24) return;
            // Leaves 12 px margins on both sides, with a floor of 80. A 600 px panel gives 576 px
            // cards.
            int cardW = Math.Max(80, innerW - 24);
            panelDropZone.SetBounds(12, 12, cardW, dropLayoutH);
            // Called directly because SetBounds raises no Resize when the size is unchanged, yet
            // the card's children still need positioning.
            PanelDropZone_WelcomeResize(panelDropZone, EventArgs.Empty);

            panelUsageSection.Left = 12;
            panelUsageSection.Top = panelDropZone.Bottom + 8;
            panelUsageSection.Width = cardW;
            // Text column is the section's client width minus 46, with a floor of 80.
            // LayoutWelcomeUsageSection assigns this width again to every visible step label.
            int stepsContentW = Math.Max(80, panelUsageSection.ClientSize.Width - 46);
            lblUsageStep1.Width = stepsContentW;
            lblUsageStep2.Width = stepsContentW;
            lblUsageStep3.Width = stepsContentW;
            lblUsageStep4.Width = stepsContentW;

            LayoutWelcomeUsageSection(stepsContentW);

            panelTemplateCard.Left = 12;
            panelTemplateCard.Top = panelUsageSection.Bottom + 8;
            panelTemplateCard.Width = cardW;
            int dlBtnW = btnTemplateDownload.Width;
            // Right-aligns the download button 14 px from the card edge, but never lets it move
            // left of x=14.
            btnTemplateDownload.Left = Math.Max(
                14,
                panelTemplateCard.ClientSize.Width - dlBtnW - 14);
            // Meta text gets whatever is left after 76 px and the button width, never less than 80
            // px.
            lblTemplateMeta.Width = Math.Max(
                80,
                panelTemplateCard.ClientSize.Width - 76 - dlBtnW);

            hlWelcomeAdvanced.Left = 12;
            hlWelcomeAdvanced.Top = panelTemplateCard.Bottom + 8;
            // Scroll height is the larger of the visible height and the content bottom plus 12.
            // With a 500 px host and the link ending at 620, the minimum becomes 632 and a
            // scrollbar appears. A width of 0 means no horizontal scrolling.
            int needPanelHeightForWelcomeBody = hlWelcomeAdvanced.Bottom + 12;
            int scrollHostH = panelStepWelcome.ClientSize.Height;
            int minForWelcome = Math.Max(scrollHostH, needPanelHeightForWelcomeBody);
            panelStepWelcome.AutoScrollMinSize = new Size(0, minForWelcome);
        }

        /// <summary>
        /// 为每个步骤行设定明确的 TextBoxControl 宽度并预计算高度，Top 累加间距固定，
        /// 解决「在开发设器故意放大 12pt 与站定 DPI 状态下再排版 UsageSection 高度不一致」的问题。
        /// </summary>
        private void LayoutWelcomeUsageSection(int textColumnWidth)
        {
            if (panelUsageSection == null || lblUsageSectionTitle == null) return;

            var dpiF = this.DeviceDpi / 96f;
            // Scales a 96-dpi design pixel value and rounds it. At 144 dpi, sc(38)=57 and
            // sc(20)=30.
            int sc(int px) => (int)Math.Round(px * dpiF);
            int innerW = Math.Max(60, textColumnWidth);
            int innerLeft = sc(38);
            int glyph = sc(12);
            int baseGlyph = sc(20);
            int gap = sc(8);
            // Rows start 8 scaled pixels below the section title, and each row advances this
            // cursor.
            int yCursor = lblUsageSectionTitle.Bottom + sc(8);

            var stepPairs = new (LabelControl lbl, PictureEdit pic)[]
            {
                (lblUsageStep1, picUsageBadge1),
                (lblUsageStep2, picUsageBadge2),
                (lblUsageStep3, picUsageBadge3),
                (lblUsageStep4, picUsageBadge4),
            };
            foreach (var tpl in stepPairs)
            {
                LabelControl lbl = tpl.lbl;
                PictureEdit badge = tpl.pic;
                // Null or hidden steps are skipped and take no vertical space.
                if (lbl == null || !lbl.Visible) continue;

                // Auto-size is switched off so the explicit width and measured height below are
                // not overridden.
                lbl.AutoSizeMode = LabelAutoSizeMode.None;
                lbl.Width = innerW;
                // Measures with word wrap at the column width. The 8000 px height bound keeps long
                // text from being clipped during measurement.
                var full =
                    TextRenderer.MeasureText(lbl.Text ?? "", lbl.Font ?? this.Font,
                        new Size(innerW, 8000), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);

                // Row height is the text height plus 4 scaled pixels, but never less than the
                // badge. At 96 dpi, a 17 px line gives max(21, 20) = 21.
                int rowH = System.Math.Max(full.Height + sc(4), baseGlyph);
                lbl.SetBounds(innerLeft, yCursor, innerW, rowH);
                if (badge != null)
                    badge.SetBounds(glyph, yCursor + Math.Max(0, (rowH - baseGlyph) / 2), baseGlyph, baseGlyph);

                yCursor += rowH + gap;
            }

            // The cursor already includes the trailing gap. The section is at least sc(176) tall
            // even with few or short steps.
            panelUsageSection.Height = Math.Max(sc(176), yCursor + sc(12));
        }

        /// <summary>
        /// Walks the tree recursively so every nested child also shows the hand cursor.
        /// </summary>
        private static void ApplyDropZoneHandCursor(Control root)
        {
            if (root == null) return;
            root.Cursor = Cursors.Hand;
            foreach (Control ch in root.Controls) ApplyDropZoneHandCursor(ch);
        }

        /// <summary>
        /// Detaching before attaching keeps one subscription per control on repeated calls. Only
        /// controls that already exist at call time are covered.
        /// </summary>
        private void WireDropZoneWholeAreaClick(Control root)
        {
            if (root == null) return;
            root.MouseClick -= PanelDropZone_WholeAreaMouseClick;
            root.MouseClick += PanelDropZone_WholeAreaMouseClick;
            foreach (Control ch in root.Controls)
                WireDropZoneWholeAreaClick(ch);
        }

        /// <summary>
        /// Mirrors WireDropZoneWholeAreaClick over the same tree, so disposal removes the handler
        /// from each nested control.
        /// </summary>
        private void UnwireDropZoneWholeAreaClick(Control root)
        {
            if (root == null) return;
            root.MouseClick -= PanelDropZone_WholeAreaMouseClick;
            foreach (Control ch in root.Controls)
                UnwireDropZoneWholeAreaClick(ch);
        }

        /// <summary>
        /// Only left clicks count. Whichever child was clicked, the picker is opened as if from the
        /// drop zone itself.
        /// </summary>
        private void PanelDropZone_WholeAreaMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            BtnPickFile_Click(panelDropZone, EventArgs.Empty);
        }

        /// <summary>
        /// Stacks icon, title, hint line, arrow and chip row vertically in the card, centred as one
        /// block. Horizontal positions derive from the card's client width.
        /// </summary>
        private void PanelDropZone_WelcomeResize(object sender, EventArgs e)
        {
            if (panelDropZone == null || lblDropHintPrefix == null || hlDropPick == null) return;
            int cardW = panelDropZone.ClientSize.Width;
            int cardH = panelDropZone.ClientSize.Height;
            var dpiF = this.DeviceDpi / 96f;
            int sc(int px) => (int)Math.Round(px * dpiF);

            // The icon never drops below 44 px, even on displays under 96 dpi.
            int iconSide = Math.Max(44, sc(44));
            int innerW = Math.Max(80, cardW - 24);
            var titleSz = TextRenderer.MeasureText(lblDropMainTitle.Text, lblDropMainTitle.Font,
                new Size(innerW, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            // Title height is at least one font line plus 4 scaled pixels, even when the measured
            // wrapped text is shorter.
            int titleH = Math.Max(lblDropMainTitle.Font.Height + sc(4), titleSz.Height + sc(4));
            // Prefix and link are measured on a single line with 4 and 8 scaled pixels of padding.
            // They are then placed side by side as one centred block.
            int prefixW = TextRenderer.MeasureText(lblDropHintPrefix.Text, lblDropHintPrefix.Font,
                new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine).Width + sc(4);
            int linkW = TextRenderer.MeasureText(hlDropPick.Text, hlDropPick.Font,
                new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine).Width + sc(8);
            int lineH = Math.Max(lblDropHintPrefix.Font.Height + sc(4), hlDropPick.Font.Height + sc(4));
            int arrowH = Math.Max(sc(16), lblDropArrow.Font.Height + sc(4));

            int chipH = 0;
            foreach (var b in new[] { btnFmtCsv, btnFmtXlsx, btnFmtXls, btnFmtTxt, btnFmtDat })
            {
                if (b != null) chipH = Math.Max(chipH, b.Height);
            }
            // Chip row height is the larger of sc(34) and 2 + tallest chip + sc(14). If every chip
            // is null, chipH stays 0 and the first term applies.
            int chipRowH = Math.Max(sc(34), 2 + chipH + sc(14));
            int chipGap = sc(16);

            int stackH = iconSide + 6 + titleH + 4 + lineH + 3 + arrowH + 4 + chipRowH + chipGap;
            // Centres the stack vertically. If the stack is taller than the card, the icon is
            // pinned sc(8) from the top instead of going negative. A 240 px card with a 200 px
            // stack puts the icon at 20.
            int iconY = Math.Max(sc(8), (cardH - stackH) / 2);
            int iconX = (cardW - iconSide) / 2;
            picWelcomeFolder.SetBounds(iconX, iconY, iconSide, iconSide);

            int y = iconY + iconSide + 6;
            lblDropMainTitle.SetBounds(12, y, innerW, titleH);
            y += titleH + 4;

            int hintBlockW = prefixW + linkW;
            // The hint block is centred, but its left edge never goes below the 12 px margin.
            int hintStartX = Math.Max(12, (cardW - hintBlockW) / 2);
            lblDropHintPrefix.SetBounds(hintStartX, y, prefixW, lineH);
            hlDropPick.SetBounds(hintStartX + prefixW, y, linkW, lineH);
            y += lineH + 3;

            // The arrow label spans the card minus 12 px margins on each side, with a floor of 80
            // px.
            lblDropArrow.SetBounds(12, y, Math.Max(80, cardW - 24), arrowH);
            y += arrowH + 4;
            // The chip row is laid out at the cursor left below the arrow, using the row height
            // computed above.
            LayoutWelcomeChipRow(cardW, y, chipRowH);
        }
    }
}
