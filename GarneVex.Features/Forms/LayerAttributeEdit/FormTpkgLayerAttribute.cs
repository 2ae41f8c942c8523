/*
 * Shows a feature layer's attributes as one grid tab per feature kind and links those grids to the
 * globe. The constructor sends globe clicks to SelectAction. The Shown handler builds the
 * DataTables on a worker thread, then adds the tab pages and grids, focuses the initial feature
 * and fits columns, yielding between tabs and stopping once _loadCancelled is set. featuresDic and
 * gridDatasource share the tab key, and each feature list's positions match its table's rows,
 * which the focus code relies on. Geometry fields are applied under a modal progress dialog from a
 * rollback snapshot, and closing is refused while that runs.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using System.Data;
using Newtonsoft.Json;
using DevExpress.XtraTreeList.Columns;
using System.Runtime.InteropServices.ComTypes;
using System.Data.SqlClient;
using GarneVex.BasePlugin.Forms.Tools;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// 图层属性表窗体。
    /// </summary>
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        /// <summary>
        /// 是否允许编辑属性单元格。
        /// </summary>
        private  bool _allowAttributeCellEditor;

        /// <summary>
        /// Set to true only after every tab page and grid exists; TryFocusAttributeGridOnFeature
        /// returns false until then, so globe clicks during loading do not move the grid.
        /// </summary>
        private volatile bool _attributeDataLoaded;
        /// <summary>
        /// Set when the form closes for real. The background builder, each resume point in the
        /// Shown handler and the geometry apply all check it, so work that finishes after closing
        /// touches no controls.
        /// </summary>
        private volatile bool _loadCancelled;
        /// <summary>
        /// True for as long as RunGeometryFieldApplyAsync is showing its modal dialog; FormClosing
        /// reads it to turn a close request into a cancellation.
        /// </summary>
        private volatile bool _geometryFieldApplyInProgress;
        /// <summary>
        /// A new source is made for each geometry apply and is disposed and set to null in its
        /// finally block, so a null-conditional call is needed wherever it is cancelled.
        /// </summary>
        private System.Threading.CancellationTokenSource _geometryApplyCts;
        private FormAddGeometryCoordinate _addGeometryCoordinateForm;
        private double _coordinateConfigMinLongitude;
        private double _coordinateConfigMaxLongitude;

        /// <summary>
        /// 属性表行数超过此值时不做整表 <c>BestFitColumns</c>，避免会话关闭后仍枚举数亿格导致假死。
        /// </summary>
        private const int AttributeGridBestFitMaxRowCount = 300;

        private EventHandler _attributeGridIdleBestFitHandler;


        /// <summary>
        /// 图层要素
        /// </summary>
        FeatureLayer featurelayer = null;
        /// <summary>
        /// 图层属性,使用字典以图层类型存储
        /// </summary>
        Dictionary<string, List<DalnoLin.Data.Feature>> featuresDic = new Dictionary<string, List<DalnoLin.Data.Feature>>();
        /// <summary>
        /// 属性表显示的数据源，使用字典以图层类型存储
        /// </summary>
        Dictionary<string, DataTable> gridDatasource = new Dictionary<string, DataTable>();
        /// <summary>
        /// 当前显示的属性表
        /// </summary>
        DataTable curDataTable = null;
        /// <summary>
        /// 几何字段逐要素应用时的进度上报间隔；大批量时按间隔上报避免加重 UI 线程。
        /// </summary>
        private const int GeometryApplyProgressReportInterval = 100;


        /// <summary>
        /// 当前选中要素
        /// </summary>
        DalnoLin.Data.Feature curSelectFeature = null;
        /// <summary>
        /// 当前的属性表
        /// </summary>
        GridView curGridView = null;
        /// <summary>
        /// 唯一标识要素id
        /// </summary>
        string featureIDColumnName = "TxFeatureIDTag";

        /// <summary>
        /// 当前属性表高亮的要素。
        /// </summary>
        private readonly List<DalnoLin.Data.Feature> _attrHighlightFeatures = new List<DalnoLin.Data.Feature>();

        private readonly DistanceMeasure _distanceMeasure = new DistanceMeasure();
        private readonly AreaMeasure _areaMeasure = new AreaMeasure();
        /// <summary>
        /// 名称字段
        /// </summary>
        string nameField = string.Empty;
        /// <summary>
        /// 标注内容字段
        /// </summary>
        string labelTxtField = string.Empty;
        /// <summary>
        /// 当前会话内已对全表执行过 <c>BestFitColumns</c> 的标签页 Key（避免切换标签页时重复扫描大表）。
        /// </summary>
        private readonly HashSet<string> _attributeGridBestFitTabKeys = new HashSet<string>(StringComparer.Ordinal);

        private FormFind formSearch = null;
        private List<(DataRow, DataColumn, string)> replaceDataList = null;
        private int curSearchRow = -1;
        private int curSearchColumn = -1;
        private int startSearchRow = 0;
        private int startSearchColumn = 1;
        private int lastSearchOrder = 0;
        private bool lastCircularSearch = false;


        /// <summary>
        /// Takes the layer to show and, optionally, a feature to fly to and focus once loading
        /// completes. Feature click handling on the globe stays off until the form closes.
        /// </summary>
        public FormTpkgLayerAttribute(FeatureLayer _featureLayer, DalnoLin.Data.Feature _selectFeature = null)
        {
            //关闭地球要素点击触发
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.IsTriggerFeatureMouseClick = false;
            InitializeComponent();

            featurelayer = _featureLayer;
            // Removes the designer's tab pages so that only the pages built from the layer data
            // appear.
            xtraTabLayerAttribute.TabPages.Clear();
            curSelectFeature = _selectFeature;
            this.FormClosing += FormTpkgLayerAttribute_FormClosing;
            // Loading runs from Shown rather than from the constructor, so the form and its
            // progress panel are visible before the slow data build starts.
            Shown += FormTpkgLayerAttribute_Shown;

            // Globe selection clicks now come to SelectAction; the Shown handler registers the
            // same action again after the grids exist.
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.SetAction(Core.Scene.MouseAction.EnumMouseAction.SelectObject, SelectAction);

            GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {

            });
        }

        /// <summary>
        /// Handles a globe selection click. It looks for the loaded feature with the same Id,
        /// because TryFocusAttributeGridOnFeature matches against the instances held in
        /// featuresDic. The UI work is posted with BeginInvoke so that it runs on the form's
        /// thread.
        /// </summary>
        private void SelectAction(MouseActionEventArgs e)
        {
            var f = e.Feature;
            if (f == null) return;
            var curFeature = featuresDic.SelectMany(o => o.Value).Where(o => o.Id == f.Id).FirstOrDefault();
            BeginInvoke((MethodInvoker)(() =>
            {
                // Falls back to the clicked feature when no loaded feature has its Id; focusing
                // then fails, but the current selection still changes.
                this.curSelectFeature = curFeature ?? f;
                this.Activate();
                bool focused = TryFocusAttributeGridOnFeature(this.curSelectFeature);
                if (focused && this.curSelectFeature != null && this.curGridView != null)
                {
                    int row = this.curGridView.FocusedRowHandle;
                    // A negative handle is a group row or no row, which maps to no feature.
                    if (row >= 0) SyncAttrTableHighlightsFromGrid(this.curGridView);
                }
            }));
        }

        /// <summary>
        /// Moves the grid to a feature. It finds the tab whose feature list contains it, takes that
        /// tab's grid (always the page's first control), and turns the list position into a row
        /// handle. It returns false at any missing step, and nothing is selected in that case.
        /// </summary>
        private bool TryFocusAttributeGridOnFeature(DalnoLin.Data.Feature feature)
        {
            if (feature == null || !_attributeDataLoaded)
                return false;

            // The default pair has a null Key, which is how the IsNullOrEmpty test below detects
            // that no list contains the feature.
            var pageEntry = featuresDic.FirstOrDefault(o => o.Value.Contains(feature));
            if (string.IsNullOrEmpty(pageEntry.Key))
                return false;

            // Pages are matched by Tag, which is set to the same feature-kind key used in
            // featuresDic.
            XtraTabPage targetPage = xtraTabLayerAttribute.TabPages.FirstOrDefault(o =>
                pageEntry.Key.Equals(o.Tag));
            GridControl gctrl = targetPage != null && targetPage.Controls.Count > 0 ? targetPage.Controls[0] as GridControl : null;
            if (gctrl == null)
                return false;

            GridView view = gctrl.MainView as GridView;
            if (view == null || !featuresDic.TryGetValue(pageEntry.Key, out List<DalnoLin.Data.Feature> features))
                return false;

            // List positions match data source rows; the view maps them to row handles so that
            // sorting and filtering are respected.
            int index = features.IndexOf(feature);
            if (index < 0)
                return false;
            int rowHandle = view.GetRowHandle(index);
            // The row is filtered out of the view, so there is nothing to focus on.
            if (rowHandle == GridControl.InvalidRowHandle)
                return false;

            // Switching the tab first matters, because the row is then selected and scrolled into
            // view in the grid the user sees.
            xtraTabLayerAttribute.SelectedTabPage = targetPage;
            view.ClearSelection();
            view.SelectRow(rowHandle);
            view.FocusedRowHandle = rowHandle;
            view.MakeRowVisible(rowHandle);
            SyncAttrTableHighlightsFromGrid(view);
            return true;
        }

        /// <summary>
        /// 窗体关闭时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormTpkgLayerAttribute_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while geometry values are being applied would leave the layer half-changed.
            // The close is refused and the work is asked to cancel; RunGeometryFieldApplyAsync
            // then rolls back, and the user closes again afterwards.
            if (_geometryFieldApplyInProgress)
            {
                e.Cancel = true;
                _geometryApplyCts?.Cancel();
                return;
            }

            // From here on the close goes ahead. The flag stops the background builder and the
            // pending steps of the Shown handler.
            _loadCancelled = true;
            UnsubscribeAttributeGridIdleBestFit();
            CloseAddGeometryCoordinateForm();

            //重新开启地球控制
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();

            // Restores the globe state that the constructor changed, then removes the highlights
            // this form added.
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.IsTriggerFeatureMouseClick = true;
            ClearAttrTableHighlights();
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.ClearFeatureHighLight();
        }

        /// <summary>
        /// 窗体加载时更新几何属性按钮状态并显示加载进度。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormTpkgLayerAttribute_Load(object sender, EventArgs e)
        {
            // No tab exists yet, so the selected tab text is empty and every geometry button is
            // disabled. Loading state also disables the ribbon until the data appears.
            UpdateGeometryAttributeButtonsEnabled();
            SetAttributeLoadState(true);
        }

        /// <summary>
        /// Centres the progress panel in the host and clamps to zero so that its corner stays
        /// visible. For example, a host of 800 by 600 with a 200 by 60 panel gives (300, 270); a
        /// 100 wide host gives a left of 0.
        /// </summary>
        private void CenterAttributeLoadPanel()
        {
            int left = (panelAttributeHost.ClientSize.Width - progressPanelAttributeLoad.Width) / 2;
            int top = (panelAttributeHost.ClientSize.Height - progressPanelAttributeLoad.Height) / 2;
            progressPanelAttributeLoad.Location = new System.Drawing.Point(Math.Max(0, left), Math.Max(0, top));
        }

        /// <summary>
        /// 显示进度对话框并在后台应用几何字段，支持取消，失败或取消时回滚。
        /// </summary>
        private Task RunGeometryFieldApplyAsync(
            GeometryFieldApplySession rollbackSession,
            int progressTotal,
            Func<IProgress<GeometryApplyProgress>, CancellationToken, int> applyCoreOnBackground,
            Action<int> finishOnUiThread)
        {
            // Runs its work inside the modal ShowDialog call and returns a Task that is already
            // complete, so callers that await it resume only after the work, the rollback and any
            // messages are done.
            if (IsDisposed || _loadCancelled)
                return Task.CompletedTask;

            // Set before the dialog opens so that FormClosing turns a close during the work into a
            // cancel request.
            _geometryFieldApplyInProgress = true;
            _geometryApplyCts = new System.Threading.CancellationTokenSource();
            FormGeometryFieldApplyProgress splashProgress = null;
            try
            {
                splashProgress = new FormGeometryFieldApplyProgress();
                // The dialog's cancel control and FormClosing both cancel through this one source,
                // which is checked after the dialog closes.
                splashProgress.BindCancellation(_geometryApplyCts);
                splashProgress.InitializeProgress(progressTotal);
                splashProgress.ParentControl = this;
                splashProgress.StartPosition = FormStartPosition.CenterParent;
                splashProgress.ConfigureWork(
                    applyCoreOnBackground,
                    progressTotal,
                    appliedCount =>
                    {
                        // The finishing step is skipped if the form closed or was disposed while
                        // the dialog was open.
                        if (IsDisposed || _loadCancelled)
                            return;
                        finishOnUiThread?.Invoke(appliedCount);
                    });

                splashProgress.ShowDialog(this);

                // Cancellation is checked before WorkException, so a cancelled run is rolled back
                // and reported as cancelled even if the work also threw.
                if (_geometryApplyCts.Token.IsCancellationRequested)
                {
                    HandleGeometryApplyCancelled(rollbackSession);
                    return Task.CompletedTask;
                }

                if (splashProgress.WorkException != null)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Error(splashProgress.WorkException);
                    RollbackGeometryFieldApply(rollbackSession);
                    if (!IsDisposed)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(
                            this,
                            "添加几何字段失败。",
                            "提示",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while setting up or showing the dialog is handled like a failure in
                // the work: it is logged, rolled back and reported to the user.
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                RollbackGeometryFieldApply(rollbackSession);
                if (!IsDisposed)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        this,
                        "添加几何字段失败。",
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // Always clears the in-progress flag, even after an exception, so that the form
                // can close again.
                _geometryFieldApplyInProgress = false;
                _geometryApplyCts?.Dispose();
                _geometryApplyCts = null;
            }

            return Task.CompletedTask;
        }

        private void HandleGeometryApplyCancelled(GeometryFieldApplySession rollbackSession)
        {
            RollbackGeometryFieldApply(rollbackSession);
            if (!IsDisposed)
            {
                VelviVio.Instance.MainForm.Output("已取消添加几何属性。", InfoType.Info);
            }
        }

        /// <summary>
        /// Limits progress reports to the first item, every hundredth item and the last one. For
        /// example, a total of 250 reports at 1, 100, 200 and 250.
        /// </summary>
        private static void ReportGeometryApplyProgress(IProgress<GeometryApplyProgress> progress, int current, int total)
        {
            if (progress == null)
                return;
            if (current == total || current == 1 || current % GeometryApplyProgressReportInterval == 0)
                progress.Report(new GeometryApplyProgress { Current = current, Total = total });
        }

        /// <summary>
        /// Takes a snapshot before one geometry field is applied: whether the field was already in
        /// the layer schema and of what type, and, for each feature, whether it had the attribute
        /// and its old value. RollbackGeometryFieldApply uses this snapshot to undo the change.
        /// </summary>
        private GeometryFieldRollbackEntry BuildGeometryFieldRollbackEntry(
            string fieldName,
            AttributeType targetFieldType,
            GeometryAttributeFieldApplyMode applyMode,
            IList<DalnoLin.Data.Feature> features)
        {
            // Names are compared with ordinal case, so "Area" and "area" count as different
            // fields.
            bool fieldExistedBefore = featurelayer.AttributeSchema.Any(a =>
                string.Equals(a.name, fieldName, StringComparison.Ordinal));
            AttributeType? previousFieldType = fieldExistedBefore
                ? featurelayer.AttributeSchema
                    .First(a => string.Equals(a.name, fieldName, StringComparison.Ordinal)).type
                : (AttributeType?)null;

            // Keyed by feature Id; if two features share an Id, the later one's state replaces the
            // earlier one.
            Dictionary<ulong, (bool hadAttribute, object value)> featureStates = new Dictionary<ulong, (bool, object)>();
            foreach (var feature in features)
            {
                var hadAttribute = feature.HasAttribute(fieldName);
                var oldValue = hadAttribute ? feature.GetAttributeValue(fieldName) : null;
                featureStates[feature.Id] = (hadAttribute, oldValue);
            }

            return new GeometryFieldRollbackEntry
            {
                FieldName = fieldName,
                ApplyMode = applyMode,
                TargetFieldType = targetFieldType,
                FieldExistedBefore = fieldExistedBefore,
                PreviousFieldType = previousFieldType,
                FeatureStates = featureStates
            };
        }

        /// <summary>
        /// Undoes every field of a session. Entries are undone in reverse order, so a field applied
        /// twice ends with the value from its first snapshot. The schema is put back according to
        /// how each field was applied, then the old values are restored.
        /// </summary>
        private void RollbackGeometryFieldApply(GeometryFieldApplySession session)
        {
            if (session?.Fields == null || session.Fields.Count == 0)
                return;

            // The tab's table may be missing; values are then restored on the features only.
            DataTable dataTable = null;
            gridDatasource.TryGetValue(session.TabKey, out dataTable);
            var features = session.Features;

            for (int i = session.Fields.Count - 1; i >= 0; i--)
            {
                var entry = session.Fields[i];
                switch (entry.ApplyMode)
                {
                    case GeometryAttributeFieldApplyMode.AddNewField:
                        // A column that the apply created is removed. One that already existed
                        // keeps its column and gets its old values back.
                        if (!entry.FieldExistedBefore)
                            DeleteDataSourceColumn(entry.FieldName);
                        else
                            RestoreGeometryFieldFeatureValues(entry, features, dataTable);
                        break;
                    case GeometryAttributeFieldApplyMode.OverwriteSameType:
                        RestoreGeometryFieldFeatureValues(entry, features, dataTable);
                        break;
                    case GeometryAttributeFieldApplyMode.ReplaceDifferentType:
                        // Drops the replaced column if it is still in the schema, then recreates
                        // it with the old type so that the old values fit again.
                        if (featurelayer.AttributeSchema.Any(a => a.name == entry.FieldName))
                            DeleteDataSourceColumn(entry.FieldName);
                        if (entry.PreviousFieldType.HasValue)
                            EnsureAttributeFieldColumn(entry.FieldName, entry.PreviousFieldType.Value);
                        RestoreGeometryFieldFeatureValues(entry, features, dataTable);
                        break;
                }
            }

            // Grids are refreshed once per field, after all entries have been undone.
            foreach (var entry in session.Fields)
                RefreshAllGridControlDataSource(entry.FieldName, "");
        }

        /// <summary>
        /// Puts each snapshotted feature back to its old state, setting the old value or removing
        /// the attribute, and mirrors that value into the matching table row as DBNull when there
        /// was none. Features missing from the snapshot are left unchanged.
        /// </summary>
        private void RestoreGeometryFieldFeatureValues(
            GeometryFieldRollbackEntry entry,
            IList<DalnoLin.Data.Feature> features,
            DataTable dataTable)
        {
            if (entry?.FeatureStates == null || features == null)
                return;

            foreach (var feature in features)
            {
                if (!entry.FeatureStates.TryGetValue(feature.Id, out var state))
                    continue;

                if (state.hadAttribute)
                    feature.SetAttribute(entry.FieldName, state.value);
                else
                    feature.RemoveAttribute(entry.FieldName);

                if (dataTable == null || !dataTable.Columns.Contains(entry.FieldName))
                    continue;
                // Each feature triggers a linear row scan, so this costs about features times
                // rows.
                var rowIdx = FindRowIndexByFeatureId(dataTable, feature.Id);
                if (rowIdx < 0)
                    continue;
                if (state.hadAttribute)
                    dataTable.Rows[rowIdx][entry.FieldName] = state.value ?? DBNull.Value;
                else
                    dataTable.Rows[rowIdx][entry.FieldName] = DBNull.Value;
            }
        }

        /// <summary>
        /// Returns the first row whose hidden feature-Id cell equals the Id, or -1 when there is no
        /// table, no Id column or no match.
        /// </summary>
        private int FindRowIndexByFeatureId(DataTable table, ulong featureId)
        {
            if (table == null || !table.Columns.Contains(featureIDColumnName))
                return -1;
            for (int r = 0; r < table.Rows.Count; r++)
            {
                if (Convert.ToUInt64(table.Rows[r][featureIDColumnName]) == featureId)
                    return r;
            }

            return -1;
        }

        /// <summary>
        /// Builds an Id-to-row map in one pass. If two rows share an Id, the last one wins, whereas
        /// FindRowIndexByFeatureId returns the first.
        /// </summary>
        private static Dictionary<ulong, int> BuildFeatureIdRowIndexMap(DataTable table, string featureIdColumnName)
        {
            var map = new Dictionary<ulong, int>();
            if (table == null || !table.Columns.Contains(featureIdColumnName))
                return map;
            for (int r = 0; r < table.Rows.Count; r++)
                map[Convert.ToUInt64(table.Rows[r][featureIdColumnName])] = r;
            return map;
        }

        /// <summary>
        /// Copies the current attribute values of the given fields from each feature into its table
        /// row. Null becomes DBNull, and fields without a column or features without a row are
        /// skipped.
        /// </summary>
        private void SyncGeometryFieldValuesToDataTable(
            IList<DalnoLin.Data.Feature> features,
            DataTable dataTable,
            params string[] fieldNames)
        {
            if (features == null || dataTable == null || fieldNames == null || fieldNames.Length == 0)
                return;

            var fieldCols = fieldNames.Where(f => !string.IsNullOrEmpty(f) && dataTable.Columns.Contains(f)).ToArray();
            if (fieldCols.Length == 0)
                return;

            // The map is built once, so each feature's row is found without scanning the table.
            var idToRow = BuildFeatureIdRowIndexMap(dataTable, featureIDColumnName);

            // Suspends change notifications and index upkeep during the bulk write; EndLoadData in
            // finally turns them back on even if a write fails.
            dataTable.BeginLoadData();
            try
            {
                foreach (var feature in features)
                {
                    if (!idToRow.TryGetValue(feature.Id, out int rowIdx))
                        continue;
                    foreach (var fieldName in fieldCols)
                    {
                        var v = feature.GetAttributeValue(fieldName);
                        dataTable.Rows[rowIdx][fieldName] = v ?? DBNull.Value;
                    }
                }
            }
            finally
            {
                dataTable.EndLoadData();
            }
        }

        /// <summary>
        /// Loads the whole form. It builds the tables on a worker thread and then does the UI steps
        /// on the form thread, checking IsDisposed and _loadCancelled after each await because the
        /// user may close the form at any of them. Errors are logged and shown, and the loading
        /// state is cleared.
        /// </summary>
        private async void FormTpkgLayerAttribute_Shown(object sender, EventArgs e)
        {
            try
            {
                // A null result means the builder saw the form close and stopped early.
                var dataTables = await Task.Run(() => BuildTabDataInBackground());
                if (IsDisposed || _loadCancelled || dataTables == null)
                {
                    return;
                }

                featuresDic.Clear();
                gridDatasource.Clear();
                // The layer's name and label fields, which mark their columns and follow their edits.
                FeatureLayerUserDefInfo userDefine = featurelayer.GetUserDefineInfo();
                // Empty strings mean the layer defines no name or label field.
                nameField = userDefine?.FeatureNameField ?? string.Empty;
                labelTxtField = userDefine?.LabelTextField ?? string.Empty;

                ((ISupportInitialize)xtraTabLayerAttribute).BeginInit();
                try
                {
                    foreach (var item in dataTables)
                    {
                        // Add cannot hit a duplicate key, because the builder groups features by
                        // tab name.
                        featuresDic.Add(item.featureKind, item.features);
                        gridDatasource.Add(item.featureKind, item.dt);

                        var page = new XtraTabPage
                        {
                            Text = item.featureKind,
                            Tag = item.featureKind
                        };
                        xtraTabLayerAttribute.TabPages.Add(page);
                        // The grid with its editing, selection, menu and row-number handlers.
                        CreateGridControl(page, item.dt);
                        // After the loop this holds the last table; UpdateCurrentTabDataTable
                        // later replaces it with the selected tab's table.
                        curDataTable = item.dt;
                    }
                }
                finally
                {
                    ((ISupportInitialize)xtraTabLayerAttribute).EndInit();
                }

                // Hidden before the empty check, so that a layer with no tabs does not keep the
                // loading panel.
                SetAttributeLoadState(false);
                // With no tabs, _attributeDataLoaded stays false and globe clicks do not try to
                // focus the grid.
                if (xtraTabLayerAttribute.TabPages.Count == 0) return;
                // Attached once every page is added, so filling the tabs raises no page change.
                xtraTabLayerAttribute.SelectedPageChanged += xtraTabLayerAttribute_SelectedPageChanged;
                ((GridView)((GridControl)xtraTabLayerAttribute.TabPages[0].Controls[0]).MainView).FocusRectStyle = DrawFocusRectStyle.RowFocus;
                GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.SetAction(Core.Scene.MouseAction.EnumMouseAction.SelectObject, SelectAction);

                // From here on TryFocusAttributeGridOnFeature may look up pages and grids.
                _attributeDataLoaded = true;

                for (int i = 0; i < xtraTabLayerAttribute.TabPages.Count; i++)
                {
                    GridControl gridControl = (GridControl)xtraTabLayerAttribute.TabPages[i].Controls[0];
                    GridView curView = gridControl.MainView as GridView;
                    var dataTable = (DataTable)gridControl.DataSource;
                    if (curView == null) continue;
                    if (dataTable == null) continue;

                    SyncAttributeGridRowIndicator(curView, dataTable.Rows.Count);
                }

                for (int i = 0; i < xtraTabLayerAttribute.TabPages.Count; i++)
                {
                    // Yields so the UI can paint and take input between tabs, then stops if the
                    // form closed meanwhile.
                    await Task.Yield();
                    if (IsDisposed || _loadCancelled)
                    {
                        return;
                    }

                    HideAllGridFeatureIdColumns();

                    GridControl gridControl = ((GridControl)(xtraTabLayerAttribute.TabPages[i].Controls[0]));
                    var curView = gridControl.MainView as GridView;
                    var dataTable = (DataTable)gridControl.DataSource;
                    if (curView == null)
                        continue;
                    if (dataTable == null)
                        continue;

                    int rowCount = dataTable.Rows.Count;
                    // Full-table column fitting is skipped above 300 rows, because measuring every
                    // cell of a large table would stall the UI.
                    if (rowCount > AttributeGridBestFitMaxRowCount)
                    {
                        continue;
                    }

                    await Task.Yield();
                    if (IsDisposed || _loadCancelled)
                    {
                        return;
                    }

                    GridViewHelper.BestFitGridViewIfNeeded(curView);
                }

                // The initial feature is focused only after the grids are built and fitted.
                // curDataTable and the geometry buttons then follow the selected tab.
                SetFeatureSelected();
                UpdateCurrentTabDataTable();
                UpdateGeometryAttributeButtonsEnabled();
                await Task.Yield();
                if (!IsDisposed && !_loadCancelled)
                    SubscribeAttributeGridIdleBestFit();
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                SetAttributeLoadState(false);
                if (!IsDisposed)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        this,
                        ex.Message,
                        "提示",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Loading disables the ribbon, shows the centred progress panel on top and sets the wait
        /// cursor; the reverse undoes all three.
        /// </summary>
        private void SetAttributeLoadState(bool loading)
        {
            ribbonControl1.Enabled = !loading;
            progressPanelAttributeLoad.Visible = loading;
            if (loading)
            {
                progressPanelAttributeLoad.Caption = AttributeLoadCaption;
                CenterAttributeLoadPanel();
                progressPanelAttributeLoad.BringToFront();
            }
            Cursor = loading ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Runs on a worker thread. It splits the layer's features into per-tab groups and builds
        /// one DataTable per group. Each group gets its own feature list, which becomes that tab's
        /// entry in featuresDic.
        /// </summary>
        private List<(string featureKind, DataTable dt, List<DalnoLin.Data.Feature> features)> BuildTabDataInBackground()
        {
            if (_loadCancelled)
            {
                return null;
            }

            // Despite its name, the flag is true when the layer has no attribute fields. A String
            // field "Name" is then added so that the table has a column, and the flag is passed on
            // to GetFeaturesKind.
            bool hasAttrSchema = featurelayer.AttributeSchema.Length == 0;
            if (hasAttrSchema)
            {
                featurelayer.AddAttributeField("Name", DalnoLin.Data.AttributeType.String);
            }

            var features = this.GetFeaturesKind(featurelayer.Root, hasAttrSchema);
            if (_loadCancelled)
            {
                return null;
            }

            // Features whose tab name is "未知" get no tab. The rest are grouped by tab name, so
            // each tab name appears once.
            return features
                .Where(a => a.TabName != "未知")
                .GroupBy(a => a.TabName)
                .Select(g =>
                {
                    var featuresByTab = new List<DalnoLin.Data.Feature>();
                    return (g.Key, BuildDataTableForFeatures(featurelayer, g, featuresByTab), featuresByTab);
                })
                .ToList();
        }

        #region 要素处理

        /// <summary>
        /// 设置选择模式下选中的要素
        /// </summary>
        private void SetFeatureSelected()
        {
            // Flies the globe to the feature given to the constructor, highlights it, and selects
            // its row in the tab named by its feature kind. Tab pages are matched by their Text.
            if (curSelectFeature == null) return;
            //如果当前选中有要素,那么,将地球定位至选择的要素
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(curSelectFeature);

            ClearAttrTableHighlights();
            curSelectFeature.Highlight = true;
            // Tracked so that ClearAttrTableHighlights can remove the highlight later.
            _attrHighlightFeatures.Add(curSelectFeature);

            //定位要素所在的属性表
            UserDefineInfo userDefInfo = curSelectFeature.GetUserDefineInfo();
            if (userDefInfo != null)
            {
                for (int i = 0; i < xtraTabLayerAttribute.TabPages.Count; i++)
                {
                    if (xtraTabLayerAttribute.TabPages[i].Text.Equals(userDefInfo.FeatureKind))
                    {
                        xtraTabLayerAttribute.SelectedTabPage = xtraTabLayerAttribute.TabPages[i];

                        gridDatasource.TryGetValue(xtraTabLayerAttribute.TabPages[i].Text, out DataTable dt);
                        featuresDic.TryGetValue(xtraTabLayerAttribute.TabPages[i].Text, out List<DalnoLin.Data.Feature> features);

                        if (dt != null && features != null)
                        {
                            var selectedFeature = features.Where(a => a.Id == curSelectFeature.Id).FirstOrDefault();

                            if (selectedFeature != null)
                            {
                                // The list index is used directly as the row handle. This matches
                                // the row only while the view is unsorted and unfiltered, as it is
                                // right after loading; TryFocusAttributeGridOnFeature maps the
                                // index through GetRowHandle instead.
                                int curIndex = features.IndexOf(selectedFeature);
                                if (curIndex >= 0)
                                {
                                    //定位选中行
                                    GridControl gctrl = xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl;
                                    GridView curView = gctrl.MainView as GridView;
                                    curView.ClearSelection();
                                    curView.SelectRow(curIndex);
                                    curView.FocusedRowHandle = curIndex;

                                    HideFeatureIdColumn(curView);
                                }
                            }
                        }

                        break;
                    }
                }

            }
        }

        /// <summary>
        /// 切换标签时更新当前表格
        /// </summary>
        private void UpdateCurrentTabDataTable()
        {
            //修改当前表格为当前属性表
            string key = xtraTabLayerAttribute.SelectedTabPage.Text;
            // Uses the tab's Text as the key; if no table has that key, curDataTable becomes null.
            gridDatasource.TryGetValue(key, out curDataTable);
        }

        /// <summary>
        /// Hides the internal feature-Id column from view, from the column customisation list and
        /// from keyboard focus. The grid is initialised first, because columns may not exist before
        /// its handle is created.
        /// </summary>
        private void HideFeatureIdColumn(GridView gridView)
        {
            if (gridView?.GridControl == null)
                return;

            if (!gridView.GridControl.IsHandleCreated)
                gridView.GridControl.ForceInitialize();

            var column = gridView.Columns.ColumnByFieldName(featureIDColumnName);
            if (column == null)
                return;
            column.Visible = false;
            column.OptionsColumn.ShowInCustomizationForm = false;
            column.OptionsColumn.AllowFocus = false;
        }

        private void HideAllGridFeatureIdColumns()
        {
            foreach (XtraTabPage page in xtraTabLayerAttribute.TabPages)
            {
                if (page.Controls.Count == 0)
                    continue;

                // Pages whose first control is not a grid are skipped.
                if (!(page.Controls[0] is GridControl gridControl))
                    continue;

                HideFeatureIdColumn(gridControl.MainView as GridView);
            }
        }
        /// <summary>
        /// 更新几何属性界面相关按钮
        /// </summary>
        private void UpdateGeometryAttributeButtonsEnabled()
        {
            // Geometry tools follow the tab text: "点" enables coordinates and height, "线" enables
            // line length and "面" enables perimeter and area. With no tab, all of them stay
            // disabled.
            string selectedTab = xtraTabLayerAttribute.SelectedTabPage?.Text ?? string.Empty;

            barBtnCoord.Enabled = selectedTab == "点";
            barBtnHeight.Enabled = selectedTab == "点";

            barBtnLineLength.Enabled = selectedTab == "线";

            barBtnPerimeter.Enabled = selectedTab == "面";
            barButtonArea.Enabled = selectedTab == "面";
        }
        #endregion
    }
}
