/*
 * Implements find-and-replace, match counting, Excel/CSV export, field adding and inserting,
 * display-field selection and coordinate-field writing for the layer attribute form. A search
 * request is routed by its range either across every cell except column 0 or down one named
 * column. When a matching feature is found, each hit flies the globe to it and highlights it, then
 * focuses the grid cell. When replacing, the new value is written to both the DataTable and the
 * feature, whose layer is then saved. The shared fields startSearchRow/startSearchColumn hold
 * where the next search resumes and curSearchRow/curSearchColumn hold the last hit, so repeated
 * calls step through matches. Coordinate writing opens a modeless window whose close event
 * resolves field-name clashes for longitude and latitude before applying.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.BasePlugin.Forms.Tools;
using Path = System.IO.Path;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        #region 全局搜索替换

        /// <summary>
        /// 搜索替代事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">搜索参数</param>
        private void FormSearchReplae_SearchEvent(object sender, SearchEventArgs e)
        {
            // The active tab's first control is taken as its grid; the view and the DataTable
            // behind it are what every later step searches.
            var selTab = xtraTabLayerAttribute.SelectedTabPage;
            var curGridcontrol = selTab.Controls[0] as GridControl;
            var griview = curGridcontrol.MainView as GridView;
            var data = curGridcontrol.DataSource as DataTable;

            // 基础校验
            int curRow = griview.FocusedRowHandle < 0 ? 0 : griview.FocusedRowHandle;
            // Forward searches start at column 1 because column 0 holds the feature ID; backward
            // searches start at the last column, or at 0 when there is no table.
            int initColumn = e.SearchOrder == 0 ? 1 : (data == null ? 0 : data.Columns.Count - 1);
            // 搜索起始标记
            if (!((startSearchRow == curRow || curSearchRow == curRow) && lastSearchOrder == e.SearchOrder) ||
                !(lastCircularSearch == !e.SingleSearch))
            {
                startSearchRow = curRow;
                startSearchColumn = initColumn;
            }
            // 更新状态记录
            lastSearchOrder = e.SearchOrder;
            lastCircularSearch = !e.SingleSearch;

            // With no DataTable the resume state is still updated, but nothing is searched and no
            // message is shown.
            if (data != null)
            {
                // 搜索范围：全局
                if (e.SearchRange.Equals("全局"))
                {
                    SearchWholeContent(e, curGridcontrol, griview, data);
                }
                else // 指定字段搜索
                {
                    SearchByColumn(e, curGridcontrol, griview, data);
                }
            }
        }

        #region 核心搜索逻辑
        /// <summary>
        /// 按指定字段搜索
        /// </summary>
        /// <param name="e">搜索参数（内容、顺序、大小写、循环等）</param>
        /// <param name="curGridcontrol">当前GridControl</param>
        /// <param name="gridview">当前GridView</param>
        /// <param name="data">当前数据源</param>
        private void SearchByColumn(SearchEventArgs e, GridControl curGridcontrol, GridView gridview, DataTable data, string replaceTxt = "", bool needReplace = false)
        {
            // 获取目标字段(主键ID不参与搜索)
            var column = data.Columns[e.SearchRange];
            // A range that names no column ends the search silently, without the not-found
            // message.
            if (column == null) return;

            int rowCount = data.Rows.Count;
            // The start row is saved before the loops so the wrap-around pass knows where the
            // first pass began.
            int searchStart = startSearchRow;

            // 正序搜索（从上往下）
            if (e.SearchOrder == 0)
            {
                for (int rowIndex = startSearchRow; rowIndex < rowCount; rowIndex++)
                {
                    // On a hit, CheckAndSetMatch has already highlighted the feature, focused the
                    // cell and recorded the hit position.
                    if (CheckAndSetMatch(gridview, data, rowIndex, column.Ordinal, e))
                    {
                        // 替换当前属性
                        if (needReplace)
                        {
                            // The replacement is built from the cell's current text. A value that
                            // cannot be converted to the column's type leaves the cell and the
                            // feature untouched, but the cell is still focused and the search
                            // still stops there.
                            string newValue = NewReplaceText(data.Rows[rowIndex][column.Ordinal].ToString(), e, replaceTxt);
                            if (CanConvert(newValue, column.DataType))
                            {
                                // NewReplaceText returns null for an empty result, and null is
                                // stored as DBNull.
                                data.Rows[rowIndex][column.Ordinal] = (object)newValue ?? DBNull.Value;
                                gridview.RefreshData();
                                // The same value is pushed to the feature behind this row so the
                                // layer matches the table.
                                UpdataFeatureAttributeValue(data.Rows[rowIndex], column, newValue);
                            }
                        }
                        SetFocusAndShowEditor(gridview, rowIndex, column.Ordinal);
                        // The next search resumes one row below; after the last row it wraps to 0.
                        // With 5 rows, a hit on row 4 sets the start to 0.
                        startSearchRow = rowIndex == rowCount - 1 ? 0 : rowIndex + 1;
                        return;
                    }
                }

                // 循环搜索
                if (!e.SingleSearch && !needReplace && searchStart > 0)
                {
                    // Wrap-around pass over the rows above the original start. It runs only when
                    // wrapping is on, no replacement is being made, and the first pass did not
                    // already begin at row 0.
                    for (int rowIndex = 0; rowIndex < searchStart; rowIndex++)
                    {
                        if (CheckAndSetMatch(gridview, data, rowIndex, column.Ordinal, e))
                        {
                            SetFocusAndShowEditor(gridview, rowIndex, column.Ordinal);
                            startSearchRow = rowIndex == rowCount - 1 ? 0 : rowIndex + 1;
                            return;
                        }
                    }
                }
            }
            else // 倒序搜索（从下往上）
            {
                // Backward search runs from the resume row up to row 0; this direction has no
                // wrap-around pass.
                for (int rowIndex = startSearchRow; rowIndex >= 0; rowIndex--)
                {
                    if (CheckAndSetMatch(gridview, data, rowIndex, column.Ordinal, e))
                    {
                        if (needReplace)
                        {
                            string newValue = NewReplaceText(data.Rows[rowIndex][column.Ordinal].ToString(), e, replaceTxt);
                            if (CanConvert(newValue, column.DataType))
                            {
                                data.Rows[rowIndex][column.Ordinal] = (object)newValue ?? DBNull.Value;
                                gridview.RefreshData();
                                UpdataFeatureAttributeValue(data.Rows[rowIndex], column, newValue);
                            }
                        }
                        SetFocusAndShowEditor(gridview, rowIndex, column.Ordinal);
                        // The next search resumes one row above; from row 0 it wraps to the last
                        // row.
                        startSearchRow = rowIndex == 0 ? rowCount - 1 : rowIndex - 1;
                        return;
                    }
                }
            }

            // Reached only when no loop returned, so the scanned range held no hit.
            ShowSearchNotFound();
        }

        /// <summary>
        /// 全局搜索（所有单元格）
        /// </summary>
        private void SearchWholeContent(SearchEventArgs e, GridControl curGridcontrol, GridView gridview, DataTable data, string replaceTxt = "", bool needReplace = false)
        {
            int rowCount = data.Rows.Count;
            int colCount = data.Columns.Count;
            // The original start row and column are saved here because UpdateStartPositions
            // rewrites the fields while scanning.
            int searchRowStart = startSearchRow;
            int searchColEnd = startSearchColumn;

            // 正序遍历（行 → 列）
            if (e.SearchOrder == 0)
            {
                for (int rowIndex = startSearchRow; rowIndex < rowCount; rowIndex++) // 行正序
                {
                    // The inner loop reads the startSearchColumn field for each row. After the
                    // first row, UpdateStartPositions has reset it to 1, so only the first row is
                    // resumed partway along.
                    for (int colIndex = startSearchColumn; colIndex < colCount; colIndex++) // 列正序（跳过第0列）
                    {
                        if (CheckAndSetMatch(gridview, data, rowIndex, colIndex, e))
                        {
                            // 替换操作
                            if (needReplace)
                            {
                                string newValue = NewReplaceText(data.Rows[rowIndex][colIndex].ToString(), e, replaceTxt);
                                if (CanConvert(newValue, data.Columns[colIndex].DataType))
                                {
                                    data.Rows[rowIndex][colIndex] = (object)newValue ?? DBNull.Value;
                                    gridview.RefreshData();
                                    UpdataFeatureAttributeValue(data.Rows[rowIndex], data.Columns[colIndex], newValue);
                                }
                            }
                            // 更新搜索起始位置
                            UpdateStartPositions(rowIndex, colIndex, rowCount, colCount, e.SearchOrder);
                            return;
                        }
                    }
                    // 列遍历结束后的位置处理
                    UpdateStartPositions(rowIndex, colCount - 1, rowCount, colCount, e.SearchOrder);
                }

                // 循环搜索（补全前面内容）
                if (!e.SingleSearch && !needReplace && (searchRowStart > 0 || searchColEnd > 1))
                {
                    for (int rowIndex = 0; rowIndex <= searchRowStart; rowIndex++)
                    {
                        // Rows before the start row are scanned in full; the start row is scanned
                        // only up to the column before where the first pass began. With start row
                        // 3 and column 4, rows 0–2 are checked fully, then row 3 columns 1–3.
                        int colLimit = rowIndex < searchRowStart ? colCount - 1 : searchColEnd - 1;
                        for (int colIndex = 1; colIndex <= colLimit; colIndex++) // 循环搜索也保持列正序
                        {
                            if (CheckAndSetMatch(gridview, data, rowIndex, colIndex, e))
                            {
                                UpdateStartPositions(rowIndex, colIndex, rowCount, colCount, e.SearchOrder);
                                return;
                            }
                        }
                    }
                }
            }
            else // 倒序遍历（行 → 列）
            {
                // The backward scan walks rows upward and columns right to left, stopping at
                // column 1 so the ID column is never checked.
                for (int rowIndex = startSearchRow; rowIndex >= 0; rowIndex--) // 行倒序
                {
                    for (int colIndex = startSearchColumn; colIndex >= 1; colIndex--) // 列倒序（保持跳过第0列）
                    {
                        if (CheckAndSetMatch(gridview, data, rowIndex, colIndex, e))
                        {
                            // 替换操作
                            if (needReplace)
                            {
                                string newValue = NewReplaceText(data.Rows[rowIndex][colIndex].ToString(), e, replaceTxt);
                                if (CanConvert(newValue, data.Columns[colIndex].DataType))
                                {
                                    data.Rows[rowIndex][colIndex] = (object)newValue ?? DBNull.Value;
                                    gridview.RefreshData();
                                    UpdataFeatureAttributeValue(data.Rows[rowIndex], data.Columns[colIndex], newValue);
                                }
                            }
                            // 更新搜索位置
                            UpdateStartPositions(rowIndex, colIndex, rowCount, colCount, e.SearchOrder);
                            return;
                        }
                    }
                    // 列遍历结束后的位置处理
                    UpdateStartPositions(rowIndex, 1, rowCount, colCount, e.SearchOrder);
                }
            }

            ShowSearchNotFound();
        }
        #endregion

        #region 更新图形中的属性值
        /// <summary>
        /// Writes a replaced value to the feature that owns this row and saves that feature's
        /// layer; a null value removes the attribute instead of setting it.
        /// </summary>
        private void UpdataFeatureAttributeValue(DataRow row, DataColumn column, object replaceValue)
        {
            var feature = GetFeatureByFeatureId(row);
            if (replaceValue != null)
                feature.SetAttribute(column.ColumnName, replaceValue);
            else
            {
                feature.RemoveAttribute(column.ColumnName);
            }
            (feature.Layer as FeatureLayer).Save();
        }
        #endregion

        #region 替代文本
        /// <summary>
        /// 替代文本
        /// 使用正则表达式进行替换，正则表达式的特点是功能非常强大，可以进行非常复杂和精确的查找和替换操作。但是，正则表达式的语法比较复杂，需要一定的学习成本
        /// </summary>
        private string NewReplaceText(string originalText, SearchEventArgs e, string replaceTxt)
        {
            // In case-insensitive mode matching relies on IgnoreCase, so lowering the search text
            // below does not change which text matches.
            RegexOptions regexOptions = e.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
            // The search text is escaped, so it matches literally and regex characters have no
            // special meaning. Every occurrence is replaced: "abab" with search "ab" and
            // replacement "x" becomes "xx".
            string searchContent = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
            // 正则替换：仅替代匹配文本
            string newText = Regex.Replace(originalText, Regex.Escape(searchContent), replaceTxt, regexOptions);
            // An empty result becomes null, so callers store DBNull in the cell and remove the
            // feature attribute.
            if (newText == "")
            {
                return null;
            }
            else
            {
                return newText;
            }
        }
        #endregion

        #region 更新起始标记
        /// <summary>
        /// Computes where the next whole-table search resumes, starting from a position and a
        /// direction, where 0 is forward and any other value is backward.
        /// </summary>
        private void UpdateStartPositions(int currentRow, int currentCol, int totalRows, int totalColumns, int order)
        {
            // Forward from the last column moves to column 1 of the next row, wrapping to row 0.
            // With 6 columns and 10 rows, a hit at row 2, column 5 resumes at row 3, column 1.
            if (currentCol == totalColumns - 1 && order == 0)
            {
                startSearchRow = currentRow == totalRows - 1 ? 0 : currentRow + 1;
                startSearchColumn = 1;
            }
            else if (currentCol == 1 && order == 1)
            {
                // Backward from column 1 moves to the last column of the previous row, wrapping to
                // the last row from row 0.
                startSearchRow = currentRow == 0 ? totalRows - 1 : currentRow - 1;
                startSearchColumn = totalColumns - 1;
            }
            else
            {
                // Otherwise the search stays on the row and steps one column in the search
                // direction.
                startSearchRow = currentRow;
                startSearchColumn = order == 0 ? currentCol + 1 : currentCol - 1;
            }
        }
        #endregion

        #region 校验与高亮
        /// <summary>
        /// 匹配值检查和定位要素
        /// </summary>
        /// <param name="row">数据行</param>
        /// <param name="col">数据列</param>
        /// <param name="e">搜索参数</param>
        /// <returns>是否匹配</returns>
        private bool CheckAndSetMatch(GridView view, DataTable data, int row, int col, SearchEventArgs e)
        {
            // 处理大小写敏感
            string cellValue = e.CaseSensitive ? data.Rows[row][col]?.ToString() : data.Rows[row][col]?.ToString().ToLower();
            // In case-insensitive mode both sides are lowered so Contains compares them equally.
            string searchText = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();

            // An empty search matches only empty cells, including DBNull cells, whose text is
            // empty.
            bool isMatch = ContainsContent(cellValue, searchText);

            if (isMatch)
            {
                // Column 0 of the row holds the feature ID used to find the feature.
                var id = data.Rows[row][0];

                // All feature lists are flattened, and the first feature whose Id text equals the
                // column-0 value is taken; string.Equals(object) is true only when that value is a
                // string with the same text.
                var curfeature = featuresDic.SelectMany(o => o.Value).Where(o => o.Id.ToString().Equals(id)).FirstOrDefault();
                if (curfeature != null)
                {
                    // Earlier highlights are cleared before the globe flies to this feature and
                    // highlights it; when no such feature exists, the globe is left as it is.
                    ClearAttrTableHighlights();
                    VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(curfeature);
                    VelviVio.Instance.MainForm.GlobeControl.SetFeatureHighLight(curfeature);
                }

                // 定位表格
                SetFocusAndShowEditor(view, row, col);

                // 记录搜索位置
                curSearchRow = row;
                // The last hit is recorded so the search event can tell whether the focus is still
                // on it.
                curSearchColumn = col;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断单元格内容是否包含关键字
        /// </summary>
        private bool ContainsContent(string cellValue, string searchText)
        {
            // True when both strings are non-empty and the cell contains the search text, or when
            // both are empty; a non-empty cell never matches an empty search.
            return !string.IsNullOrEmpty(cellValue) && !string.IsNullOrEmpty(searchText) && cellValue.Contains(searchText) ||
                (string.IsNullOrEmpty(cellValue) && string.IsNullOrEmpty(searchText));
        }

        /// <summary>
        /// 定位到指定单元格并打开编辑器
        /// </summary>
        private void SetFocusAndShowEditor(GridView view, int row, int col)
        {
            // The DataTable row index is used directly as the view's row handle and the column
            // index as the view column index.
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns[col];
            // The editor opens on the focused cell so the matched value can be edited at once.
            view.ShowEditor();
            view.RefreshData();
        }

        /// <summary>
        /// 下一个搜素不到内容
        /// </summary>
        private void ShowSearchNotFound()
        {
            XtraMessageBox.Show("未找到下一个匹配文本内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // With the last hit cleared, the next search resumes only if the focus is still on the
            // start row.
            curSearchColumn = -1;
            curSearchRow = -1;
        }

        /// <summary>
        /// 判断替代操作能否正常进行
        /// </summary>
        bool CanConvert(string value, Type targetType)
        {
            try
            {
                // Empty or null text is accepted because it is stored as DBNull.
                if (string.IsNullOrEmpty(value)) return true;
                // Convert.ChangeType uses the current culture; a failed conversion throws and
                // yields false. For example, "12a" for an int column returns false.
                Convert.ChangeType(value, targetType);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 统计搜索替代个数
        /// <summary>
        /// Counts the cells that would be replaced, using curDataTable rather than the selected
        /// tab's grid source; returns 0 when there is no table.
        /// </summary>
        public int GetTotalMatchCount(SearchAndReplaceEventArgs e)
        {
            if (curDataTable == null) return 0;

            // 复用原有搜索逻辑但只统计数量
            if (e.SearchRange.Equals("全局"))
            {
                return CountMatchesGlobal(curDataTable, e);
            }
            else
            {
                return CountMatchesByColumn(curDataTable, e);
            }
        }

        /// <summary>
        /// 统计全局匹配项数量（复用原有搜索逻辑）
        /// </summary>
        private int CountMatchesGlobal(DataTable data, SearchAndReplaceEventArgs e)
        {
            int totalCount = 0;
            int rowCount = data.Rows.Count;
            int colCount = data.Columns.Count;

            // 遍历所有行列（跳过fid列，索引≥1）
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                // Column 0, the feature ID, is skipped just as in the search.
                for (int colIndex = 1; colIndex < colCount; colIndex++)
                {
                    // 复用原有匹配检查逻辑
                    string cellValue = data.Rows[rowIndex][colIndex]?.ToString();
                    string searchText = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
                    bool isMatch = ContainsContent(
                        e.CaseSensitive ? cellValue : cellValue.ToLower(),
                        searchText
                    );

                    // 匹配通过校验才统计
                    string newValue = NewReplaceText(data.Rows[rowIndex][colIndex].ToString(), e, e.ReplaceContent);
                    // The replacement is computed for every cell, but a cell counts only if it
                    // matches and its replacement converts to the column type.
                    if (isMatch && CanConvert(newValue, data.Columns[colIndex].DataType))
                    {
                        // Each counted cell is also appended to replaceDataList with its row,
                        // column and new text, so the list grows with the count.
                        replaceDataList.Add((data.Rows[rowIndex], data.Columns[colIndex], newValue));
                        totalCount++;
                    }
                }
            }

            return totalCount;
        }

        /// <summary>
        /// 统计指定列的匹配项数量（复用原有搜索逻辑）
        /// </summary>
        private int CountMatchesByColumn(DataTable data, SearchAndReplaceEventArgs e)
        {
            var column = data.Columns[e.SearchRange];
            // An unknown column name gives a count of 0.
            if (column == null) return 0;

            int totalCount = 0;
            int rowCount = data.Rows.Count;

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                // 复用原有匹配检查逻辑
                string cellValue = data.Rows[rowIndex][column.Ordinal]?.ToString();
                string searchText = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
                bool isMatch = ContainsContent(
                    e.CaseSensitive ? cellValue : cellValue.ToLower(),
                    searchText
                );

                // 匹配通过校验才统计
                string newValue = NewReplaceText(data.Rows[rowIndex][column.Ordinal].ToString(), e, e.ReplaceContent);
                // The same rule as the whole-table count applies, limited to one column; counted
                // cells are also appended to replaceDataList.
                if (isMatch && CanConvert(newValue, column.DataType))
                {
                    replaceDataList.Add((data.Rows[rowIndex], column, newValue));
                    totalCount++;
                }
            }

            return totalCount;
        }
        #endregion
        #endregion

        #region 标注
        private void btnLabel_Click(object sender, EventArgs e)
        {
            // The label dialog receives the layer and the user-defined info read from it, and is
            // shown modally over this form.
            FormSetLabeltextField frm = new FormSetLabeltextField(featurelayer, GarneVex.Core.Scene.TxLayer.FeatureLayerMethEx.GetUserDefineInfo(featurelayer));
            frm.FrmShowDialog(this);
        }

        #endregion
        private void barBtnExportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Nothing is exported until the attribute data has loaded.
            if (!_attributeDataLoaded) return;
            // 检查用户是否登录，且是vip
            if (VelviVio.Instance.MainForm.Authority?.UserLicense.VipType == EnumVipType.Free)
            {
                // Free licence users get a purchase prompt and nothing is exported; a null
                // Authority makes the check false, so the export continues.
                VelviVio.Instance.MainForm.Authority.FindByKey("ActionAuth")?.ShowFormPurchaseMsg("导出属性表需购买入门版会员", "5172");
                return;
            }
            VelviVio.Instance.BuriedMgr?.BuriedInfo(5171);
            SaveFileDialog VectorSaveFileDialog = new SaveFileDialog();
            // The save dialog opens in the layer file's folder with a default name of the layer
            // name plus "_" and the tab text.
            VectorSaveFileDialog.InitialDirectory = Path.GetDirectoryName(featurelayer.Url);
            VectorSaveFileDialog.FileName = Path.GetFileNameWithoutExtension(featurelayer.Url) + "_" + xtraTabLayerAttribute.SelectedTabPage.Text;
            VectorSaveFileDialog.Filter = "XLSX文件|*.xlsx|XLS文件|*.xls;|CSV文件|*.csv";

            if (VectorSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string curExportPath = VectorSaveFileDialog.FileName;

                DataSet ds = new DataSet();

                // Only the table whose key matches the selected tab's text is exported; the loop
                // stops after it.
                foreach (KeyValuePair<string, DataTable> keyVal in gridDatasource)
                {
                    //只导出当前页面中的那个属性
                    if (keyVal.Key.Equals(xtraTabLayerAttribute.SelectedTabPage.Text))
                    {
                        // A copy is exported, so renaming the table and dropping the ID column
                        // leave the grid's own table unchanged.
                        DataTable curDatatable = keyVal.Value.Copy();  // 克隆当前DataTable
                        if (curExportPath.EndsWith(".xls"))
                        {
                            // For .xls output, a table at or above this row count is refused and
                            // the save dialog is opened again through a recursive call; this call
                            // then returns without exporting.
                            if (curDatatable.Rows.Count >= 65535)
                            {
                                XtraMessageBox.Show(this, "属性表中数据量过大，请选择其他格式进行导出。", "提示", MessageBoxButtons.OK);
                                barBtnExportExcel_ItemClick(null, null);
                                return;
                            }
                        }
                        curDatatable.TableName = keyVal.Key;
                        // The feature ID column is dropped from the exported table.
                        if (curDatatable.Columns.Contains(featureIDColumnName))
                        {
                            curDatatable.Columns.Remove(featureIDColumnName);
                        }
                        ds.Tables.Add(curDatatable);
                        break;
                    }
                }

                ExcelHelp.CreateNewExcel(curExportPath, ds);

                // Success is judged only by whether a file now exists at the chosen path.
                if (File.Exists(curExportPath))
                {
                    var cancel = MessageArgs.GetYesCancel(this, "提示", "      另存成功！  ", MessageBoxIcon.None, " 打开文件夹 ", "确定");
                    var choose = DevExpress.XtraEditors.XtraMessageBox.Show(cancel);
                    if (choose == DialogResult.Yes)
                    {
                        // Explorer is started with /select, so it opens the folder with the
                        // exported file selected; forward slashes are turned into backslashes
                        // first.
                        Process.Start("explorer.exe", "/select,\"" + curExportPath.Replace("/", "\\").Replace(@"\", "\\"));
                    }
                }
            }
        }
        #region 添加字段
        private void barBtnAddField_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_attributeDataLoaded) return;
            // Existing non-empty field names are passed to the edit dialog; a missing schema
            // yields an empty list.
            List<string> listFieldName = featurelayer?.AttributeSchema?.Where(a => !string.IsNullOrEmpty(a.name))?.Select(a => a.name)?.ToList();
            if (listFieldName == null)
            {
                listFieldName = new List<string>();
            }
            FormLayerAttributeFiledEdit form = new FormLayerAttributeFiledEdit(listFieldName, "", AttributeType.Unspecified, true);
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                var fieldName = form.fieldName;
                // The chosen AttributeType is used for both the layer field and the table columns.
                var typeIndex = form.fieldValueType;
                // 添加新字段
                featurelayer.AddAttributeField(fieldName, typeIndex);
                //  datatable也添加对应的新字段
                foreach (var data in gridDatasource)
                {
                    // String and Unspecified map to string, Int to int and Double to double; any
                    // other type keeps the string default.
                    Type columnType = typeof(string);
                    switch (typeIndex)
                    {
                        case AttributeType.String:
                        case AttributeType.Unspecified:
                            columnType = typeof(string);
                            break;
                        case AttributeType.Int:
                            columnType = typeof(int);
                            break;
                        case AttributeType.Double:
                            columnType = typeof(double);
                            break;
                    }
                    var column = new DataColumn()
                    {
                        ColumnName = fieldName,
                        DataType = columnType,
                    };
                    // The column is appended to every tab's table, not only the selected one, so
                    // all tabs keep the same fields.
                    data.Value.Columns.Add(column);
                }
                // 刷新界面
                RefreshAllGridControlDataSource(fieldName, "");
            }
        }
        #endregion

        #region 在当前页属性表插入新字段
        /// <summary>
        /// 在指定锚列的左侧或右侧插入属性字段
        /// </summary>
        /// <param name="anchorColumnName">菜单触发列的字段名（数据列，非 FeatureID）</param>
        /// <param name="insertLeft">true 插入左侧；false 插入右侧</param>
        private void InsertAttributeFieldAtColumn(string anchorColumnName, bool insertLeft)
        {
            // The BuriedInfo call runs before the guard checks, so it happens even when nothing is
            // inserted.
            VelviVio.Instance.BuriedMgr?.BuriedInfo(5182);
            if (!_attributeDataLoaded || featurelayer == null) return;
            // Empty names and the feature ID column are rejected as anchors.
            if (string.IsNullOrEmpty(anchorColumnName) || anchorColumnName.Equals(featureIDColumnName)) return;
            int anchorAttributeIndex = -1;
            // Finds the anchor's position in the layer schema by exact, case-sensitive name; when
            // nothing matches, the method ends.
            for (int i = 0; i < featurelayer.AttributeSchema.Length; i++)
            {
                if (string.Equals(featurelayer.AttributeSchema[i].name, anchorColumnName, StringComparison.Ordinal))
                {
                    anchorAttributeIndex = i;
                    break;
                }
            }
            if (anchorAttributeIndex < 0) return;
            // Inserting left uses the anchor's own index, which pushes the anchor right; inserting
            // right uses the index just after it.
            int insertAttributeIndex = insertLeft ? anchorAttributeIndex : anchorAttributeIndex + 1;
            List<string> listFieldName = featurelayer?.AttributeSchema?.Where(a => !string.IsNullOrEmpty(a.name))?.Select(a => a.name)?.ToList();
            if (listFieldName == null)
            {
                listFieldName = new List<string>();
            }
            var form = new FormLayerAttributeFiledEdit(listFieldName, "", AttributeType.Unspecified, true);
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.ShowDialog(this) != DialogResult.OK) return;
            string fieldName = form.fieldName;
            AttributeType typeIndex = form.fieldValueType;
            featurelayer.AddAttributeField(fieldName, typeIndex, insertAttributeIndex);
            Type columnType = typeof(string);
            switch (typeIndex)
            {
                case AttributeType.String:
                case AttributeType.Unspecified:
                    columnType = typeof(string);
                    break;
                case AttributeType.Int:
                    columnType = typeof(int);
                    break;
                case AttributeType.Double:
                    columnType = typeof(double);
                    break;
            }
            // DataTable ordinals are one past the schema indexes because column 0 holds the
            // feature ID. An anchor at schema index 2 inserted to the right gives schema index 3
            // and ordinal 4.
            int dataTableOrdinal = insertAttributeIndex + 1;
            foreach (var pair in gridDatasource)
            {
                var column = new DataColumn()
                {
                    ColumnName = fieldName,
                    DataType = columnType,
                };
                pair.Value.Columns.Add(column);
                // Columns.Add appends at the end, so SetOrdinal moves the new column into place
                // and shifts the later columns right, in every tab's table.
                column.SetOrdinal(dataTableOrdinal);
            }
            RefreshAllGridControlDataSource(fieldName, "");
        }
        #endregion

        #region 设置图层的显示字段

        /// <summary>
        /// 显示“设置显示字段”对话框并更新显示字段列表
        /// </summary>
        private void ShowFormSetFeatureNameFieldDialog()
        {
            if (!_attributeDataLoaded || featurelayer == null) return;

            // The dialog is disposed on exit; a cancel or an empty applied name changes nothing.
            using (var form = new FormSetFeatureNameField(featurelayer, nameField))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                if (string.IsNullOrEmpty(form.AppliedFieldName))
                {
                    return;
                }

                // The applied name and its string-converted type flag are handed to
                // OnNameFieldApplied.
                OnNameFieldApplied(form.AppliedFieldName, form.NameFieldTypeConvertedToString);
            }
        }

        private void barButtonSetNameField_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowFormSetFeatureNameFieldDialog();
        }
        #endregion
        #region 写入经纬度字段
        /// <summary>
        /// 写入经纬度字段
        /// </summary>
        private void barBtnCoord_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_attributeDataLoaded || featurelayer == null) return;
            // Coordinates are written only from the tab titled "点", which is also the key looked
            // up in featuresDic below.
            if (xtraTabLayerAttribute.SelectedTabPage?.Text != "点") return;
            if (featuresDic == null ||
                !featuresDic.TryGetValue("点", out var pointFeatureList) ||
                pointFeatureList == null ||
                pointFeatureList.Count == 0)
            {
                XtraMessageBox.Show(this, "当前点图层没有可写入坐标的要素。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The window needs the layer's longitude range; when it cannot be read, the action
            // stops silently.
            if (!CoordinateHelper.TryGetLonBoundsFromLayer(featurelayer, out double minLonFromLayer, out double maxLonFromLayer))
            {
                return;
            }

            ShowAddGeometryCoordinateForm(minLonFromLayer, maxLonFromLayer);
        }

        /// <summary>
        /// 关闭经纬度窗口（包含无效句柄兜底）
        /// </summary>
        private void CloseAddGeometryCoordinateForm()
        {
            // A null or already-disposed window only clears the reference.
            if (_addGeometryCoordinateForm == null || _addGeometryCoordinateForm.IsDisposed)
            {
                _addGeometryCoordinateForm = null;
                return;
            }

            // The close handler is detached first, so closing from code does not run the apply
            // step in AddGeometryCoordinateForm_FormClosed.
            _addGeometryCoordinateForm.FormClosed -= AddGeometryCoordinateForm_FormClosed;
            _addGeometryCoordinateForm.Close();
            _addGeometryCoordinateForm = null;
        }

        /// <summary>
        /// 打开经纬度绘制窗口
        /// </summary>
        /// <param name="minLongitude">图层要素最小经度</param>
        /// <param name="maxLongitude">图层要素最大经度</param>
        private void ShowAddGeometryCoordinateForm(double minLongitude, double maxLongitude)
        {
            // No new window opens while a coordinate apply is running.
            if (_geometryFieldApplyInProgress)
            {
                return;
            }
            // An open window is brought forward and reused rather than duplicated.
            if (_addGeometryCoordinateForm != null && !_addGeometryCoordinateForm.IsDisposed)
            {
                _addGeometryCoordinateForm.BringToFront();
                _addGeometryCoordinateForm.Activate();
                return;
            }
            // 打开陀螺仪绘制图面窗口
            _coordinateConfigMinLongitude = minLongitude;
            // The bounds are kept so the window can be reopened with the same range when a
            // field-name clash is cancelled.
            _coordinateConfigMaxLongitude = maxLongitude;
            _addGeometryCoordinateForm = new FormAddGeometryCoordinate(minLongitude, maxLongitude);
            _addGeometryCoordinateForm.ParentControl = this;
            _addGeometryCoordinateForm.FormClosed += AddGeometryCoordinateForm_FormClosed;
            // The window is shown modeless with this form as owner; its result arrives through the
            // FormClosed handler.
            _addGeometryCoordinateForm.Show(this);
        }

        /// <summary>
        /// This is async void because it is an event handler; it applies settings only when data is
        /// loaded, the window closed with OK and ToApplySettings returned a value.
        /// </summary>
        private async void AddGeometryCoordinateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!(_attributeDataLoaded && featurelayer != null))
            {
                return;
            }

            if (!(sender is FormAddGeometryCoordinate coordinateForm) ||
                coordinateForm.DialogResult != DialogResult.OK)
            {
                return;
            }
            var settings = coordinateForm.ToApplySettings();
            if (settings == null)
            {
                return;
            }

            await ProcessCoordinateGeometryConfigAsync(settings);
        }
        /// <summary>
        /// 处理陀螺仪设置面板生成的经纬度配置
        /// </summary>
        /// <param name="settings">陀螺仪绘制面板生成的配置</param>
        private async Task ProcessCoordinateGeometryConfigAsync(CoordinateGeometryAttributeSettings settings)
        {
            if (!(_attributeDataLoaded && featurelayer != null) || settings == null)
            {
                return;
            }
            AttributeType lonType;
            AttributeType latType;
            // Geographic mode takes one attribute type from the chosen format for both fields;
            // otherwise both fields are Double.
            if (settings.IsGeographicMode)
            {
                lonType = FormAddGeometryCoordinate.GetGeographicAttributeType(settings.GeographicFormat);
                latType = lonType;
            }
            else
            {
                lonType = AttributeType.Double;
                latType = AttributeType.Double;
            }

            // Longitude is resolved first; cancelling its clash dialog reopens the coordinate
            // window with the stored bounds and stops, so the user is not asked about latitude.
            if (!TryResolveGeometryFieldColumn(
                    settings.LongitudeColumnName,
                    lonType,
                    out var resolvedLonName,
                    out var lonApplyMode))
            {
                ShowAddGeometryCoordinateForm(_coordinateConfigMinLongitude, _coordinateConfigMaxLongitude);
                return;
            }

            // Latitude is resolved the same way, after longitude has been settled.
            if (!TryResolveGeometryFieldColumn(
                    settings.LatitudeColumnName,
                    latType,
                    out var resolvedLatName,
                    out var latApplyMode))
            {
                ShowAddGeometryCoordinateForm(_coordinateConfigMinLongitude, _coordinateConfigMaxLongitude);
                return;
            }

            // Both resolved names, their apply modes and types go to the apply step together with
            // the settings.
            await ApplyCoordinateGeometryAttributeAsync(
                resolvedLonName,
                resolvedLatName,
                lonApplyMode,
                latApplyMode,
                lonType,
                latType,
                settings);
        }

        /// <summary>
        /// 属性表与陀螺仪对应的属性字段重+否则不一样解决方案
        /// </summary>
        private bool TryResolveGeometryFieldColumn(
            string columnName,
            AttributeType targetType,
            out string resolvedName,
            out GeometryAttributeFieldApplyMode applyMode)
        {
            // These defaults mean a name not yet in the schema is added as a new field under its
            // own name.
            resolvedName = columnName;
            applyMode = GeometryAttributeFieldApplyMode.AddNewField;

            // Existence is checked by exact, case-sensitive name.
            bool existed = featurelayer.AttributeSchema.Any(a => string.Equals(a.name, columnName, StringComparison.Ordinal));
            if (!existed)
            {
                return true;
            }

            // The existing field's type is read so that keeping the name can be classed as
            // same-type or different-type.
            var oldType = featurelayer.AttributeSchema
                .First(a => string.Equals(a.name, columnName, StringComparison.Ordinal))
                .type;
            // The suggested alternative name is computed before the dialog and offered in it.
            var suggested = GenerateSuggestedFieldName(columnName);

            using (var dlg = new FormGeometryFieldExists(columnName, suggested))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancelling returns false, which makes the caller reopen the coordinate
                    // window.
                    return false;
                }

                // Choosing a new field switches to the suggested name.
                if (dlg.CreateNewField)
                {
                    resolvedName = suggested;
                    applyMode = GeometryAttributeFieldApplyMode.AddNewField;
                    return true;
                }

                // Keeping the name overwrites in place when the types match; otherwise the field
                // is marked for replacement with the new type.
                if (oldType == targetType)
                {
                    resolvedName = columnName;
                    applyMode = GeometryAttributeFieldApplyMode.OverwriteSameType;
                    return true;
                }

                resolvedName = columnName;
                applyMode = GeometryAttributeFieldApplyMode.ReplaceDifferentType;
                return true;
            }
        }
        #endregion
    }
}
