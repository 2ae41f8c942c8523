/*
 * Lets the user build a table of control point pairs, each row holding a WGS84 longitude and
 * latitude next to a CAD X and Y, and turns them into a projection plus four-parameter transform.
 * Latitude and longitude can be typed into the grid or picked on the globe. Once a row has a valid
 * position, a numbered marker is placed on the globe's DestLayerFeatureAdd layer and stored in
 * controlPoints under the key row index + 1, and deleting a row renumbers those keys. A format
 * switch converts every row between degrees:minutes:seconds text and decimal degrees, with isDms
 * recording which one the cells hold. Pairs can be saved to and loaded from XML .coord files.
 * Callers get the result through toCoordinateInfo, which runs the row check, the meridian choice
 * and the parameter fit in that order.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarneVex.CommonTools.Xml;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugins.UserControl
{
    public partial class Control_QuickCoordinateSetting : XtraUserControl
    {
        /// <summary>
        /// Reads the globe control from the main form on every access instead of keeping its own
        /// reference.
        /// </summary>
        private GSOGlobeControl globe
        {
            get
            {
                return GarneVex.Instance.MainForm.GlobeControl;
            }
        }
        //控制点数据信息
        private DataTable ctrlPointsData = new DataTable();
        //标记点选中的WKT
        private WKTstring selectedWKT = null;
        //在地图上获取坐标点时选中的那行数据
        private DataRow currentRow = null;
        //DMS单元格图片
        private Image img = null;
        //经纬度格式
        private List<string> formats = new List<string>() { "度分秒", "小数" };
        /// <summary>
        /// Set when the picker cell is clicked and cleared once a mouse release on the globe has
        /// been taken as the picked point.
        /// </summary>
        private bool isGetMouseLocation = false;
        //选择的行数
        private int currentRowIndex = -1;
        //点对信息
        private CtrlPointInfos pointInfos = new CtrlPointInfos();
        //选中要素
        GSOFeature highLightFeature = new GSOFeature();
        //绘制的控制点对
        Dictionary<int, GSOFeature> controlPoints = new Dictionary<int, GSOFeature>() ;
        //参数示例
        EllipsoidTransParam transParam = new EllipsoidTransParam();
        /// <summary>
        /// Cursor that Globe_CursorChanged applies while the globe is in SelectObject mode.
        /// </summary>
        private Cursor crossCursor;
        /// <summary>
        /// 当前的经纬度格式是否是度分秒格式（true:度分秒；false:小数）
        /// </summary>
        private bool isDms = false;
        /// <summary>
        /// 是否是快速配准的粘贴事件
        /// </summary>
        private bool isPaste = false;
        /// <summary>
        /// 是否处于清除选中状态
        /// </summary>
        private bool isClearSelect = false;
        /// <summary>
        /// 地图左键按下的位置
        /// </summary>
        Point location = new Point();
        public Control_QuickCoordinateSetting(CoordinateInfo coordInfo = null)
        {
            InitializeComponent();
            // The designer turns the default look-and-feel off, and this turns it back on, so the
            // control follows the application's skin at run time.
            this.LookAndFeel.UseDefaultLookAndFeel = true;
        }
        /// <summary>
        /// 清除配准后的点
        /// </summary>
        public void ClearFeatures()
        {
            // Each marker is removed from the globe layer by its feature ID, but the dictionary
            // entries are kept; btnDeleteAll_Click empties the dictionary itself after this call,
            // and the import path clears it once a file has been read.
            foreach (KeyValuePair<int, GSOFeature> keyValue in controlPoints)
            {
                globe.Globe.DestLayerFeatureAdd.RemoveFeatureByID(keyValue.Value.ID);
            }
            // The globe is redrawn once, after all removals, so the markers disappear together.
            globe.Globe.Refresh();
        }
        private void Control_QuickCoordinateSetting_Load(object sender, EventArgs e)
        {
            // The grid columns and the table columns are created here, before any row can be
            // added.
            InitGridControl();
            var path = Path.Combine(ConfigPath.CurrentResourcesDirPath, "Icon\\focuscross128.ico");
            // When the icon file is missing, img stays null and the picker cells of imported rows
            // have no picture; rows added with the button use an embedded resource instead.
            if (File.Exists(path))
            {
                img = new Bitmap(path);
            }
            lookUpLatLonFormatEdit.Properties.DataSource = formats;
            // The initial value is set before the change handler is attached, so choosing the
            // default format does not run a conversion over the rows.
            lookUpLatLonFormatEdit.EditValue = "小数";
            lookUpLatLonFormatEdit.EditValueChanged += lookUpLatLonFormatEdit_EditValueChanged;
        }
        /// <summary>
        /// 初始化表格控件
        /// </summary>
        private void InitGridControl()
        {
            // Grid columns bind to the table columns created below by FieldName. Code elsewhere
            // reads cells by position (row[0] to row[3]) and by ColumnHandle 0 to 3, so the order
            // longitude, latitude, CAD-X, CAD-Y must match in both places.
            gridView1.Columns.Add(new GridColumn() { Caption = "经度(WGS84)", FieldName = "Longtitude", Visible = true, VisibleIndex = 2, Width = 60 });
            gridView1.Columns.Add(new GridColumn() { Caption = "纬度(WGS84)", FieldName = "Latitude", Visible = true, VisibleIndex = 2, Width = 60 });
            gridView1.Columns.Add(new GridColumn() { Caption = "CAD-X(高斯-Y 东)", FieldName = "CADX", Visible = true, VisibleIndex = 3, Width = 60 });
            gridView1.Columns.Add(new GridColumn() { Caption = "CAD-Y(高斯-X 北)", FieldName = "CADY", Visible = true, VisibleIndex = 3, Width = 60 });
            gridView1.Columns.Add(new GridColumn() { Caption = "操作", FieldName = "GetPoint", Visible = true, VisibleIndex = 7, Width = 20 });
            // Filtering is switched off on every column, so the visible rows always keep the
            // table's order.
            foreach (GridColumn item in gridView1.Columns)
            {
                item.OptionsFilter.AllowAutoFilter = false;
                item.OptionsFilter.AllowFilter = false;
                item.OptionsFilter.ImmediateUpdateAutoFilter = false;
            }
            //地图拾取坐标按钮
            RepositoryItemPictureEdit repositoryItemPictureEdit = new RepositoryItemPictureEdit();
            // The picker column uses a picture editor as its button: clicking its icon calls
            // PictureEdit_Click, which starts a pick on the globe for the focused row.
            repositoryItemPictureEdit.SizeMode = PictureSizeMode.Zoom;
            repositoryItemPictureEdit.Click += PictureEdit_Click;
            // A blank null text keeps a cell without an image from showing any default caption.
            repositoryItemPictureEdit.NullText = "  ";
            gridView1.Columns["GetPoint"].ColumnEdit = repositoryItemPictureEdit;
            //经纬度数据编辑样式
            RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
            // One text editor is shared by all four value columns, so the key filter and the paste
            // flag behave the same in each of them.
            textEdit.KeyPress += TextEdit_KeyPress;
            textEdit.KeyDown += TextEdit_KeyDown;
            gridView1.Columns["Longtitude"].ColumnEdit = textEdit;
            gridView1.Columns["Latitude"].ColumnEdit = textEdit;
            gridView1.Columns["CADX"].ColumnEdit = textEdit;
            gridView1.Columns["CADY"].ColumnEdit = textEdit;
            // These columns are given no type, so they hold strings; doubles written into them
            // later, from a globe pick or a format switch, are stored as text.
            ctrlPointsData.Columns.Add("Longtitude");
            ctrlPointsData.Columns.Add("Latitude");
            ctrlPointsData.Columns.Add("CADX");
            ctrlPointsData.Columns.Add("CADY");
            // This column is typed as Image so that each row can hold the picker icon.
            ctrlPointsData.Columns.Add("GetPoint", typeof(Image));
            // The wider indicator column leaves room for the one-based row numbers drawn by
            // GridView_CustomDrawRowIndicator.
            gridView1.IndicatorWidth = 40;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView1.RowStyle += GridView1_RowStyle;
            gridView1.RowClick += GridView1_RowClick;
            gridView1.DoubleClick += GridView1_DoubleClick;
            gridView1.CustomDrawRowIndicator += GridView_CustomDrawRowIndicator;
            gridView1.MouseDown += GridView1_MouseDown;
            gridView1.CellValueChanged += GridView1_CellValueChanged;
            gridView1.SelectionChanged += GridView1_SelectionChanged;
            gridView1.CustomDrawCell += GridView1_CustomDrawCell;
            // The grid's automatic moving of row focus is turned off; the focused row is what the
            // picker, delete and double-click handlers act on.
            gridView1.OptionsNavigation.AutoMoveRowFocus = false;

        }
        /// <summary>
        /// 经纬度快速配准表格的粘贴事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before KeyPress, so the flag set here decides whether the filter in
            // TextEdit_KeyPress lets the next character through; any other key clears it again.
            if ((e.Control && e.KeyCode == Keys.V) || ((e.Control && e.KeyCode == Keys.C)))
            {
                isPaste = true;
            }
            else
            {
                isPaste = false;
            }
        }
        /// <summary>
        /// 经纬度快速配准数据限制输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The allowed characters are backspace (8), '.', '-', and the range '0' to ':'.
            // Because ':' comes straight after '9', that range lets in the ten digits plus the DMS
            // separator. Other characters are dropped unless a copy or paste shortcut set isPaste.
            if (!(e.KeyChar == 8 || e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar >= '0' && e.KeyChar <= ':'))
            {
                if (!isPaste)
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// 快速配准表格空单元格绘制提示文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only DisplayText is replaced, so an empty cell keeps its empty value while showing a
            // light gray hint. Column handles 0 and 1 are longitude and latitude, and 2 and 3 are
            // the CAD coordinates.
            if (string.IsNullOrEmpty(e.CellValue.ToString()))
            {
                e.Appearance.ForeColor = Color.LightGray;
                if (e.Column.ColumnHandle == 0 || e.Column.ColumnHandle == 1)
                {
                    e.DisplayText = "输入/地图选点";
                }
                else if (e.Column.ColumnHandle == 2)
                {
                    e.DisplayText = "输入CAD-X坐标";
                }
                else if (e.Column.ColumnHandle == 3)
                {
                    e.DisplayText = "输入CAD-Y坐标";
                }
            }
        }

        /// <summary>
        /// 快速配准表格编辑单元格颜色样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            // The row handle is compared with the focused data source index. These are equal
            // because sorting, filtering and the group panel are all off.
            if (e.RowHandle == gridView1.GetFocusedDataSourceRowIndex())
            {
                // After a click outside any row, isClearSelect stops the highlight from being
                // repainted even though a row may still be focused.
                if (!isClearSelect)
                e.Appearance.BackColor = Color.AliceBlue;
            }
        }
        /// <summary>
        /// 快速配准表格编辑单元格值之后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Runs after any cell edit and after a globe pick. Until both longitude and latitude
            // are filled it does nothing. Once they are, it parses them in the current format,
            // checks their range, and then either creates the row's marker or moves the one it
            // already has.
            DataRow dataRow = gridView1.GetDataRow(e.RowHandle);

            if (string.IsNullOrEmpty(dataRow[0].ToString()) || string.IsNullOrEmpty(dataRow[1].ToString()))
                return;
            int rowIndex = e.RowHandle;//表格行数
            GSOFeature gsoNode;
            //检验数据正确性并存储为经纬度的小数格式
            double longtitude = 0;
            double lontitude = 0;
            // In DMS mode the text is converted by DMStoDecimal without a format message; decimal
            // mode shows one message per field that fails to parse.
            if (isDms)
            {
                DMStoDecimal(dataRow[0].ToString(), out longtitude);
                DMStoDecimal(dataRow[1].ToString(), out lontitude);
            }
            else
            {
                if (!double.TryParse(dataRow[0].ToString(), out longtitude))
                {
                    XtraMessageBox.Show("经度值字符串不符合要求！");
                    return;
                }
                if (!double.TryParse(dataRow[1].ToString(), out lontitude))
                {
                    XtraMessageBox.Show("纬度值字符串不符合要求！");
                    return;
                }
            }
            // Ranges are inclusive, ±180 for longitude and ±90 for latitude. A value outside them
            // returns silently, so no marker is created or moved.
            if (!CheckLatLonRange(longtitude, true) || !CheckLatLonRange(lontitude, false))
            {
                return;
            }
            // The key is the row index plus one, matching both the marker label and the drawn row
            // number. For example, row handle 0 gets key 1 and a marker labelled "1".
            if (!controlPoints.ContainsKey(rowIndex + 1))
            //最初没有添加经纬度配准点时，处理分支：
            //判断字典中是否已添加经纬度配准点，如果没有添加，则自动新添加；如果已添加，则更改原有值
            {
                gsoNode = GetFeatureByPoint(longtitude, lontitude, rowIndex + 1);
                controlPoints.Add(rowIndex + 1, gsoNode);
            }
            else
            {
                // An existing marker is moved by updating the X and Y of its geometry; its label
                // is left as it was.
                controlPoints.TryGetValue(rowIndex + 1, out gsoNode);
                (gsoNode.Geometry as GSOGeoMarker).X = longtitude;
                (gsoNode.Geometry as GSOGeoMarker).Y = lontitude;
            }
        }
        /// <summary>
        /// 快速配准表格选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Deleting a single row is only possible while the grid reports at least one selected
            // row.
            if (gridView1.SelectedRowsCount > 0)
            {
                this.btnDeleteChoose.Enabled = true;
            }
            else
            {
                this.btnDeleteChoose.Enabled = false;
            }
        }
        /// <summary>
        /// 清除快速配准表格选中样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // A press that hits no data row, such as on a header or on empty space, gives a
            // negative row handle. In that case the highlight, selection and focus are all
            // dropped, and isClearSelect is set so that RowStyle stops tinting the row.
            GridHitInfo hi = gridView1.CalcHitInfo(e.Location.X, e.Location.Y);
            if (hi.RowHandle < 0)
            {
                highLightFeature.HighLight = false;
                gridView1.ClearSelection();
                gridView1.FocusedRowHandle = -1;
                gridView1.UnselectRow(gridView1.FocusedRowHandle);
                isClearSelect = true;
            }
            else
            {
                // A press on a real row turns the tint back on for the focused row.
                isClearSelect = false;
            }
        }
        private void GridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            if (e.Info.IsRowIndicator)
            {
                if (e.RowHandle >= 0)
                {
                    // Row handles start at 0, so row numbers are shown starting at 1, the same
                    // numbering as the marker labels and controlPoints keys.
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }
        /// <summary>
        /// 快速配准表格控件双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            // The focused data source index is used to find the row's marker, which is the same
            // lookup PictureEdit_Click and btnDeleteChoose_Click use.
            int rowIndex = gridView1.GetFocusedDataSourceRowIndex();//表格行数
            if (this.controlPoints.ContainsKey(rowIndex + 1))
            {
                GSOFeature gsoNode = new GSOFeature();
                // TryGetValue replaces the feature created on the previous line with the one
                // stored in the dictionary.
                controlPoints.TryGetValue(rowIndex + 1, out gsoNode);
                //当前视角飞行到双击生成的地点
                globe.Globe.FlyToFeature(gsoNode);
                gsoNode.HighLight = true;
                // The previously highlighted feature is turned off before the reference moves on.
                // At first this is the empty feature created with the field, which is not on the
                // globe.
                highLightFeature.HighLight = false;
                highLightFeature = gsoNode;
                globe.Globe.Refresh();
            }
        }
        /// <summary>
        /// 快速配准表格点击选中单元格事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView1_RowClick(object sender, RowClickEventArgs e)
        {
            // Works like the double-click handler, moving the highlight to the row's marker but
            // without flying the view to it.
            int rowIndex = e.RowHandle;//表格行数
            if (this.controlPoints.ContainsKey(rowIndex + 1))
            {
                GSOFeature gsoNode = new GSOFeature();
                controlPoints.TryGetValue(rowIndex + 1, out gsoNode);
                gsoNode.HighLight = true;
                highLightFeature.HighLight = false;
                highLightFeature = gsoNode;
                globe.Globe.Refresh();
            }
        }

        private void GridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Checks the cell's value, not its display text, against the three hint strings that
            // GridView1_CustomDrawCell draws.
            if (e.CellValue.ToString().Equals("输入/地图选点") || e.CellValue.ToString().Equals("输入CAD-X坐标") || e.CellValue.ToString().Equals("输入CAD-Y坐标"))
            {
                e.Appearance.ForeColor = Color.LightGray;
            }
            else
            {
                e.Appearance.ForeColor = Color.FromArgb(0, 68, 68, 68);
            }
        }
        /// <summary>
        /// 地图上拾取坐标的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PictureEdit_Click(object sender, EventArgs e)
        {
            // The target row and its index are captured now, because the map click comes later and
            // focus in the grid may change in between.
            currentRow = gridView1.GetFocusedDataRow();
            currentRowIndex = gridView1.GetFocusedDataSourceRowIndex();
            isGetMouseLocation = true;
            // Switching the globe to SelectObject and attaching both mouse handlers starts the
            // pick. Globe_MouseUp detaches them after a pick, and ClearGlobeEvent detaches them
            // otherwise.
            globe.Globe.Action = EnumAction3D.SelectObject;
            globe.MouseDown += Globe_MouseDown;
            globe.MouseUp += Globe_MouseUp;

            // This icon path is built from the directory of ConfigPath.CurrentPath, while the Load
            // handler reads its icon from ConfigPath.CurrentResourcesDirPath.
            globe.SetActionCursor(GSOGlobeControl.EnumCursorAction.CursorNormalZPlane, 64, 64, Path.Combine(Path.GetDirectoryName(ConfigPath.CurrentPath), "Resources\\鼠标\\focuscross128.ico"));
        }

        private void Globe_MouseUp(object sender, MouseEventArgs e)
        {
            // A release only counts as a pick when it lands on exactly the pixel where the press
            // happened, so dragging to rotate or pan the globe does not pick. For example, a press
            // at (200,150) followed by a release at (203,150) is ignored, and the pick stays
            // active.
            if (isGetMouseLocation && e.Location == location)
            {
                GSOPoint3d point3d = GSOPoint3d.Empty;
                GSOLayer layer = null;

                // The hit test looks for a point on a scene object first. When it returns a zero
                // or empty point, the screen position is projected onto the scene with
                // ScreenToScene instead.
                globe.Globe.HitTest(e.Location.X, e.Location.Y, out layer, out point3d, true, true, 0);
                if (point3d.IsZero() || point3d.IsEmpty())
                {
                    point3d = globe.Globe.ScreenToScene(e.X, e.Y);
                }
                // The flag is cleared before the row is written, so any later release outside a
                // new pick is ignored.
                isGetMouseLocation = false;
                // The picked position is written in the format the grid currently shows, so that
                // it parses the same way as typed values.
                if (isDms)
                {
                    string dms = string.Empty;
                    DecimaltoDMS(point3d.X, out dms);
                    currentRow[0] = dms;
                    DecimaltoDMS(point3d.Y, out dms);
                    currentRow[1] = dms;
                }
                else
                {
                    currentRow[0] = point3d.X;
                    currentRow[1] = point3d.Y;
                }
                // After a successful pick, the mouse action, ribbon state, handlers and cursor are
                // all reset; a size of zero and an empty path reset the custom cursor.
                MouseActionType.ActionType.SetAction(EnumAction3D.ActionNull, "", null);
                GarneVex.Instance.RefreshRibbonChildControlStatus();
                globe.MouseUp -= Globe_MouseUp;
                globe.MouseDown -= Globe_MouseDown;
                globe.SetActionCursor(GSOGlobeControl.EnumCursorAction.CursorNormalZPlane, 0, 0, "");
                // The handler is called directly because filling currentRow from code may not
                // raise the grid's CellValueChanged. The row handle is the data source index
                // captured when the picker was pressed, which matches the grid row because sorting is off.
                DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs args = new CellValueChangedEventArgs(currentRowIndex, null, point3d.Z);
                GridView1_CellValueChanged(null, args);
            }
        }
        private void Globe_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where the press happened so that Globe_MouseUp can tell a click from a drag.
            location = e.Location;
        }
        /// <summary>
        /// 地图上拾取坐标时的鼠标样式变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globe_CursorChanged(object sender, EventArgs e)
        {
            // Keeps the cross cursor showing whenever the globe changes cursor while it is still
            // in SelectObject mode.
            if (globe.Globe.Action == EnumAction3D.SelectObject)
            {
                globe.Cursor = crossCursor;
            }
        }
        /// <summary>
        /// 快速配准删除选中点按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteChoose_Click(object sender, EventArgs e)
        {
            // An empty table returns before any prompt is shown.
            if (ctrlPointsData.Rows.Count <= 0)
                return;
            if (XtraMessageBox.Show("是否删除选中点对", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                //删除当前行数据
                DataRow selectedRow = gridView1.GetFocusedDataRow();
                // Only the focused row is removed, even when several rows are selected.
                int rowIndex = gridView1.GetFocusedDataSourceRowIndex();
                // This is the same dictionary instance, not a copy, so every change below applies
                // to controlPoints directly.
                Dictionary<int, GSOFeature> controlPointsNew = controlPoints;
                if (controlPointsNew.TryGetValue(rowIndex + 1, out GSOFeature gsoFea))
                {
                    //地图上删除该点要素
                    globe.Globe.DestLayerFeatureAdd.RemoveFeatureByID(gsoFea.ID);
                    //删除字典中的对应数据
                    controlPointsNew.Remove(rowIndex + 1);
                }
                //俩点对的值更新
                foreach (KeyValuePair<int, GSOFeature> keyValuePair in controlPointsNew.OrderBy(p => p.Key).ToList())
                {
                    if (keyValuePair.Key > rowIndex + 1)
                    {
                        int keyValue = keyValuePair.Key - 1;
                        GSOFeature value = new GSOFeature();
                        controlPointsNew.TryGetValue(keyValuePair.Key, out value);
                        (value.Geometry as GSOGeoMarker).Text = keyValue.ToString();
                        controlPointsNew.Remove(keyValuePair.Key);
                        controlPointsNew.Add(keyValue, value);
                    }
                }
                globe.Globe.Refresh();
                controlPoints = controlPointsNew;
                // The table row is removed only after the markers are renumbered, because the
                // index used above refers to the row positions from before the delete.
                ctrlPointsData.Rows.Remove(selectedRow);
                gridControl1.DataSource = ctrlPointsData;
            }
        }
        /// <summary>
        /// 快速配准添加点对
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddControlPoints_Click(object sender, EventArgs e)
        {
            // A new row gets empty longitude and latitude, null CAD values and the embedded picker
            // icon. No marker is created until both coordinates are entered.
            ctrlPointsData.Rows.Add(string.Empty, string.Empty, null, null, DalnoLin.BasePlugin.Properties.Resources.应用_提取坐标);
            // The data source is assigned again so the grid shows the changed table.
            gridControl1.DataSource = ctrlPointsData;
        }
        /// <summary>
        /// 快速配准全部清除点对
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (ctrlPointsData.Rows.Count <= 0)
                return;
            if (XtraMessageBox.Show("是否清除所有点对", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ctrlPointsData.Rows.Clear();
                gridControl1.DataSource = ctrlPointsData;
                // Markers are removed from the globe first and the dictionary is emptied
                // afterwards, because ClearFeatures walks the dictionary to find them.
                ClearFeatures();
                controlPoints.Clear();
            }
        }
        /// <summary>
        /// 快速配准导入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportCoord_Click(object sender, EventArgs e)
        {
            // With existing rows, Cancel leaves everything untouched. OK removes the markers from
            // the globe at once, while the rows and the dictionary are cleared only after a file
            // has been read.
            if (ctrlPointsData.Rows.Count > 0)
            {
                if (XtraMessageBox.Show("是否覆盖原有坐标点对", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                else
                {
                    ClearFeatures();
                }
            }

            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "*.coord|*.coord";
            if (open.ShowDialog() == DialogResult.OK)
            {
                //读取xml数据
                pointInfos = global::GarneVex.CommonTools.Xml.XmlHelper.ReadXml<CtrlPointInfos>(open.FileName);
                if (pointInfos == null)
                {
                    MessageBox.Show("坐标文件解析失败！");
                    return;
                }
                //根据导入的数据判断经纬度格式是度分秒还是小数
                isDms = pointInfos.LatLonFormat == "度分秒" || pointInfos.LatLonFormat == "DMS";
                // The change handler is detached while the lookup value is set, so that rows are
                // not converted; they are replaced below with the file's own text, already in that
                // format.
                lookUpLatLonFormatEdit.EditValueChanged -= lookUpLatLonFormatEdit_EditValueChanged;
                lookUpLatLonFormatEdit.EditValue = isDms ? "度分秒" : "小数";
                lookUpLatLonFormatEdit.EditValueChanged += lookUpLatLonFormatEdit_EditValueChanged;
                //导入文件控制点
                ctrlPointsData.Clear();
                controlPoints.Clear();
                // Each entry is a comma-separated line. Four fields are read as lon,lat,x,y, and
                // six fields as lon,lat,z,x,y with a sixth field that is not read. Entries with
                // any other number of fields are skipped. The marker key is the entry's position
                // plus one.
                for (int i = 0; i < pointInfos.CoordInfos.Count; i++)
                {
                    //59:21:53.6745,30:2:7.2578,2969.836229,3340.347791
                    string[] rowValues = pointInfos.CoordInfos[i].Split(',');
                    double z = 0;
                    if (rowValues.Length == 4 || rowValues.Length == 6)
                    {
                        //经纬度添加到数据源
                        if (rowValues.Length == 4)
                        {
                            ctrlPointsData.Rows.Add(rowValues[0], rowValues[1], rowValues[2], rowValues[3], img);
                        }
                        else
                        {
                            ctrlPointsData.Rows.Add(rowValues[0], rowValues[1], rowValues[3], rowValues[4], img);
                            double.TryParse(rowValues[2], out z);
                        }
                        //绘制经纬度点
                        if (isDms)
                        {
                            double longtitude1 = 0;
                            double latitude1 = 0;
                            DMStoDecimal(rowValues[0], out longtitude1);
                            DMStoDecimal(rowValues[1], out latitude1);
                            controlPoints.Add(i + 1, GetFeatureByPoint(longtitude1, latitude1, i + 1));
                        }
                        else if (double.TryParse(rowValues[0], out double longtitude2) && double.TryParse(rowValues[1], out double latitude2))
                        {
                            controlPoints.Add(i + 1, GetFeatureByPoint(longtitude2, latitude2, i + 1));
                        }
                    }
                }
                // The grid is bound again only after every entry has been loaded.
                gridControl1.DataSource = ctrlPointsData;
            }
        }
        /// <summary>
        /// 绘制控制点对要素
        /// </summary>
        /// <param name="longtitude"></param>
        /// <param name="latitude"></param>
        public GSOFeature GetFeatureByPoint(double longtitude, double latitude, int id)
        {
            // Builds a marker at height 0 that is clamped to the ground and labelled with the
            // given id, then adds it to the globe's DestLayerFeatureAdd layer. The caller stores
            // the returned feature in controlPoints under the same id.
            GSOFeature gsoFea = new GSOFeature();
            GSOGeoMarker geoMarker = new GSOGeoMarker(longtitude, latitude, 0, id.ToString());
            geoMarker.AltitudeMode = EnumAltitudeMode.ClampToGround;
            gsoFea.Geometry = geoMarker;
            globe.Globe.DestLayerFeatureAdd.AddFeature(gsoFea);
            return gsoFea;
        }
        /// <summary>
        /// 快速配准经纬度格式变更触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lookUpLatLonFormatEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Converts every row in place to the chosen format and sets isDms to match. A value
            // that cannot be converted stops the loop at that row and shows a message.
            if (lookUpLatLonFormatEdit.EditValue.ToString().Equals("度分秒"))
            {
                isDms = true;
                string dms = string.Empty;
                foreach (DataRow row in ctrlPointsData.Rows)
                {
                    // An empty longitude is set to 0 before conversion, so incomplete rows come
                    // out as "0:0:0.0000000000".
                    if (row[0].ToString().Equals(""))
                    {
                        row[0] = 0;
                    }
                    if (!double.TryParse(row[0]?.ToString(), out double lonValue) || !DecimaltoDMS(lonValue, out dms))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("经纬度字符串不符合要求！");
                        return;
                    }
                    row[0] = dms;
                    if (row[1].ToString().Equals(""))
                    {
                        row[1] = 0;
                    }
                    if (!double.TryParse(row[1]?.ToString(), out double latValue) || !DecimaltoDMS(latValue, out dms))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("经纬度字符串不符合要求！");
                        return;
                    }
                    row[1] = dms;
                }
            }
            else
            {
                isDms = false;
                double result = 0;
                foreach (DataRow row in ctrlPointsData.Rows)
                {

                    // DMStoDecimal accepts both colon-separated text and plain numbers. For
                    // example, "30:2:7.2578" becomes 30 + 2/60 + 7.2578/3600 ≈ 30.0353494, and an
                    // empty cell becomes 0.
                    if (!DMStoDecimal(row[0]?.ToString(), out result))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("经纬度字符串不符合要求！");
                        return;
                    }
                    row[0] = result;
                    if (!DMStoDecimal(row[1]?.ToString(), out result))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("经纬度字符串不符合要求！");
                        return;
                    }
                    row[1] = result;

                }
            }
            // The data source is assigned again so the grid shows the converted values.
            gridControl1.DataSource = ctrlPointsData;
        }
        /// <summary>
        /// 度分秒转换样式（验证）
        /// </summary>
        /// <param name="dms"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool DMStoDecimal(string dms, out double result)
        {
            // Returns true with the value in decimal degrees, or false on text it cannot read. For
            // example, "59:21:53.6745" gives 59 + 21/60 + 53.6745/3600 ≈ 59.3649096.
            result = 0;
            try
            {
                string[] dmsArray = dms.Split(':');
                // A value without ':' is read as plain decimal degrees after any E or N letters
                // are stripped. A null input throws, which gives false. Empty text gives 0 and true;
                // other text that does not parse, or that has two parts, gives false.
                if (dmsArray.Length == 1)
                {
                    string dmsReplace = dms.Replace("E", "").Replace("N", "");
                    if (!double.TryParse(dmsReplace, out result) && dms.Length > 0)
                        return false;
                }
                else if (dmsArray.Length == 3)
                {
                    // E and N letters are stripped only from the seconds part; the degree and
                    // minute parts must parse as they stand.
                    string replace = dmsArray[2].Replace("E", "").Replace("N", "");
                    if (double.TryParse(dmsArray[0], out double dd) && double.TryParse(dmsArray[1], out double mm) && double.TryParse(replace, out double ss))
                    {
                        result = ss / 3600 + mm / 60 + dd;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 小数转度分秒格式
        /// </summary>
        /// <param name="lonlatitude"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool DecimaltoDMS(double lonlatitude, out string result)
        {
            result = string.Empty;
            try
            {
                // Degrees and minutes are taken with Floor, so a negative value keeps a positive
                // minute and second part under a floored degree. For example, -30.5 gives
                // "-31:30:0.0000000000", which DMStoDecimal reads back as -31 + 30/60 = -30.5.
                int deg = (int)Math.Floor(lonlatitude);
                // For example, 59.3649096 gives a degree of 59 and a minute of floor(0.3649096 ×
                // 60) = 21, which leaves about 53.67 seconds, written with ten decimals.
                int min = (int)Math.Floor((lonlatitude - deg) * 60);
                double sec = ((lonlatitude - deg) * 60 - min) * 60;
                result = deg + ":" + min + ":" + sec.ToString("f10");
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 快速配准导出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportCoord_Click(object sender, EventArgs e)
        {
            // An empty table exports nothing, and no file dialog is shown.
            if (ctrlPointsData.Rows.Count <= 0)
                return;
            pointInfos = new CtrlPointInfos();
            pointInfos.CoordInfos = new List<string>();
            // The lookup's display value is stored as the format label, which the import maps back
            // to the matching mode.
            pointInfos.LatLonFormat = lookUpLatLonFormatEdit.EditValue.ToString();
            foreach (DataRow row in ctrlPointsData.Rows)
            {
                // Each row is written in its current display text as lon,lat,x,y, which is the
                // four-field form the import reads.
                string value = row[0].ToString() + "," + row[1].ToString() + "," + row[2].ToString() + "," + row[3].ToString();
                pointInfos.CoordInfos.Add(value);
            }
            //导出数据形成xml文件
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "*.coord|*.coord";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The XML is written with XmlSerializer, and the using block closes the writer
                    // before the completion message appears. An exception during writing skips
                    // that message.
                    using (StreamWriter Sw = new StreamWriter(sfd.FileName))
                    {
                        XmlSerializer xz = new XmlSerializer(typeof(CtrlPointInfos));
                        xz.Serialize(Sw, pointInfos);
                    }
                    XtraMessageBox.Show("导出完成");
                }
                catch (System.Exception)
                {
                }
            }
        }
        #region 配准计算
        /// <summary>
        /// 计算投影坐标系与地理坐标系之间的四参数 
        /// </summary>
        private void CalculateFourParam()
        {
            // Needs selectedWKT to be set by CalcMerdianLon first, which toCoordinateInfo takes
            // care of. Each row's longitude and latitude are projected into that system, giving
            // one array of projected points and one array of the matching CAD points. Both fitting
            // directions are then stored in transParam.
            int controlPointCount = ctrlPointsData.Rows.Count;
            if (!CheckControlPoints())
                return;
            GSOPoint2d[] srcProj = new GSOPoint2d[controlPointCount];
            GSOPoint2d[] destGeogr = new GSOPoint2d[controlPointCount];

            for (int i = 0; i < controlPointCount; i++)
            {
                double longtitude = 0;
                double latitude = 0;
                // The format is read here from the lookup's value, not from isDms; the two agree
                // once the change handler or the import has set them.
                if ((lookUpLatLonFormatEdit.EditValue).Equals("度分秒"))
                {
                    DMStoDecimal(ctrlPointsData.Rows[i][0].ToString(), out longtitude);
                    DMStoDecimal(ctrlPointsData.Rows[i][1].ToString(), out latitude);
                }
                else
                {
                    longtitude = Convert.ToDouble(ctrlPointsData.Rows[i][0]);
                    latitude = Convert.ToDouble(ctrlPointsData.Rows[i][1]);
                }
                // A CAD value that fails to parse stops the calculation with a message naming its
                // one-based row.
                if (!double.TryParse(ctrlPointsData.Rows[i][2]?.ToString(), out double xValue))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("第" + (i + 1) + "行数据CAD-X值[" + ctrlPointsData.Rows[i][2]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }
                if (!double.TryParse(ctrlPointsData.Rows[i][3]?.ToString(), out double yValue))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("第" + (i + 1) + "行数据CAD-Y值[" + ctrlPointsData.Rows[i][3]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }
                GSOPoint3d point3d = new GSOPoint3d();
                // The array named srcProj receives the projected position of the longitude and
                // latitude, and destGeogr receives the CAD X and Y.
                GSOGeoTransform.GeodeticToProjected(new GSOPoint3d(longtitude, latitude, 0), selectedWKT?.WKT, out point3d);
                srcProj[i] = new GSOPoint2d(point3d.X, point3d.Y);
                destGeogr[i] = new GSOPoint2d(xValue, yValue);
            }
            //四参数数值,换算方向CAD-X CAD-Y到经纬度
            double a1 = 0;
            double b1 = 0;
            double c1 = 0;
            double d1 = 0;
            // The four parameters are fitted twice, with the arrays swapped, so there is one set
            // for each direction.
            GSOGeoTransform.Calculate4Parameters(destGeogr, srcProj, out a1, out b1, out c1, out d1);
            //四参数数值,换算方向经纬度到CAD-X CAD-Y 
            double a2 = 0;
            double b2 = 0;
            double c2 = 0;
            double d2 = 0;
            GSOGeoTransform.Calculate4Parameters(srcProj, destGeogr, out a2, out b2, out c2, out d2);
            //此四参数为经纬度->高斯投影
            transParam.Param = string.Format("{0},{1},{2},{3}", c1, d1, a1, b1);
            transParam.InversParam = string.Format("{0},{1},{2},{3}", c2, d2, a2, b2);
            transParam.Type = EllipsoidTransParamType.FourParam;
            transParam.Enabled = 1;
        }
        /// <summary>
        /// 根据填写的经度均值选择WKT（中央子午线）
        /// </summary>
        private void CalcMerdianLon()
        {
            // Longitudes are summed in decimal degrees, with DMS text converted first. In decimal
            // mode double.Parse depends on CheckControlPoints having passed beforehand, as
            // toCoordinateInfo ensures.
            double sumLon = 0;
            foreach (DataRow row in ctrlPointsData.Rows)
            {
                if (isDms)
                {
                    double longtitude = 0;
                    DMStoDecimal(row[0].ToString(), out longtitude);
                    sumLon += longtitude;
                }
                else
                {
                    sumLon += double.Parse(row[0].ToString());
                }
            }
            // The mean is rounded to the nearest multiple of 3, the central meridian of its zone.
            // Example: a mean of 119.9 gives 120.
            int averageLon = (int)Math.Round(sumLon / ctrlPointsData.Rows.Count / 3) * 3;
            // The first SRID entry is taken whose datum name contains "2000", whose PROJCS name
            // contains "3-degree Gauss-Kruger" and whose Meridian text equals the rounded value,
            // such as "117" for a mean of 118.4. When no entry matches, selectedWKT is null.
            List<WKTstring> list = SRIDReader.GetSRIDs().ToList();
            selectedWKT = list.Where(a => a.DATUM.Contains("2000") && a.Meridian == averageLon.ToString() && a.PROJCS.Contains("3-degree Gauss-Kruger")).FirstOrDefault();
        }
        /// <summary>
        /// 获取配准坐标系转换参数
        /// </summary>
        /// <returns></returns>
        public CoordinateInfo toCoordinateInfo()
        {
            // The steps must run in this order: check the rows, pick the projection from their
            // mean longitude, then fit the parameters against it. A null return means either the
            // check failed or no matching projection was found.
            if (!CheckControlPoints())
                return null;
            CalcMerdianLon();
            if (selectedWKT == null)
                return null;
            CalculateFourParam();
            Project project = new Project();
            // The projection is stored as the PROJ.4 string of the chosen WKT, next to the
            // parameters just computed.
            project.Proj4 = new Proj4Entity(selectedWKT.ToProj4String());
            CoordinateInfo coordinateInfo = new CoordinateInfo();
            coordinateInfo.Project = project;
            coordinateInfo.EllipsoidTransParam = transParam;
            return coordinateInfo;
        }
        /// <summary>	
        /// 检查快速配准经纬度表格是否符合规范	
        /// </summary>	
        public bool CheckControlPoints()
        {
            // Needs at least two rows. Only the first four cells of each row are checked:
            // longitude and latitude for parsing and range, and the CAD values for parsing only.
            bool pass = true;
            if (ctrlPointsData.Rows.Count < 2)
            {
                XtraMessageBox.Show("请先输入至少两组控制点对！", "提示");
                return false;
            }
            else
            {
                bool foundBadRow = false;
                foreach (DataRow row in ctrlPointsData.Rows)
                {
                    // foundBadRow stops checking after the first bad row, so at most one message is
                    // shown.
                    if (!foundBadRow)
                    {
                        // An empty cell, or a value out of range, shows a message. A value that
                        // fails to parse fails the check without a message of its own.
                        for (int i = 0; i < 4; i++)
                        {
                            if (string.IsNullOrEmpty(row[i].ToString()))
                            {
                                foundBadRow = true;
                                pass = false;
                                XtraMessageBox.Show("控制点不能为空值", "提示");
                                break;
                            }
                            double result = 0;
                            if (isDms && i < 2)
                            {
                                // In DMS mode the text is first converted to decimal degrees, and
                                // that number is then parsed again as text before its range is
                                // checked.
                                if (!DMStoDecimal(row[i].ToString(), out double decimalValue))
                                {
                                    pass = false;
                                    foundBadRow = true;
                                    break;
                                }
                                if (!CheckPointFormat(decimalValue.ToString(), out result))
                                {
                                    pass = false;
                                    foundBadRow = true;
                                    break;
                                }
                                else
                                {

                                    // && binds tighter than ||, so this reads as a longitude test
                                    // for column 0 or a latitude test for column 1.
                                    if (i == 0 && !CheckLatLonRange(result, true) || i == 1 && !CheckLatLonRange(result, false))
                                    {
                                        foundBadRow = true;
                                        pass = false;
                                        XtraMessageBox.Show("经纬度值超出范围");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (!CheckPointFormat(row[i].ToString(), out result))
                                {
                                    pass = false;
                                    foundBadRow = true;
                                    break;
                                }
                                else
                                {
                                    if (i == 0 && !CheckLatLonRange(result, true))
                                    {
                                        foundBadRow = true;
                                        pass = false;
                                        XtraMessageBox.Show("经度值超出范围");
                                        break;
                                    }
                                    if (i == 1 && !CheckLatLonRange(result, false))
                                    {
                                        foundBadRow = true;
                                        pass = false;
                                        XtraMessageBox.Show("纬度值超出范围");
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                return pass;
            }
        }
        /// <summary>
        /// 检验文字转换为double值的正确性
        /// </summary>
        /// <param name="location">需要校验的数据</param>
        /// <param name="result">转换之后的结果</param>
        /// <returns></returns>
        private bool CheckPointFormat(string location, out double result)
        {
            // Parses with double.TryParse under the current culture's number rules.
            return double.TryParse(location, out result);
        }
        /// <summary>
        /// 检验经纬度是否在正常范围内
        /// </summary>
        /// <param name="check"></param>
        private bool CheckLatLonRange(double check, bool isLon)
        {
            // Both ranges include their ends: for example, 180 passes as a longitude and 180.0001
            // fails.
            if (isLon)
            {
                if (check > 180 || check < -180)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (check > 90 || check < -90)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

        }
        #endregion
        /// <summary>
        /// 清除地图相关事件
        /// </summary>
        public void ClearGlobeEvent()
        {
            // Resets the cursor, the mouse action and the ribbon state, then detaches the globe
            // handlers. Removing a handler that was never attached does nothing, so this can be
            // called whether or not a pick is in progress.
            globe.Cursor = Cursors.Default;
            MouseActionType.ActionType.SetAction(EnumAction3D.ActionNull, "", null);
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            globe.MouseUp -= Globe_MouseUp;
            globe.MouseDown -= Globe_MouseDown;
            globe.CursorChanged -= Globe_CursorChanged;
        }
    }
}
