// The coordinate-table import window, missing from the tree (OnConvertDataToTpkg opens it for a .txt, .dat, .csv,
// .xls or .xlsx file): the table is read through ConvertBase, which guesses the separator, the X/Y/height columns
// and the first data row; the user checks them, and every data row becomes a point of a new feature layer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DalnoLin.Data;
using GarneVex.BasePlugin.Classes.DataBuilder.DataConvert;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Scene;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.Forms.DataBuilder
{
    public class FrmConvertDataToTpkg : XtraFormBase
    {
        private const string NoColumn = "无";

        private readonly ConvertBase _convert;
        private CoordinateInfo _coordinateInfo;

        private readonly ComboBoxEdit _cmbSplit = new ComboBoxEdit();
        private readonly ComboBoxEdit _cmbX = new ComboBoxEdit();
        private readonly ComboBoxEdit _cmbY = new ComboBoxEdit();
        private readonly ComboBoxEdit _cmbH = new ComboBoxEdit();
        private readonly ComboBoxEdit _cmbName = new ComboBoxEdit();
        private readonly NumericUpDown _startRow = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Width = 80 };
        private readonly ComboBoxEdit _cmbCoordType = new ComboBoxEdit();
        private readonly SimpleButton _btnCoordinate = new SimpleButton { Size = new Size(90, 26), Text = "坐标系..." };
        private readonly ComboBoxEdit _cmbAltmodel = new ComboBoxEdit();
        private readonly TextEdit _txtLayerName = new TextEdit();
        private readonly TextEdit _txtSavePath = new TextEdit();
        private readonly SimpleButton _btnSavePath = new SimpleButton { Size = new Size(90, 26), Text = "..." };
        private readonly DataGridView _grid = new DataGridView();
        private readonly SimpleButton _btnOk = new SimpleButton { Size = new Size(90, 26), Text = "确定" };
        private readonly SimpleButton _btnCancel = new SimpleButton { Size = new Size(90, 26), Text = "取消" };

        public FrmConvertDataToTpkg(string filePath)
        {
            _convert = ConvertBase.GetConvertByExtension(filePath);
            Text = "坐标数据转换";
            ClientSize = new Size(640, 560);
            BuildLayout();

            _txtLayerName.Text = Path.GetFileNameWithoutExtension(filePath);
            _txtSavePath.Text = Path.ChangeExtension(filePath, ".tpkg");
            ReadTable();
        }

        private void ReadTable()
        {
            if (_convert == null)
            {
                return;
            }
            try
            {
                if (!(_convert is ExcelConvert))
                {
                    _convert.GetEncoding();
                }
                _convert.ReadText();
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
                XtraMessageBox.Show("文件读取失败：" + ex.Message, "提示");
                return;
            }
            _cmbSplit.SelectedIndexChanged -= CmbSplit_SelectedIndexChanged;
            _cmbSplit.SelectedIndex = Math.Max(0, (int)_convert.SplitSymbol - 1);
            _cmbSplit.SelectedIndexChanged += CmbSplit_SelectedIndexChanged;
            ShowTable();
        }

        /// <summary>Shows the split table and puts the guessed columns, start row and coordinate kind in the boxes.</summary>
        private void ShowTable()
        {
            DataTable table = _convert?.SplitDataTable;
            _grid.DataSource = table;
            var columns = new List<string>();
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                {
                    columns.Add(column.ColumnName);
                }
            }
            FillColumns(_cmbX, columns, false, _convert?.XIndex ?? -1);
            FillColumns(_cmbY, columns, false, _convert?.YIndex ?? -1);
            FillColumns(_cmbH, columns, true, _convert?.HIndex ?? -1);
            FillColumns(_cmbName, columns, true, -1);
            _startRow.Value = Math.Max(1, (_convert?.StartLineIndex ?? 0) + 1);
            _cmbCoordType.SelectedIndex = _convert != null && !_convert.IsLonLat ? 1 : 0;
        }

        /// <summary>
        /// Replaces the guessed choices with ones the caller already knows: column indexes are 0-based (a negative
        /// X or Y keeps the guess, a negative height or name column means none), isLonLat null keeps the guessed
        /// coordinate kind, and a coordinate system is kept for projected rows.
        /// </summary>
        protected void PresetChoices(int xColumn, int yColumn, int heightColumn, int nameColumn, bool? isLonLat, CoordinateInfo coordinateInfo)
        {
            int count = _cmbX.Properties.Items.Count;
            if (xColumn >= 0 && xColumn < count) _cmbX.SelectedIndex = xColumn;
            if (yColumn >= 0 && yColumn < count) _cmbY.SelectedIndex = yColumn;
            _cmbH.SelectedIndex = heightColumn >= 0 && heightColumn < count ? heightColumn + 1 : 0;
            _cmbName.SelectedIndex = nameColumn >= 0 && nameColumn < count ? nameColumn + 1 : 0;
            if (isLonLat.HasValue) _cmbCoordType.SelectedIndex = isLonLat.Value ? 0 : 1;
            if (coordinateInfo != null) _coordinateInfo = coordinateInfo;
        }

        private static void FillColumns(ComboBoxEdit combo, List<string> columns, bool optional, int selected)
        {
            combo.Properties.Items.Clear();
            if (optional)
            {
                combo.Properties.Items.Add(NoColumn);
            }
            foreach (string column in columns)
            {
                combo.Properties.Items.Add(column);
            }
            int offset = optional ? 1 : 0;
            combo.SelectedIndex = selected >= 0 && selected < columns.Count ? selected + offset : (optional ? 0 : -1);
        }

        private static int ColumnIndex(ComboBoxEdit combo, bool optional)
        {
            return optional ? combo.SelectedIndex - 1 : combo.SelectedIndex;
        }

        private void CmbSplit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_convert == null || _cmbSplit.SelectedIndex < 0)
            {
                return;
            }
            _convert.SetSplitSymbol((SplitSymbolEnu)(_cmbSplit.SelectedIndex + 1));
            ShowTable();
        }

        private void BtnCoordinate_Click(object sender, EventArgs e)
        {
            var frm = new FormCoordinateSetting();
            if (_coordinateInfo != null)
            {
                frm.CurrentCoordinateInfo = _coordinateInfo;
            }
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                _coordinateInfo = frm.CurrentCoordinateInfo;
            }
        }

        private void BtnSavePath_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "tpkg图层(*.tpkg)|*.tpkg", FileName = Path.GetFileName(_txtSavePath.Text) })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _txtSavePath.Text = dlg.FileName;
                }
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (_convert?.SplitDataTable == null || _convert.SplitDataTable.Rows.Count == 0)
            {
                XtraMessageBox.Show(this, "没有可转换的数据！", "提示");
                return;
            }
            int x = ColumnIndex(_cmbX, false);
            int y = ColumnIndex(_cmbY, false);
            if (x < 0 || y < 0 || x == y)
            {
                XtraMessageBox.Show(this, "请选择不同的X列和Y列！", "提示");
                return;
            }
            bool isLonLat = _cmbCoordType.SelectedIndex == 0;
            if (!isLonLat && _coordinateInfo == null)
            {
                XtraMessageBox.Show(this, "投影坐标需要先设置坐标系！", "提示");
                return;
            }
            string layerName = _txtLayerName.Text.Trim();
            string savePath = _txtSavePath.Text.Trim();
            if (layerName.Length == 0 || savePath.Length == 0)
            {
                XtraMessageBox.Show(this, "图层名称和保存路径不能为空！", "提示");
                return;
            }
            if (File.Exists(savePath))
            {
                XtraMessageBox.Show(this, "该tpkg图层文件已存在，请修改保存路径！", "提示");
                return;
            }

            var altmodel = _cmbAltmodel.SelectedIndex == 1 ? Altmodel.Rel : Altmodel.Abs;
            List<FtPoint> points = ReadPoints(_convert, x, y, ColumnIndex(_cmbH, true), ColumnIndex(_cmbName, true),
                (int)_startRow.Value - 1, isLonLat, _coordinateInfo, altmodel);
            if (points.Count == 0)
            {
                XtraMessageBox.Show(this, "没有读取到有效坐标！", "提示");
                return;
            }

            // The points are written to a new layer file first, which is then loaded like any other layer.
            bool saved;
            using (var layer = new FeatureLayer(savePath))
            {
                foreach (FtPoint point in Enumerable.Reverse(points))
                {
                    layer.Root.Add(CreateFeature(point));
                }
                saved = layer.Save();
            }
            ITxNode node = saved && File.Exists(savePath) ? VelviVio.Instance.MainForm.GlobeControl.AddData(savePath, null) : null;
            if (node == null)
            {
                XtraMessageBox.Show(this, "处理失败", "提示");
                return;
            }
            if (node is TxLayerBase txLayer)
            {
                txLayer.Caption = layerName;
                txLayer.RefreshNode();
            }
            node.Location();
            VelviVio.Instance.MainForm.Output($"已导入{points.Count}个点", InfoType.Success);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The points of the data rows from startRow (0-based, in the file's lines) on. A row whose X or Y cell
        /// is not a number (degree-minute-second text counts for longitude and latitude) is skipped; a missing
        /// or unreadable height is 0. Projected rows are turned into longitude and latitude through
        /// coordinateInfo, and a row that cannot be converted is skipped. A row without a name cell is named
        /// by its line number.
        /// </summary>
        public static List<FtPoint> ReadPoints(ConvertBase convert, int xColumn, int yColumn, int heightColumn, int nameColumn,
            int startRow, bool isLonLat, CoordinateInfo coordinateInfo, Altmodel altmodel)
        {
            var points = new List<FtPoint>();
            DataTable table = convert?.SplitDataTable;
            if (table == null)
            {
                return points;
            }
            for (int r = Math.Max(0, startRow); r < table.Rows.Count; r++)
            {
                DataRow row = table.Rows[r];
                if (!TryCell(convert, row, xColumn, isLonLat, out double x) || !TryCell(convert, row, yColumn, isLonLat, out double y))
                {
                    continue;
                }
                double h = 0;
                if (heightColumn >= 0 && !TryCell(convert, row, heightColumn, false, out h))
                {
                    h = 0;
                }
                GeoPoint position;
                if (isLonLat)
                {
                    position = new GeoPoint(x, y, h);
                }
                else if (coordinateInfo == null || !CoordinateHelper.Prj2LatLong(coordinateInfo, new Point3d(x, y, h), out position) || position == null)
                {
                    continue;
                }
                else
                {
                    position = new GeoPoint(position.Longitude, position.Latitude, h);
                }
                string name = nameColumn >= 0 && nameColumn < table.Columns.Count ? CellText(row[nameColumn]).Trim() : string.Empty;
                points.Add(new FtPoint
                {
                    Point = position,
                    FtName = name.Length > 0 ? name : (r + 1).ToString(),
                    Altmodel = altmodel,
                });
            }
            return points;
        }

        private static string CellText(object cell)
        {
            return cell == null || cell == DBNull.Value ? string.Empty : cell.ToString();
        }

        private static bool TryCell(ConvertBase convert, DataRow row, int column, bool degrees, out double value)
        {
            value = 0;
            if (column < 0 || column >= row.Table.Columns.Count)
            {
                return false;
            }
            string text = CellText(row[column]).Trim();
            if (degrees)
            {
                text = convert.DFMToDecmail(text);
            }
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
        }

        private static Feature CreateFeature(FtPoint point)
        {
            var style = new TxLabelStyle(Properties.Resources.placemark_circle);
            style.HeightReference = point.Altmodel == Altmodel.Rel ? HeightReference.RelativeToGround : HeightReference.None;
            return new Feature
            {
                Name = point.FtName,
                Geometry = new PointGeometry(point.Point),
                Style = style,
            };
        }

        private void BuildLayout()
        {
            foreach (string s in new[] { "逗号", "分号", "空格", "Tab制表符" })
            {
                _cmbSplit.Properties.Items.Add(s);
            }
            _cmbCoordType.Properties.Items.AddRange(new object[] { "经纬度", "投影坐标" });
            _cmbAltmodel.Properties.Items.AddRange(new object[] { "绝对高度", "相对地面" });
            _cmbAltmodel.SelectedIndex = 0;
            foreach (var combo in new[] { _cmbSplit, _cmbX, _cmbY, _cmbH, _cmbName, _cmbCoordType, _cmbAltmodel })
            {
                combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                combo.Width = 120;
            }
            _cmbSplit.SelectedIndexChanged += CmbSplit_SelectedIndexChanged;
            _btnCoordinate.Click += BtnCoordinate_Click;
            _btnSavePath.Click += BtnSavePath_Click;
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Click += (s, e) => Close();
            _txtLayerName.Width = 200;
            _txtSavePath.Width = 360;

            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 4, Padding = new Padding(6) };
            AddPair(table, "分隔符", _cmbSplit, "起始行", _startRow);
            AddPair(table, "X/经度列", _cmbX, "Y/纬度列", _cmbY);
            AddPair(table, "高度列", _cmbH, "名称列", _cmbName);
            AddPair(table, "坐标类型", _cmbCoordType, "", _btnCoordinate);
            AddPair(table, "高度模式", _cmbAltmodel, "图层名称", _txtLayerName);
            var savePanel = new FlowLayoutPanel { AutoSize = true };
            savePanel.Controls.Add(_txtSavePath);
            savePanel.Controls.Add(_btnSavePath);
            int row = table.RowCount++;
            table.Controls.Add(new Label { Text = "保存路径", AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(savePanel, 1, row);
            table.SetColumnSpan(savePanel, 3);

            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);

            Controls.Add(_grid);
            Controls.Add(table);
            Controls.Add(buttons);
        }

        private static void AddPair(TableLayoutPanel table, string caption1, Control control1, string caption2, Control control2)
        {
            int row = table.RowCount++;
            table.Controls.Add(new Label { Text = caption1, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            table.Controls.Add(control1, 1, row);
            table.Controls.Add(new Label { Text = caption2, AutoSize = true, Anchor = AnchorStyles.Left }, 2, row);
            table.Controls.Add(control2, 3, row);
        }
    }
}
