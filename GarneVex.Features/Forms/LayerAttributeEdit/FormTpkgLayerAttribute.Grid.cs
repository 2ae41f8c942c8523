/*
 * Builds and maintains the editable attribute grids of a feature layer, one DevExpress grid per
 * tab page, and writes cell edits back to the features. Features gathered from a group become rows
 * of a DataTable whose first column holds the feature ID and whose other columns follow the
 * layer's attribute schema. Each table is bound to a grid created on a tab page. An edit updates
 * the feature's attribute, its tree node caption when the name field changes, and its label text.
 * Column widths are fitted once per tab text, both right away and again on Application.Idle.
 * Opening a cell editor is gated by the one-shot _allowAttributeCellEditor flag, which MouseDown
 * sets on a double click and ShowingEditor consumes; gridDatasource, featuresDic, nameField and
 * labelTxtField are shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Data;
using DalnoLin.Scene;
using DalnoLin.Data;
using GarneVex.CommonTools;
using DevExpress.Utils;
using GarneVex.Core;
using GarneVex.Controls.UserControl;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        /// <summary>
        /// Collects the feature info of all features under the group, including nested groups.
        /// </summary>
        private List<BaseFeatureInfo> GetFeaturesKind(FeatureGroup root, bool needAdddName = false)
        {
            // Results are appended depth-first in the group's enumeration order, so nested
            // features appear where their folder sits.
            var list = new List<BaseFeatureInfo>();

            foreach (var item in root)
            {
                // Items that are neither a FeatureGroup nor a Feature are skipped without notice.
                if (item is FeatureGroup)
                {
                    // Nested groups are collected with the same needAdddName, so features in
                    // folders get the "Name" attribute written as direct children do.
                    list.AddRange(GetFeaturesKind((FeatureGroup)item, needAdddName));
                }
                else
                {
                    if (item is Feature)
                    {
                        // This writes to the Feature itself, not just to the returned info, so the
                        // side effect outlives the call.
                        if (needAdddName)
                        {
                            (item as Feature).SetAttribute("Name", (item as Feature).Name);
                        }

                        list.Add(new BaseFeatureInfo((Feature)item));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Rows follow the order of featureInfos, and each row's feature is appended to the
        /// caller's features list in that same order; the list is appended to, never cleared.
        /// </summary>
        private System.Data.DataTable BuildDataTableForFeatures(FeatureLayer layer, IEnumerable<BaseFeatureInfo> featureInfos, List<Feature> features)
        {
            var table = new DataTable();
            // The ID column has no DataType, so it holds text;
            // SyncGridDatasourceNameFieldFromFeatures parses it back with ulong.TryParse.
            table.Columns.Add(new DataColumn(featureIDColumnName));
            foreach (var attrField in layer.AttributeSchema)
            {
                // Any attribute type not handled below falls to default and keeps this string
                // column type.
                var type = typeof(string);
                switch (attrField.type)
                {
                    case AttributeType.Unspecified://空值类型：未设定
                    case AttributeType.String://字符串类型
                        type = typeof(string);
                        break;
                    case AttributeType.Int://整数类型
                        type = typeof(int);
                        break;
                    case AttributeType.Double://浮点类型
                        type = typeof(double);
                        break;
                    default:
                        break;
                }
                // DataTable rejects a second column with the same name, so a schema with duplicate
                // field names throws here.
                table.Columns.Add(new DataColumn() { ColumnName = attrField.name, DataType = type });
            }
            foreach (var feature in featureInfos)
            {
                DataRow dr = table.NewRow();
                dr[featureIDColumnName] = feature.CurFeature.Id;

                foreach (var attrField in layer.AttributeSchema)
                {
                    if (feature.CurFeature.HasAttribute(attrField.name))
                    {
                        // The raw attribute value is stored; DataRow converts it to the column
                        // type, and a value that cannot convert (text into an Int column, for
                        // instance) throws.
                        dr[attrField.name] = feature.CurFeature.GetAttributeValue(attrField.name);
                    }
                    else
                    {
                        // Missing attributes get "" in text columns so the cell shows blank, and
                        // DBNull in numeric columns because "" cannot be stored as int or double;
                        // any other type leaves the new row's default.
                        switch (attrField.type)
                        {
                            case AttributeType.Unspecified:
                            case AttributeType.String:
                                dr[attrField.name] = "";
                                break;
                            case AttributeType.Int:
                                dr[attrField.name] = DBNull.Value;
                                break;
                            case AttributeType.Double:
                                dr[attrField.name] = DBNull.Value;
                                break;
                            default:
                                break;
                        }
                    }
                }
                features.Add(feature.CurFeature);
                table.Rows.Add(dr);
            }
            return table;
        }

        /// <summary>
        /// Steps the indicator width with the digit count of the largest row number: 12,000 rows
        /// has five digits and gets Px(60); 9,999 or fewer gets Px(48), and more than 9,999,999
        /// falls back to Px(48).
        /// </summary>
        private static int CalcRowIndicatorWidth(GridView gridView, int rowCount)
        {
            if (rowCount <= 9999)
                return WinFormCommonHelper.Px(48);
            if (rowCount <= 99999)
                return WinFormCommonHelper.Px(60);
            if (rowCount <= 999999)
                return WinFormCommonHelper.Px(72);
            if (rowCount <= 9999999)
                return WinFormCommonHelper.Px(84);
            return WinFormCommonHelper.Px(48);
        }

        private static void ApplyAttributeGridBestFitOptions(GridView gridView)
        {
            if (gridView == null) return;
            // >300 rows: fit only the header + first 300 rows, never the full grid.
            gridView.OptionsView.BestFitMaxRowCount = AttributeGridBestFitMaxRowCount;
        }

        /// <summary>
        /// Forcing initialization lets a grid that has never been shown create its columns and
        /// measure text before best-fit runs.
        /// </summary>
        private void FitAttributeGridAllColumns(GridView gridView)
        {
            if (gridView?.GridControl == null) return;
            var grid = gridView.GridControl;
            if (!grid.IsHandleCreated)
                grid.ForceInitialize();
            ApplyAttributeGridBestFitOptions(gridView);
            // The ID column is hidden before and after fitting so it stays hidden whatever
            // BestFitColumns does to column visibility or width.
            HideFeatureIdColumn(gridView);
            // Batching the fit between BeginUpdate and EndUpdate avoids a repaint per column; the
            // finally block keeps the view from staying locked if fitting throws.
            gridView.BeginUpdate();
            try
            {
                // Best-fit only samples the first BestFitMaxRowCount rows; measuring every cell
                // of a large table would stall the UI.
                gridView.BestFitColumns();
            }
            finally
            {
                gridView.EndUpdate();
            }
            HideFeatureIdColumn(gridView);
        }

        /// <summary>
        /// Fits a single column; blank names, unknown field names and the ID column are ignored.
        /// </summary>
        private void FitAttributeGridColumn(GridView gridView, string fieldName)
        {
            if (gridView == null || string.IsNullOrEmpty(fieldName))
                return;
            if (gridView.GridControl != null && !gridView.GridControl.IsHandleCreated)
                gridView.GridControl.ForceInitialize();
            ApplyAttributeGridBestFitOptions(gridView);
            var col = gridView.Columns[fieldName];
            if (col == null || col.FieldName.Equals(featureIDColumnName, StringComparison.Ordinal))
                return;
            col.BestFit();
        }

        /// <summary>
        /// Returns false for a null or untitled page, a tab already fitted, or a page whose first
        /// control is not a GridControl with a GridView. The tab text is recorded only when the
        /// grid has a nonzero width, so a fit done before layout is retried later. True means a fit
        /// ran, even if it was not recorded.
        /// </summary>
        private bool TryFitAttributeGridOnTabPage(XtraTabPage tabPage)
        {
            if (tabPage == null || string.IsNullOrEmpty(tabPage.Text))
                return false;
            if (_attributeGridBestFitTabKeys.Contains(tabPage.Text))
                return false;
            if (tabPage.Controls.Count == 0 || !(tabPage.Controls[0] is GridControl gridControl))
                return false;
            if (!(gridControl.MainView is GridView gridView))
                return false;
            FitAttributeGridAllColumns(gridView);
            if (gridControl.ClientSize.Width > 0)
                _attributeGridBestFitTabKeys.Add(tabPage.Text);
            return true;
        }

        private void FitAttributeGridOnSelectedTab()
        {
            // With no tab control or no selected page, null reaches TryFitAttributeGridOnTabPage
            // and nothing happens.
            TryFitAttributeGridOnTabPage(xtraTabLayerAttribute?.SelectedTabPage);
        }

        /// <summary>
        /// 在标签切换时对新标签内的 GridView 执行精细列宽：先让核心绘制1帧出新标签，再批量 BestFitColumns。
        /// </summary>
        private void ScheduleAttributeGridColumnsBestFit()
        {
            if (IsDisposed) return;
            // Marshals to the UI thread when called from another thread, because grid layout must
            // run on the thread that owns the controls.
            if (InvokeRequired)
                BeginInvoke(new Action(FitAttributeGridOnSelectedTab));
            else
                FitAttributeGridOnSelectedTab();

            // Any earlier pending handler is removed first, so rapid tab switches leave at most
            // one Idle subscription.
            if (_attributeGridIdleBestFitHandler != null)
                Application.Idle -= _attributeGridIdleBestFitHandler;
            _attributeGridIdleBestFitHandler = (s, e) =>
            {
                // The handler unsubscribes itself before doing work, so it runs exactly once. The
                // Idle pass can fit a tab that the immediate pass could not record because its
                // grid still had zero width.
                Application.Idle -= _attributeGridIdleBestFitHandler;
                _attributeGridIdleBestFitHandler = null;
                if (IsDisposed) return;
                if (InvokeRequired)
                    BeginInvoke(new Action(() => { FitAttributeGridOnSelectedTab(); RefreshAllGridFieldColumnImages(); HideAllGridFeatureIdColumns(); }));
                else
                {
                    FitAttributeGridOnSelectedTab();
                    RefreshAllGridFieldColumnImages();
                    HideAllGridFeatureIdColumns();
                }
            };
            Application.Idle += _attributeGridIdleBestFitHandler;
        }

        /// <summary>
        /// Application.Idle is static, so a handler left subscribed keeps this form reachable and
        /// could run after close; nothing happens when no handler is pending.
        /// </summary>
        private void UnsubscribeAttributeGridIdleBestFit()
        {
            if (_attributeGridIdleBestFitHandler == null) return;
            Application.Idle -= _attributeGridIdleBestFitHandler;
            _attributeGridIdleBestFitHandler = null;
        }

        /// <summary>
        /// Builds one editable grid on the page for a table. The view is attached and configured
        /// before binding. Column-dependent steps (hiding the ID, editors, header images, captions)
        /// run only after DataSource is set, because the columns are generated from the DataTable
        /// at that point.
        /// </summary>
        private void CreateGridControl(XtraTabPage page, DataTable table)
        {
            var dataControl = new GridControl();

            var view = new GridView();
            view.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            // With sorting and filtering off, row handles stay in the DataTable's row order.
            view.OptionsCustomization.AllowFilter = false;
            view.OptionsCustomization.AllowSort = false;
            view.OptionsSelection.EnableAppearanceFocusedCell = true;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            view.OptionsView.ShowGroupPanel = false;
            view.OptionsDetail.EnableMasterViewMode = false;
            view.OptionsView.ShowDetailButtons = false;
            // Editing is enabled, but GridView_ShowingEditor cancels every editor that was not
            // requested by a double click.
            view.OptionsBehavior.Editable = true;
            view.OptionsView.ColumnAutoWidth = false;
            ApplyAttributeGridBestFitOptions(view);
            view.GridControl = dataControl;
            // Click mode would open an editor on a single click; the ShowingEditor gate turns this
            // into double-click-only editing.
            view.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            view.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
            view.PopupMenuShowing += GridView_PopupMenuShowing;
            view.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
            view.MouseDown += GridView_MouseDown;
            view.RowCellClick += GridView_RowCellClick;
            view.SelectionChanged += GridView_SelectionChanged;
            view.CustomDrawCell += FormTpkgLayerAttribute_CustomDrawCell;
            view.CellValueChanged += GridView_CellValueChanged;
            
            dataControl.MainView = view;
            dataControl.DataSource = table;
            // Computed after binding so the row count matches the bound table.
            view.IndicatorWidth = CalcRowIndicatorWidth(view, table.Rows.Count);
            dataControl.Dock = DockStyle.Fill;
            page.Controls.Add(dataControl);
            HideFeatureIdColumn(view);
            ApplyAttributeGridColumnEditors(view);
            ApplyFieldColumnHeaderImages(view);
            ApplyFieldAliasCaptions(view);
        }

        /// <summary>
        /// Every column except the ID gets its own ExcelStyleRepositoryItemTextEdit. Text is
        /// left-aligned and numbers right-aligned; only double columns also set the editor's mask
        /// DataType, while int columns change alignment only.
        /// </summary>
        private void ApplyAttributeGridColumnEditors(GridView gridView)
        {
            if (gridView == null) return;
            foreach (GridColumn column in gridView.Columns)
            {
                if (column.FieldName.Equals(featureIDColumnName, StringComparison.Ordinal))
                    continue;
                RepositoryItemTextEdit editItem = new ExcelStyleRepositoryItemTextEdit();
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                if (column.ColumnType == typeof(double))
                    editItem.MaskSettings.DataType = typeof(double);
                if (column.ColumnType == typeof(double) || column.ColumnType == typeof(int))
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                column.ColumnEdit = editItem;
            }
        }

        /// <summary>
        /// Only the column matching nameField, compared case-insensitively, gets the badge and all
        /// others are cleared, so calling this again after nameField changes moves the badge. The
        /// badge is scaled to the screen's DPI scale once and shared.
        /// </summary>
        private void ApplyFieldColumnHeaderImages(GridView gridView)
        {
            if (gridView == null) return;
            Image nameBadge = null;
            if (!string.IsNullOrEmpty(nameField))
            {
                float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
                nameBadge = CommonTools.ImgHelper.GetImageByScale(GarneVex.Features.Properties.Resources.名称1x, scale);
            }
            foreach (GridColumn column in gridView.Columns)
            {
                if (column.FieldName.Equals(featureIDColumnName))
                    continue;
                if (!string.IsNullOrEmpty(nameField) &&
                    column.FieldName.Equals(nameField, StringComparison.OrdinalIgnoreCase))
                {
                    column.ImageOptions.Image = nameBadge;
                    continue;
                }
                column.ImageOptions.Image = null;
            }
        }

        /// <summary>
        /// Only aliases that are not blank replace captions; columns without one keep whatever
        /// caption they already have.
        /// </summary>
        private void ApplyFieldAliasCaptions(GridView gridView)
        {
            if (gridView == null || featurelayer == null) return;
            FeatureLayerUserDefInfo layerInfo = featurelayer.GetUserDefineInfo();
            Dictionary<string, string> aliases = layerInfo?.FieldAliases;
            if (aliases == null || aliases.Count == 0) return;
            foreach (GridColumn column in gridView.Columns)
            {
                if (column.FieldName.Equals(featureIDColumnName))
                    continue;
                if (aliases.TryGetValue(column.FieldName, out string alias) && !string.IsNullOrWhiteSpace(alias))
                    column.Caption = alias;
            }
        }

        /// <summary>
        /// Pages whose first control is not a GridControl are skipped; a MainView that is not a
        /// GridView yields null, which the helpers return on.
        /// </summary>
        private void RefreshAllGridFieldColumnImages()
        {
            foreach (XtraTabPage page in xtraTabLayerAttribute.TabPages)
            {
                if (page.Controls.Count <= 0 || !(page.Controls[0] is GridControl gridControl))
                    continue;
                var gridView = gridControl.MainView as GridView;
                HideFeatureIdColumn(gridView);
                ApplyFieldColumnHeaderImages(gridView);
                ApplyFieldAliasCaptions(gridView);
                gridControl.Refresh();
            }
        }

        /// <summary>
        /// null and DBNull become "", DateTime values keep only the date part, and anything else
        /// uses ToString.
        /// </summary>
        private static string FormatNameFieldCellValue(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            if (value is DateTime date)
                return date.ToString("yyyy-MM-dd");
            return value.ToString();
        }

        /// <summary>
        /// DataTable cannot change a populated column's type, so each cached table's column is
        /// rebuilt as string. Values are first snapshotted as formatted text, the old column is
        /// removed (dropping its data), and a string column is added and moved back to the old
        /// ordinal so grid column order is unchanged. The values are then written back by row
        /// index, and tables already holding strings are skipped.
        /// </summary>
        private void ConvertGridDatasourceNameFieldColumnToString(string fieldName)
        {
            foreach (var pair in gridDatasource)
            {
                var table = pair.Value;
                if (!table.Columns.Contains(fieldName))
                    continue;
                var column = table.Columns[fieldName];
                if (column.DataType == typeof(string))
                    continue;
                var values = new List<string>(table.Rows.Count);
                foreach (DataRow row in table.Rows)
                    values.Add(FormatNameFieldCellValue(row[fieldName]));
                int ordinal = column.Ordinal;
                table.Columns.Remove(column);
                var stringColumn = new DataColumn(fieldName, typeof(string));
                table.Columns.Add(stringColumn);
                stringColumn.SetOrdinal(ordinal);
                for (int i = 0; i < table.Rows.Count && i < values.Count; i++)
                    table.Rows[i][fieldName] = values[i];
            }
        }

        /// <summary>
        /// Rows are matched to features by parsing the ID text and searching linearly in the
        /// featuresDic list for the same tab key, which takes time proportional to rows times
        /// features. Rows with an unparsable ID or no matching feature keep their value; a feature
        /// lacking the attribute gets "".
        /// </summary>
        private void SyncGridDatasourceNameFieldFromFeatures(string fieldName)
        {
            foreach (var pair in gridDatasource)
            {
                if (!featuresDic.TryGetValue(pair.Key, out var features) || features == null)
                    continue;
                var table = pair.Value;
                if (!table.Columns.Contains(fieldName))
                    continue;
                foreach (DataRow row in table.Rows)
                {
                    if (!ulong.TryParse(row[featureIDColumnName]?.ToString(), out ulong featureId))
                        continue;
                    var feature = features.FirstOrDefault(f => f.Id == featureId);
                    if (feature == null)
                        continue;
                    if (feature.HasAttribute(fieldName))
                        row[fieldName] = feature.GetAttributeValue(fieldName)?.ToString() ?? "";
                    else
                        row[fieldName] = "";
                }
            }
        }

        /// <summary>
        /// Tab updates are batched. Clearing DataSource before reassigning the same table makes
        /// each grid rebind and pick up columns replaced in the table; afterward only ID hiding and
        /// header images are reapplied here.
        /// </summary>
        private void RefreshAllGridDataSources()
        {
            xtraTabLayerAttribute.BeginUpdate();
            try
            {
                foreach (XtraTabPage page in xtraTabLayerAttribute.TabPages)
                {
                    if (page.Controls.Count == 0 || !(page.Controls[0] is GridControl gridControl))
                        continue;
                    if (!gridDatasource.TryGetValue(page.Text, out var table))
                        continue;
                    var gridView = gridControl.MainView as GridView;
                    gridControl.DataSource = null;
                    gridControl.DataSource = table;
                    if (gridView != null)
                    {
                        HideFeatureIdColumn(gridView);
                        ApplyFieldColumnHeaderImages(gridView);
                    }
                    gridControl.RefreshDataSource();
                }
            }
            finally
            {
                xtraTabLayerAttribute.EndUpdate();
            }
        }

        private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = sender as GridView;
            // Handles that do not resolve to a DataRowView are ignored.
            if (!(gridView?.GetRow(e.RowHandle) is DataRowView row)) return;
            // The row is mapped back to its feature through the ID column, and the raw edited
            // value is stored as the attribute.
            var feature = GetFeatureByFeatureId(row.Row);
            if (feature == null) return;

            feature.SetAttribute(e.Column.FieldName, e.Value);

            // Keep the tree node caption in step with the name field
            if (!string.IsNullOrEmpty(nameField) && e.Column.FieldName.Equals(nameField))
            {
                var node = GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetNode(feature);
                if (node != null)
                {
                    node.NodeCaption = e.Value?.ToString() ?? "";
                    GarneVex.Core.VelviVio.Instance?.MainForm?.TreeView?.RefreshData();
                }
            }

            // 编辑的列属于标签字段时重新生成标签文本
            RefreshFeatureLabel(feature, e.Column.FieldName);
        }

        // ── Label(标签文本) 渲染同步 ──────────────────────────────
        /// <summary>Join one/multiple names as LabelTextField storage(';' separated)</summary>
        private static string JoinLabelTextFields(IList<string> fields)
        {
            // ["A","B"] gives "A;B", ["A"] gives "A", and null or empty gives "".
            if (fields == null || fields.Count == 0) return string.Empty;
            return fields.Count > 1 ? string.Join(";", fields) : fields[0];
        }

        /// <summary>Write label field(s) to layer-level UserDefineStruct.LabelTextField.</summary>
        private void SaveLayerLabelTextField(IList<string> fields)
        {
            // Nothing is saved when there is no layer or no user-define info; otherwise the cached
            // labelTxtField is refreshed from the value just saved.
            var info = featurelayer?.GetUserDefineInfo();
            if (info == null) return;
            info.LabelTextField = JoinLabelTextFields(fields);
            info.Save();
            labelTxtField = info.LabelTextField ?? string.Empty;
        }

        /// <summary>
        /// User changed layer-level configuration (LabelTextField / LabelSynchronizedwitName):
        /// traverse all features to rebuild LabelText and refresh Feature.Style.LabelSymbol.Enabled.
        /// </summary>
        private void SyncAndRefreshAllFeatureLabels()
        {
            // The cache is refreshed even when the layer has no root. Each feature in featuresDic
            // is then relabeled without a changed column, so no feature is filtered out.
            labelTxtField = featurelayer?.GetUserDefineInfo()?.LabelTextField ?? string.Empty;
            if (featurelayer?.Root == null) return;
            foreach (var lst in featuresDic.Values)
            {
                if (lst == null) continue;
                foreach (var f in lst) RefreshFeatureLabel(f);
            }
        }

        /// <summary>
        /// Rebuilds the feature's label text from the layer's LabelTextField and applies the layer's label visibility.
        /// Features with a custom label are left untouched.
        /// </summary>
        private void RefreshFeatureLabel(Feature feature, string changedColumn = null)
        {
            // Features with a custom label are left alone. An empty LabelTextField changes neither
            // the text nor the visibility.
            if (feature == null || featurelayer == null || feature.GetUserDefineInfo()?.CustomLabel == true) return;
            var info = featurelayer.GetUserDefineInfo();
            if (info == null || string.IsNullOrEmpty(info.LabelTextField)) return;
            // Skip when the changed column is not one of the label fields.
            var fields = info.LabelTextField.Split(new[] { ';' },
                StringSplitOptions.RemoveEmptyEntries);
            // With LabelTextField "Name;Height", an edit to "Width" returns here and an edit to
            // "Height" rebuilds the label; the comparison is ordinal, so case matters.
            if (!string.IsNullOrEmpty(changedColumn) &&
                !fields.Any(f => f.Equals(changedColumn, StringComparison.Ordinal))) return;

            var show = info.ShowLabel;

            string text;
            // When the label is synchronized with the name, the feature builds its own label from
            // FeatureNameField through SetLabelByField.
            if (info.LabelSynchronizedwitName && !string.IsNullOrEmpty(info.FeatureNameField))
            {
                feature.SetLabelByField(info.FeatureNameField);
                text = feature.LabelText;
            }
            else
            {
                // Otherwise each label field with a non-empty value becomes one line, optionally
                // prefixed by its alias or field name. With Name="Tower", Height=30,
                // ShowLabelFieldName set and the alias Height→"H", the result is "Name: Tower" and
                // "H: 30" on separate lines; empty values are dropped, so no blank lines appear.
                var lut = info.FieldAliases;
                var segs = new System.Collections.Generic.List<string>();
                foreach (var f in fields)
                {
                    var val = feature.HasAttribute(f) ? (feature.GetAttributeValue(f)?.ToString() ?? "") : "";
                    if (string.IsNullOrEmpty(val)) continue;
                    if (info.ShowLabelFieldName)
                    {
                        var tag = f;
                        if (lut != null && lut.TryGetValue(f, out var alias) && !string.IsNullOrWhiteSpace(alias))
                            tag = alias;
                        segs.Add(tag + ": " + val);
                    }
                    else
                    {
                        segs.Add(val);
                    }
                }

                text = string.Join(System.Environment.NewLine, segs);

                feature.LabelText = text;
            }

            // Visibility is applied after the text. A feature without a Style keeps its new text,
            // but its visibility is not touched.
            if (feature.Style == null) return;
            if (show)
            {
                // A missing LabelSymbol is created only when labels are shown; hiding never
                // creates one.
                if (feature.Style.LabelSymbol == null)
                    feature.Style.LabelSymbol = new GarneVex.Core.Scene.FeatureAnalysis.
                        FeatureStyle.TxLabelSymbolStyle(true);
                feature.Style.LabelSymbol.Enabled = true;
            }
            else if (feature.Style.LabelSymbol != null)
            {
                feature.Style.LabelSymbol.Enabled = false;
            }

        }

        /// <summary>
        /// Double click on the row indicator locates the feature; click on a column header focuses that column;
        /// double click on a cell opens its editor.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            // The grid last pressed is recorded in the shared curGridView field. The cases handled
            // are a double click on the row indicator, a left click on a header, and clicks on
            // data cells.
            curGridView = sender as GridView;
            GridHitInfo hitInfo = curGridView.CalcHitInfo(e.Location);
            if (hitInfo.HitTest == GridHitTest.RowIndicator && hitInfo.RowHandle >= 0)
            {
                if (e.Button == MouseButtons.Left && e.Clicks >= 2)
                    LocateFocusedFeature(curGridView);
            }
            else if (e.Button == MouseButtons.Left && hitInfo.Column != null &&
                (hitInfo.InColumn || hitInfo.HitTest == GridHitTest.Column))
            {
                // Header clicks move focus to that column, except for the ID column.
                if (!hitInfo.Column.FieldName.Equals(featureIDColumnName, StringComparison.Ordinal))
                    curGridView.FocusedColumn = hitInfo.Column;
            }
            else
            {
                // Only left clicks on data cells go further. A single click clears the flag, so
                // the editor that Click mode tries to open is cancelled.
                if (!(hitInfo.InRowCell && hitInfo.RowHandle >= 0) || e.Button != MouseButtons.Left)
                    return;
                if (e.Clicks >= 2)
                {
                    if (hitInfo.Column != null && hitInfo.Column.FieldName.Equals(featureIDColumnName, StringComparison.Ordinal))
                        return;
                    // The flag and focus are set now and again in the deferred action, because any
                    // ShowingEditor raised while the current mouse message is processed consumes
                    // the flag. The row and column are captured so the deferred action targets the
                    // clicked cell even if curGridView changes.
                    _allowAttributeCellEditor = true;
                    curGridView.FocusedRowHandle = hitInfo.RowHandle;
                    curGridView.FocusedColumn = hitInfo.Column;
                    var gridView = curGridView;
                    int rowHandle = hitInfo.RowHandle;
                    var column = hitInfo.Column;
                    BeginInvoke(new Action(() =>
                    {
                        if (gridView.GridControl == null || gridView.GridControl.IsDisposed) return;
                        _allowAttributeCellEditor = true;
                        gridView.FocusedRowHandle = rowHandle;
                        gridView.FocusedColumn = column;
                        gridView.ShowEditor();
                    }));
                }
                else
                {
                    _allowAttributeCellEditor = false;
                }
            }
        }

        /// <summary>
        /// Consuming the flag means every new editor needs a fresh double click; a single click, or
        /// a keystroke in Click mode, is cancelled.
        /// </summary>
        private void GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 只有双击单元格时才允许打开编辑器，且只放行一次
            if (!_allowAttributeCellEditor)
                e.Cancel = true;
            else
                _allowAttributeCellEditor = false;
        }

        /// <summary>
        /// Single click on a selected row syncs the map highlights with the grid selection.
        /// </summary>
        private void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Double clicks are left to MouseDown. Highlights sync only after the attribute data
            // has loaded, and only when the clicked row is part of the selection.
            if (e.Clicks >= 2 || e.RowHandle < 0) return;
            if (!_attributeDataLoaded) return;
            if (!(sender is GridView gridView)) return;
            if (!gridView.IsRowSelected(e.RowHandle)) return;
            SyncAttrTableHighlightsFromGrid(gridView);
        }

        /// <summary>
        /// Syncs the map highlights whenever the grid selection changes.
        /// </summary>
        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Selection events raised before _attributeDataLoaded is set, such as those during
            // binding, are ignored.
            if (!_attributeDataLoaded) return;
            SyncAttrTableHighlightsFromGrid(sender as GridView);
        }
    }
}
