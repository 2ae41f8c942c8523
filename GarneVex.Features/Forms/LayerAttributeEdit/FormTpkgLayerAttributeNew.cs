/*
 * Runs the attribute-table grids of a feature layer, with one tab and one grid per entry in
 * gridDatasource keyed by the tab text. Context menus on rows and column headers lead to locating
 * a feature on the globe, setting the name field, inserting, renaming and deleting fields.
 * Search-and-replace is driven from a separate find window. Field deletions and renames update the
 * layer, the DataTables and the grid columns, then resync feature labels. Features are found from
 * a row by its feature-ID column and featuresDic, and fields such as nameField, curSearchRow and
 * curSearchColumn carry state between these handlers.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.BasePlugin.Forms.Tools;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : GarneVex.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Builds the context menu based on where it opened. On a data row, every default item is
        /// hidden and only locating the feature is offered. On a column header, the grouping,
        /// removal, chooser and sort items are hidden and field commands are added. The feature-ID
        /// column gets only rename and delete, never the name-field or insert items.
        /// </summary>
        private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // RowHandle >= 0 excludes rows with negative handles, such as group rows, so only real
            // data rows get the locate item.
            if (e.HitInfo != null && e.HitInfo.HitTest == GridHitTest.Row && e.HitInfo.RowHandle >= 0)
            {
                // The handle is copied to a local so the click lambda acts on the row under the
                // cursor when the menu opened, not on whatever row is focused later.
                int curRowHandle = e.HitInfo.RowHandle;
                // Obtain the affected grid. 
                GridView view = sender as GridView;
                foreach (DXMenuItem item in e.Menu.Items)
                { //隐藏默认菜单
                    item.Visible = false;
                }

                CreatePopupMenuItem(e.Menu.Items, "定位到要素", null, (s, args) =>
                {
                    if (view != null)
                    {
                        // Focusing the row first keeps the grid's focused row in step with the
                        // feature being flown to.
                        view.FocusedRowHandle = curRowHandle;
                        LocateFeatureAtRow(view, curRowHandle);
                    }
                }, false);
            }
            else if (e.MenuType == GridMenuType.Column)
            {
                foreach (DXMenuItem item in e.Menu.Items)
                { //隐藏默认菜单
                    // Items are matched by their localized captions, so these items are hidden
                    // only when the grid's menu text contains these phrases.
                    if (item.Caption.Contains("按此列分组")
                        || item.Caption.Contains("显示分组依据框")
                        || item.Caption.Contains("移除列")
                        || item.Caption.Contains("列选择")
                        || item.Caption.Contains("升序排列")
                        || item.Caption.Contains("降序排列")
                        )
                    {
                        item.Visible = false;
                    }
                }

                // The remaining items need a column; a header menu opened away from any column
                // stops here with only the filtered defaults.
                if (e.HitInfo?.Column == null)
                    return;
                string clickedColumnName = e.HitInfo.Column.FieldName;

                if (!clickedColumnName.Equals(featureIDColumnName, StringComparison.Ordinal))
                {
                    // When the column is already the name field, a disabled, checked item shows
                    // that state in place of a clickable command.
                    bool isNameField = !string.IsNullOrEmpty(nameField) && clickedColumnName.Equals(nameField, StringComparison.Ordinal);
                    if (isNameField)
                    {
                        var nameFieldItem = new DXMenuCheckItem("设为名称字段") { BeginGroup = true, Checked = true, Enabled = false };
                        e.Menu.Items.Add(nameFieldItem);
                    }
                    else
                    {
                        CreatePopupMenuItem(e.Menu.Items, "设为名称字段", null, (s, args) =>
                            SetColumnAsNameField(clickedColumnName), true);
                    }
                }

                if (!clickedColumnName.Equals(featureIDColumnName, StringComparison.Ordinal))
                {
                    // The left-insert item starts a new menu group and the right-insert item
                    // follows it in the same group.
                    CreatePopupMenuItem(e.Menu.Items, "在左侧插入1列", null, (s, args)
                        => InsertAttributeFieldAtColumn(clickedColumnName, true), true);
                    CreatePopupMenuItem(e.Menu.Items, "在右侧插入1列", null, (s, args)
                        => InsertAttributeFieldAtColumn(clickedColumnName, false), false);
                }

                CreatePopupMenuItem(e.Menu.Items, "重命名", null, (s, args)
                    => RenameItemClick(s, args, clickedColumnName), false);
                CreatePopupMenuItem(e.Menu.Items, "删除字段", null, (s, args)
                    => DeleteField(s, args, clickedColumnName), false);
            }
        }

        /// <summary>设置名称字段，异步进行并显示等待页以免卡顿界面。</summary>
        private async void SetColumnAsNameField(string columnName)
        {
            // Does nothing until attribute data is loaded, and ignores the ID column and the
            // current name field, so a click never reapplies the same field.
            if (!_attributeDataLoaded || featurelayer == null)
                return;

            if (string.IsNullOrEmpty(columnName) || columnName.Equals(featureIDColumnName, StringComparison.Ordinal))
                return;

            if (!string.IsNullOrEmpty(nameField) && columnName.Equals(nameField, StringComparison.Ordinal))
                return;

            // Disabling the ribbon and the tabs keeps the user from starting other edits while the
            // layer is changed on a worker thread.
            ribbonControl1.Enabled = false;
            xtraTabLayerAttribute.Enabled = false;
            progressPanelNameFieldApply.Caption = NameFieldApplyCaption;
            progressPanelNameFieldApply.Visible = true;
            // Centers the progress panel in the host, and Math.Max clamps it at 0 when the host is
            // smaller; e.g. a host width of 200 and a panel width of 300 give (200-300)/2 = -50,
            // which becomes 0.
            progressPanelNameFieldApply.Location = new System.Drawing.Point(
                Math.Max(0, (panelAttributeHost.ClientSize.Width - progressPanelNameFieldApply.Width) / 2),
                Math.Max(0, (panelAttributeHost.ClientSize.Height - progressPanelNameFieldApply.Height) / 2));
            progressPanelNameFieldApply.BringToFront();
            Cursor = Cursors.WaitCursor;

            try
            {
                // Yielding once lets the message loop paint the panel and the wait cursor before
                // the work starts.
                await System.Threading.Tasks.Task.Yield();

                bool ok = false;
                bool typeConverted = false;
                // The layer change runs on a thread-pool thread; ok and typeConverted are written
                // there and read only after the await has completed.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    ok = FormSetFeatureNameField.TryApplyNameField(featurelayer, columnName, out typeConverted);
                });

                // The form may have closed or loading may have been cancelled during the await, so
                // the grid state is left alone then; the finally block still restores the
                // controls.
                if (IsDisposed || _loadCancelled)
                    return;

                if (!ok)
                    return;

                OnNameFieldApplied(columnName, typeConverted);
            }
            finally
            {
                progressPanelNameFieldApply.Visible = false;
                ribbonControl1.Enabled = true;
                xtraTabLayerAttribute.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the new name field to the UI after the layer accepted it. It stores the field
        /// and converts the grid column to string when the layer changed its type. It then
        /// refreshes labels, grids, header images and the main tree view.
        /// </summary>
        private void OnNameFieldApplied(string fieldName, bool nameFieldTypeConvertedToString)
        {
            nameField = fieldName;
            if (nameFieldTypeConvertedToString)
                ConvertGridDatasourceNameFieldColumnToString(nameField);
            SyncAndRefreshAllFeatureLabels();
            RefreshAllGridDataSources();
            RefreshAllGridFieldColumnImages();
            VelviVio.Instance?.MainForm?.TreeView?.RefreshData();
        }

        private void DeleteField(object sender, EventArgs e, string columnName)
        {
            // The field in use as the name field is never deleted. The Yes button opens the
            // name-field dialog, and either way nothing is removed.
            if (!string.IsNullOrEmpty(nameField) && columnName.Equals(nameField, StringComparison.Ordinal))
            {
                var xtraMessageBoxArgs = MessageArgs.GetYesCancel(this, "提示", "当前字段正在作为名称字段使用\r\n请先切换其他名称字段后再删除", MessageBoxIcon.None,"去设置", "确定");
                if (XtraMessageBox.Show(xtraMessageBoxArgs) == DialogResult.Yes)
                    ShowFormSetFeatureNameFieldDialog();

                return;
            }

            // Counts non-empty cells in this column across every tab's table; DBNull converts to
            // an empty string, so null cells are not counted. E.g. two tabs with 3 and 0 filled
            // cells give 3, which is passed to the confirmation dialog.
            var fieldCountTemp = 0;
            foreach (var keyValue in gridDatasource)
            {
                var dt = keyValue.Value;
                foreach (DataRow dr in dt.Rows)
                {
                    if (!string.IsNullOrEmpty(dr[columnName].ToString()))
                    {
                        fieldCountTemp++;
                    }
                }
            }

            if (fieldCountTemp == 0)
            {//没有数据直接删除
                DeleteDataSourceColumn(columnName);
            }
            else
            {//有数据需要确认后删除
                FormDeleteField formDeleteField = new FormDeleteField(columnName, fieldCountTemp)
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                if (formDeleteField.ShowDialog(this) == DialogResult.OK)
                {
                    // The deletion runs as the action of the progress dialog, which is shown
                    // modally over this form.
                    FormDeleteFieldProgress formDeleteFieldProgress = new FormDeleteFieldProgress(() =>
                        {
                            DeleteDataSourceColumn(columnName);
                        })
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    formDeleteFieldProgress.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Removes the column from every tab's DataTable, then from the layer's schema, then from
        /// each tab's grid, and finally from the layer's label fields. DataColumnCollection.Remove
        /// throws when a table lacks the column, so every table is expected to contain it.
        /// </summary>
        private void DeleteDataSourceColumn(string columnName)
        {
            
            foreach (var keyValue in gridDatasource)
            {
                var dt = keyValue.Value;
                dt.Columns.Remove(columnName);
            }

            featurelayer.RemoveAttributeField(columnName);
            foreach (XtraTabPage page in xtraTabLayerAttribute.TabPages)
            {
                // Each tab page is expected to hold its grid as its first control.
                GridControl gc = page.Controls[0] as GridControl;
                if (gc != null)
                {
                    GridView gv = gc.MainView as GridView;
                    HideFeatureIdColumn(gv);
                    // The grid column is removed only if the view still has a column with this
                    // field name.
                    GridColumn gridColumn = gv.Columns[columnName];
                    if (gridColumn != null)
                    {
                        gv.Columns.Remove(gridColumn);
                    }
                    gc.RefreshDataSource();
                }
            }
            var featureLayerUserDefInfo = featurelayer?.GetUserDefineInfo();
            if (featureLayerUserDefInfo != null && !string.IsNullOrEmpty(featureLayerUserDefInfo.LabelTextField))
            {
                // LabelTextField holds semicolon-separated field names. The deleted field is
                // filtered out, and the setting is saved only if that field actually appeared;
                // e.g. 'A;B' with B deleted saves ['A'].
                var labelTextFields = featureLayerUserDefInfo.LabelTextField.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var list = labelTextFields.Where(f => !f.Equals(columnName, StringComparison.Ordinal)).ToList();
                if (list.Count < labelTextFields.Length)
                {
                    // When the deleted field was the only label field, the label falls back to the
                    // stored feature-name field, or else to this form's nameField, with field
                    // names hidden. If neither exists, the empty list is saved.
                    if (list.Count == 0)
                    {

                        string nameFallback = !string.IsNullOrEmpty(featureLayerUserDefInfo.FeatureNameField)
                            ? featureLayerUserDefInfo.FeatureNameField
                            : nameField;
                        if (!string.IsNullOrEmpty(nameFallback))
                        {
                            featureLayerUserDefInfo.LabelTextField = nameFallback;
                            featureLayerUserDefInfo.ShowLabelFieldName = false;
                            featureLayerUserDefInfo.Save();
                            labelTxtField = nameFallback;
                        }
                        else
                        {
                            SaveLayerLabelTextField(list);
                        }
                    }
                    else
                    {
                        SaveLayerLabelTextField(list);
                    }
                }
            }

            // Labels are resynced even when the label settings did not change, since the layer and
            // the tables lost a field.
            SyncAndRefreshAllFeatureLabels();
        }

        /// <summary>
        /// Rebinds every tab's grid to its DataTable after a schema change while keeping the column
        /// widths. addColName is the new or renamed field and oldColName is the previous name for a
        /// rename; when both are empty nothing happens. Widths are recorded per field name before
        /// the rebind and applied again afterwards.
        /// </summary>
        private void RefreshAllGridControlDataSource(string addColName, string oldColName = "")
        {
            if (string.IsNullOrEmpty(addColName) && string.IsNullOrEmpty(oldColName))
                return;

            // BeginUpdate and EndUpdate in try/finally batch the redraws of all tabs and make sure
            // the update is closed even if a rebind throws.
            xtraTabLayerAttribute.BeginUpdate();
            bool needBestFit = false;
            try
            {
                foreach (XtraTabPage page in xtraTabLayerAttribute.TabPages)
                {
                    string tabText = page.Text;
                    if (string.IsNullOrEmpty(tabText))
                        continue;
                    if (!(page.Controls[0] is GridControl gc))
                        continue;

                    GridView gv = gc.MainView as GridView;
                    if (gv == null)
                        continue;

                    // Widths are keyed by field name, skipping the ID column; Add would throw if
                    // one view had two columns with the same field name.
                    var widthDic = new Dictionary<string, int>();
                    foreach (GridColumn column in gv.Columns)
                    {
                        if (column.FieldName.Equals(featureIDColumnName, StringComparison.Ordinal))
                            continue;
                        widthDic.Add(column.FieldName, column.Width);
                    }

                    if (gridDatasource.ContainsKey(tabText))
                    {
                        // Clearing DataSource and the columns before rebinding makes
                        // PopulateColumns build the columns from the current table schema.
                        gc.DataSource = null;
                        gv.Columns.Clear();
                        gc.DataSource = gridDatasource[tabText];
                    }

                    gv.PopulateColumns();

                    // A column counts as new only when addColName was not in the grid and, for a
                    // rename, the old name was not either. E.g. renaming A to B finds A in
                    // widthDic, so widths are restored; inserting C with no old name marks the tab
                    // for best-fit.
                    bool hasNewColumn = !string.IsNullOrEmpty(addColName) &&
                                        !widthDic.ContainsKey(addColName) &&
                                        (string.IsNullOrEmpty(oldColName) || !widthDic.ContainsKey(oldColName));
                    if (hasNewColumn)
                    {
                        needBestFit = true;
                        _attributeGridBestFitTabKeys.Remove(tabText);
                    }
                    else
                    {
                        foreach (GridColumn column in gv.Columns)
                        {
                            if (column.FieldName.Equals(featureIDColumnName, StringComparison.Ordinal))
                                continue;

                            int newWidth = -1;
                            string sourceColumnName = column.FieldName;
                            // The renamed column reads its width under oldColName. Columns with no
                            // recorded width keep the width PopulateColumns gave them.
                            if (column.FieldName.Equals(addColName, StringComparison.Ordinal) && !string.IsNullOrEmpty(oldColName))
                                sourceColumnName = oldColName;

                            if (widthDic.ContainsKey(sourceColumnName))
                                newWidth = widthDic[sourceColumnName];

                            if (newWidth != -1)
                                column.Width = newWidth;
                        }
                    }

                    HideFeatureIdColumn(gv);
                    ApplyAttributeGridColumnEditors(gv);
                    ApplyFieldColumnHeaderImages(gv);
                    ApplyFieldAliasCaptions(gv);
                    gc.RefreshDataSource();
                }
            }
            finally
            {
                xtraTabLayerAttribute.EndUpdate();
            }

            // Best-fit is scheduled once after all tabs are rebuilt, and only if some tab gained a
            // new column.
            if (needBestFit)
                ScheduleAttributeGridColumnsBestFit();
        }

        /// <summary>
        /// Opens the field edit dialog with the other field names, the current name and its type.
        /// On OK it renames the field in the layer and in each tab's DataTable, and updates the
        /// label and name-field settings that used the old name. Finally it rebinds the grids while
        /// keeping widths.
        /// </summary>
        private void RenameItemClick(object sender, EventArgs e, string colName)
        {
            var columnList = featurelayer?.AttributeSchema.Where(a=>!string.IsNullOrEmpty(a.name)).Select(a => a.name).ToList() ?? new List<string>();
            columnList.Remove(colName);
            AttributeType attributeType = featurelayer.AttributeSchema.Where(a => string.Equals(a.name, colName)).FirstOrDefault().type;
            FormLayerAttributeFiledEdit vlaFormLayerFiledEdit = new FormLayerAttributeFiledEdit(columnList, colName, attributeType, false)
            {
                StartPosition = FormStartPosition.CenterScreen,
                Text = "编辑字段"
            };
            if (vlaFormLayerFiledEdit.ShowDialog(this) == DialogResult.OK)
            {
                var fieldName = vlaFormLayerFiledEdit.fieldName;
                featurelayer.RenameAttributeField(colName, fieldName);
                // Grids are unbound before the DataColumn names change and bound again afterwards
                // by RefreshAllGridControlDataSource.
                UnbindAllAttributeGridDataSources();
                foreach (var keyValue in gridDatasource)
                {
                    if (keyValue.Value.Columns.Contains(colName))
                        keyValue.Value.Columns[colName].ColumnName = fieldName;
                }
                var featurelayerUserDefInfo = featurelayer.GetUserDefineInfo();
                if (featurelayerUserDefInfo != null && !string.IsNullOrEmpty(featurelayerUserDefInfo.LabelTextField))
                {
                    // Each label field equal to the old name is replaced, and the setting is saved
                    // only when the list changed; e.g. 'A;B' with B renamed to C saves ['A','C'].
                    var labelTextFields = featurelayerUserDefInfo.LabelTextField.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Equals(colName, StringComparison.Ordinal) ? fieldName : f).ToList();
                    var orgFields = featurelayerUserDefInfo.LabelTextField.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (!labelTextFields.SequenceEqual(orgFields))
                        SaveLayerLabelTextField(labelTextFields);
                }
                // When the renamed field was the name field, nameField and the stored
                // FeatureNameField follow it. The label field is also set to it when
                // LabelSynchronizedwitName is on.
                if (string.Equals(nameField, colName))
                {
                    nameField = fieldName;
                    if (featurelayerUserDefInfo != null)
                    {
                        if (featurelayerUserDefInfo.LabelSynchronizedwitName)
                            featurelayerUserDefInfo.LabelTextField = fieldName;
                        featurelayerUserDefInfo.FeatureNameField = fieldName;
                        featurelayerUserDefInfo.Save();
                    }

                }
                RefreshAllGridControlDataSource(fieldName, colName);
                SyncAndRefreshAllFeatureLabels();
            }
        }

        /// <summary>
        /// 释放各属性表格的数据源绑定。
        /// </summary>
        private void UnbindAllAttributeGridDataSources()
        {
            foreach (XtraTabPage page in xtraTabLayerAttribute.TabPages)
            {
                // Pages with no controls are skipped; otherwise only a GridControl in the first
                // slot is unbound.
                if (page.Controls.Count == 0)
                    continue;
                if (page.Controls[0] is GridControl gc)
                    gc.DataSource = null;
            }
        }

        /// <summary>
        /// Creates a menu item, wires its click handler and appends it to the owner collection; the
        /// item is returned for callers that adjust it further.
        /// </summary>
        public DXMenuItem CreatePopupMenuItem(DXMenuItemCollection owner,
string caption, Image image, EventHandler itemClick, bool beginGroup)
        {
            DXMenuItem item = new DXMenuItem(caption);
            item.Image = image;
            item.BeginGroup = beginGroup;
            item.Click += itemClick;
            owner.Add(item);
            return item;
        }

        /// <summary>清除属性表对地图要素的高亮。</summary>
        private void ClearAttrTableHighlights()
        {
            // An error on one feature's highlight is ignored, so every tracked feature is
            // attempted and the list is cleared afterwards.
            foreach (Feature feature in _attrHighlightFeatures)
            {
                try
                {
                    feature.Highlight = false;
                }
                catch
                {
                }
            }

            _attrHighlightFeatures.Clear();
        }

        /// <summary>将表格选中行对应的要素在地图上高亮。</summary>
        private void SyncAttrTableHighlightsFromGrid(GridView view)
        {
            if (view == null)
                return;

            // Both the globe's own highlight and the features this form highlighted are cleared
            // before the selected rows are lit again, so only the current selection stays
            // highlighted.
            var sceneControl = VelviVio.Instance.MainForm.GlobeControl;
            sceneControl.ClearFeatureHighLight();
            ClearAttrTableHighlights();

            foreach (int rowHandle in view.GetSelectedRows())
            {
                Feature feature = GetFeatureByRowHandle(view, rowHandle);
                if (feature == null)
                    continue;

                feature.Highlight = true;
                _attrHighlightFeatures.Add(feature);
            }
        }

        /// <summary>地图定位到当前焦点行对应要素。</summary>
        private void LocateFocusedFeature(GridView view)
        {
            // A negative focused handle means no data row is focused.
            if (view == null || view.FocusedRowHandle < 0)
                return;

            LocateFeatureAtRow(view, view.FocusedRowHandle);
        }

        /// <summary>
        /// Flies the globe to the feature behind a row; a row without a matching feature does
        /// nothing.
        /// </summary>
        private void LocateFeatureAtRow(GridView view, int rowHandle)
        {
            if (view == null || rowHandle < 0)
                return;

            Feature featurerow = GetFeatureByRowHandle(view, rowHandle);
            if (featurerow == null)
                return;

            VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(featurerow);
        }

        private Feature GetFeatureByRowHandle(GridView view, int rowHandle)
        {
            // Rows not backed by a DataRowView yield null.
            if (!(view.GetRow(rowHandle) is DataRowView row))
                return null;

            return GetFeatureByFeatureId(row.Row);
        }

        /// <summary>
        /// Reads the row's feature ID as an unsigned number and searches the features listed in
        /// featuresDic under the selected tab's text. It returns the first feature with that Id, or
        /// null. The lookup uses the selected tab, not the tab the row came from.
        /// </summary>
        private Feature GetFeatureByFeatureId(DataRow row)
        {
            ulong rowId = Convert.ToUInt64(row[featureIDColumnName].ToString());
            var listFeature = featuresDic
                .Where(a => a.Key == (xtraTabLayerAttribute.SelectedTabPage as XtraTabPage).Text)
                .FirstOrDefault().Value;
            if (rowId >= 0)
            {
                Feature feature = listFeature.Where(a => a.Id == rowId).FirstOrDefault();
                return feature;
            }

            return null;
        }

        private void GridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Row numbers are drawn one-based in the indicator column, e.g. handle 0 shows 1;
            // negative handles keep their default text.
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            if (e.Info.IsRowIndicator)
            {
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }

        /// <summary>
        /// On a tab switch the current table is updated, and the new grid has its ID column hidden
        /// and its header images and fit applied. Highlights are then resynced to that grid's
        /// selection. The search hit is reset so its yellow cell does not carry over to another
        /// tab.
        /// </summary>
        private void xtraTabLayerAttribute_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            UpdateCurrentTabDataTable();

            if (xtraTabLayerAttribute.SelectedTabPage.Controls[0] is GridControl gridControl &&
                gridControl.MainView is GridView view)
            {
                HideFeatureIdColumn(view);
                ApplyFieldColumnHeaderImages(view);
                TryFitAttributeGridOnTabPage(xtraTabLayerAttribute.SelectedTabPage);
                view.GridControl?.Refresh();
                SyncAttrTableHighlightsFromGrid(view);
            }
            curSearchColumn = -1;
            curSearchRow = -1;

            UpdateGeometryAttributeButtonsEnabled();
        }

        private void barBtnSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only one find window is kept. An open one is restored and focused; otherwise a new
            // one is built from the layer's field names and aliases and shown as a modeless
            // window.
            if (formSearch != null && !formSearch.IsDisposed)
            {
                if (formSearch.WindowState == FormWindowState.Minimized)
                    formSearch.WindowState = FormWindowState.Normal;
                formSearch.Activate();
                formSearch.BringToFront();
            }
            else
            {
                var attributes = featurelayer.AttributeSchema.Select(a => a.name).ToList();
                formSearch = new FormFind(attributes, featurelayer.GetUserDefineInfo()?.FieldAliases);
                formSearch.SearchEvent += FormSearchReplae_SearchEvent;
                formSearch.ReplaceEvent += FormSearchReplae_ReplaceEvent;
                formSearch.FormClosing += FormSearchReplae_FormClosing;
                formSearch.FormClosed += FormSearchReplae_FormClosed;
                formSearch.StartPosition = FormStartPosition.CenterScreen;
                formSearch.Show(this);
            }
        }

        /// <summary>
        /// Paints the cell at the current search hit, given by curSearchRow and curSearchColumn,
        /// light yellow; the column is matched by its name.
        /// </summary>
        private void FormTpkgLayerAttribute_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            var row = view.GetRow(e.RowHandle);
            if (row != null)
            {
                if (e.RowHandle == curSearchRow &&
                    e.Column.Name == view.Columns[curSearchColumn].Name)
                {
                    e.Appearance.BackColor = System.Drawing.Color.LightYellow;
                }
            }
        }

        /// <summary>
        /// Resetting the hit on closing stops the yellow highlight. The reference is dropped on
        /// closed, so the next search click builds a new window.
        /// </summary>
        private void FormSearchReplae_FormClosing(object sender, FormClosingEventArgs e)
        {
            curSearchColumn = -1;
            curSearchRow = -1;
        }

        private void FormSearchReplae_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSearch = null;
        }

        /// <summary>
        /// Handles replace requests from the find window against the selected tab's table. A single
        /// replace goes to SearchWholeContent or SearchByColumn depending on the search range.
        /// Replace-all runs SearchWholeContent on a worker thread, collecting changed cells in
        /// replaceDataList, then reports and refreshes on the UI thread.
        /// </summary>
        private void FormSearchReplae_ReplaceEvent(object sender, SearchAndReplaceEventArgs e)
        {
            var curGridcontrol = xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl;
            var gridview = curGridcontrol.MainView as GridView;
            var gridDatasource = curGridcontrol.DataSource as DataTable;
            var startRow = gridview.FocusedRowHandle < 0 ? 0 : gridview.FocusedRowHandle;
            // A forward search, with SearchOrder 0, starts at column 1, and a backward search
            // starts at the last column.
            var startCol = e.SearchOrder == 0 ? 1 : gridDatasource.Columns.Count - 1;

            // The stored start position is reset only when the focused row, the direction or the
            // wrap setting changed since the last call, so repeated replaces continue from where
            // they stopped.
            if (startSearchRow != startRow ||
                lastSearchOrder != e.SearchOrder ||
                lastCircularSearch != !e.SingleSearch)
            {
                startSearchRow = startRow;
                startSearchColumn = startCol;
            }

            if (!e.SingleReplace)
            {
                replaceDataList = new List<(DataRow dr, DataColumn dc, string oldValue)>();
                Task.Run(() =>
                {
                    SearchWholeContent(e, curGridcontrol, gridview, gridDatasource, null, false);
                    // The message and the grid updates go through Invoke because this code runs on
                    // a worker thread.
                    this.Invoke(new Action(() =>
                    {
                        if (replaceDataList.Count == 0)
                        {
                            XtraMessageBox.Show(this, "已经搜索到文件的结尾，并且没有发现替换内容", "提示");
                        }
                        else
                        {
                            curGridcontrol.RefreshDataSource();
                            XtraMessageBox.Show(this, "替换全部完成", "提示");

                        }
                        gridview.BeginDataUpdate();
                        // For each collected cell the old value is written back and then the new
                        // value, each in its own edit, which leaves the new value in the row; the
                        // list is walked from its end.
                        for (int i = replaceDataList.Count - 1; i >= 0; i--)
                        {
                            var (dr, dc, oldValue) = replaceDataList[i];
                            dr.BeginEdit();
                            object newValue = dr[dc];
                            dr[dc] = oldValue;
                            dr.EndEdit();
                            dr.BeginEdit();
                            dr[dc] = newValue;
                            dr.EndEdit();
                        }
                        replaceDataList.Clear();
                        gridview.EndDataUpdate();
                        curGridcontrol.RefreshDataSource();
                    }));

                });
            }
            else
            {
                lastSearchOrder = e.SearchOrder;
                lastCircularSearch = !e.SingleSearch;
                if (gridDatasource != null)
                {
                    // The range '全局' searches the whole table; any other range searches by column.
                    if (e.SearchRange.Equals("全局"))
                    {
                        SearchWholeContent(e, curGridcontrol, gridview, gridDatasource, e.ReplaceContent, true);
                    }
                    else
                    {
                        SearchByColumn(e, curGridcontrol, gridview, gridDatasource, e.ReplaceContent, true);
                    }
                }
            }
        }
    }
}
