/*
 * Shows a feature layer's attributes as editable, paged grids, one tab per feature kind, and keeps
 * grid edits, field add, rename and delete, and find and replace in step with the features and the
 * layer schema. On load the layer's feature tree is walked depth-first and grouped by tab name.
 * Each group gets a tab whose full DataTable is kept in gridDatasource, while its grid shows only
 * a copied slice for the pager's current page. featuresDic keeps, per tab key, the features in the
 * same order as that table's rows, and a hidden id column maps any row back to its feature. Grid
 * clicks, globe clicks and search matches fly the globe to the matching feature and highlight it,
 * and the search and replace handlers share start, match and page-turn state through fields.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using GarneVex.Controls;
using GarneVex.Controls.UserControl;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.Properties;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Controls;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using GarneVex.BasePlugin.Forms.Tools;
using Path = System.IO.Path;

namespace GarneVex.Features.Forms.LayerAttributeEdit;

/// <summary>
/// The form must be loaded before any grid, pager or search handler runs, because tabs, tables and
/// the click timer are only created in the Load handler.
/// </summary>
public class FormTpkgLayerAttributeBAK : XtraFormBase
{
    /// <summary>
    /// Delays a single cell press by 200 ms, after which ClickTimer_Tick flies to the row's
    /// feature; it exists only when Load found at least one tab.
    /// </summary>
    private Timer _clickTimer;
    /// <summary>
    /// Grid coordinates of the previous cell press; a new press within 2 pixels of it stops the
    /// timer, so that press does not fly to the feature.
    /// </summary>
    private Point _lastClickPoint;
    private XtraTabControl xtraTabLayerAttribute;
    private XtraTabPage xtraTabPage1;
    private XtraTabPage xtraTabPage2;
    private PanelControl panelControl1;
    private Control_Page control_Page1;
    private PictureEdit pictureEdit1;
    private PictureEdit pictureLabelEdit;  
    private PictureEdit pictureEditExportExcel;
    private PictureEdit pictureAddField;
    private PanelControl panelControl2;
    private PanelControl panelControl3;
    /// <summary>
    /// The layer whose schema defines every table's columns and whose fields are added, renamed and
    /// removed here.
    /// </summary>
    private FeatureLayer featurelayer = null;
    /// <summary>
    /// Tab key to that tab's features, filled in the same loop that adds the table rows, so feature
    /// i is row i of the full table in gridDatasource.
    /// </summary>
    private Dictionary<string, List<Feature>> featuresDic = new Dictionary<string, List<Feature>>();
    /// <summary>
    /// Tab key to the full attribute table of that tab; grids are bound to page-sized copies cut
    /// from these tables.
    /// </summary>
    private Dictionary<string, DataTable> gridDatasource = new Dictionary<string, DataTable>();
    /// <summary>
    /// Full table of the selected tab, set by RefreshPageControls; page slicing and replace-all
    /// counting read it.
    /// </summary>
    private DataTable curDataTable = null;
    /// <summary>
    /// Feature passed to the constructor; SetFeatureSelected flies to it and shows its row after
    /// load.
    /// </summary>
    private Feature curSelectFeature = null;
    /// <summary>
    /// Grid view that received the last mouse press; GridView_RowClick reads its focused row when
    /// the timer fires.
    /// </summary>
    private GridView curGridView = null;
    /// <summary>
    /// Column 0 of every table holds the feature id; grids keep it hidden, and the search loops
    /// start at column 1 to skip it.
    /// </summary>
    readonly string featureIDColumnName = "TxFeatureIDTag";

    /// <summary>
    /// Find form opened by btnSearch_Click; the search and replace events below come from it.
    /// </summary>
    private FormFind formSearch = null;
    /// <summary>
    /// Cells found by the replace-all count, each with its row, column and already computed new
    /// text (null when the result is empty).
    /// </summary>
    private List<(DataRow, DataColumn, string)> replaceDataList = null;
    /// <summary>
    /// Row and column of the last match on the shown page, painted light yellow by the cell draw
    /// handler; -1 means no match is shown.
    /// </summary>
    private int curSearchRow = -1;
    private int curSearchColumn = -1;
    /// <summary>
    /// Cell where the next find step begins on the shown page; column 1 is the first column after
    /// the id column.
    /// </summary>
    private int startSearchRow = 0;
    private int startSearchColumn = 1;
    /// <summary>
    /// Direction of the previous step, 0 for forward and any other value for backward; a change
    /// resets the start cell.
    /// </summary>
    private int lastSearchOrder = 0;
    /// <summary>
    /// Set when the last match was on the page's final cell in the search direction, so the next
    /// step turns the page before scanning.
    /// </summary>
    private bool needHandlePage = false;
    /// <summary>
    /// Set when a page turn found no further page; together with lastPageNum it stops a repeated
    /// search on the same page until the search text changes.
    /// </summary>
    private bool stopCheck = false;
    private int lastPageNum = -1;
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Globe feature mouse-click triggering is switched off while this form is open and switched
	/// back on in FormClosing.
	/// </summary>
	public FormTpkgLayerAttributeBAK(FeatureLayer _featureLayer, DalnoLin.Data.Feature _selectFeature = null)
    {
        VelviVio.Instance.MainForm.GlobeControl.IsTriggerFeatureMouseClick = false;
        InitializeComponent();
        this.featurelayer = _featureLayer;
        // Removes the two tab pages built by InitializeComponent; the real tabs are created in the
        // Load handler.
        this.xtraTabLayerAttribute.TabPages.Clear();
        curSelectFeature = _selectFeature;
        this.FormClosing += FormTpkgLayerAttribute_FormClosing;
        // Registers SelectAction as the callback for globe clicks, so clicking a feature on the
        // globe jumps to its row here.
        VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.NoneMouse, SelectAction);

        // Reports a fixed code through BuriedMgr, and only when BuriedMgr is present.
        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
        {
            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5048, true);
        }
        );
    }

    /// <summary>
    /// Reacts only when the click reports a feature. It looks the feature up by Id across all tabs,
    /// then on the form's thread selects its tab, turns to its page and focuses its row; when no
    /// tab holds it, the selected tab's grid loses its focused row instead.
    /// </summary>
    private void SelectAction(MouseActionEventArgs e)
    {
        var feature = e.Feature;
        if (feature != null)
        {
            // The lookup over all tabs runs before BeginInvoke, and only the grid and pager work
            // is posted to the form's thread.
            var features = featuresDic.SelectMany(o => o.Value).ToList();
            var curFeature = features.Where(a => a.Id == feature.Id).FirstOrDefault();
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if(curFeature != null)
                {
                    // Finds the tab whose list holds the same feature object found above, so the
                    // key and the index below refer to one list.
                    var pagekey = featuresDic.Where(o => o.Value.Contains(curFeature)).FirstOrDefault().Key;
                    if (!string.IsNullOrEmpty(pagekey))
                    {
                        // CreateTabPage stores the tab key in Tag as well as in Text, so this
                        // matches the dictionary key.
                        var curPage = xtraTabLayerAttribute.TabPages.Where(o => o.Tag.Equals(pagekey)).FirstOrDefault();
                        if(curPage != null)
                        {
                            xtraTabLayerAttribute.SelectedTabPage = curPage;
                            // Each tab holds a single control, the grid added in
                            // CreateGridControl.
                            var grid = curPage.Controls[0] as GridControl;
                            var gridView = grid.MainView as GridView;
                            var index = featuresDic[pagekey].IndexOf(curFeature);
                            // The position is split into a one-based page number and a row on that
                            // page. With a page size of 100, position 250 gives page 250 / 100 + 1
                            // = 3 and row 250 % 100 = 50. The position comes from the list of
                            // features of the found tab only.
                            var pageIndex = index / control_Page1.PageSize + 1;
                            // The page is set before the row is focused, because the focused row
                            // handle refers to the rows of the shown page only.
                            control_Page1.SetPageIndex(pageIndex);
                            index %= control_Page1.PageSize;
                            gridView.FocusedRowHandle = index;
                            return;
                        }
                    }
                }
                // Reached when the clicked feature is in no tab; with no selected tab there is no
                // grid to change.
                if (xtraTabLayerAttribute.SelectedTabPage == null)
                {
                    return;
                }
                var grid2 = xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl;
                var gridView2 = grid2.MainView as GridView;
                // Clears the focused row so that no row from this layer appears as the clicked
                // one.
                gridView2.FocusInvalidRow();
            }));
        }
    }

    /// <summary>
    /// Undoes what the constructor and the grid clicks changed on the globe: cursor, feature click
    /// triggering and any feature highlight.
    /// </summary>
    private void FormTpkgLayerAttribute_FormClosing(object sender, FormClosingEventArgs e)
    {
        VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
        VelviVio.Instance.MainForm.GlobeControl.IsTriggerFeatureMouseClick = true;
        VelviVio.Instance.MainForm.GlobeControl.ClearFeatureHighLight();
    }

    private void FormTpkgLayerAttribute_Load(object sender, EventArgs e)
    {
        // Set only when the layer had no fields, so feature names are copied into the new Name
        // field during the walk below.
        bool needAddName = false;
        //没有属性字段时添加一个新的属性名字字段
        if(featurelayer.AttributeSchema.Length == 0)
        {
            featurelayer.AddAttributeField("Name", AttributeType.String);
            needAddName = true;
        }
        // needAddName is passed on to the recursive calls for nested groups too.
        var resultList = GetFeaturesKind((DalnoLin.Data.FeatureGroup)featurelayer.Root, needAddName);
        // With no features there is nothing to export or label, so those two buttons are disabled.
        if (resultList.Count == 0)
        {
            pictureEditExportExcel.Enabled = false;
            pictureLabelEdit.Enabled = false;
        }
        // Groups come out in order of first appearance in the tree walk, and that order becomes
        // the tab order.
        var gropByTabname = resultList.GroupBy(a => a.TabName).ToList();
        foreach (var infos in gropByTabname)
        {
            CreateTabPage(infos);
        }
        // The pager and tab handlers are attached after the tabs are built, so creating the tabs
        // does not trigger them.
        control_Page1.PageIndexChanged += Control_Page1_PageIndexChanged;
        control_Page1.PageSizeChanged += Control_Page1_PageSizeChanged;

        this.xtraTabLayerAttribute.SelectedPageChanged += xtraTabLayerAttribute_SelectedPageChanged;

        // With no tabs the method stops here, so the click timer is not created and no page is
        // shown.
        if (xtraTabLayerAttribute.TabPages.Count == 0)
        {
            return;
        }
        else
        {
            // Loads the first tab's full table and pager total before SetFeatureSelected reads
            // curDataTable.
            RefreshPageControls();
            SetFeatureSelected();
            _clickTimer = new Timer();
            _clickTimer.Interval = 200;
            _clickTimer.Tick += ClickTimer_Tick;
        }
    }

	/// <summary>
	/// Runs once after load when a feature was passed in. It flies to and highlights that feature,
	/// selects the tab whose text equals its FeatureKind, and finds its position in that tab's
	/// feature list. From it a fixed 100-row page is cut, and the feature's row on that page is
	/// focused.
	/// </summary>
	private void SetFeatureSelected()
	{
		if (curSelectFeature != null)
		{
			VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(curSelectFeature);
			curSelectFeature.Highlight = true;
			// Without user-defined info the feature is only flown to and highlighted, and no tab
			// is selected.
			var info = GarneVex.Core.Scene.TxLayer.FeatureMethEx.GetUserDefineInfo(curSelectFeature);
			if (info != null)
			{
				foreach(XtraTabPage key in xtraTabLayerAttribute.TabPages)
				{
					if (key.Text.Equals(info.FeatureKind))
					{
						xtraTabLayerAttribute.SelectedTabPage = key;
						DataTable source;
						gridDatasource.TryGetValue(key.Text, out source);
						List<Feature> features;
						featuresDic.TryGetValue(key.Text, out features);
						// Both the table and the feature list must exist for the tab; otherwise
						// only the tab is selected.
						if(source != null && features != null)
						{
							var select = features.Where(a => a.Id == curSelectFeature.Id).First();
							if (select != null)
							{
								var index = features.IndexOf(select);
								DataRow dr = source.Rows[index];
								// The position is split into page and row using a fixed size of
								// 100: position 234 gives page start 2, pager page 3, rows 200 to
								// 299 copied, and focused row 34.
								var pageStartIndex = (int)Math.Floor(index / 100.0);
								control_Page1.SetPageIndex(pageStartIndex + 1);
								// The slice is cut from curDataTable, the full table that
								// RefreshPageControls last loaded.
								DataTable copyData = curDataTable.AsEnumerable().Skip(100 * pageStartIndex).Take(100).CopyToDataTable();
								var rowCountIndex = index % 100;
								(xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl).DataSource = copyData;
								(xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl).MainView.ClearSelection();
								(xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl).MainView.FocusedRowHandle = rowCountIndex;
							}
						}
						// Stops after the first tab whose text matches, as tab texts are the
						// unique group keys.
						break;
					}
				}
			}
		}
	}

    //刷新属性表页面
    private void RefreshPageControls()
    {
        // Looks the table up by tab text, which CreateTabPage makes equal to the key; TryGetValue
        // sets curDataTable to null for an unknown key, and then the pager total keeps its old
        // value.
        string pageName = xtraTabLayerAttribute.SelectedTabPage.Text;
		gridDatasource.TryGetValue(pageName, out curDataTable);
        if (curDataTable != null)
        {
            control_Page1.TotalCount = curDataTable.Rows.Count;
        }
    }

	/// <summary>
	/// Walks the group tree depth-first and returns one info object per feature in tree order;
	/// items that are neither a group nor a feature are skipped.
	/// </summary>
	private List<BaseFeatureInfo> GetFeaturesKind(FeatureGroup root, bool needAdddName = false)
    {
        List<BaseFeatureInfo> featurelist = new List<BaseFeatureInfo>();
        foreach (var f in root)
        {
            if (f is FeatureGroup)
            {
                featurelist.AddRange(GetFeaturesKind((FeatureGroup)f, needAdddName));
            }
            else if (f is Feature)
            {
                // Copies each feature's Name into the Name attribute only when Load has just
                // created that field.
                if (needAdddName)
                {
                    (f as Feature).SetAttribute("Name", (f as Feature).Name);
                }
                // BaseFeatureInfo carries the TabName used for grouping and the feature itself in
                // CurFeature.
                featurelist.Add(new GarneVex.Core.Scene.FeatureAnalysis.BaseFeatureInfo((Feature)f));
            }
        }
        return featurelist;
    }

    /// <summary>
    /// The group key serves as tab Name suffix, Text, Tag and the key of both dictionaries; GroupBy
    /// yields unique keys, so Dictionary.Add does not meet a duplicate.
    /// </summary>
    private void CreateTabPage(IGrouping<string, BaseFeatureInfo> featureInfos)
    {
        List<Feature> features = new List<Feature>();
        XtraTabPage page = new XtraTabPage()
        {
            Name = "pageControl" + featureInfos.Key,
            Text = featureInfos.Key,
        };
        page.Tag = featureInfos.Key;
        xtraTabLayerAttribute.TabPages.Add(page);
        // The empty list is filled by CreateGridControl in row order before being stored under the
        // key.
        CreateGridControl(page, featureInfos, features);
        featuresDic.Add(featureInfos.Key, features);
    }

    /// <summary>
    /// Builds one editable grid for a tab and its full table: an id column first, then one typed
    /// column per schema field, and one row per feature with missing attributes left blank.
    /// </summary>
    private void CreateGridControl(XtraTabPage page, IGrouping<string, BaseFeatureInfo> featureInfos, List<Feature> features)
    {
        GridControl calcGridControl = new GridControl();
        GridView calcGridView = new GridView();
        calcGridView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
        calcGridView.OptionsCustomization.AllowFilter = false;
        calcGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        calcGridView.OptionsView.ShowGroupPanel = false;
        //将列设置为可编辑状态
        calcGridView.OptionsBehavior.Editable = true;
        //在视图中禁用列自动调整大小
        calcGridView.OptionsView.ColumnAutoWidth = false;
        calcGridView.GridControl = calcGridControl;
        // The row indicator width follows the screen scale, for example 48 at a scale of 1.0 and
        // 72 at a scale of 1.5.
        calcGridView.IndicatorWidth = (int)(48 * WinFormCommonHelper.GetComputerScreenScale());
        //编辑
        calcGridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click;
        // The handlers attached here serve every tab's grid; they find the tab and table through
        // the selected tab or the sender.
        calcGridView.PopupMenuShowing += GridView_PopupMenuShowing;
        calcGridView.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
        calcGridView.MouseDown += GridView_MouseDown;
        //改变单元格文本的颜色和样式
        calcGridView.CustomDrawCell += FormTpkgLayerAttribute_CustomDrawCell;
        //添加事件处理程序
        calcGridView.CellValueChanged += GridView_CellValueChanged;

        calcGridControl.MainView = calcGridView;

        DataTable dt = new DataTable();
        dt.Columns.Add(new DataColumn(featureIDColumnName));//添加矢量数据id

        foreach (var att in featurelayer.AttributeSchema)
        {
            // Attribute types other than the three handled ones get a string column.
            Type type = typeof(string);
            switch (att.type)
            {
                case AttributeType.String:
                    type = typeof(string);
                    break;
                case AttributeType.Int:
                    type = typeof(int);
                    break;
                case AttributeType.Double:
                    type = typeof(double);
                    break;
            }
            dt.Columns.Add(new DataColumn { ColumnName = att.name, DataType = type });
        }
        foreach (var info in featureInfos)
        {
            DataRow dr = dt.NewRow();
            // The id is stored in a column without a DataType, so it is kept as a string.
            dr[featureIDColumnName] = info.CurFeature.Id;//id值
            foreach (var att in featurelayer.AttributeSchema)
            {
                //添加属性值 如果没有则默认值
                if (info.CurFeature.HasAttribute(att.name))
                {
                    var attvalue = info.CurFeature.GetAttributeValue(att.name);
                    dr[att.name] = attvalue;
                }
                else
                {
                    // A missing attribute becomes an empty string in string columns and DBNull in
                    // number columns, so number cells show blank rather than 0.
                    switch (att.type)
                    {
                        case AttributeType.String:
                            dr[att.name] = "";
                            break;
                        case AttributeType.Int:
                            dr[att.name] = DBNull.Value;
                            break;
                        case AttributeType.Double:
                            dr[att.name] = DBNull.Value;
                            break;
                    }

                }
            }
            // Adding the feature in the same loop as its row keeps list position and row position
            // equal.
            features.Add(info.CurFeature);
            dt.Rows.Add(dr);
        }

        calcGridControl.DataSource = dt;
        calcGridControl.Dock = DockStyle.Fill;
        // Column widths are fitted to the full table here, before the pager replaces the data with
        // a page slice.
        calcGridView.BestFitColumns();
        page.Controls.Add(calcGridControl);
        //隐藏特征id列
        var hid = calcGridView.Columns[featureIDColumnName];
        if (hid != null)
        {
            hid.Visible = false;
        }
        //添加文本框编辑器
        for (int i = 1; i < calcGridView.Columns.Count; i++)
        {
            var txtEdit = new GarneVex.Controls.UserControl.ExcelStyleRepositoryItemTextEdit();
            calcGridView.Columns[i].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            //设置RepositoryItem中数据类型
            if (calcGridView.Columns[i].ColumnType == typeof(double))
            {
                txtEdit.MaskSettings.DataType = typeof(double);
            }
            calcGridView.Columns[i].ColumnEdit = txtEdit;
        }
        // The same table object bound here is the one later sliced, edited and exported.
        gridDatasource.Add(featureInfos.Key, dt);
    }

    /// <summary>
    /// Writes an edited cell to its feature and mirrors it into the full table, since the grid
    /// shows a copied slice. The full row index is page size times previous pages plus the row
    /// handle: size 100, page 3, handle 5 gives row 205.
    /// </summary>
    private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        // The focused row is the one being edited, and its id column leads to the feature.
        var currHandle = ((GridView)sender).GetFocusedRow() as DataRowView;
        var f = GetFeatureByFeatureId(currHandle.Row);
        // A null new value changes neither the feature nor the full table.
        if (e.Value != null)
        {
            f.SetAttribute(e.Column.FieldName, e.Value);
            string key = xtraTabLayerAttribute.SelectedTabPage.Text;
            var source = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GridControl.DataSource;
            if (source != null)
            {
                //同步修改完整数据源中对应行的值
                var index = control_Page1.PageSize * (control_Page1.PageIndex - 1) + e.RowHandle;
                gridDatasource[key].Rows[index][e.Column.FieldName] = e.Value;
            }
        }
    }

    /// <summary>
    /// Remembers the pressed view and restarts the 200 ms timer on each cell press. When the press
    /// lands within 2 pixels of the previous one, the timer is stopped, so that press never reaches
    /// GridView_RowClick; for example a press at (100, 40) after one at (101, 41).
    /// </summary>
    private void GridView_MouseDown(object sender, MouseEventArgs e)
    {
        curGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = (sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(e.Location);
        if (hitInfo.InRowCell)
        {
            _clickTimer.Stop();
            _clickTimer.Start();

            bool isClick = Math.Abs(e.X - _lastClickPoint.X) < 2 && Math.Abs(e.Y - _lastClickPoint.Y) < 2;
            _lastClickPoint = new Point(e.X, e.Y);

            if (isClick)
            {
                _clickTimer.Stop();
            }
        }
    }

    /// <summary>
    /// The event arguments are not needed, because GridView_RowClick reads curGridView and its
    /// focused row.
    /// </summary>
    private void ClickTimer_Tick(object sender, EventArgs e)
    {
        this.GridView_RowClick(null, null);
    }

	/// <summary>
	/// Changes only the column header menu: built-in items whose captions contain the listed texts
	/// are hidden, then a rename item and a delete field item are added for the clicked column.
	/// </summary>
	private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        if (e.MenuType == GridMenuType.Column)
        {
            //隐藏不需要的menu菜单
            foreach (DXMenuItem item in ((DXSubMenuItem)e.Menu).Items)
            {
                if (item.Caption.Contains("按此列分组") || item.Caption.Contains("显示分组依据框") || item.Caption.Contains("移除列") || item.Caption.Contains("列选择"))
                {
                    item.Visible = false;
                }
            }

            // A header menu without a column has no field to rename or delete, so only the hiding
            // applies.
            if (e.HitInfo?.Column == null)
                return;
            string clickedColumnName = e.HitInfo.Column.FieldName;
            // The field name is captured for this menu, so the click handlers act on the column
            // that was right-clicked.
            var renameItem = CreatePopupMenuItem(((DXSubMenuItem)e.Menu).Items, "重命名", null,
                (s, args) => RenameItemClick(s, args, clickedColumnName), true);
            var deleteItem = CreatePopupMenuItem(((DXSubMenuItem)e.Menu).Items, "删除字段", null,
                (s, args) => DeleteField(s, args, clickedColumnName), false);
        }
    }

    /// <summary>
    /// Counts cells in the field that are not empty across every tab's full table. With zero the
    /// field is deleted at once; otherwise a dialog shows the count, and deletion runs inside a
    /// progress dialog only after OK.
    /// </summary>
    private void DeleteField(object sender, EventArgs e, string columnName)
    {
        //查询出每个页面内这一列不为空的数据
        var featureCount = 0;
        foreach (KeyValuePair<string, DataTable> kv in gridDatasource)
        {
            DataTable dt = kv.Value;
            foreach (DataRow dr in dt.Rows)
            {
                // DBNull converts to an empty string, so blank number cells are not counted.
                if (!string.IsNullOrEmpty(dr[columnName].ToString()))
                {
                    featureCount += 1;
                }
            }
        }
        if (featureCount == 0)
        {
           DeleteDataSourceColumn(columnName);
        }
        else
        {
            FormDeleteField frm = new FormDeleteField(columnName, featureCount);
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The deletion is handed to the progress dialog as an action, and that dialog is
                // shown modally.
                FormDeleteFieldProgress fdff = new FormDeleteFieldProgress(() =>
                    {
                        this.DeleteDataSourceColumn(columnName);
                    }
                );
                fdff.StartPosition = FormStartPosition.CenterParent;
                fdff.ShowDialog(this);
            }
        }
    }

    /// <summary>
    /// Removes the field from every full table, then from the layer, then from each tab's grid
    /// columns. DataColumnCollection.Remove throws ArgumentException for a missing name, so every
    /// table must hold the column; all tables are built from the same schema.
    /// </summary>
    private void DeleteDataSourceColumn(string columnName)
    {
        foreach (KeyValuePair<string, DataTable> kv in gridDatasource)
        {
            DataTable dt = kv.Value;
            dt.Columns.Remove(columnName);
        }
        //删除矢量层属性
        featurelayer.RemoveAttributeField(columnName);
        foreach (XtraTabPage tabpage in xtraTabLayerAttribute.TabPages)
        {
            GridControl gridcontrol = tabpage.Controls[0] as GridControl;
            if (gridcontrol != null)
            {
                var gridView = gridcontrol.MainView as GridView;
                GridColumn idcol = gridView.Columns[featureIDColumnName];
                if (idcol != null)
                {
                    // The id column is hidden again on every tab, including tabs that are not
                    // selected.
                    idcol.Visible = false;//隐藏数据字典id
                }
                GridColumn coldata = gridView.Columns[columnName];
                if (coldata != null)
                {
                    gridView.Columns.Remove(coldata);//删除列
                }
                // Makes each grid redraw with the column removed from its view.
                gridcontrol.RefreshDataSource();//刷新gridview列表
            }
        }
    }

    /// <summary>
    /// Rebinds every tab's grid to its full table after a field was added or renamed, rebuilds its
    /// columns and restores the saved widths by field name. At the end only the selected tab's grid
    /// is cut back to the current page.
    /// </summary>
    private void RefreshAllGridControlDataSource(string addColName, string oldColName = "")
    {
        // BeginUpdate and EndUpdate enclose the rebuild of all tabs.
        xtraTabLayerAttribute.BeginUpdate();

        foreach (XtraTabPage tp in xtraTabLayerAttribute.TabPages)
        {
            GridControl gridcontrol = tp.Controls[0] as GridControl;
            if (gridcontrol != null)
            {
                var gridView = (GridView)gridcontrol.MainView;
                // Widths are saved before PopulateColumns replaces the columns.
                Dictionary<string, int> dic = new Dictionary<string, int>();
                foreach (GridColumn col in gridView.Columns)
                {
                    if (col.FieldName.Equals(featureIDColumnName))
                    {
                        continue;
                    }
                    dic.Add(col.FieldName, col.Width);
                }

                if (gridDatasource.ContainsKey(tp.Text))
                {
                    // DataSource is cleared first so the grid rebinds to the table whose columns
                    // changed.
                    gridcontrol.DataSource = null;
                    gridcontrol.DataSource = gridDatasource[tp.Text];
                }
                //更新gridview列表信息 用于列名变更
                gridView.PopulateColumns();
                foreach (GridColumn col in gridView.Columns)
                {
                    if (col.FieldName.Equals(featureIDColumnName))
                    {
                        continue;
                    }

                    int _width = -1;
                    string name = col.FieldName;
                    //重命名的列沿用原列的宽度
                    if (col.FieldName.Equals(addColName) && !string.IsNullOrEmpty(oldColName))
                    {
                        name = oldColName;
                    }

                    if (dic.Keys.Contains(name))
                    {
                        _width = dic[name];
                    }
                    if (_width != -1)
                    {
                        //设置列宽度
                        col.Width = _width;
                    }
                }
                var hid = gridView.Columns[featureIDColumnName];
                if (hid != null)
                {
                    hid.Visible = false;//隐藏数据字典id
                }
                // The added or renamed column gets the near alignment that CreateGridControl gives
                // every field column.
                if (!string.IsNullOrEmpty(addColName))
                {
                    gridView.Columns[addColName].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                }
                gridcontrol.RefreshDataSource();
            }
        }
        xtraTabLayerAttribute.EndUpdate();
        //按当前页码刷新当前页数据
        RefreshSelectPageGridControlDatasource(new PageChangeEventArgs
        {
            PageSize = this.control_Page1.PageSize,
            PageIndex = this.control_Page1.PageIndex
        });
    }

    /// <summary>
    /// Opens the field edit dialog for the clicked column with the other field names and the
    /// column's type. On OK the field is renamed in the layer and in every full table, and all
    /// grids are rebuilt, keeping the column width.
    /// </summary>
    private void RenameItemClick(object sender, EventArgs e, string colName)
    {
        //获取图层中所有列名
        var names = featurelayer?.AttributeSchema
           .Where(a => !string.IsNullOrEmpty(a.name))
           .Select(a => a.name)
           .ToList() ?? new List<string>();
        // The current name is removed from the list passed to the dialog.
        names.Remove(colName);//移除当前名称
        //获取当前字段类型
        DalnoLin.Data.AttributeType att_type = featurelayer.AttributeSchema
            .Where(a => string.Equals(a.name, colName))
            .FirstOrDefault().type;
        var form = new FormLayerAttributeFiledEdit(names, colName, att_type, false);
        form.StartPosition = FormStartPosition.CenterScreen;
        form.Text = "编辑字段";
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            base.SetRibbonTreeEnabled(false); 
            var newname = form.fieldName;
            // The layer field is renamed before the table columns, and the tables before the grids
            // are rebuilt from them.
            featurelayer.RenameAttributeField(colName, newname);
            //更新容器
            foreach (var kv in gridDatasource)
            {
                kv.Value.Columns[colName].ColumnName = newname;
            }
            RefreshAllGridControlDataSource(newname, colName);
        }
    }

    /// <summary>
    /// Adds a menu item with the given caption, image and click handler to the menu's item
    /// collection; beginGroup starts a new group before the item.
    /// </summary>
    public DXMenuItem CreatePopupMenuItem(DXMenuItemCollection owner, string caption, Image image, EventHandler itemClick, bool beginGroup)
    {
        DXMenuItem item = new DXMenuItem(caption);
        item.Image = image;
        item.BeginGroup = beginGroup;
        item.Click += itemClick;
        owner.Add(item);
        return item;
    }

    /// <summary>
    /// Runs when the click timer fires, with null arguments. It flies to and highlights the feature
    /// of the focused row in the last pressed view, and stops the timer so each press acts once.
    /// </summary>
    private void GridView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
        if (curGridView == null)
        {
            _clickTimer.Stop();
            return;
        }
        var currHandle = (curGridView.GetFocusedRow() as System.Data.DataRowView);
        var f = GetFeatureByFeatureId(currHandle.Row);
        if (f != null)
        {
            VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(f);
            VelviVio.Instance.MainForm.GlobeControl.SetFeatureHighLight(f);
        }
        _clickTimer.Stop();
    }

    /// <summary>
    /// Expects a GridControl as sender and acts on the focused row of its main view, like the timer
    /// path.
    /// </summary>
    private void GridView_DoubleClick(object sender, EventArgs e)
    {
        GridView grid = (sender as DevExpress.XtraGrid.GridControl).MainView as GridView;
        if (grid == null)
        {
            return;
        }
        var currHandle = (grid.GetFocusedRow() as System.Data.DataRowView);
        var f = GetFeatureByFeatureId(currHandle.Row);
        if (f != null)
        {
            VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(f);
            VelviVio.Instance.MainForm.GlobeControl.SetFeatureHighLight(f);
        }
    }

    /// <summary>
    /// Parses the row's id column as an unsigned 64-bit number and looks the feature up among the
    /// selected tab's features only. A row from any other tab therefore yields null. The id column
    /// is filled for every row in CreateGridControl, so the parse has text to read.
    /// </summary>
    private Feature GetFeatureByFeatureId(DataRow row)
    {
        var rowHandleId = Convert.ToUInt64(row[featureIDColumnName].ToString());
        var features = featuresDic.Where(a => a.Key == xtraTabLayerAttribute.SelectedTabPage.Text).FirstOrDefault().Value;
        if (rowHandleId >= 0)
        {
            var info = features.Where(a => a.Id == rowHandleId).FirstOrDefault();
            return info;
        }
        return null;
    }

    /// <summary>
    /// Row numbers start at 1 on each page, because the handle refers to the shown slice: handle 0
    /// shows 1 on page 1 and on page 3 alike. Negative handles keep their default text.
    /// </summary>
    private void GridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
	{
		e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
		e.Appearance.TextOptions.VAlignment = VertAlignment.Center;
		if (e.Info.IsRowIndicator)
		{
			if (e.RowHandle >= 0)
			{
				e.Info.DisplayText = (e.RowHandle + 1).ToString();
			}
		}
	}

    /// <summary>
    /// Loads the new tab's full table and pager total, hides its id column, and clears the search
    /// highlight, whose row and column belong to the old tab.
    /// </summary>
    private void xtraTabLayerAttribute_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
        RefreshPageControls();

        GridControl gridcontrol = xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl;
        GridView gridView = gridcontrol.MainView as GridView;
        if (gridView != null)
        {
            GridColumn idcol = gridView.Columns[featureIDColumnName];
            if (idcol != null)
            {
                idcol.Visible = false;//隐藏数据字典id
            }
        }

        curSearchColumn = -1;
        curSearchRow = -1;
	}

    /// <summary>
    /// A new page size and a new page index both re-cut the selected tab's slice from curDataTable.
    /// </summary>
    private void Control_Page1_PageSizeChanged(object sender, PageChangeEventArgs e)
    {
        RefreshSelectPageGridControlDatasource(e);
    }

    private void Control_Page1_PageIndexChanged(object sender, PageChangeEventArgs e)
    {
        RefreshSelectPageGridControlDatasource(e);
    }

    /// <summary>
    /// Copies rows for the given page: size 100 and page 3 skip 200 rows and take up to 100.
    /// CopyToDataTable throws InvalidOperationException for an empty sequence, so the page must
    /// have rows. Edits in the copy do not reach the full table unless a handler writes them back.
    /// </summary>
    private void RefreshSelectPageGridControlDatasource(PageChangeEventArgs e)
    {
        if (curDataTable != null)
        {
            DataTable dt = curDataTable.AsEnumerable().Skip(e.PageSize * (e.PageIndex - 1)).Take(e.PageSize).CopyToDataTable();
            (xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl).DataSource = dt;
		}
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
		// Each click opens a new find form that is not modal, listing the layer's field names as
		// search ranges.
		formSearch = new FormFind(featurelayer.AttributeSchema.Select(a => a.name).ToList());
		formSearch.SearchEvent += FormSearchReplae_SearchEvent;
		//监听替换事件
		formSearch.ReplaceEvent += FormSearchReplae_ReplaceEvent;
		//监听窗口关闭事件
		formSearch.FormClosing += FormSearchReplae_FormClosing;
		formSearch.StartPosition = FormStartPosition.CenterScreen;

		formSearch.Show(this);
    }

	/// <summary>
	/// Paints the cell of the last match light yellow; rows outside the bound data are skipped.
	/// </summary>
	private void FormTpkgLayerAttribute_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
	{
		GridView gridView = sender as GridView;
		if (gridView != null)
		{
			// 跳过不属于当前数据范围的行
			var row = gridView.GetRow(e.RowHandle);
			if (row == null) return;
			if (e.RowHandle == curSearchRow && e.Column.Name == gridView.Columns[curSearchColumn].Name)
			{
				e.Appearance.BackColor = Color.LightYellow;
			}
		}
	}

	/// <summary>
	/// Closing the find form clears the yellow match cell.
	/// </summary>
	private void FormSearchReplae_FormClosing(object sender, FormClosingEventArgs e)
	{
		curSearchColumn = -1;
		curSearchRow = -1;
	}

	/// <summary>
	/// Replace-all counts and collects every match over the selected tab's full table, writes each
	/// new value to its feature and row, and then re-cuts the page. A single replace runs the
	/// normal find step with replacing on, which changes only the next matching cell.
	/// </summary>
	private void FormSearchReplae_ReplaceEvent(object sender, SearchAndReplaceEventArgs e)
	{
		GridControl curGridcontrol = xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl;
		var gridview = curGridcontrol.MainView as GridView;
		var data = (curGridcontrol.DataSource as DataTable);
		//判断起始行是否存在，存在以起始行开始搜索，不存在以当前行搜索
		int startRow = gridview.FocusedRowHandle < 0 ? 0 : gridview.FocusedRowHandle;
		//判断起始列是否存在，存在以起始列开始搜索，不存在以当前列搜索
		int startColumn = e.SearchOrder == 0 ? 1 : data.Columns.Count - 1;
		//判断起始行列是否存在，不存在以当前行列为起始开始搜索
		if ((startSearchRow != startRow) || (lastSearchOrder != e.SearchOrder))
		{
			startSearchRow = startRow;
			startSearchColumn = startColumn;
			needHandlePage = false;
		}
        if(!e.SingleReplace)
        {
            var totalReplacecount = 0;
            replaceDataList = new List<(DataRow, DataColumn, string)>();
            // The matches are counted and collected on the UI thread. The grid is then rebuilt
            // through BeginInvoke.
            Invoke(new MethodInvoker(() =>
            {
                //第一步:统计可替换的总数
                totalReplacecount = GetTotalMatchCount(e);
                //没有可替换的内容时直接返回
                if (totalReplacecount == 0)
                {
                   return;
                }
                //第二步:重置搜索起始位置
				e.SearchOrder = 0;
				startSearchColumn = 1;
				startSearchRow = 0;
				//第三步:执行所有结果替换
				if (replaceDataList.Count != 0)
				{
					foreach (var kv in replaceDataList)
					{
						// Every replaced cell also updates its feature, and the layer is saved
						// once per cell.
						UpdataFeatureAttributeValue(kv.Item1, kv.Item2, kv.Item3);
						// A null new text means the replacement left the cell empty, and it is
						// stored as DBNull.
						if (kv.Item3 == null)
						{
							kv.Item1[kv.Item2] = DBNull.Value;
						}
						else
						{
							kv.Item1[kv.Item2] = kv.Item3;
						}
					}
				}
				// The page slice is re-cut after the full table changed, so the grid shows the
				// replaced values.
				BeginInvoke(() =>
				{
					DataTable copyData = curDataTable.AsEnumerable().Skip(control_Page1.PageSize * (control_Page1.PageIndex - 1)).Take(control_Page1.PageSize).CopyToDataTable();
					(xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl).DataSource = copyData;
					(xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl).RefreshDataSource();
					gridview.RefreshData();
				});
			}));
		}
        else
        {
			// The direction is recorded only on the single-replace path; replace-all keeps the
			// previous value.
			lastSearchOrder = e.SearchOrder;
			if (data != null)
			{
				//全局替换
				if (e.SearchRange.Equals("全局"))
				{
					SearchWholeContent(e, curGridcontrol, gridview, data, e.ReplaceContent, true);
				}
				else
				{
					//指定替换
					SearchByColumn(e, curGridcontrol, gridview, data, e.ReplaceContent, true);
				}
			}
		}
	}

	/// <summary>
	/// Runs one find step from the focused row in the chosen direction, either across all field
	/// columns or in one named column. It turns pages when it runs off the end of the current page.
	/// </summary>
	private void FormSearchReplae_SearchEvent(object sender, SearchEventArgs e)
	{
		GridControl curGridcontrol = xtraTabLayerAttribute.SelectedTabPage.Controls[0] as GridControl;
		var gridview = curGridcontrol.MainView as GridView;
		var data = (curGridcontrol.DataSource as DataTable);
		//判断起始行是否存在，存在以起始行开始搜索，不存在以当前行搜索
		int startRow = gridview.FocusedRowHandle < 0 ? 0 : gridview.FocusedRowHandle;
		//判断起始列是否存在，存在以起始列开始搜索，不存在以当前列搜索
		int startColumn = e.SearchOrder == 0 ? 1 : data.Columns.Count - 1;
		//判断查找的内容没有变化，则继续往下搜索；
		//判断查找的内容有变化，则从当前行列开始搜索；
		//判断起始行列是否存在，不存在以当前行列为起始开始搜索
		if (!e.SearchContentChanged && stopCheck && lastPageNum == control_Page1.PageIndex)
		{
			XtraMessageBox.Show("未找到下一个匹配文本内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		stopCheck = false;
		lastPageNum = control_Page1.PageIndex;
		// The start is reset only when the focused row differs from both the stored start and the
		// last match row. After a match on row 7 the start is row 8 and row 7 stays focused, so
		// the next step continues at row 8.
		if ((startSearchRow != startRow && curSearchRow != startRow) || (lastSearchOrder != e.SearchOrder))
		{
			startSearchRow = startRow;
			startSearchColumn = startColumn;
			needHandlePage = false;
		}
		lastSearchOrder = e.SearchOrder;
		if (data != null)
		{
			//全局搜索
			if (e.SearchRange.Equals("全局"))
			{
				SearchWholeContent(e, curGridcontrol, gridview, data);
			}
			else
			{
				//指定列搜索
				SearchByColumn(e, curGridcontrol, gridview, data);
			}
		}
	}

	/// <summary>
	/// Scans one column on the shown page slice, forward from the start row to the end or backward
	/// to row 0. On a match it may replace the cell, then focuses it and stores the next start row.
	/// Running off the page turns to the next or previous page and goes on there.
	/// </summary>
	private void SearchByColumn(SearchEventArgs e, GridControl curGridcontrol, GridView gridview, DataTable data, string replaceTxt = "", bool needReplace = false)
	{
		// 获取搜索范围对应的列
		DataColumn selectCol = data.Columns[e.SearchRange];
		// A range that names no column of the page table ends the step without searching.
		if (selectCol == null) return;
		int totalRows = data.Rows.Count;

		if (e.SearchOrder == 0)
		{
			// The previous match was on the page's last row, so the page is turned before
			// scanning; when there is no next page the step ends after the not-found message.
			if (needHandlePage)
			{
				if (HandleNextPage(e, curGridcontrol, data))
				{
					curGridcontrol.RefreshDataSource();
					data = (curGridcontrol.DataSource as DataTable);
					needHandlePage = false;
					totalRows = data.Rows.Count;
				}
				else
				{
					return;
				}
			}
			// 从起始行开始，正向搜索
			for (int i = startSearchRow; i < totalRows; i++)
			{
				string cellValue = e.CaseSensitive ? data.Rows[i][selectCol.Ordinal]?.ToString() : data.Rows[i][selectCol.Ordinal]?.ToString().ToLower();
				// CheckAndSetMatch also flies to the row's feature and records the yellow match
				// cell.
				if (CheckAndSetMatch(gridview, data, i, selectCol.Ordinal, e))
				{
					if (needReplace)
					{
						string newvalue = NewReplaceText(data.Rows[i][selectCol.Ordinal].ToString(), e, replaceTxt);
						// Replacement text that cannot convert to the column type is not written,
						// so "abc" never enters an int column, though the match is still focused.
						if (CanConvert(newvalue, selectCol.DataType))
						{
							data.Rows[i][selectCol.Ordinal] = (object)newvalue ?? DBNull.Value;
							gridview.RefreshData();
							UpdataFeatureAttributeValue(data.Rows[i], selectCol, newvalue);
						}
					}
					SetFocusAndShowEditor(gridview, i, selectCol.Ordinal);
					// A match on the last row sends the next step to row 0 of the next page: with
					// 100 rows, a match at row 99 sets start row 0 and needHandlePage.
					startSearchRow = (i == totalRows - 1) ? 0 : i + 1;
					if (i == totalRows - 1)
					{
						needHandlePage = true;
					}
					return;
				}
				// When the loop reaches the last row with no match, it moves to the next page and
				// resets i to one before startSearchRow. The loop's i++ then runs, so the new
				// page's scan starts at startSearchRow.
				if (i == totalRows - 1)
				{
					if (HandleNextPage(e, curGridcontrol, data))
					{
						curGridcontrol.RefreshDataSource();
						data = (curGridcontrol.DataSource as DataTable);
						// After a page turn startSearchRow is 0, so i becomes -1 and the loop's
						// i++ starts the new page at row 0.
						i = startSearchRow - 1;
						totalRows = data.Rows.Count;
					}
				}
			}
		}
		else
		{
			if (needHandlePage)
			{
				if (HandlePrevPage(e, curGridcontrol, data))
				{
					curGridcontrol.RefreshDataSource();
					data = (curGridcontrol.DataSource as DataTable);
					needHandlePage = false;
					totalRows = data.Rows.Count;
				}
				else
				{
					return;
				}
			}
			// 从起始行开始，反向搜索
			for (int i = startSearchRow; i >= 0; i--)
			{
				string cellValue = e.CaseSensitive ? data.Rows[i][selectCol.Ordinal]?.ToString() : data.Rows[i][selectCol.Ordinal]?.ToString().ToLower();
				if (CheckAndSetMatch(gridview, data, i, selectCol.Ordinal, e))
				{
					if (needReplace)
					{
						string newvalue = NewReplaceText(data.Rows[i][selectCol.Ordinal].ToString(), e, replaceTxt);
						if (CanConvert(newvalue, selectCol.DataType))
						{
							data.Rows[i][selectCol.Ordinal] = (object)newvalue ?? DBNull.Value;
							gridview.RefreshData();
							UpdataFeatureAttributeValue(data.Rows[i], selectCol, newvalue);
						}
					}
					SetFocusAndShowEditor(gridview, i, selectCol.Ordinal);
					// A match on row 0 sets a pending page turn, and HandlePrevPage then sets the
					// start from the previous page.
					startSearchRow = (i == 0) ? totalRows - 1 : i - 1;
					if (i == 0)
					{
						needHandlePage = true;
					}
					return;
				}
				if (i == 0)
				{
					if (HandlePrevPage(e, curGridcontrol, data))
					{
						curGridcontrol.RefreshDataSource();
						data = (curGridcontrol.DataSource as DataTable);
						i = startSearchRow;
						totalRows = data.Rows.Count;
					}
				}
			}
		}
	}

	/// <summary>
	/// Scans the page slice row by row across field columns 1 to last, forward or backward from the
	/// stored start cell. UpdateStartPositions stores the cell after each match, and page turns
	/// happen at the page ends.
	/// </summary>
	private void SearchWholeContent(SearchEventArgs e, GridControl curGridcontrol, GridView gridview, DataTable data, string replaceTxt = "", bool needReplace = false)
	{
		int totalRows = data.Rows.Count;
		int totalColumns = data.Columns.Count;

		if (e.SearchOrder == 0)
		{
			if (needHandlePage)
			{
				if (HandleNextPage(e, curGridcontrol, data))
				{
					curGridcontrol.RefreshDataSource();
					data = (curGridcontrol.DataSource as DataTable);
					needHandlePage = false;
					totalRows = data.Rows.Count;
				}
				else
				{
					return;
				}
			}
			// 从起始行和起始列开始，正向搜索
			for (int i = startSearchRow; i < totalRows; i++)
			{
				// Only the first scanned row starts mid-row, because after a row without a match
				// UpdateStartPositions resets startSearchColumn to 1.
				for (int j = startSearchColumn; j < totalColumns; j++)
				{
					if (CheckAndSetMatch(gridview, data, i, j, e))
					{
						if (needReplace)
						{
							var newvalue = NewReplaceText(data.Rows[i][j].ToString(), e, replaceTxt);
							if (CanConvert(newvalue, data.Columns[j].DataType))
							{
								data.Rows[i][j] = (object)newvalue ?? DBNull.Value;
								gridview.RefreshData();
								UpdataFeatureAttributeValue(data.Rows[i], data.Columns[j], newvalue);
							}
						}
						UpdateStartPositions(i, j, totalRows, totalColumns, e.SearchOrder);
						// A match on the page's final cell leaves the next step to turn the page
						// first.
						if (i == totalRows - 1 && j == totalColumns - 1)
						{
							needHandlePage = true;
						}
						return;
					}
				}
				// Passing the last column moves the stored start to the next row, column 1, or row
				// 0 after the last row.
				UpdateStartPositions(i, totalColumns - 1, totalRows, totalColumns, e.SearchOrder);
				if (i == totalRows - 1)
				{
					if (HandleNextPage(e, curGridcontrol, data))
					{
						curGridcontrol.RefreshDataSource();
						data = (curGridcontrol.DataSource as DataTable);
						// HandleNextPage set the start row to 0, so i becomes -1 and the loop's
						// i++ begins the new page at row 0.
						i = startSearchRow - 1;
						totalRows = data.Rows.Count;
					}
				}
			}
		}
		else
		{
			if (needHandlePage)
			{
				if (HandlePrevPage(e, curGridcontrol, data))
				{
					curGridcontrol.RefreshDataSource();
					data = (curGridcontrol.DataSource as DataTable);
					needHandlePage = false;
					totalRows = data.Rows.Count;
				}
				else
				{
					return;
				}
			}
			// 从起始行和起始列开始，反向搜索
			for (int i = startSearchRow; i >= 0; i--)
			{
				for (int j = startSearchColumn; j >= 1; j--)
				{
					if (CheckAndSetMatch(gridview, data, i, j, e))
					{
						if (needReplace)
						{
							var newvalue = NewReplaceText(data.Rows[i][j].ToString(), e, replaceTxt);
							if (CanConvert(newvalue, data.Columns[j].DataType))
							{
								data.Rows[i][j] = (object)newvalue ?? DBNull.Value;
								gridview.RefreshData();
								UpdataFeatureAttributeValue(data.Rows[i], data.Columns[j], newvalue);
							}
						}
						UpdateStartPositions(i, j, totalRows, totalColumns, e.SearchOrder);
						if (i == 0 && j == 1)
						{
							needHandlePage = true;
						}
						return;
					}
				}
				// Passing column 1 moves the stored start to the previous row's last column.
				UpdateStartPositions(i, 1, totalRows, totalColumns, e.SearchOrder);
				if (i == 0)
				{
					if (HandlePrevPage(e, curGridcontrol, data))
					{
						curGridcontrol.RefreshDataSource();
						data = (curGridcontrol.DataSource as DataTable);
						// HandlePrevPage set the start to the new page's last row, so i is one
						// above it and the loop's i-- begins at that last row.
						i = startSearchRow + 1;
						totalRows = data.Rows.Count;
					}
				}
			}
		}
	}

	/// <summary>
	/// Finds the row's feature among the selected tab's features and sets the attribute, or removes
	/// it when the new value is null, then saves the feature's layer on each call.
	/// </summary>
	private void UpdataFeatureAttributeValue(DataRow row, DataColumn column, object replaceValue)
	{
		var f = GetFeatureByFeatureId(row);
        if (replaceValue != null)
        {
            f.SetAttribute(column.ColumnName, replaceValue);
        }
        else
        {
            f.RemoveAttribute(column.ColumnName);
        }
        (f.Layer as DalnoLin.Scene.FeatureLayer).Save();

    }

    /// <summary>
    /// Replaces every occurrence of the search text literally, as Regex.Escape turns its characters
    /// into plain text, ignoring case unless the search is case sensitive. For example "Road A"
    /// with search "a" and replacement "B" without case sensitivity gives "RoBd B". An empty result
    /// is returned as null so the cell becomes DBNull.
    /// </summary>
    private string NewReplaceText(string originalText, SearchEventArgs e, string replaceTxt)
    {
        RegexOptions options = e.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
        string searchContent = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
        var newText = System.Text.RegularExpressions.Regex.Replace(originalText, System.Text.RegularExpressions.Regex.Escape(searchContent), replaceTxt, options);
        if(newText == "")
        {
            return null;
        }
        else
        {
           return newText;
        }
    }

    /// <summary>
    /// Sets the cell after the current one in the search direction. With five columns, forward from
    /// row 3 column 4 goes to row 4 column 1, and from the last row back to row 0. Backward from
    /// column 1 goes to the previous row's column 4; any other column steps by one.
    /// </summary>
    private void UpdateStartPositions(int currentRow, int currentCol, int totalRows, int totalColumns, int order)
    {
        if (currentCol == totalColumns - 1 && order == 0)
        {
            startSearchRow = (currentRow == totalRows - 1) ? 0 : currentRow + 1;
            startSearchColumn = 1;
        }
        else if (currentCol == 1 && order == 1)
        {
            startSearchRow = (currentRow == 0) ? totalRows - 1 : currentRow - 1;
            startSearchColumn = totalColumns - 1;
        }
        else
        {
            startSearchRow = currentRow;
            startSearchColumn = (order == 0) ? currentCol + 1 : currentCol - 1;
        }
    }

    private bool CheckAndSetMatch(GridView view, DataTable data, int row, int col, SearchEventArgs e)
    {
        //如果大小写匹配，则以原始值匹配查询值，如果大小写不匹配，则以转换为小写的值进行匹配
        string cellValue = e.CaseSensitive ? data.Rows[row][col]?.ToString() : data.Rows[row][col]?.ToString().ToLower();
        string searchContent = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
        bool isContain = ContainsContent(cellValue, searchContent);
        if (isContain)
		{
			//查询并跳转到矢量要素
			object id = data.Rows[row][0];
			// The id cell holds a string, so comparing the feature Id's text with it finds the
			// feature; this lookup covers the features of all tabs.
			var f = featuresDic.SelectMany(o => o.Value).Where(o => o.Id.ToString().Equals(id)).FirstOrDefault();
            if(f != null)
            {
				VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.FlyTo(f);
				VelviVio.Instance.MainForm.GlobeControl.SetFeatureHighLight(f);
			}
			//显示选中编辑框
			SetFocusAndShowEditor(view, row, col);
			// The match cell is recorded so the cell draw handler paints it yellow.
			curSearchRow = row;
			curSearchColumn = col;
			return true;
		}
        return false;
    }

    private bool ContainsContent(string cellValue, string searchText)
    {
        // True when the cell contains the search text and both are non-empty, or when both are
        // empty; an empty search text therefore matches only empty cells.
        if (!string.IsNullOrEmpty(cellValue) && !string.IsNullOrEmpty(searchText) && cellValue.Contains(searchText) ||
            (string.IsNullOrEmpty(cellValue) && string.IsNullOrEmpty(searchText)))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Focuses the cell and opens its editor so the match is shown ready for editing.
    /// </summary>
    private void SetFocusAndShowEditor(GridView view, int row, int col)
    {
        view.FocusedRowHandle = row;
        view.FocusedColumn = view.Columns[col];
        view.ShowEditor();
        view.RefreshData();
    }

    /// <summary>
    /// When a later page exists, moves the pager on, re-cuts the grid's slice and resets the start
    /// to row 0, column 1, with no match and no focused row; callers then re-read the grid's
    /// DataSource. Otherwise it shows the not-found message and sets stopCheck.
    /// </summary>
    private bool HandleNextPage(SearchEventArgs e, GridControl gridControl, DataTable data)
    {
        // 存在下一页时翻页，并从首行开始搜索
		if (control_Page1.TotalPage > control_Page1.PageIndex)
        {
			control_Page1.NextPage();
			RefreshSelectPageGridControlDatasource(new PageChangeEventArgs { PageIndex = control_Page1.PageIndex, PageSize = control_Page1.PageSize });
			startSearchRow = 0;
			startSearchColumn = 1;
			curSearchColumn = -1;
			curSearchRow = -1;
            gridControl.RefreshDataSource();
			data = (gridControl.DataSource as DataTable);
            (gridControl.MainView as GridView).FocusedRowHandle = -1;
			return true;
        }
        XtraMessageBox.Show("未找到下一个匹配文本内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        curSearchColumn = -1;
        curSearchRow = -1;
        stopCheck = true;
        return false;
    }
    /// <summary>
    /// When an earlier page exists, moves the pager back and starts from the last row and column of
    /// that page; otherwise it shows the not-found message and sets stopCheck.
    /// </summary>
    private bool HandlePrevPage(SearchEventArgs e, GridControl gridControl, DataTable data)
    {
        // 存在上一页时翻页，并从末行开始搜索
		if (control_Page1.PageIndex > 1)
        {
           control_Page1.PrevPage();
			RefreshSelectPageGridControlDatasource(new PageChangeEventArgs { PageIndex = control_Page1.PageIndex, PageSize = control_Page1.PageSize });
			data = (gridControl.DataSource as DataTable);
			// The start row and column come from the page shown after the change.
			startSearchRow = data !=null? data.Rows.Count - 1 : 0;
			startSearchColumn = data != null ? data.Columns.Count - 1 : 1;
            curSearchColumn = -1;
			curSearchRow = -1;
			(gridControl.MainView as GridView).FocusedRowHandle = -1;
			return true;
        }
		XtraMessageBox.Show("未找到下一个匹配文本内容！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		curSearchColumn = -1;
		curSearchRow = -1;
		stopCheck = true;
		return false;
    }

    /// <summary>
    /// Null or empty text always passes, because it is stored as DBNull. Otherwise
    /// Convert.ChangeType is tried: "12" passes for an int column, and "1.5" fails for it with an
    /// exception that turns into false.
    /// </summary>
    private bool CanConvert(string value, Type targetType)
    {
        try
        {
            if (string.IsNullOrEmpty(value)) return true;
            Convert.ChangeType(value, targetType);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

	/// <summary>
	/// Counts over curDataTable, the full table, so replace-all covers every page of the selected
	/// tab, and it fills replaceDataList as it counts.
	/// </summary>
	public int GetTotalMatchCount(SearchAndReplaceEventArgs e)
	{
		var data = curDataTable;
		if (data == null) return 0;

		if (e.SearchRange.Equals("全局"))
		{
			return CountMatchesGlobal(data, e);
		}
		else
		{
			return CountMatchesByColumn(data, e);
		}
	}

	private int CountMatchesGlobal(DataTable data, SearchAndReplaceEventArgs e)
	{
		int count = 0;
		int totalRows = data.Rows.Count;
		int totalColumns = data.Columns.Count;

		// 全程覆盖所有行列
		for (int i = 0; i < totalRows; i++)
		{
			for (int j = 1; j < totalColumns; j++)
			{
                string cellValue = data.Rows[i][j]?.ToString();
				string searchContent = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
				// DBNull cells give an empty string here, so they match only an empty search text.
				bool matches = ContainsContent(e.CaseSensitive ? cellValue : cellValue.ToLower(), searchContent);
                var newText = NewReplaceText(data.Rows[i][j].ToString(), e, e.ReplaceContent);
				// A match is collected only when its new text converts to the column type, so the
				// count covers replaceable cells only.
				if (matches && CanConvert(newText, data.Columns[j].DataType))
				{
                    replaceDataList.Add((data.Rows[i], data.Columns[j], newText));
					count++;
				}
			}
		}
		return count;
	}

	private int CountMatchesByColumn(DataTable data, SearchAndReplaceEventArgs e)
	{
		// A range that names no column gives a count of 0, and replace-all then does nothing.
		DataColumn selectCol = data.Columns[e.SearchRange];
		if (selectCol == null) return 0;

		int count = 0;
        int totalRows = data.Rows.Count;

		// 只遍历指定列
		for (int i = 0; i < totalRows; i++)
		{
			string cellValue = data.Rows[i][selectCol.Ordinal]?.ToString();
			string searchContent = e.CaseSensitive ? e.SearchContent : e.SearchContent.ToLower();
			bool matches = ContainsContent(e.CaseSensitive ? cellValue : cellValue.ToLower(), searchContent);
			var newText = NewReplaceText(data.Rows[i][selectCol.Ordinal].ToString(), e, e.ReplaceContent);
			if (matches && CanConvert(newText, selectCol.DataType))
			{
				replaceDataList.Add((data.Rows[i], selectCol, newText));
				count++;
			}
		}
		return count;
	}


    private void btnLabel_Click(object sender, EventArgs e)
    {
        // Opens the label field dialog for the layer with its user-defined info.
        FormSetLabeltextField frm = new FormSetLabeltextField(featurelayer, featurelayer.GetUserDefineInfo());
        frm.FrmShowDialog(this);
    }

    //导出表格
    private void simpleButton1_Click(object sender, EventArgs e)
    {
        VelviVio.Instance.BuriedMgr?.BuriedInfo(5058);
		SaveFileDialog saveDlg = new SaveFileDialog();
		saveDlg.InitialDirectory = Path.GetDirectoryName(featurelayer.Url);
		saveDlg.FileName = $"{Path.GetFileNameWithoutExtension(featurelayer.Url)}" + "_" + $"{xtraTabLayerAttribute.SelectedTabPage.Text}";
		saveDlg.Filter = "XLSX文件|*.xlsx|XLS文件|*.xls;|CSV文件|*.csv";
		if (saveDlg.ShowDialog() == DialogResult.OK)
		{
			var fileName = saveDlg.FileName;
			DataSet ds = new DataSet();
			foreach (KeyValuePair<string, DataTable> item in gridDatasource)
			{
				if (item.Key.Equals(xtraTabLayerAttribute.SelectedTabPage.Text))
				{
					// A copy is exported, so removing the id column does not change the table the
					// grids use.
					DataTable dt = item.Value.Copy();
					// The xls format takes fewer than 65535 rows: 65534 rows pass, and 65535 rows
					// show the message and reopen the dialog through the recursive call.
					if (fileName.EndsWith(".xls") && !(dt.Rows.Count < 65535))
					{
						XtraMessageBox.Show(this, "属性表中数据量过大，请选择其他格式进行导出。", "提示", MessageBoxButtons.OK);
						simpleButton1_Click(null, null);
						return;
					}
					dt.TableName = item.Key;
					//删除id列
					if (dt.Columns.Contains(featureIDColumnName))
					{
						dt.Columns.Remove(featureIDColumnName);
					}
					ds.Tables.Add(dt);
					break;
				}
			}
			ExcelHelp.CreateNewExcel(fileName, ds);
			// Success is judged only by the file existing after ExcelHelp.CreateNewExcel returns.
			if (System.IO.File.Exists(fileName))
			{
				var msg = MessageArgs.GetYesCancel(this, "提示", "      另存成功！  ", MessageBoxIcon.None, " 打开文件夹 ", "确定");
				var result = XtraMessageBox.Show(msg);
				if (result == DialogResult.Yes)
				{
					// Explorer's /select argument opens the folder with the exported file
					// selected; slashes are turned into backslashes first.
					Process.Start("explorer.exe", "/select," + "\"" + fileName.Replace("/", "\\").Replace("\\", "\\"));
				}
			}
		}
	}

    private void pictureEdit1_EditValueChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Opens the field edit dialog in add mode with the existing names. On OK the field is added to
    /// the layer and, as a typed column, to every full table, and then all grids are rebuilt;
    /// existing rows have DBNull in the new column.
    /// </summary>
    private void pictureAddField_Click(object sender, EventArgs e)
    {
        //获取图层中所有列名
        var names = featurelayer?.AttributeSchema
           .Where(a => !string.IsNullOrEmpty(a.name))
           .Select(a => a.name)
           .ToList() ?? new List<string>();
        var form = new FormLayerAttributeFiledEdit(names, "", DalnoLin.Data.AttributeType.String, true);
        form.StartPosition = FormStartPosition.CenterScreen;
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            base.SetRibbonTreeEnabled(false); 
            var newname = form.fieldName;
            var valueType = form.fieldValueType;
            // The layer field is added before the table columns, matching the order that rename
            // uses.
            featurelayer.AddAttributeField(newname, valueType);
            foreach (var kv in gridDatasource)
            {
                Type type = typeof(string);
                // The type mapping matches CreateGridControl, so new and existing columns of one
                // attribute type share a column type.
                switch (valueType)
                {
                    case DalnoLin.Data.AttributeType.String:
                        type = typeof(string);
                        break;
                    case DalnoLin.Data.AttributeType.Int:
                        type = typeof(int);
                        break;
                    case DalnoLin.Data.AttributeType.Double:
                        type = typeof(double);
                        break;
                }
                kv.Value.Columns.Add(new DataColumn { ColumnName = newname, DataType = type });
            }

            RefreshAllGridControlDataSource(newname, "");
        }
    }

    /// <summary>
    /// Disposes the components container when disposing is true and the container exists.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the tab control, the pager panel with page 1 and size 100, and four picture edits
    /// used as buttons for find, label, export and add field, and attaches their click handlers and
    /// the Load handler.
    /// </summary>
    private void InitializeComponent()
    {
        this.xtraTabLayerAttribute = new DevExpress.XtraTab.XtraTabControl();
        this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
        this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
        this.control_Page1 = new GarneVex.Controls.UserControl.Control_Page();
        this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
        this.pictureLabelEdit = new DevExpress.XtraEditors.PictureEdit();
        this.pictureEditExportExcel = new DevExpress.XtraEditors.PictureEdit();
        this.pictureAddField = new DevExpress.XtraEditors.PictureEdit();
        this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
        this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabLayerAttribute)).BeginInit();
        this.xtraTabLayerAttribute.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
        this.panelControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureLabelEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureEditExportExcel.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureAddField.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
        this.SuspendLayout();
        // 
        // xtraTabLayerAttribute
        // 
        this.xtraTabLayerAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.xtraTabLayerAttribute.Location = new System.Drawing.Point(16, 64);
        this.xtraTabLayerAttribute.Name = "xtraTabLayerAttribute";
        this.xtraTabLayerAttribute.SelectedTabPage = this.xtraTabPage1;
        this.xtraTabLayerAttribute.Size = new System.Drawing.Size(967, 447);
        this.xtraTabLayerAttribute.TabIndex = 0;
        this.xtraTabLayerAttribute.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.xtraTabPage1,
        this.xtraTabPage2});
        // 
        // xtraTabPage1
        // 
        this.xtraTabPage1.Name = "xtraTabPage1";
        this.xtraTabPage1.Size = new System.Drawing.Size(965, 421);
        this.xtraTabPage1.Text = "xtraTabPage1";
        // 
        // xtraTabPage2
        // 
        this.xtraTabPage2.Name = "xtraTabPage2";
        this.xtraTabPage2.Size = new System.Drawing.Size(965, 421);
        this.xtraTabPage2.Text = "xtraTabPage2";
        // 
        // panelControl1
        // 
        this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelControl1.Controls.Add(this.control_Page1);
        this.panelControl1.Location = new System.Drawing.Point(16, 522);
        this.panelControl1.Name = "panelControl1";
        this.panelControl1.Size = new System.Drawing.Size(967, 37);
        this.panelControl1.TabIndex = 1;
        // 
        // control_Page1
        // 
        this.control_Page1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.control_Page1.Location = new System.Drawing.Point(0, 0);
        this.control_Page1.Name = "control_Page1";
        this.control_Page1.PageIndex = 1;
        this.control_Page1.PageSize = 100;
        this.control_Page1.Size = new System.Drawing.Size(967, 37);
        this.control_Page1.TabIndex = 0;
        this.control_Page1.TotalCount = 0;
        // 
        // pictureEdit1
        // 
        this.pictureEdit1.EditValue = Resources.替换查询;
        this.pictureEdit1.Location = new System.Drawing.Point(105, 16);
        this.pictureEdit1.Name = "pictureEdit1";
        this.pictureEdit1.Properties.AllowFocused = false;
        this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
        this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.pictureEdit1.Properties.Padding = new System.Windows.Forms.Padding(3);
        this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        this.pictureEdit1.Size = new System.Drawing.Size(32, 32);
        this.pictureEdit1.TabIndex = 3;
        this.pictureEdit1.ToolTip = "查找或替换列表中包含指定字符的内容";
        this.pictureEdit1.Click += new System.EventHandler(this.btnSearch_Click);
        // 
        // pictureLabelEdit
        // 
        this.pictureLabelEdit.EditValue = Resources.标签化;
        this.pictureLabelEdit.Location = new System.Drawing.Point(65, 16);
        this.pictureLabelEdit.Name = "pictureLabelEdit";
        this.pictureLabelEdit.Properties.AllowFocused = false;
        this.pictureLabelEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.pictureLabelEdit.Properties.Appearance.Options.UseBackColor = true;
        this.pictureLabelEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.pictureLabelEdit.Properties.Padding = new System.Windows.Forms.Padding(3);
        this.pictureLabelEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
        this.pictureLabelEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        this.pictureLabelEdit.Size = new System.Drawing.Size(32, 32);
        this.pictureLabelEdit.TabIndex = 4;
        this.pictureLabelEdit.ToolTip = "选择某一字段值作为标签内容在地图上显示";
        this.pictureLabelEdit.Click += new System.EventHandler(this.btnLabel_Click);
        // 
        // pictureEditExportExcel
        // 
        this.pictureEditExportExcel.EditValue = Resources.导出为exl;
        this.pictureEditExportExcel.Location = new System.Drawing.Point(16, 16);
        this.pictureEditExportExcel.Name = "pictureEditExportExcel";
        this.pictureEditExportExcel.Properties.AllowFocused = false;
        this.pictureEditExportExcel.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.pictureEditExportExcel.Properties.Appearance.Options.UseBackColor = true;
        this.pictureEditExportExcel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.pictureEditExportExcel.Properties.Padding = new System.Windows.Forms.Padding(3);
        this.pictureEditExportExcel.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
        this.pictureEditExportExcel.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        this.pictureEditExportExcel.Size = new System.Drawing.Size(32, 32);
        this.pictureEditExportExcel.TabIndex = 5;
        this.pictureEditExportExcel.ToolTip = "将属性表中的数据另存为excel文件";
        this.pictureEditExportExcel.Click += new System.EventHandler(this.simpleButton1_Click);
        // 
        // pictureAddField
        // 
        this.pictureAddField.EditValue = Resources.新增字段;
        this.pictureAddField.Location = new System.Drawing.Point(154, 16);
        this.pictureAddField.Name = "pictureAddField";
        this.pictureAddField.Properties.AllowFocused = false;
        this.pictureAddField.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.pictureAddField.Properties.Appearance.Options.UseBackColor = true;
        this.pictureAddField.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        this.pictureAddField.Properties.Padding = new System.Windows.Forms.Padding(3);
        this.pictureAddField.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
        this.pictureAddField.Size = new System.Drawing.Size(32, 32);
        this.pictureAddField.TabIndex = 6;
        this.pictureAddField.ToolTip = "为当前图层添加一个新的属性字段";
        this.pictureAddField.Click += new System.EventHandler(this.pictureAddField_Click);
        // 
        // panelControl2
        // 
        this.panelControl2.Location = new System.Drawing.Point(56, 24);
        this.panelControl2.Name = "panelControl2";
        this.panelControl2.Size = new System.Drawing.Size(1, 16);
        this.panelControl2.TabIndex = 7;
        // 
        // panelControl3
        // 
        this.panelControl3.Location = new System.Drawing.Point(145, 24);
        this.panelControl3.Name = "panelControl3";
        this.panelControl3.Size = new System.Drawing.Size(1, 16);
        this.panelControl3.TabIndex = 8;
        // 
        // FormTpkgLayerAttributeBAK
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(998, 568);
        this.Controls.Add(this.panelControl3);
        this.Controls.Add(this.panelControl2);
        this.Controls.Add(this.pictureAddField);
        this.Controls.Add(this.pictureEditExportExcel);
        this.Controls.Add(this.pictureLabelEdit);
        this.Controls.Add(this.pictureEdit1);
        this.Controls.Add(this.panelControl1);
        this.Controls.Add(this.xtraTabLayerAttribute);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.IconOptions.ShowIcon = false;
        this.Name = "FormTpkgLayerAttribute";
        this.PointLocation = new System.Drawing.Point(15, 0);
        this.Text = "属性表";
        this.Load += new System.EventHandler(this.FormTpkgLayerAttribute_Load);
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabLayerAttribute)).EndInit();
        this.xtraTabLayerAttribute.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
        this.panelControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureLabelEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureEditExportExcel.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureAddField.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
        this.ResumeLayout(false);
    }
}
