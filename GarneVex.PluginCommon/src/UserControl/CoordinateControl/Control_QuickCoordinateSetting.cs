/*
 * Builds a table of control point pairs, each pairing a WGS84 longitude and latitude with a CAD X
 * and Y, and turns them into coordinate settings. Rows are entered by typing, by picking a spot on
 * the globe, or by importing a .coord XML file, and they can be exported back in the same form.
 * Each row with a valid longitude and latitude gets a marker on a temporary layer, stored in
 * controlPoints under the key row index plus one. The format lookup sets isDms, which decides how
 * longitude and latitude text is parsed, and it rewrites existing cells in the new format.
 * ToCoordinateInfo first picks a 3-degree Gauss-Kruger reference from the mean longitude, then
 * fits four-parameter transforms between CAD and projected coordinates in both directions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;
using GarneVex.CommonTools.Xml;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GarneVex.PluginCommon.Properties;
using DevExpress.XtraEditors.Controls;
using SelectionChangedEventHandler = DevExpress.Data.SelectionChangedEventHandler;
using Path = System.IO.Path;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    /// <summary>
    /// 快速配准
    /// </summary>
    public partial class Control_QuickCoordinateSetting : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Chosen by CalcMerdianLon and read by CalculateFourParam and ToCoordinateInfo. It stays
        /// null when no spatial reference entry matches.
        /// </summary>
        private  GarneVex.DataProcessingBuilder.CoordinateSystem.WKTstring selectedWKT = null;
        /// <summary>
        /// Backs the grid. Columns 0 to 3 hold longitude, latitude, CAD X and CAD Y, and column 4
        /// holds the picker icon. The first four are added without a type, so DataTable stores them
        /// as strings, including doubles written into them.
        /// </summary>
        private DataTable ctrlPointsData = new DataTable();

        /// <summary>
        /// The two lookup options. The first selects degree:minute:second text and the second
        /// selects decimal degrees. Import, export and CalculateFourParam compare against these
        /// exact strings.
        /// </summary>
        List<string> formats = new List<string>() { "度分秒", "小数" };

        /// <summary>
        /// Row captured when the picker icon is clicked. GetLoc writes the picked coordinates into
        /// it after the globe reports a hit.
        /// </summary>
        DataRow currentRow;

        /// <summary>
        /// Set when a map pick starts and cleared when a hit with a feature arrives.
        /// </summary>
        bool isGetMouseLocation = false;

        /// <summary>
        /// Data-source index of the row being picked. GetLoc passes it as the row handle of its
        /// synthetic CellValueChanged call.
        /// </summary>
        int currentRowIndex = -1;

        /// <summary>
        /// Picker icon for imported rows, loaded in the Load handler. It stays null when the icon
        /// file is missing, while rows added by button use the embedded resource instead.
        /// </summary>
        private Image img;

        /// <summary>
        /// Holds the most recently imported or exported coordinate file content.
        /// </summary>
        CtrlPointInfos pointInfos = new CtrlPointInfos();

        /// <summary>
        /// Starts as an empty Feature so the first click can clear its highlight without a null
        /// check. It is then replaced by the marker most recently highlighted from the grid.
        /// </summary>
        private DalnoLin.Data.Feature highLightFeature = new DalnoLin.Data.Feature();
        /// <summary>
        /// 控制点对
        /// </summary>
        private Dictionary<int, DalnoLin.Data.Feature> controlPoints = new Dictionary<int, DalnoLin.Data.Feature>();
        /// <summary>
        /// 临时图层
        /// </summary>
        private FeatureLayer tempLayer;
        /// <summary>
        /// 配准参数
        /// </summary>
        EllipsoidTransParam transParam = new EllipsoidTransParam();

        /// <summary>
        /// True when longitude and latitude cells hold degree:minute:second text. Import and the
        /// format lookup set it, and parsing in the cell, pick, check and meridian code reads it.
        /// </summary>
        private bool isDms = false;

        /// <summary>
        /// Set by KeyDown for Ctrl+V or Ctrl+C so the following KeyPress is not filtered.
        /// </summary>
        private bool isPaste = false;

        /// <summary>
        /// Set after a mouse-down outside any row, which stops RowStyle from tinting the focused
        /// row.
        /// </summary>
        private bool isClearSelect = false;

        Cursor crossCursor;
        /// <summary>
        /// 全球对象
        /// </summary>
        private TxSceneControl globe => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Control_QuickCoordinateSetting(CoordinateInfo coordInfo = null)
        {
            // The constructor adds a fresh temporary layer to the scene on every call, and all
            // markers made by GetFeatureByPoint go into its root.
            InitializeComponent();

            this.LookAndFeel.UseDefaultLookAndFeel = true;

            tempLayer = new FeatureLayer();
            globe.Scene.Layers.Add(tempLayer);
        }

        /// <summary>
        /// 清除控制点要素
        /// </summary>
        public void ClearFeatures()
        {
            // Removes each marker from its parent but leaves the dictionary alone. Callers clear
            // controlPoints afterwards, and this must run first, because once the dictionary is
            // cleared the markers can no longer be reached.
            foreach (var item in controlPoints)
            {
                item.Value.Parent.Remove(item.Value);
            }
        }

        private void Control_QuickCoordinateSetting_Load(object sender, EventArgs e)
        {
            // Grid columns and the data table are set up before anything else touches the rows.
            InitGridControl();

            string locationIconPath = Path.Combine(ConfigPath.CurrentResourcesDirPath, "Icon\\focuscross128.ico");

            if (File.Exists(locationIconPath))
            {
                img = new Bitmap(locationIconPath);
            }

            // EditValue is set before the handler is attached, so choosing the initial decimal
            // option does not run the row conversion.
            lookUpLatLonFormatEdit.Properties.DataSource = formats;
            lookUpLatLonFormatEdit.EditValue = "小数";
            lookUpLatLonFormatEdit.EditValueChanged += LookUpLatLonFormatEdit_EditValueChanged;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitGridControl()
        {
            // FieldName values must match the data table column names added below for binding. The
            // order of adding sets the column handles, 0 to 4, that CustomDrawCell tests.
            this.gridView1.Columns.Add(new GridColumn() { Caption = "经度(WGS84)", FieldName = "Longtitude", Visible = true, VisibleIndex = 2,Width =60 });
            this.gridView1.Columns.Add(new GridColumn() { Caption = "纬度(WGS84)", FieldName = "Latitude", Visible = true, VisibleIndex = 2, Width = 60 });
            this.gridView1.Columns.Add(new GridColumn() { Caption = "CAD-X(高斯-Y 东)", FieldName = "CADX", Visible = true, VisibleIndex = 3, Width = 60 });
            this.gridView1.Columns.Add(new GridColumn() { Caption = "CAD-Y(高斯-X 北)", FieldName = "CADY", Visible = true, VisibleIndex = 3, Width = 60 });
            this.gridView1.Columns.Add(new GridColumn() { Caption = "操作", FieldName = "GetPoint", Visible = true, VisibleIndex = 7, Width = 20 });

            // Filtering is turned off on every column. The view's designer settings also turn off
            // sorting, so the rows stay in data-table order.
            foreach (GridColumn column in this.gridView1.Columns)
            {
                column.OptionsFilter.AllowAutoFilter = false;
                column.OptionsFilter.AllowFilter = false;
                column.OptionsFilter.ImmediateUpdateAutoFilter = false;
            }

            // Clicking the image cell in the last column starts a map pick for that row.
            DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pic = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            pic.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            pic.Click += PictureEdit_Click;
            pic.NullText = "  ";
            this.gridView1.Columns["GetPoint"].ColumnEdit = pic;

            // One text editor is shared by all four coordinate columns, so its key filtering
            // applies to each of them.
            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            textEdit.KeyPress += TextEdit_KeyPress;
            textEdit.KeyDown += TextEdit_KeyDown;
            this.gridView1.Columns["Longtitude"].ColumnEdit = textEdit;
            this.gridView1.Columns["Latitude"].ColumnEdit = textEdit;
            this.gridView1.Columns["CADX"].ColumnEdit = textEdit;
            this.gridView1.Columns["CADY"].ColumnEdit = textEdit;

            ctrlPointsData.Columns.Add("Longtitude");
            ctrlPointsData.Columns.Add("Latitude");
            ctrlPointsData.Columns.Add("CADX");
            ctrlPointsData.Columns.Add("CADY");
            ctrlPointsData.Columns.Add("GetPoint", typeof(System.Drawing.Image));

            // Leaves room in the indicator column for the 1-based row numbers drawn in
            // CustomDrawRowIndicator.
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
            // Keeps focus from moving between rows on its own, since several handlers use the
            // focused row as the target.
            gridView1.OptionsNavigation.AutoMoveRowFocus = false;
        }

        /// <summary>
        /// KeyDown fires before KeyPress, so the flag is already set when the control character of
        /// Ctrl+V reaches the filter. Any other key clears it again.
        /// </summary>
        private void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.V || e.KeyCode == Keys.C))
            {
                isPaste = true;
            }

            else
            {
                isPaste = false;
            }
        }

        private void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows backspace (8), '.', '-' and the range '0' through ':', which covers the ten
            // digits plus the colon used in D:M:S text. Any other character is rejected unless the
            // paste flag is set.
            if (!((e.KeyChar == 8) || (e.KeyChar == '.') || (e.KeyChar == '-') || (e.KeyChar >= '0' && e.KeyChar <= ':')))
            {
                if (!isPaste)
                {
                    e.Handled = true;
                }
            }
        }

        private void GridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Empty cells get gray placeholder text. Handles 0 and 1 are longitude and latitude, 2
            // is CAD X and 3 is CAD Y, and the picker column (handle 4) gets no placeholder.
            if (String.IsNullOrEmpty(e.CellValue.ToString()))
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

        private void GridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Compares the drawn row's handle with the focused data-source index. This matches
            // because sorting and filtering are off.
            if (e.RowHandle == gridView1.GetFocusedDataSourceRowIndex())
            {
                if (!isClearSelect)
                {
                    e.Appearance.BackColor = Color.AliceBlue;
                }
            }
        }

        private void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Runs for edits in any column, and also from GetLoc with a synthetic argument, but
            // only longitude and latitude are read. It returns until both are filled, so a row has
            // no marker while either is empty.
            DataRow currentPointData = gridView1.GetDataRow(e.RowHandle);

            if (String.IsNullOrEmpty(currentPointData[0].ToString()) || String.IsNullOrEmpty(currentPointData[1].ToString()))
                return;

            double x = 0;
            int rowIndex = e.RowHandle;

            Feature oriFeature;
            double longitude = 0;
            double latitude = 0;

            // In DMS mode the text is converted to decimal degrees, for example "116:30:36" gives
            // 116.51. In decimal mode a parse failure shows a message and leaves the marker as it
            // was.
            if (isDms)
            {
                DMStoDecimal(currentPointData[0].ToString(), out longitude);

                DMStoDecimal(currentPointData[1].ToString(), out latitude);
            }

            else
            {
                if (!double.TryParse(currentPointData[0].ToString(), out longitude))
                {
                    XtraMessageBox.Show("经度值字符串不符合要求！", "提示");
                    return;
                }

                if (!double.TryParse(currentPointData[1].ToString(), out latitude))
                {
                    XtraMessageBox.Show("纬度值字符串不符合要求！", "提示");
                    return;
                }
            }

            // Values outside plus or minus 180 for longitude or plus or minus 90 for latitude fall
            // into the empty branch, so no marker is created or moved.
            if (!CheckLatLonRange(longitude, true) || !CheckLatLonRange(latitude, false))
            {

            }

            else
            {
                // The key is the row index plus one, matching the 1-based row numbers. An existing
                // marker is moved to the new position with its height kept, and otherwise a new
                // marker is created and stored under that key.
                if (controlPoints.ContainsKey(rowIndex + 1))
                {
                    controlPoints.TryGetValue(rowIndex + 1, out oriFeature);

                    GeoPoint oriPoint = (oriFeature.Geometry as PointGeometry).Position.GetValue();

                    oriPoint.Longitude = longitude;
                    oriPoint.Latitude = latitude;
                    (oriFeature.Geometry as PointGeometry).Position = new GeoPoint(longitude, latitude, oriPoint.Height);
                }

                else
                {
                    oriFeature = GetFeatureByPoint(longitude, latitude, rowIndex + 1);

                    controlPoints.Add(rowIndex + 1, oriFeature);
                }
            }
        }

        private void GridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // The delete button is enabled only while a row is selected, although the delete
            // itself acts on the focused row.
            if (gridView1.SelectedRowsCount > 0)
            {
                this.btnDeleteChoose.Enabled = true;
            }

            else
            {
                this.btnDeleteChoose.Enabled = false;
            }
        }

        private void GridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // A press that hits no data row (a negative handle, such as a column header or an
            // empty area) clears the marker highlight, the selection and the focus. The flag stops
            // RowStyle from tinting the row again.
            GridHitInfo info = gridView1.CalcHitInfo(e.Location.X, e.Location.Y);
            if (info.RowHandle < 0)
            {
                highLightFeature.Highlight = false;
                gridView1.ClearSelection();
                gridView1.FocusedRowHandle = -1;
                gridView1.UnselectRow(gridView1.FocusedRowHandle);
                isClearSelect = true;

            }

            else
            {
                isClearSelect = false;
            }
        }

        /// <summary>
        /// 绘制行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

            // Draws 1-based numbers, so each number matches the key and the name of the row's
            // marker.
            if (e.Info.IsRowIndicator)
            {
                if (e.RowHandle >= 0)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }

        private void GridView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row with a marker flies the globe to that marker and moves the
            // highlight to it. Rows without a marker do nothing.
            DataRow dataRow = gridView1.GetFocusedDataRow();
            //通过点击行的句柄获取行对象  
            int rowIndex = gridView1.GetFocusedDataSourceRowIndex();

            if (controlPoints.ContainsKey(rowIndex + 1))
            {
                Feature currentPoint = new Feature();

                controlPoints.TryGetValue(rowIndex + 1, out currentPoint);
                globe.GlobeManipulator.FlyTo(currentPoint);
                currentPoint.Highlight = true;
                highLightFeature.Highlight = false;
                highLightFeature = currentPoint;
            }
        }

        private void GridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            int rowIndex = e.RowHandle;

            // Same highlight handoff as the double-click, without moving the camera. The old
            // marker is un-highlighted and the clicked marker becomes the tracked one.
            if (controlPoints.ContainsKey(rowIndex + 1))
            {
                Feature currentPoint = new Feature();

                controlPoints.TryGetValue(rowIndex + 1, out currentPoint);
                currentPoint.Highlight = true;
                highLightFeature.Highlight = false;
                highLightFeature = currentPoint;
            }
        }

        private void GridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.CellValue.ToString().Equals("输入/地图选点") || e.CellValue.ToString().Equals("输入CAD-X坐标") || e.CellValue.ToString().Equals("输入CAD-Y坐标"))
            {
                e.Appearance.ForeColor = Color.LightGray;
            }

            else
            {
                e.Appearance.ForeColor = Color.FromArgb(0, 68, 68, 68);
            }


        }

        private void PictureEdit_Click(object sender, EventArgs e)
        {
            // The row and its index are captured now, because the pick completes later in GetLoc,
            // after the grid's focus may have changed.
            currentRow = gridView1.GetFocusedDataRow();
            //通过点击行的句柄获取行对象  
            currentRowIndex = gridView1.GetFocusedDataSourceRowIndex();
            isGetMouseLocation = true;
            // Switches the globe to a hit-location mouse action that reports each hit to GetLoc.
            globe.SetAction(GarneVex.Core.Scene.MouseAction.EnumMouseAction.GetNormalHitLoc, GetLoc, "", null, false);
        }

        private void GetLoc(MouseActionEventArgs e)
        {
            // A hit without a feature is ignored, and the row keeps its previous values.
            if (e.Feature == null)
            {
                return;
            }

            Point3d point = e.point3D;
            isGetMouseLocation = false;

            // The hit's X goes to the longitude column and its Y to the latitude column. In DMS
            // mode both are written as D:M:S text, and otherwise as numbers, which the string
            // columns store as their text form.
            if (isDms)
            {
                string result = string.Empty;
                DecimaltoDMS(point.X, out result);
                currentRow[0] = result;

                DecimaltoDMS(point.Y, out result);
                currentRow[1] = result;
            }

            else
            {
                currentRow[0] = point.X;
                currentRow[1] = point.Y;
            }

            // The rest is deferred with BeginInvoke so it runs after the mouse-action callback
            // returns. The synthetic event uses the data-source index captured when the picker
            // was pressed as its row handle.
            this.BeginInvoke(new Action(() =>
            {
                VelviVio.Instance.RefreshRibbonChildControlStatus();

            globe.SetDefaultCur();

            CellValueChangedEventArgs cellValueChanged = new CellValueChangedEventArgs(currentRowIndex, null, point.Z);
            GridView1_CellValueChanged(null, cellValueChanged);
            }));

        }

        private void btnDeleteChoose_Click(object sender, EventArgs e)
        {

            // Nothing to delete on an empty table. After confirmation, the focused row is the one
            // removed.
            if (ctrlPointsData.Rows.Count <= 0)
                return;

            if (XtraMessageBox.Show("是否删除选中点对", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DataRow currentPointData = gridView1.GetFocusedDataRow();
                //通过点击行的句柄获取行对象  
                int rowIndex = gridView1.GetFocusedDataSourceRowIndex();

                // This refers to the same dictionary as controlPoints, so every removal and re-add
                // below changes controlPoints directly.
                Dictionary<int, DalnoLin.Data.Feature> reOderFeatures = controlPoints;

                DalnoLin.Data.Feature oriFeature = new Feature();
                // The deleted row's marker, if it has one, is taken off the globe and out of the
                // dictionary.
                if (reOderFeatures.TryGetValue(rowIndex + 1, out oriFeature))
                {
                    oriFeature.Parent?.Remove(oriFeature);

                    reOderFeatures.Remove(rowIndex + 1);
                }

                // Keys above the deleted one shift down by one, in ascending order over a
                // snapshot, so each target key is already free. Example: keys 1 to 4, deleting key
                // 2: 3 becomes 2, then 4 becomes 3. Each moved marker is renamed and gets a new
                // 10-point label symbol.
                foreach (KeyValuePair<int, Feature> point in controlPoints.OrderBy(p => p.Key).ToList())
                {
                    if (point.Key > rowIndex + 1)
                    {
                        int id = point.Key - 1;
                        var currentFeature = new Feature();

                        reOderFeatures.TryGetValue(point.Key, out currentFeature);
                        currentFeature.Name = id.ToString();
                        LabelSymbol labelSymbol = new LabelSymbol() { FontName = "黑体", FontSize = 10f };
                        currentFeature.Style.LabelSymbol = labelSymbol;
                        reOderFeatures.Remove(point.Key);
                        reOderFeatures.Add(id, currentFeature);
                    }
                }
                controlPoints = reOderFeatures;

                // The row goes last, so the remaining rows' indexes line up with the shifted keys.
                ctrlPointsData.Rows.Remove(currentPointData);
                gridControl1.DataSource = ctrlPointsData;
            }
        }

        private void btnAddControlPoints_Click(object sender, EventArgs e)
        {
            int controlPointCount = ctrlPointsData.Rows.Count + 1;

            // New rows start with empty longitude and latitude, no CAD values and the embedded
            // picker icon. No marker exists until longitude and latitude are filled.
            ctrlPointsData.Rows.Add(new object[] { "", "", null, null, Resources.应用_提取坐标 });

            gridControl1.DataSource = ctrlPointsData;
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (ctrlPointsData.Rows.Count <= 0)
                return;

            if (XtraMessageBox.Show("是否清除所有点对", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Clears rows, markers and keys together, so no marker is left behind without a
                // row.
                ctrlPointsData.Rows.Clear();
                gridControl1.DataSource = ctrlPointsData;
                ClearFeatures();
                controlPoints.Clear();
            }
        }

        private void btnImportCoord_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when rows already exist, since the import replaces them
            // all.
            if (ctrlPointsData.Rows.Count > 0)
            {
                if (XtraMessageBox.Show("是否覆盖原有坐标点对", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "*.coord|*.coord";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                // The file is read as XML into CtrlPointInfos. A null result stops the import
                // before any existing rows are touched.
                pointInfos = XmlHelper.ReadXml<CtrlPointInfos>(openFileDialog.FileName);
                if (pointInfos == null)
                {
                    MessageBox.Show("坐标文件解析失败！", "提示");
                    return;
                }

                // Either the DMS option text or the literal "DMS" selects D:M:S mode. The handler
                // is detached while the lookup is set, so the imported text is not converted a
                // second time.
                isDms = pointInfos.LatLonFormat == "度分秒" || pointInfos.LatLonFormat == "DMS";
                lookUpLatLonFormatEdit.EditValueChanged -= LookUpLatLonFormatEdit_EditValueChanged;
                lookUpLatLonFormatEdit.EditValue = isDms ? "度分秒" : "小数";
                lookUpLatLonFormatEdit.EditValueChanged += LookUpLatLonFormatEdit_EditValueChanged;

                // Old rows, markers and keys are cleared before loading.
                ctrlPointsData.Clear();
                ClearFeatures();
                controlPoints.Clear();

                for (int i = 0; i < pointInfos.CoordInfos.Count; i++)
                {
                    // Each entry is comma-separated. Four fields are longitude, latitude, CAD X
                    // and CAD Y. Six fields are longitude, latitude, a height, CAD X and CAD Y,
                    // with the sixth not used. Entries with any other field count add no row.
                    string[] coordinates = pointInfos.CoordInfos[i].Split(',');
                    double designatedHeight = 0;
                    if (coordinates.Length == 4 || coordinates.Length == 6)
                    {
                        if (coordinates.Length == 4)
                        {
                            this.ctrlPointsData.Rows.Add(new object[] { coordinates[0], coordinates[1], coordinates[2], coordinates[3], img });
                        }
                        else
                        {
                            this.ctrlPointsData.Rows.Add(new object[] { coordinates[0], coordinates[1], coordinates[3], coordinates[4], img });
                            double.TryParse(coordinates[2], out designatedHeight);
                        }


                        // Markers use the entry's position in the file plus one as their key. In
                        // DMS mode both texts are converted to decimal degrees first.
                        if (isDms)
                        {
                            double x, y;
                            DMStoDecimal(coordinates[0], out x);
                            DMStoDecimal(coordinates[1], out y);
                            controlPoints.Add(i + 1, GetFeatureByPoint(x, y, i + 1));
                        }

                        else
                        {
                            // A malformed decimal coordinate keeps its row but gets no marker.
                            double x, y;
                            if (double.TryParse(coordinates[0], out x) && double.TryParse(coordinates[1], out y))
                            {
                                controlPoints.Add(i + 1, GetFeatureByPoint(x, y, i + 1));
                            }
                        }

                    }
                }

                // Rebinding makes the grid show the rebuilt table.
                gridControl1.DataSource = ctrlPointsData;



            }
        }

        /// <summary>
        /// 获取矢量点symbol渲染的点
        /// </summary>
        /// <returns></returns>
        public Feature GetFeatureByPoint(double longtitude, double latitude, int id)
        {
            // The marker is placed at height 0 relative to the ground, with a 20-point white label
            // anchored at its left and baseline. The name is set to the id, and the feature is
            // added to the temporary layer before it is returned.
            Feature feature = new Feature();

            PointGeometry geom = new PointGeometry();

            LabelSymbol labelSymbol = new LabelSymbol();

            geom.Position = new GeoPoint(longtitude, latitude, 0);

            feature.Style = new PointStyle();

            feature.Style.HeightReference = HeightReference.RelativeToGround;

            labelSymbol.HorizontalOrigin = HorizontalOrigin.Left;

            labelSymbol.VerticalOrigin = VerticalOrigin.Baseline;

            labelSymbol.FontSize = 20;

            labelSymbol.FontName = "黑体";

            labelSymbol.FillColor = Color.White;

            feature.Style.LabelSymbol = labelSymbol;

            feature.Geometry = geom;

            feature.Name = id.ToString();

            tempLayer.Root.Add(feature);

            return feature;
        }

        private void LookUpLatLonFormatEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Converts every row's longitude and latitude to the chosen format. Empty cells become
            // 0 first, so they end up as "0:0:0.0000000000" in DMS mode.
            if (lookUpLatLonFormatEdit.EditValue.ToString().Equals("度分秒"))
            {
                isDms = true;

                string result = string.Empty;

                foreach (DataRow row in ctrlPointsData.Rows)
                {
                    if (row[0].ToString().Equals(""))
                    {
                        row[0] = 0;
                    }
                    // A cell that is not a plain number, for example one already holding a D:M:S
                    // string after a partial earlier conversion, is reported. Returning early leaves
                    // the rows converted so far in the new format while isDms has already changed.
                    if (!double.TryParse(row[0]?.ToString(), out double lon) || !DecimaltoDMS(lon, out result))
                    {
                        XtraMessageBox.Show("经纬度字符串不符合要求！", "提示");
                        return;
                    }

                    row[0] = result;


                    if (row[1].ToString().Equals(""))
                    {
                        row[1] = 0;
                    }
                    if (!double.TryParse(row[1]?.ToString(), out double lat) || !DecimaltoDMS(lat, out result))
                    {
                        XtraMessageBox.Show("经纬度字符串不符合要求！", "提示");
                        return;
                    }

                    row[1] = result;

                }
            }

            else
            {

                // DMStoDecimal also accepts plain decimal text, so rows already in decimal form
                // pass through unchanged.
                isDms = false;

                double lonLat = 0;

                foreach (DataRow row in ctrlPointsData.Rows)
                {
                    if (!DMStoDecimal(row[0]?.ToString(), out lonLat))
                    {
                        XtraMessageBox.Show("经纬度字符串不符合要求！", "提示");
                        return;
                    }

                    row[0] = lonLat;

                    if (!DMStoDecimal(row[1]?.ToString(), out lonLat))
                    {
                        XtraMessageBox.Show("经纬度字符串不符合要求！", "提示");
                        return;
                    }

                    row[1] = lonLat;
                }
            }

            // Rebinding refreshes the grid with the rewritten cells.
            gridControl1.DataSource = ctrlPointsData;

        }

        /// <summary>
        /// Returns decimal degrees from either D:M:S text or plain decimal text. "E" and "N"
        /// letters are stripped before parsing, from the whole string or from the seconds part.
        /// </summary>
        private bool DMStoDecimal(string dms, out double result)
        {
            result = 0;

            try
            {
                string[] strDms = dms.Split(':');

                // A string without colons is read as plain decimal degrees. An empty string yields
                // 0; any other unparsable value returns false.
                if (strDms.Length == 1)
                {
                    string strReplace = dms.Replace("E", "").Replace("N", "");
                    if (!double.TryParse(strReplace, out result) && strReplace.Length > 0)
                    {
                        return false;
                    }
                }

                else if (strDms.Length == 3)
                {
                    string strTemp = strDms[2].Replace("E", "").Replace("N", "");
                    double x, y, z;

                    if (double.TryParse(strDms[0], out x) && double.TryParse(strDms[1], out y) && double.TryParse(strTemp, out z))
                    {
                        // Degrees plus minutes over 60 plus seconds over 3600. For example,
                        // "116:30:36" gives 116 + 0.5 + 0.01 = 116.51.
                        result = z / 3600 + y / 60 + x;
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

                // False is returned when a three-part string fails to parse, when the part count
                // is neither 1 nor 3, or on an exception, such as a null input.
                return true;
            }

            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Splits decimal degrees into a floored degree, floored minutes and the remaining seconds,
        /// with seconds written to 10 decimals. For example, 116.51 gives 116, floor(30.6) = 30,
        /// then (30.6 - 30) × 60 ≈ 36.
        /// </summary>
        private bool DecimaltoDMS(double lonlatitude, out string result)
        {
            result = String.Empty;

            try
            {
                int degree = (int)(Math.Floor(lonlatitude));
                int minute = (int)(Math.Floor((lonlatitude - degree) * 60));
                double second = ((lonlatitude - degree) * 60 - minute) * 60;

                result = degree.ToString() + ":" + minute.ToString() + ":" + second.ToString("f10");


                return true;
            }

            catch
            {
                return false;
            }
        }

        private void btnExportCoord_Click(object sender, EventArgs e)
        {
            // Nothing is written for an empty table. Each row is saved as four comma-separated
            // fields, which the import reads back through its four-field branch, together with the
            // current format text.
            if (ctrlPointsData.Rows.Count <= 0)
                return;

            pointInfos = new CtrlPointInfos();

            pointInfos.CoordInfos = new List<string>();

            pointInfos.LatLonFormat = lookUpLatLonFormatEdit.EditValue.ToString();

            foreach (DataRow row in ctrlPointsData.Rows)
            {
                string result = row[0].ToString() + "," + row[1].ToString() + "," + row[2].ToString() + "," + row[3].ToString();
                pointInfos.CoordInfos.Add(result);
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "*.coord|*.coord";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {

                    // XmlSerializer writes the same CtrlPointInfos shape that the import reads
                    // back. The completion message appears only when serialization finishes
                    // without an exception.
                    using (StreamWriter writer = new StreamWriter(saveFileDialog.FileName))
                    {
                        System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(CtrlPointInfos));
                        xs.Serialize(writer, pointInfos);
                    }

                    XtraMessageBox.Show("导出完成", "提示");
                }
                catch (Exception e1)
                {

                }
            }
        }

        /// <summary>
        /// Needs selectedWKT to be chosen already, so CalcMerdianLon must run first, as
        /// ToCoordinateInfo does. On any failed check it returns early, and transParam keeps its
        /// previous contents.
        /// </summary>
        private void CalculateFourParam()
        {
            int controlPointNum = ctrlPointsData.Rows.Count;

            // Validation runs before the arrays are filled, so every row can be assumed to have
            // four non-empty cells.
            if (!CheckControlPoints())
                return;

            Point2d[] gausPoints = new Point2d[controlPointNum];
            Point2d[] cadPoints = new Point2d[controlPointNum];


            for (int i = 0; i < controlPointNum; i++)
            {
                double longitude = 0, latitude = 0, cadX = 0, cadY = 0;

                // The lookup text, not isDms, decides how longitude and latitude are read here.
                // The two stay in step through import and the format handler.
                if (this.lookUpLatLonFormatEdit.EditValue.Equals("度分秒"))
                {
                    DMStoDecimal(ctrlPointsData.Rows[i][0].ToString(), out longitude);

                    DMStoDecimal(ctrlPointsData.Rows[i][1].ToString(), out latitude);
                }

                else
                {
                    longitude = Convert.ToDouble(ctrlPointsData.Rows[i][0]);

                    latitude = Convert.ToDouble(ctrlPointsData.Rows[i][1]);
                }


                if (!double.TryParse(ctrlPointsData.Rows[i][2]?.ToString(), out cadX))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-X值[" + ctrlPointsData.Rows[i][2]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                if (!double.TryParse(ctrlPointsData.Rows[i][3]?.ToString(), out cadY))
                {
                    XtraMessageBox.Show("第" + (i + 1).ToString() + "行数据CAD-Y值[" + ctrlPointsData.Rows[i][3]?.ToString() + "]异常，请检查数据！", "提示");
                    return;
                }

                Point3d gauss;
                gauss = new Point3d();
                // Projects each geodetic point into the chosen Gauss-Kruger reference, so both
                // point sets are planar coordinates.
                GeoTransform.GeodeticToProjected(new GeoPoint(longitude, latitude, 0), selectedWKT?.WKT, ref gauss);

                gausPoints[i] = new Point2d(gauss.X, gauss.Y);

                cadPoints[i] = new Point2d(cadX, cadY);
            }

            double dx = 0, dy = 0, alph = 0, kk = 0; ;
            double inverseDx = 0, inverseDy = 0, inverseAlph = 0, inverseKk = 0;

            // The first call fits the transform from CAD to projected coordinates, and the second
            // fits the reverse transform from the same pairs.
            GeoTransform.Calculate4Parameters(cadPoints, gausPoints, ref dx, ref dy, ref alph, ref kk);
            GeoTransform.Calculate4Parameters(gausPoints, cadPoints, ref inverseDx, ref inverseDy, ref inverseAlph, ref inverseKk);

            // Both strings store the results as rotation, scale, X shift and Y shift, in that
            // order, not in the order they were computed.
            transParam.Param = $"{alph},{kk},{dx},{dy}";

            transParam.InversParam = $"{inverseAlph},{inverseKk},{inverseDx},{inverseDy}";

            transParam.Type = EllipsoidTransParamType.FourParam;

            transParam.Enabled = 1;


        }

        /// <summary>
        /// 计算中央子午线
        /// </summary>
        private void CalcMerdianLon()
        {
            // Sums the decimal longitudes of all rows, converting D:M:S text in DMS mode.
            double controlpointLon = 0;

            foreach (DataRow row in ctrlPointsData.Rows)
            {
                if (isDms)
                {
                    double lon;
                    DMStoDecimal(row[0].ToString(), out lon);
                    controlpointLon += lon;
                }

                else
                {
                    double lon;
                    double.TryParse(row[0].ToString(), out lon);
                    controlpointLon += lon;
                }
            }

            // Zone selection: the mean decimal longitude is divided by 3, rounded to the nearest
            // integer and multiplied by 3, which snaps it to the nearest multiple of 3. Example:
            // points at 116.2 and 117.9 average 117.05, which gives 39.02, then 39, then 117. The
            // result must match the Meridian string of the SRID entry exactly.
            int averageLon = (int)Math.Round(controlpointLon / ctrlPointsData.Rows.Count / 3) * 3;

            var SRIDs = GarneVex.DataProcessingBuilder.SRIDReader.GetSRIDs();
            var SRIDsList = SRIDs.ToList();

            // Takes the first entry whose datum name contains "2000", whose Meridian text equals
            // the rounded meridian and whose projection name contains "3-degree Gauss-Kruger". The
            // result is null when none match.
            selectedWKT = SRIDsList.Where(a => a.DATUM.Contains("2000") && a.Meridian == averageLon.ToString() && a.PROJCS.Contains("3-degree Gauss-Kruger")).FirstOrDefault<WKTstring>();

        }

        /// <summary>
        /// 转为坐标系信息
        /// </summary>
        /// <returns></returns>
        public CoordinateInfo ToCoordinateInfo()
        {
            // The meridian must be chosen before the fit, because CalculateFourParam projects
            // through selectedWKT.
            CalcMerdianLon();
            CalculateFourParam();

            Project project = new Project();
            // A null selectedWKT passes a null Proj4 string on to the entity.
            project.Proj4 = new Proj4Entity(selectedWKT?.ToProj4String());

            CoordinateInfo info = new CoordinateInfo();
            info.Project = project;

            // transParam is the same object each time, so later calls return a CoordinateInfo that
            // shares it.
            info.EllipsoidTransParam = transParam;

            return info;
        }

        /// <summary>
        /// 监测控制点
        /// </summary>
        /// <returns></returns>
        public bool CheckControlPoints()
        {
            bool pointsValid = true;

            // Fewer than two pairs is rejected before any cell is checked.
            if (ctrlPointsData.Rows.Count < 2)
            {
                XtraMessageBox.Show("请先输入至少两组控制点对！", "提示");
                return false;
            }

            bool stopCheck = false;

            // Stops at the first failing cell, and stopCheck also ends the outer row loop. Empty
            // cells and range errors show a message, while format errors return false with no
            // message.
            foreach (DataRow row in ctrlPointsData.Rows)
            {
                if (stopCheck)
                    break;

                for (int i = 0; i < 4; i++)
                {

                    if (String.IsNullOrEmpty(row[i].ToString()))
                    {
                        stopCheck = true;
                        pointsValid = false;
                        XtraMessageBox.Show("控制点不能为空值", "提示");
                        break;
                    }

                    double result = 0;

                    // In DMS mode only longitude and latitude are converted to decimal degrees
                    // before the range check. CAD values fall to the plain number branch.
                    if (isDms && i < 2)
                    {
                        double decimalLatLon = 0;

                        if (!DMStoDecimal(row[i].ToString(), out decimalLatLon))
                        {
                            pointsValid = false;
                            stopCheck = true;
                            break;
                        }

                        else
                        {
                            if (!CheckPointFormat(decimalLatLon.ToString(), out result))
                            {
                                pointsValid = false;
                                stopCheck = true;
                                break;
                            }

                            else
                            {
                                if (i == 0)
                                {
                                    if (!CheckLatLonRange(result, true))
                                    {
                                        stopCheck = true;
                                        pointsValid = false;
                                        XtraMessageBox.Show("经纬度值超出范围", "提示");
                                        break;
                                    }
                                }

                                if (i == 1)
                                {


                                    if (!CheckLatLonRange(result, false))
                                    {
                                        stopCheck = true;
                                        pointsValid = false;
                                        XtraMessageBox.Show("经纬度值超出范围", "提示");
                                        break;
                                    }
                                }
                            }

                        }


                    }

                    else
                    {
                        // Handles decimal longitude and latitude and all CAD values. The range
                        // check applies only to columns 0 and 1, so CAD values only need to parse
                        // as numbers.
                        if (!CheckPointFormat(row[i].ToString(), out result))
                        {
                            pointsValid = false;
                            stopCheck = true;
                            break;
                        }

                        else
                        {
                            if (i == 0)
                            {
                                if (!CheckLatLonRange(result, true))
                                {
                                    stopCheck = true;
                                    pointsValid = false;
                                    XtraMessageBox.Show("经度值超出范围", "提示");
                                    break;
                                }
                            }

                            if (i == 1)
                            {


                                if (!CheckLatLonRange(result, false))
                                {
                                    stopCheck = true;
                                    pointsValid = false;
                                    XtraMessageBox.Show("纬度值超出范围", "提示");
                                    break;
                                }
                            }
                        }
                    }



                }


            }

            return pointsValid;
        }

        /// <summary>
        /// 检查文本是否符合双浮点数格式
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        private bool CheckPointFormat(string location, out double result)
        {
            // True only when the whole text parses as a double, with the value returned through
            // result.
            if (double.TryParse(location, out result))
            {
                return true;

            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// 检测经纬度范围
        /// </summary>
        /// <param name="check"></param>
        /// <param name="isLon"></param>
        /// <returns></returns>
        private bool CheckLatLonRange(double check, bool isLon)
        {
            // The bounds are inclusive, so exactly 180 or exactly -90 passes.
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

        public void ClearGlobeEvent()
        {
            // Resets the globe cursor, cancels any active mouse action, such as a map pick, and
            // refreshes the ribbon's control states.
            this.globe.Cursor = Cursors.Default;
            VelviVio.Instance.MainForm.GlobeControl.CancelAction();

            VelviVio.Instance.RefreshRibbonChildControlStatus();
        }
    }
}
