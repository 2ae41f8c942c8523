/*
 * Lets the user collect sample points on the globe, by clicking or by importing an Excel sheet,
 * then builds a triangulated surface from them and runs a dig/fill volume analysis against it.
 * Each sample point exists twice: as a marker feature on the shared memory layer, and as a grid
 * row whose Tag holds that feature. Building, refreshing, hiding and analysing all read the points
 * back through those Tags. Analysing builds the model first if none exists, asks the user to
 * confirm an estimated sample count, then draws the dig and fill outlines and shows the volumes.
 * Every feature the form adds has a name beginning with digFillFeature_, and clearing and closing
 * look up that name to delete them.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.CommonTools.Excel;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmAnalysisDigFillWithModel : XtraFormBase
    {
        /// <summary>
        /// Globe used for refreshing, for the analysis call and for its progress event;
        /// buttonAnalyse_Click does nothing except reset the cursor while this is null.
        /// </summary>
        private GSOGlobeControl globeControl1 = null;

        //基准面模型
        GSOFeature m_FeatureModel = null;
        //挖方量
        private double m_dDigVolume = 0;
        //填方量
        private double m_dFillVolume = 0;

        /// <summary>
        /// Area outputs of the analysis call, filled by its out parameters and not displayed by
        /// this form.
        /// </summary>
        private double m_dTotalArea = 0;
        private double m_dDigArea = 0;
        private double m_dFillArea = 0;

        private GSOPoint3d m_pntMaxAlt;
        private GSOPoint3d m_pntMinAlt;

        /// <summary>
        /// Memory layer of the main form's globe, read once when the form is created; every point,
        /// model and line feature is added to and deleted from this layer, not from globeControl1
        /// directly.
        /// </summary>
        GSOLayer templayer = ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.MemoryLayer;

        Point location_MouseDown = new Point();

        bool isAddMarker = false;
        public FrmAnalysisDigFillWithModel(GSOGlobeControl _globeControl1)
        {
            InitializeComponent();
            globeControl1 = _globeControl1;
        }

        /// <summary>
        /// Checking the medium radio button raises its CheckedChanged handler, which already sets
        /// the 1 to 3 metre range; the two lines after it set the same range again.
        /// </summary>
        private void FrmAnalysisDigFill_Load(object sender, EventArgs e)
        {
            dataGridViewPoints.ForeColor = Color.Black;
            dataGridViewPoints.BackColor = Color.White;

            this.progressBar1.Visible = false;
            //默认中等精度
            this.radioButtonMedium.Checked = true;

            numericUpDown1.Properties.MinValue = 1;
            numericUpDown1.Properties.MaxValue = 3;
            PopupMenu popupMenu1 = new PopupMenu();
        }

        /// <summary>
        /// Formats each volume to six decimals, and the total is dig plus fill, e.g. dig 12.5 and
        /// fill 3.25 give 15.750000 in the third box.
        /// </summary>
        private void SetText()
        {
            textBoxFillVolume.Text = m_dFillVolume.ToString("f6") + " 立方米";
            textBoxDigVolume.Text = m_dDigVolume.ToString("f6") + " 立方米";
            double dSum = m_dDigVolume + m_dFillVolume;
            textBoxDFVolume.Text = dSum.ToString("f6") + " 立方米";
        }

        private void buttonAnalyse_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (globeControl1 != null)
            {
                // No usable model yet, so one is built from the current grid rows; if that still
                // yields nothing (for example an empty list), the analysis stops here.
                if (m_FeatureModel == null || m_FeatureModel.Geometry == null)
                {
                    buttonBuilderModel_Click(null, null);
                    if (m_FeatureModel == null || m_FeatureModel.Geometry == null)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                }

                // The user may cancel after seeing the estimated sample count, and nothing on the
                // globe has changed at that point.
                if (!CountPoints())
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                checkEdit1.Visible = false;
                checkEdit1.Checked = false;

                // The lookup name is the common start of both line feature names added below, so
                // the previous run's outlines are removed before new ones are drawn.
                GSOFeatures fts = templayer.GetFeatureByName("digFillFeature_line", false);
                for (int i = 0; i < fts.Length; i++)
                {
                    GSOFeature ft = fts[i];
                    //删除上次分析得到的Feature
                    if (ft != null)
                    {
                        ft.Delete();
                    }
                }


                globeControl1.Refresh();

                // The spin value is the grid size in metres; converting (0,0) and (dGrid,dGrid)
                // and taking the X difference gives the grid step expressed in the converted units
                // passed as dLonLen.
                double dLatLen = 0;
                double dGrid = Convert.ToDouble(numericUpDown1.Value.ToString());
                GSOPoint2d p1 = Utility.XYZ_2_Latlon(0, 0); ;
                GSOPoint2d p2 = Utility.XYZ_2_Latlon(dGrid, dGrid);
                double dLonLen = p2.X - p1.X;

                GSOGeoPolyline3D polyLineFill = new GSOGeoPolyline3D();
                GSOGeoPolyline3D polyLineDig = new GSOGeoPolyline3D();

                this.buttonAnalyse.Enabled = false;
                // Removing before adding keeps a single subscription however many times the
                // analysis is run, so progress is not handled twice.
                globeControl1.Globe.Analysis3D.Stepped -= Analysis3D_Stepped;
                globeControl1.Globe.Analysis3D.Stepped += Analysis3D_Stepped;
                progressBar1.Visible = true;

                // Fills the dig/fill volume and area fields through out parameters and writes the
                // outline geometry into the two polylines passed in.
                bool res = globeControl1.Globe.Analysis3D.DigFillAnalyseWithModel(m_FeatureModel.Geometry, dLatLen, out m_dDigVolume, out m_dFillVolume, out m_dDigArea, out m_dFillArea, out m_dTotalArea, dLonLen, polyLineFill, polyLineDig);
                if (res)
                {
                    this.progressBar1.Position = 100;
                    this.progressBar1.Visible = false;
                }
                else
                {
                    XtraMessageBox.Show("分析失败！");
                    buttonAnalyse.Enabled = true;
                    return;
                }
                buttonAnalyse.Enabled = true;
                checkEdit1.Visible = true;
                checkEdit1.Checked = false;

                //放坡的样式
                GSOSimpleLineStyle3D lineStyleDig = new GSOSimpleLineStyle3D();
                // The white style goes on the fill polyline and the cyan style on the dig
                // polyline; the features below are named to match the style each polyline
                // receives.
                lineStyleDig.LineColor = Color.FromArgb(200, 255, 255, 255);
                lineStyleDig.LineType = EnumLineType.Custom;
                polyLineFill.Style = lineStyleDig;

                //挖方放坡的样式
                GSOSimpleLineStyle3D lineStyleFill = new GSOSimpleLineStyle3D();
                lineStyleFill.LineColor = Color.FromArgb(200, Color.Cyan);
                lineStyleFill.LineType = EnumLineType.Custom;
                polyLineDig.Style = lineStyleFill;


                GSOFeature featureDig = new GSOFeature();
                featureDig.Name = "digFillFeature_lineDig";
                featureDig.Geometry = polyLineFill;
                featureDig.Geometry.AltitudeMode = EnumAltitudeMode.AbsoluteGound; //挖方区贴图

                templayer.AddFeature(featureDig);

                GSOFeature featureFill = new GSOFeature();
                featureFill.Name = "digFillFeature_lineFill";
                featureFill.Geometry = polyLineDig;
                featureFill.Geometry.AltitudeMode = EnumAltitudeMode.AbsoluteGound; //填方区贴图
                templayer.AddFeature(featureFill);
                globeControl1.Globe.Refresh();

                SetText();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Converts the fraction to a whole percentage, e.g. a Percent of 0.457 gives floor(45.7) =
        /// 45; DoEvents lets the bar repaint while the analysis runs on the UI thread.
        /// </summary>
        private void Analysis3D_Stepped(object sender, SteppedEventArgs e)
        {
            double dPercent = e.Percent;
            progressBar1.Position = int.Parse(Math.Floor(dPercent * 100).ToString());
            Application.DoEvents();
        }

        private void buttonAddPoint_Click(object sender, EventArgs e)
        {
            // Puts the globe into point-drawing mode; each point the user places is passed to
            // GetPoint until another action clears the mode.
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPoint, GetPoint, null, "");
        }

        private void GetPoint(MouseActionEventArgs e)
        {
            // Only marker features yield a sample point; any other result from the mouse action is
            // ignored.
            if (e.Feature != null && e.Feature.Geometry is GSOGeoMarker)
            {
                var point = e.point3D;
                addSamplePoint(point);
            }
        }

        private void globeControl1_MouseDown(object sender, MouseEventArgs e)
        {
            location_MouseDown = e.Location;
        }

        /// <summary>
        /// Walks the rows backwards so RemoveAt does not shift rows that have not been visited yet;
        /// rows whose feature is gone or has no point geometry are dropped, and the rest are
        /// rewritten from their marker's current position.
        /// </summary>
        private void buttonEditPoint_Click(object sender, EventArgs e)
        {
            for (int i = dataGridViewPoints.Rows.Count - 1; i >= 0; i--)
            {
                GSOFeature ft = dataGridViewPoints.Rows[i].Tag as GSOFeature;
                if (ft != null && ft.Geometry != null && ft.Geometry.Type == GSOGeometryType.Point3D)
                {
                    var gsoLabel = ft.Geometry as GSOGeoMarker;
                    var gsoPoint = gsoLabel.Position;
                    dataGridViewPoints.Rows[i].Cells[1].Value = gsoPoint.X.ToString().Trim();
                    dataGridViewPoints.Rows[i].Cells[2].Value = gsoPoint.Y.ToString().Trim();
                    dataGridViewPoints.Rows[i].Cells[3].Value = gsoPoint.Z.ToString().Trim();
                }
                else
                {
                    //删除元素
                    dataGridViewPoints.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Clears both the grid and every form feature on the layer, then drops the model
        /// reference, so the next analysis has to build a new model.
        /// </summary>
        private void buttonDeletePoint_Click(object sender, EventArgs e)
        {
            dataGridViewPoints.Rows.Clear();
            checkEdit1.Visible = false;
            checkEdit1.Checked = false;
            GSOFeatures fts = templayer.GetFeatureByName("digFillFeature_", false);
            for (int i = fts.Length - 1; i >= 0; i--)
            {
                GSOFeature ft = fts[i];
                //删除填挖方分析得到的Feature
                if (ft != null)
                {
                    ft.Delete();
                }
            }
            m_FeatureModel = null;
            globeControl1.Refresh();
        }

        private void buttonBuilderModel_Click(object sender, EventArgs e)
        {
            // Ends any active point-drawing mode, so clicks on the globe stop adding sample points
            // once a model is built.
            MouseActionType.ActionType.ClearKeyAndAction();
            if (dataGridViewPoints.Rows.Count > 0)
            {
                GSOPoint3ds gsopoint3ds = new GSOPoint3ds();
                for (int i = 0; i < dataGridViewPoints.Rows.Count; i++)
                {
                    GSOFeature ft = dataGridViewPoints.Rows[i].Tag as GSOFeature;
                    if (ft != null && ft.Geometry != null && ft.Geometry.Type == GSOGeometryType.Point3D)
                    {
                        var gsoLabel = ft.Geometry as GSOGeoMarker;
                        var gsoPoint = gsoLabel.Position;
                        gsopoint3ds.Add(gsoPoint);
                    }
                }
                // Triangulates the marker positions into a surface; this surface becomes the base
                // model that the analysis compares against.
                var model = GSO3DAnalysis.BuildTriangulate(gsopoint3ds, EnumGeoReferenceType.Planet);
                m_FeatureModel = new GSOFeature();
                m_FeatureModel.Geometry = model;
                m_FeatureModel.Name = "digFillFeature_Model";
                templayer.AddFeature(m_FeatureModel);
                globeControl1.Refresh();
                checkEdit1.Visible = false;
                checkEdit1.Checked = false;
            }
            else
            {
                XtraMessageBox.Show("请添加最少三个采样点！");
            }
        }

        private void FrmAnalysisDigFillWithModel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the progress handler so the globe does not keep calling into a closed form,
            // then deletes the form's features in reverse order.
            globeControl1.Globe.Analysis3D.Stepped -= Analysis3D_Stepped;
            GSOFeatures fts = templayer.GetFeatureByName("digFillFeature_", false);
            for (int i = fts.Length - 1; i >= 0; i--)
            {
                GSOFeature ft = fts[i];
                //删除填挖方分析得到的Feature
                if (ft != null)
                {
                    ft.Delete();
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires both when a button is checked and when it is unchecked, so each
        /// handler acts only on the button that became checked; the presets are 0.1 to 0.5, 1 to 3
        /// and 5 to 10 metres.
        /// </summary>
        private void radioButtonHeight_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonHeight.Checked == true)
            {
                numericUpDown1.Properties.MinValue = decimal.Parse("0.1");
                numericUpDown1.Properties.MaxValue = decimal.Parse("0.5");
            }
        }

        private void radioButtonMedium_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonMedium.Checked == true)
            {
                numericUpDown1.Properties.MinValue = decimal.Parse("1");
                numericUpDown1.Properties.MaxValue = decimal.Parse("3");
            }
        }

        private void radioButtonLow_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLow.Checked == true)
            {
                numericUpDown1.Properties.MinValue = decimal.Parse("5");
                numericUpDown1.Properties.MaxValue = decimal.Parse("10");
            }

        }

        /// <summary>
        /// 计算分析可能耗时
        /// </summary>
        private bool CountPoints()
        {
            //点计算边界
            GSOPoint3ds _bound = new GSOPoint3ds();
            // Builds a flat outline from the points in row order, ignoring heights, so its area
            // approximates the region to be sampled.
            for (int i = 0; i < dataGridViewPoints.Rows.Count; i++)
            {
                GSOFeature ft = dataGridViewPoints.Rows[i].Tag as GSOFeature;
                if (ft != null && ft.Geometry != null && ft.Geometry.Type == GSOGeometryType.Point3D)
                {
                    var gsoLabel = ft.Geometry as GSOGeoMarker;
                    var gsoPoint = new GSOPoint3d(gsoLabel.Position.X, gsoLabel.Position.Y, 0);
                    _bound.Add(gsoPoint);
                }
            }
            GSOGeoPolygon3D _geoPolygon3D = new GSOGeoPolygon3D();
            _geoPolygon3D.AddPart(_bound);
            var area = _geoPolygon3D.Area;
            var dGrid = Convert.ToDouble(numericUpDown1.Value.ToString());
            // Estimated sample count is the area divided by one grid cell, e.g. 10000 square units
            // with a 2 metre grid gives 10000 / 4 = 2500.
            var count = (int)(area / (dGrid * dGrid));
            if (XtraMessageBox.Show(this, $"此次分析会采样{count}个点，是否继续？", "提示", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Dereferences the model, so this depends on the model existing whenever Checked
            // changes; the other methods only ever set Checked to false, which raises the event
            // only when the user has ticked it after an analysis.
            m_FeatureModel.Visible = !checkEdit1.Checked;
            for (int i = 0; i < dataGridViewPoints.Rows.Count; i++)
            {
                GSOFeature ft = dataGridViewPoints.Rows[i].Tag as GSOFeature;
                if (ft != null && ft.Geometry != null && ft.Geometry.Type == GSOGeometryType.Point3D)
                {
                    ft.Visible = !checkEdit1.Checked;
                }
            }
            globeControl1.Refresh();
        }

        private void dropDownButton1_Click(object sender, EventArgs e)
        {
            buttonDeletePoint_Click(null, null);
        }

        /// <summary>
        /// Removes only the last row and its marker feature; any exception is logged instead of
        /// being shown to the user.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (dataGridViewPoints.Rows.Count <= 0)
                    return;
                int index = dataGridViewPoints.Rows.Count - 1;

                if ((dataGridViewPoints.Rows[index].Tag is GSOFeature))
                {
                    GSOFeature ft = dataGridViewPoints.Rows[index].Tag as GSOFeature;
                    if (ft != null)
                    {
                        ft.Delete();
                    }
                    dataGridViewPoints.Rows.RemoveAt(index);
                }

                globeControl1.Refresh();
            }
            catch (Exception exception)
            {
                GarneVex.Instance.LogManager.Logger.Error(exception);
            }
        }

        /// <summary>
        /// 导入点位数据
        /// </summary>
        private void btnExportSamplePoints_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = @"文档(*.xls,*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Reads the first sheet of the chosen workbook into a table.
                    var _dtExcel = ExcelHelper.ImportExcel(openFileDialog.FileName, 0);
                    if (_dtExcel != null)
                    {
                        // All three named columns must be present; otherwise nothing is cleared
                        // and the current points stay as they are.
                        if (!(_dtExcel.Columns.Contains("Longitude") && _dtExcel.Columns.Contains("Latitude")) || !_dtExcel.Columns.Contains("Elevation"))
                        {
                            XtraMessageBox.Show("Excel文件列名不符合要求！列名为[Longitude,Latitude,Elevation]");
                            return;
                        }
                        // An import replaces the current list: existing points, model and outlines
                        // are removed first.
                        buttonDeletePoint_Click(null, null);
                        for (int i = 0; i < _dtExcel.Rows.Count; i++)
                        {
                            var _longtitudeValue = _dtExcel.Rows[i]["Longitude"];

                            var _latitudeValue = _dtExcel.Rows[i]["Latitude"];

                            var _elevationValue = _dtExcel.Rows[i]["Elevation"];

                            // Rows with missing or non-numeric values are skipped silently, so the
                            // import adds only the rows that parse.
                            if (_longtitudeValue == null || _latitudeValue == null || _elevationValue == null)
                            {

                                continue;
                            }

                            if (!(double.TryParse(_longtitudeValue.ToString(), out var lon)))
                            {

                                continue;
                            }
                            if (!(double.TryParse(_latitudeValue.ToString(), out var lat)))
                            {

                                continue;
                            }
                            if (!(double.TryParse(_elevationValue.ToString(), out var elevation)))
                            {

                                continue;
                            }
                            GSOPoint3d _point3d = new GSOPoint3d(lon, lat, elevation); ;
                            addSamplePoint(_point3d);
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Excel文件不符合要求！");
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                    XtraMessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 公用的方法，点击添加点位和点位导入添加都用此方法
        /// </summary>
        private void addSamplePoint(GSOPoint3d point3d)
        {
            // Shared by clicking and importing, so both paths create the same marker and grid row
            // and link them through the row Tag.
            GSOFeature geiFeature = new GSOFeature();

            GSOGeoMarker gslabel = new GSOGeoMarker();
            gslabel.Position = point3d;
            GSOMarkerStyle3D labelstyle = new GSOMarkerStyle3D();

            labelstyle.IconPath = ConfigPath.CurrentResourceDefaultIconPath;
            labelstyle.IconVisible = true;
            labelstyle.TextStyle = new GSOTextStyle() { Alignment = EnumAlign.LeftBottom };
            gslabel.Style = labelstyle;

            // The label number comes from counting existing point features, while the feature name
            // below uses the grid row count; both are the count plus one.
            GSOFeatures fts = templayer.GetFeatureByName("digFillFeature_Point", false);
            var count = fts.Length;
            gslabel.Text = (count + 1).ToString() ?? "";
            gslabel.AltitudeMode = EnumAltitudeMode.AbsoluteGound; //开始为绝对高度
            geiFeature.Geometry = gslabel;
            geiFeature.Name = "digFillFeature_Point" + (dataGridViewPoints.Rows.Count + 1).ToString();
            templayer.AddFeature(geiFeature);

            var rowIndex = dataGridViewPoints.Rows.Add();
            dataGridViewPoints.Rows[rowIndex].Cells[0].Value = gslabel.Text;
            dataGridViewPoints.Rows[rowIndex].Cells[1].Value = gslabel.X.ToString().Trim();
            dataGridViewPoints.Rows[rowIndex].Cells[2].Value = gslabel.Y.ToString().Trim();
            dataGridViewPoints.Rows[rowIndex].Cells[3].Value = gslabel.Z.ToString().Trim();
            // The Tag is what every other method uses to get back from a row to its marker.
            dataGridViewPoints.Rows[rowIndex].Tag = geiFeature;
        }

        //手动修改高程后更新采样点，输入错误时不处理
        private void dataGridViewPoints_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the elevation column (index 3) is handled, header events are ignored, and text
            // that does not parse as a number leaves the marker unchanged.
            if (e.RowIndex == -1 || e.ColumnIndex != 3)
                return;
            if (!double.TryParse(dataGridViewPoints.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString(), out var height))
                return;
            var ft = dataGridViewPoints.Rows[e.RowIndex].Tag as GSOFeature;
            var label = ft.Geometry as GSOGeoMarker;
            if (label != null)
            {
                // Reads the position, changes Z, and writes the point back through Position so the
                // marker moves to the edited height before the globe is redrawn.
                var point3d = label.Position;

                point3d.Z = height;
                label.Position = point3d;
                globeControl1.Refresh();
            }
        }
    }
}
