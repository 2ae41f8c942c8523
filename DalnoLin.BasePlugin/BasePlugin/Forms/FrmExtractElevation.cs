/*
 * Lets the user pick points, lines or polygons on the 3D scene, samples ground heights at, along
 * or inside them, and lists the samples in a grid that can be exported to Excel or handed to a CAD
 * command form. Heights come from the scene itself (the globe's GetZ or the drawn marker) or from
 * a chosen model (.lfp) or terrain file through GeoScene builder classes, as the radio group
 * selects. Every sample passes through addPointToGrid, which keeps the geodetic values in hidden
 * columns 5–7 and shows them, or their projection into a custom coordinate system, in columns 2–4.
 * Drawn shapes and the focus marker go into a temporary layer that is created on load, looked up
 * by tempLayerPath in each handler and removed on closing.
 */
using DalnoLin.Core;
using GeoScene.Data;
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using DevExpress.XtraEditors;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.BasePlugin.Classes;
using GeoScene.Globe;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmExtractElevation : DalnoLin.Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// Created in the constructor; the catch blocks of both CalcElevationFromMem overloads
        /// write their exceptions here.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Read from the main form on every access rather than cached, so every use goes to the
        /// application's current globe control.
        /// </summary>
        private SceneControl globe
        {
            get
            {
                return GarneVex.Instance.MainForm.GlobeControl;
            }
        }
        /// <summary>
        /// Path of the temporary .lgd layer added on load; it is also the key that every handler
        /// passes to GetLayerByPath, so it must not change while the form is open.
        /// </summary>
        private string tempLayerPath = "";
        /// <summary>
        /// Sampling spacing in metres, kept in step with textEditInterval by
        /// txtInterval_EditValueChanged; 10 matches the spin editor's initial value.
        /// </summary>
        private double sampleLength = 10;//采样长度
        /// <summary>
        /// Backing table of the grid, built on load. Columns 2–4 are display values and 5–7 are the
        /// geodetic originals that the export to CAD, the focus marker and the reprojection read.
        /// </summary>
        private DataTable pntTable = null;

        /// <summary>
        /// Projection chosen in the coordinate settings dialog; used only while the coordinate type
        /// combo is at index 2, and while it is null all rows show the geodetic values.
        /// </summary>
        private DalnoLin.DataProcessingBuilder.CoordinateSystem.CoordinateInfo currentCoordinateInfo = null;

        /// <summary>
        /// Arrow marker for the focused grid row; kept so the next focus change can delete it
        /// before a new one is added.
        /// </summary>
        GSOFeature featureSelected = null;
        public FrmExtractElevation()
        {
            InitializeComponent();
            // Logger is created after InitializeComponent, so it is not yet set while the designer
            // code runs.
            logger = GarneVex.Instance.LogManager.CreateLog(GetType());
        }

        //初始化
        private void FrmHeightExtract_Load(object sender, EventArgs e)
        {
            // The radio group's change handler enables the layer combo only for index 1, so scene
            // extraction (index 0) is the start mode.
            this.radioGroup1.SelectedIndex = 0;

            // This runs before pntTable exists; updateCoordinate, called by the combo's change
            // handler, returns early on the null table, so this line does not touch the grid.
            this.comboBoxEditCoordinateType.SelectedIndex = 0;
            //获取模型和地形列表
            for (int i = 0; i < this.globe.Globe.Layers.Count; i++)
            {
                GSOLayer layer = this.globe.Globe.Layers[i];
                // Only layers whose name ends with ".lfp" are offered as model sources; the
                // extraction handlers later test the same suffix to choose the model path over the
                // terrain path.
                if (layer == null || !layer.Name.ToLower().EndsWith(".lfp"))
                    continue;

                this.comboBoxEditLayers.Properties.Items.Add(new LayerItem(layer));
            }
            for (int i = 0; i < this.globe.Globe.Terrains.Count; i++)
            {
                GSOTerrain terrain = this.globe.Globe.Terrains[i];
                // Terrains are offered unless their name ends with ".lrc"; null entries are
                // skipped in both loops.
                if (terrain == null || terrain.Name.ToLower().EndsWith(".lrc"))
                    continue;

                this.comboBoxEditLayers.Properties.Items.Add(new LayerItem(terrain));
            }
            // 默认选中第一项高程图
            if (this.comboBoxEditLayers.Properties.Items.Count > 0)
            {
                // With no layer or terrain listed the combo stays unselected, and file mode then
                // adds no samples because SelectedItem is not a LayerItem.
                this.comboBoxEditLayers.SelectedIndex = 0;
            }

            //坐标系DataTable初始化
            pntTable = new DataTable();
            // Column order matters: every other method reads and writes these columns by index,
            // not by name.
            pntTable.Columns.Add("序号");
            pntTable.Columns.Add("类型");
            pntTable.Columns.Add("经度");
            pntTable.Columns.Add("纬度");
            pntTable.Columns.Add("高度");
            pntTable.Columns.Add("经度origin");
            pntTable.Columns.Add("纬度origin");
            pntTable.Columns.Add("高度origin");
            // Binding creates the grid columns in table order, so the column indexes used below
            // match the table's.
            gridControl1.DataSource = pntTable;

            // The "origin" columns stay bound but hidden; they keep the unprojected values so a
            // change of coordinate system can be undone or redone without loss.
            dataGridViewPoints.Columns[5].Visible = false;
            dataGridViewPoints.Columns[6].Visible = false;
            dataGridViewPoints.Columns[7].Visible = false;

            dataGridViewPoints.Columns[0].Width = 92;
            dataGridViewPoints.Columns[1].Width = 92;
            dataGridViewPoints.Columns[2].Width = 160;
            dataGridViewPoints.Columns[3].Width = 160;
            dataGridViewPoints.Columns[4].Width = 92;

            //场景添加临时图层
            tempLayerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", "tempSamplingPoint-" + global::GarneVex.CommonTools.TimeHelper.getCurrentDateTime() + ".lgd");
            // The timestamp in the file name gives each form opening its own layer path. If Add
            // returns null, later GetLayerByPath lookups find nothing and the handlers that need
            // the layer return early.
            GSOLayer layer1 = globe.Globe.Layers.Add(tempLayerPath);
            if (layer1 != null)
            {
                // Made non-editable so that user editing does not alter the drawn shapes and
                // markers kept in this layer.
                layer1.Editable = false;
            }
        }


        private void buttonCreateCADCmd_Click(object sender, EventArgs e)
        {
            // Builds the CAD point list from the hidden geodetic columns, so the result does not
            // depend on the coordinate system shown; rows whose values fail to parse are skipped.
            GSOPoint3ds pnts = new GSOPoint3ds();
            for (int i = 0; i < this.pntTable.Rows.Count; i++)
            {
                DataRow row = pntTable.Rows[i];
                if (row != null)
                {
                    double x, y, z;
                    if (double.TryParse(row[5].ToString(), out x) && double.TryParse(row[6].ToString(), out y) && double.TryParse(row[7].ToString(), out z))
                    {
                        pnts.Add(new GSOPoint3d(x, y, z));
                    }
                }
            }

            FrmCreateCADCmd frm = new FrmCreateCADCmd(pnts);
            frm.ShowDialog(this);
        }

        private void txtInterval_EditValueChanged(object sender, EventArgs e)
        {
            // The (int) cast drops any fraction; the spin editor is set to integer values anyway.
            this.sampleLength = (int)this.textEditInterval.Value;
        }


        /// <summary>
        /// 获取指定面状要素的采样点集合
        /// </summary>
        /// <param name="polygon">指定的多边形</param>
        /// <param name="sampleLength">采样间距，单位米</param>
        /// <returns>面要素的采样点集合</returns>
        public GSOPoint3ds CalcElevationFromMem(GSOGeoPolygon3D polygon, double sampleLength)
        {
            // An empty collection is returned on a null polygon or a spacing that is not positive,
            // so callers always get a non-null result.
            GSOPoint3ds pnts = new GSOPoint3ds();
            if (polygon == null || sampleLength <= 0 || sampleLength <= 0)
                return pnts;

            GeoScene.Engine.GSODataManager dataManager = new GeoScene.Engine.GSODataManager();
            // Grid points are written to a throwaway file dataset so the dataset's
            // FindFeaturesInPolygon can keep the ones that fall inside the polygon; any existing
            // file at this path is deleted first.
            string tempFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", "tempSamplingPoint-" + global::GarneVex.CommonTools.TimeHelper.getCurrentDateTime() + ".lgd");

            try
            {
                if (File.Exists(tempFilePath))
                    File.Delete(tempFilePath);

                //源数据水平面中心点距离经度的实际水平长度
                GSORect2d bnds = polygon.Bounds;
                // Ground lengths of the bounding box are measured with Vincenty distance along its
                // top edge (width) and left edge (height), in metres.
                double sampleLength2DryWidth = GSOMath.ComputeVincentyDist(bnds.Left, bnds.Top, bnds.Right, bnds.Top);
                double sampleLength2DryHeight = GSOMath.ComputeVincentyDist(bnds.Left, bnds.Top, bnds.Left, bnds.Bottom);

                //源数据在水平方向的采样个数
                long widthSampleCount = Convert.ToInt64(Math.Ceiling(sampleLength2DryWidth / sampleLength));
                long heightSampleCount = Convert.ToInt64(Math.Ceiling(sampleLength2DryHeight / sampleLength));

                //计算步长，作为经纬度的步长
                double spaceWidth = (bnds.Right - bnds.Left) / (sampleLength2DryWidth / sampleLength);
                double spaceHeight = (bnds.Top - bnds.Bottom) / (sampleLength2DryHeight / sampleLength);

                GeoScene.Engine.GSOFeatureDataset ds = dataManager.AddFileDataset(tempFilePath) as GeoScene.Engine.GSOFeatureDataset;

                // Progress covers every grid point plus the outer-ring vertices added after the
                // inside filter.
                this.progressBarControl1.Properties.Maximum = (int)(widthSampleCount * heightSampleCount);

                if (polygon.PartCount > 0 && polygon[0].Count > 0)
                {
                    this.progressBarControl1.Properties.Maximum += polygon[0].Count - 1;
                }

                this.progressBarControl1.Visible = true;

                for (long i = 0; i < heightSampleCount; i++)
                {
                    for (long j = 0; j < widthSampleCount; j++)
                    {
                        // Each grid point starts at the box's lower-left corner and is offset by
                        // whole steps, so row 0 column 0 is the corner itself.
                        GSOPoint3d pt = new GSOPoint3d(bnds.Left, bnds.Bottom, 0);

                        pt.X += spaceWidth * j;
                        pt.Y += spaceHeight * i;

                        // Height is taken from the loaded scene, not from any file, which is what
                        // the scene-extraction mode means.
                        double z = this.globe.Globe.GetZ(pt.X, pt.Y);
                        pt.Z = z;

                        GSOFeature feature = new GSOFeature();
                        GSOGeoMarker geoPoint = new GSOGeoMarker();
                        geoPoint.Position = pt;
                        // Marker features only carry positions for the later inside test; their
                        // altitude mode does not change the Z stored in Position.
                        geoPoint.AltitudeMode = EnumAltitudeMode.CLAMP_TO_GROUND;
                        feature.Geometry = geoPoint;
                        ds.AddFeature(feature);
                        this.progressBarControl1.Position++;
                        this.progressBarControl1.Refresh();
                    }
                }

                // Only grid points inside the polygon survive; points of the box that fall outside
                // a non-rectangular polygon are dropped.
                GSOFeatures fs = ds.FindFeaturesInPolygon(polygon, false, false);
                for (int i = 0; i < fs.Length; i++)
                {
                    pnts.Add((fs[i].Geometry as GSOGeoMarker).Position);
                }

                //如果是有外环，需要单独把外环也加进去
                if (polygon.PartCount > 0 && polygon[0].Count > 0)
                {
                    // Ring vertices are added with scene heights so the boundary is sampled as
                    // well as the interior; the loop stops one short of the last vertex.
                    for (int i = 0; i < polygon[0].Count - 1; i++)
                    {
                        GSOPoint3d pt = polygon[0][i];
                        double z = this.globe.Globe.GetZ(pt.X, pt.Y);
                        pt.Z = z;

                        pnts.Add(pt);

                        this.progressBarControl1.Position++;
                        this.progressBarControl1.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the points gathered so far are still returned, and the progress bar
                // is hidden below either way.
                logger.Error("", ex);
            }
            finally
            {
                // Disposing the data manager releases the temporary dataset whether or not
                // sampling succeeded.
                dataManager.Dispose();
            }

            this.progressBarControl1.Visible = false;

            return pnts;
        }

        /// <summary>
        /// 获取指定线状要素的采样点集合
        /// </summary>
        /// <param name="polyline">指定的线</param>
        /// <param name="sampleLength">采样间距，单位米</param>
        /// <returns>线要素的采样点集合</returns>
        public GSOPoint3ds CalcElevationFromMem(GSOGeoPolyline3D polyline, double sampleLength)
        {
            GSOPoint3ds pnts = new GSOPoint3ds();

            if (polyline == null || sampleLength <= 0 || sampleLength <= 0)
                return pnts;

            try
            {
                // Only the first part of the line is sampled.
                if (polyline.PartCount > 0 && polyline[0].Count > 0)
                {
                    pnts.Add(polyline[0][0]);
                    // Each vertex-to-vertex segment is handled alone so that the spacing restarts
                    // at every vertex and every vertex is kept. Example: a 25 m segment at 10 m
                    // spacing gives floor(2.5) = 2 inner samples at 10 m and 20 m, then the end
                    // vertex at 25 m.
                    for (int i = 0; i < polyline[0].Count - 1; i++)
                    {
                        GSOPoint3ds pntsTemp = new GSOPoint3ds();
                        pntsTemp.Add(polyline[0][i]);
                        pntsTemp.Add(polyline[0][i + 1]);
                        GSOGeoPolyline3D polylineTemp = new GSOGeoPolyline3D();
                        polylineTemp.AddPart(pntsTemp);
                        // Segment length is measured on a sphere of radius 6378137 m (the WGS84
                        // equatorial radius).
                        int n = (int)Math.Floor(polylineTemp.GetSpaceLength(false, 6378137.0) / sampleLength);
                        for (int j = 0; j < n; j++)
                        {
                            double s = sampleLength * j;
                            // The sample is the end point of the piece [s, s + sampleLength], so
                            // with j from 0 the samples fall at sampleLength, 2·sampleLength and
                            // so on; pieces that do not come back as a single two-point part add
                            // nothing.
                            GSOGeoPolyline3D polylineSegment = polylineTemp.GetSegment(s, s + sampleLength);
                            if (polylineSegment != null && polylineSegment.PartCount > 0 && polylineSegment[0].Count == 2)
                            {
                                pnts.Add(polylineSegment[0][1]);
                            }
                        }
                        pnts.Add(polyline[0][i + 1]);
                    }
                    // Heights are filled in only after all positions are known, so the bar's
                    // maximum can be the exact point count.
                    this.progressBarControl1.Properties.Maximum = pnts.Count;

                    this.progressBarControl1.Visible = true;

                    for (int i = 0; i < pnts.Count; i++)
                    {
                        GSOPoint3d pt = pnts[i];
                        double z = this.globe.Globe.GetZ(pt.X, pt.Y);
                        pt.Z = z;
                        // Written back into the collection so it holds the new height.
                        pnts[i] = pt;

                        this.progressBarControl1.Position++;
                        this.progressBarControl1.Refresh();
                    }

                    this.progressBarControl1.Visible = false;
                }


            }
            catch (Exception ex)
            {
                logger.Error("", ex);
            }
            finally
            {

            }

            this.progressBarControl1.Visible = false;

            return pnts;
        }


        private void getContourByPoint(MouseActionEventArgs args)
        {
            GSOPoint3d pt = new GSOPoint3d();
            // The drawn marker is stored in the temporary layer before extraction, so it stays
            // visible even when no height is found and the method returns early.
            GSOLayer layerTemp = globe.Globe.Layers.GetLayerByPath(tempLayerPath);
            if (layerTemp == null)
                return;

            layerTemp.AddFeature(args.Feature);

            if (this.radioGroup1.SelectedIndex == 0)//场景提取
            {
                // In scene mode the drawn marker's own position, Z included, is the sample; no
                // height lookup is made.
                pt = (args.Feature.Geometry as GSOGeoMarker).Position;
            }
            else//读取外部文件提取
            {
                if (this.comboBoxEditLayers.SelectedItem is LayerItem) //选择地形或模型
                {
                    string filePath = (this.comboBoxEditLayers.SelectedItem as LayerItem).Name;

                    if (filePath.ToLower().EndsWith(".lfp"))
                    {
                        GeoScene.Builder.GSOPointClampPageLod gsoLodBuilder = new GeoScene.Builder.GSOPointClampPageLod();
                        gsoLodBuilder.BaseModel = filePath;
                        // Height is taken from the model under the clicked position
                        // (args.point3D), and only the first result is used.
                        GSOPoint3d[] results = gsoLodBuilder.GetAltutide(args.point3D.X, args.point3D.Y);
                        if (results.Length > 0)
                        {
                            // A result is used only if its Z is above -1E+90; otherwise no point
                            // is added to the grid.
                            if (results[0].Z > -1E+90)
                            {
                                pt = results[0];
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // 分析
                        GeoScene.Builder.GSOTerrainProfileAnalyse profile = new GeoScene.Builder.GSOTerrainProfileAnalyse();
                        // For a terrain file the height at the marker's horizontal position
                        // replaces its Z.
                        profile.TerrainFilePath = filePath;
                        pt = (args.Feature.Geometry as GSOGeoMarker).Position;

                        double vert = profile.GetHeight(pt.X, pt.Y);
                        pt.Z = vert;
                    }
                }
                else
                {
                    // File mode with no layer selected ends here without a grid row.
                    return;
                }
            }
            addPointToGrid(pt, "点");

            globe.Refresh();
        }

        private void getContourByPolyline(MouseActionEventArgs args)
        {
            // Clearing the mouse action ends line drawing, so each click of the line button
            // produces at most one line.
            ActionType.ClearKeyAndAction();

            GSOGeoPolyline3D polyline = args.Feature.Geometry as GSOGeoPolyline3D;
            if (polyline == null) return;

            // Estimate shown for confirmation: ceil(total length / spacing), for example 95 m at
            // 10 m gives 10. It is only a guide; the samples actually produced are not limited to
            // this number.
            int sampleCount = (int)Math.Ceiling(polyline.GetSpaceLength(false, 6378137.0) / sampleLength);
            string result = "预计提取" + sampleCount + "个采样点，确认提取吗？";

            // Cancelling returns before the line is stored in the temporary layer.
            if (XtraMessageBox.Show(result, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
            {
                return;
            }

            GSOLayer layerTemp = globe.Globe.Layers.GetLayerByPath(tempLayerPath);
            if (layerTemp == null)
                return;

            layerTemp.AddFeature(args.Feature);

            bool isSucceed = false;
            double lengthA = 0;
            GSOPoint3d ptA = new GSOPoint3d();
            GSOPoint3d ptB = new GSOPoint3d();
            GSOPoint3d ptC = new GSOPoint3d();
            GSOPoint3d ptD = new GSOPoint3d();
            // Preallocated only because it is an out argument; the analysis call replaces it with
            // its own array.
            GSOProfilePoint[] gSOProfilePoints = new GSOProfilePoint[sampleCount];


            if (this.radioGroup1.SelectedIndex == 0)
            {
                // Scene mode samples through CalcElevationFromMem and returns here, so the success
                // flag below only applies to file mode.
                GSOPoint3ds pnts = CalcElevationFromMem(polyline, sampleLength);
                if (pnts.Count > 0)
                {
                    addPointToGrid(pnts, "线");
                }
                return;
            }
            else
            {
                if (this.comboBoxEditLayers.SelectedItem is LayerItem) //选择地形或模型
                {
                    string filePath = (this.comboBoxEditLayers.SelectedItem as LayerItem).Name;

                    if (filePath.ToLower().EndsWith(".lfp"))
                    {
                        GeoScene.Builder.GSOPointClampPageLod gsoLodBuilder = new GeoScene.Builder.GSOPointClampPageLod();
                        gsoLodBuilder.BaseModel = filePath;

                        // The extra out values from the analysis are not used here; only the
                        // profile points are added to the grid.
                        isSucceed = gsoLodBuilder.ProfileAnalyseFromLfp(polyline, sampleLength,
                            out gSOProfilePoints, out lengthA, out ptA, out ptB, out ptC, out ptD);
                    }
                    else
                    {
                        GeoScene.Builder.GSOTerrainProfileAnalyse profile = new GeoScene.Builder.GSOTerrainProfileAnalyse();
                        profile.TerrainFilePath = filePath;
                        profile.SampleLength = sampleLength;
                        profile.GeoPolyLine = polyline;

                        isSucceed = profile.Analyse(
                        out gSOProfilePoints, out lengthA, out ptA, out ptB, out ptC, out ptD); //采样计算
                    }
                }
            }

            // If no layer item is selected, isSucceed stays false and nothing is added.
            if (isSucceed)
            {
                addPointToGrid(gSOProfilePoints, "线");
            }
        }

        private void getContourByPolygon(MouseActionEventArgs args)
        {
            // Ends polygon drawing after one polygon, as the line handler does for lines.
            ActionType.ClearKeyAndAction();

            GSOGeoPolygon3D polygon = args.Feature.Geometry as GSOGeoPolygon3D;
            if (polygon == null) return;

            // Estimate is area divided by the area of one sample cell; for example an area of
            // 10000 at 10 m spacing gives 100.
            int sampleCount = (int)Math.Ceiling(polygon.Area / (sampleLength * sampleLength));
            string result = "预计提取" + sampleCount + "个采样点，确认提取吗？";

            if (XtraMessageBox.Show(result, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
            {
                return;
            }

            GSOLayer layerTemp = globe.Globe.Layers.GetLayerByPath(tempLayerPath);
            if (layerTemp == null)
                return;
            layerTemp.AddFeature(args.Feature);

            GSOPoint3d start2DPnt = new GSOPoint3d();
            GSOPoint3d end2DPnt = new GSOPoint3d();

            // 计算高程GSOPoint3ds
            GSOPoint3ds pnts = new GSOPoint3ds();


            if (this.radioGroup1.SelectedIndex == 0)
            {
                // Scene mode uses the bounding-grid sampling plus the ring vertices of
                // CalcElevationFromMem.
                pnts = CalcElevationFromMem(polygon, sampleLength);
            }
            else
            {
                if (this.comboBoxEditLayers.SelectedItem is LayerItem) //选择地形或模型
                {
                    string filePath = (this.comboBoxEditLayers.SelectedItem as LayerItem).Name;

                    // 利用高程图集计算多边形的离散点集
                    GeoScene.Builder.GSOExtractElevation gSOExtractElevation = new GeoScene.Builder.GSOExtractElevation();
                    if (filePath.ToLower().EndsWith(".lfp"))
                    {
                        // The builder returns its point set through an out parameter, which may be
                        // null; the null check below covers that. The two corner points it returns
                        // are not used.
                        gSOExtractElevation.CalcElevationFromLFP(out pnts,
                            out end2DPnt,
                            out start2DPnt,
                            sampleLength,
                            filePath,
                            polygon);
                    }
                    else
                    {
                        gSOExtractElevation.CalcElevationFromDEM(out pnts,
                            out end2DPnt,
                            out start2DPnt,
                            sampleLength,
                            filePath,
                            polygon);
                    }
                }
            }

            // Guards against a null set from the file-based builders; the scene path always
            // returns a non-null collection.
            if (pnts != null)
            {
                addPointToGrid(pnts, "面");
            }

        }

        /// <summary>
        /// Dispatches a selected feature to the matching drawing handler by geometry type; other
        /// geometry types are ignored. Each handler then adds the selected feature to the temporary
        /// layer too.
        /// </summary>
        private void getContourBySelectedFeature(MouseActionEventArgs args)
        {
            //判断geocode类型来判断是哪种
            if (args.Feature.Geometry.Type == GSOGeoType.Point)
            {
                getContourByPoint(args);
            }
            else if (args.Feature.Geometry.Type == GSOGeoType.Polyline)
            {
                getContourByPolyline(args);
            }
            else if (args.Feature.Geometry.Type == GSOGeoType.Polygon)
            {
                getContourByPolygon(args);
            }
        }

        /// <summary>
        /// 加点线面将高程点坐标加入Grid
        /// </summary>
        /// <param name="ps">点</param>
        private void addPointToGrid(GSOProfilePoint[] ps, string pointType)
        {
            // Profile points are unwrapped to their Point and passed one by one to the
            // single-point overload.
            if (ps == null)
                return;
            for (int i = 0; i < ps.Length; i++)
            {
                addPointToGrid(ps[i].Point, pointType);
            }
        }

        /// <summary>
        /// 加点线面将高程点坐标加入Grid
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="pointType"></param>
        private void addPointToGrid(GSOPoint3ds ps, string pointType)
        {
            if (ps == null)
                return;
            for (int i = 0; i < ps.Count; i++)
            {
                addPointToGrid(ps[i], pointType);
            }
        }

        /// <summary>
        /// 加点线面将高程点坐标加入Grid
        /// </summary>
        /// <param name="point">点</param>
        /// <param name="pointType">点的类型(点、线、面)</param>
        private void addPointToGrid(GSOPoint3d point, string pointType)
        {
            int pntCount;
            DataRow row;

            // The row number is the count before insertion plus one, so the newest row carries the
            // highest number.
            pntCount = pntTable.Rows.Count;

            row = pntTable.NewRow();
            row[0] = pntCount + 1;
            row[1] = pointType;

            // Display columns start as the rounded geodetic values: 9 decimals for longitude and
            // latitude, 3 for height.
            row[2] = Math.Round(point.X, 9);
            row[3] = Math.Round(point.Y, 9);
            row[4] = Math.Round(point.Z, 3);

            row[5] = Math.Round(point.X, 9);
            row[6] = Math.Round(point.Y, 9);
            row[7] = Math.Round(point.Z, 3);

            // Only with the custom system selected and a projection set are the display columns
            // replaced by projected values; the hidden columns stay geodetic.
            if (comboBoxEditCoordinateType.SelectedIndex == 2 && currentCoordinateInfo != null)
            {
                GSOPoint3d retPoint = new GSOPoint3d();
                GeoScene.Globe.GSOGeoTransform.GeodeticToProjected(new GSOPoint3d(Math.Round(point.X, 9), Math.Round(point.Y, 9), Math.Round(point.Z, 3)),
                    currentCoordinateInfo.Project.Proj4.Proj4Str, out retPoint);
                row[2] = retPoint.X;
                row[3] = retPoint.Y;
                row[4] = retPoint.Z;
            }

            // Inserted at the top, so the grid lists samples newest first; the renumbering after
            // deletion relies on this order.
            pntTable.Rows.InsertAt(row, 0);

            // Moving focus to the new top row raises the focus change that places the arrow marker
            // on the scene.
            dataGridViewPoints.FocusedRowHandle = 0; //焦点行号指向新添加的行
            dataGridViewPoints.BestFitColumns();
        }

        private void btnAddPoint_Click(object sender, EventArgs e)
        {
            // Each button registers a mouse action whose callback receives the drawn feature.
            ActionType.AddAction(EnumMouseAction.DrawPoint, getContourByPoint);
        }

        private void btnAddLine_Click(object sender, EventArgs e)
        {
            ActionType.AddAction(EnumMouseAction.DrawPolyline, this.getContourByPolyline);
        }

        private void btnAddPolygon_Click(object sender, EventArgs e)
        {
            ActionType.AddAction(EnumMouseAction.DrawPolygon, getContourByPolygon);
        }

        private void simpleButtonSelectObject_Click(object sender, EventArgs e)
        {
            ActionType.AddAction(EnumMouseAction.SelectObject, getContourBySelectedFeature);
        }

        /// <summary>
        /// 将高程点导出为excel
        /// </summary>
        private void buttonExportExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "导出Excel";
            saveFileDialog.Filter = "Excel文件(*.xlsx)|*.xlsx";
            saveFileDialog.FileName = "提取高程点.xlsx";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Exports the grid as it is currently shown, so the coordinates written are those
                // of the current display.
                gridControl1.ExportToXlsx(saveFileDialog.FileName);
                MessageBox.Show("导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            this.pntTable.Rows.Clear();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // After deletion the remaining rows are renumbered from the bottom: row i gets Count −
            // i, so with 3 rows left the top reads 3 and the bottom 1, matching the numbers given
            // on insertion.
            this.dataGridViewPoints.DeleteSelectedRows();

            for (int i = 0; i < pntTable.Rows.Count; i++)
            {
                pntTable.Rows[i][0] = pntTable.Rows.Count - i;
            }
        }

        private void FrmHeightExtract_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears any pending draw or select action so its callback no longer fires into a
            // closed form.
            ActionType.ClearKeyAndAction();

            GSOLayer layerTemp = globe.Globe.Layers.GetLayerByPath(tempLayerPath);
            if (layerTemp != null)
            {
                // Removing the temporary layer takes the drawn shapes and the focus marker off the
                // scene.
                globe.Globe.Layers.Remove(layerTemp);
            }
        }

        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxEditLayers.Enabled = this.radioGroup1.SelectedIndex == 1;
        }

        private void dataGridViewPoints_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Deleting the previous arrow first keeps at most one focus marker on the scene.
            if (featureSelected != null)
            {
                featureSelected.Delete();
                featureSelected = null;
            }

            DataRow row = dataGridViewPoints.GetFocusedDataRow();
            if (row != null)
            {
                double lon, lat, alt;
                // The marker uses the hidden geodetic columns, so it lands in the right place even
                // when projected values are displayed.
                if (double.TryParse(row[5].ToString(), out lon) && double.TryParse(row[6].ToString(), out lat) && double.TryParse(row[7].ToString(), out alt))
                {
                    GSOLayer layerTemp = globe.Globe.Layers.GetLayerByPath(tempLayerPath);
                    if (layerTemp == null)
                        return;

                    string iconPath = ConfigPathAnalysis.DllConfigDirPath + "\\arrow.png";
                    GSOFeature featureTemp = this.globe.FeatureExtension.CreateMarker(new GSOPoint3d(lon, lat, alt), "", iconPath);

                    // The feature returned by AddFeature is the one kept, so the next focus change
                    // deletes the copy held by the layer.
                    featureSelected = layerTemp.AddFeature(featureTemp);

                    globe.Refresh();
                }
            }
        }


        private void simpleButtonCoordinateSetting_Click(object sender, EventArgs e)
        {
            Builder.FormCoordinateSetting frm = new Builder.FormCoordinateSetting();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // Only a confirmed dialog replaces the projection; the grid is then recomputed
                // with it.
                currentCoordinateInfo = frm.CurrentCoordinateEntity.toCoordinateInfo();
                updateCoordinate();
            }
        }

        private void comboBoxEditCoordinateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The settings button is usable only for the custom system (index 2); the grid is
            // refreshed on every change.
            this.simpleButtonCoordinateSetting.Enabled = comboBoxEditCoordinateType.SelectedIndex == 2;
            updateCoordinate();
        }

        private void updateCoordinate()
        {
            // Needed because setting the combo's index on load raises this path before the table
            // is built.
            if (pntTable == null)
                return;

            // Both geographic choices show the stored values unchanged, and index 2 without a
            // chosen projection falls back to the same.
            if (comboBoxEditCoordinateType.SelectedIndex == 0 || comboBoxEditCoordinateType.SelectedIndex == 1 || currentCoordinateInfo == null)//WGS84/CGCS2000经纬度
            {
                for (int i = 0; i < pntTable.Rows.Count; i++)
                {
                    pntTable.Rows[i][2] = pntTable.Rows[i][5];
                    pntTable.Rows[i][3] = pntTable.Rows[i][6];
                    pntTable.Rows[i][4] = pntTable.Rows[i][7];
                }
            }
            else if (comboBoxEditCoordinateType.SelectedIndex == 2)
            {
                for (int i = 0; i < pntTable.Rows.Count; i++)
                {
                    double lon = 0; double lat = 0; double alt = 0;
                    // Rows whose stored values fail to parse keep their current display values.
                    if (double.TryParse(pntTable.Rows[i][5].ToString(), out lon) && double.TryParse(pntTable.Rows[i][6].ToString(), out lat) && double.TryParse(pntTable.Rows[i][7].ToString(), out alt))
                    {
                        GSOPoint3d retPoint = new GSOPoint3d();
                        GeoScene.Globe.GSOGeoTransform.GeodeticToProjected(new GSOPoint3d(lon, lat, alt),
                            currentCoordinateInfo.Project.Proj4.Proj4Str, out retPoint);
                        pntTable.Rows[i][2] = retPoint.X;
                        pntTable.Rows[i][3] = retPoint.Y;
                        pntTable.Rows[i][4] = retPoint.Z;
                    }
                }
            }
        }
    }
}
