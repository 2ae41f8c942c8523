/*
 * Previews contour lines for the bounding box of a selected polygon on the globe. On load it
 * measures the box on a sphere, picks a sampling spacing that keeps the grid near 10000 points,
 * samples terrain heights and suggests a contour interval. Preview rebuilds the grid from the
 * entered spacing, resamples terrain through GetAltitudePoints, writes the samples to a temporary
 * DSAA grid in ExportGrd, and ContourPreview turns that grid into a contour KML layer with height
 * markers. The grid counts, bounds and sample list are shared fields, so GetAltitudePoints must
 * run after any change to the counts and before ExportGrd.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmContourPreview : XtraFormBase
    {
        private GSOGlobeControl globeControl1 = null;
        private GSOGeoPolygon3D m_polygon3D = null;                          //选择范围
        private GSOSimplePolygonStyle3D m_pPolygonStyle = null;              //多边形风格
        /// <summary>
        /// Grid rows (Y) and columns (X); both the sampling loop and the grid header use them, so
        /// they must match the number of points in m_pnt3ds.
        /// </summary>
        private long m_nYCount;
        private long m_nXCount;
        /// <summary>
        /// Terrain samples stored row by row, X varying fastest, which is the order ExportGrd
        /// writes them back out.
        /// </summary>
        private GSOPoint3ds m_pnt3ds;
        private double m_dMinX;
        private double m_dMinY;
        private double m_dMaxX;
        private double m_dMaxY;
        private double m_dMinAltitude;                                      //最小高度
        private double m_dMaxAltitude;                                      //最大高度
        /// <summary>
        /// Box width and height in metres, measured once on load and reused by the Preview button
        /// to turn a spacing into point counts.
        /// </summary>
        private double m_dXTotalLen;
        private double m_dYTotalLen;
        private double EARTH_RADIUS = 6378137;                              //地球半径
        private double DTOR = (Math.PI / 180);                              //角度转弧度
        private GSOLayer layer = null;
        /// <summary>
        /// Path of the KML produced by the last preview, kept so the next preview and form close
        /// can remove its layer and delete the file.
        /// </summary>
        private string currentTempLayerPath = string.Empty;

        public FrmContourPreview(GSOGlobeControl _globeControl1, GSOGeoPolygon3D _polygon3D)
        {
            InitializeComponent();

            globeControl1 = _globeControl1;
            m_polygon3D = _polygon3D;
            m_pPolygonStyle = (GSOSimplePolygonStyle3D)m_polygon3D.Style;

            // Placeholder range; GetAltitudePoints replaces it with the sampled minimum and
            // maximum unless it returns early.
            m_dMinAltitude = -1E+7;
            m_dMaxAltitude = 1E+7;
        }

        private void FrmContourPreview_Load(object sender, EventArgs e)
        {
            try
            {
                // Spacing is chosen so that about this many points cover the box: spacing =
                // ceil(sqrt(area / 10000)). For a 5000 m by 2000 m box, sqrt(1e7 / 1e4) ≈ 31.6,
                // rounded up to 32, giving 156 by 62 = 9672 points.
                int nMaxPointCount = 10000;                                //设置最大点数
                                                                           //计算最大点数情况下峰点间点间距
                var bounds = m_polygon3D.Bounds;
                GSVec3d leftTop = new GSVec3d(bounds.Left, bounds.Top, 0);
                GSVec3d rightTop = new GSVec3d(bounds.Right, bounds.Top, 0);
                GSVec3d leftBottom = new GSVec3d(bounds.Left, bounds.Bottom, 0);
                GSVec3d rightBottom = new GSVec3d(bounds.Right, bounds.Bottom, 0);

                // Corners become points on a sphere of radius EARTH_RADIUS, so the distances below
                // are straight-line chords in metres rather than degree differences.
                GSVec3d ptLeftTop = SphericalToCartesianD(leftTop.X, leftTop.Y, EARTH_RADIUS);
                GSVec3d ptRightTop = SphericalToCartesianD(rightTop.X, rightTop.Y, EARTH_RADIUS);
                GSVec3d ptLeftBottom = SphericalToCartesianD(leftBottom.X, leftBottom.Y, EARTH_RADIUS);
                GSVec3d ptRightBottom = SphericalToCartesianD(rightBottom.X, rightBottom.Y, EARTH_RADIUS);

                // GetAltitudePoints later reassigns these four bounds from the bottom-left and
                // top-right corners.
                m_dMinX = leftTop.X;
                m_dMinY = leftTop.Y;
                m_dMaxX = rightBottom.X;
                m_dMaxY = rightBottom.Y;

                //计算传入的四点范围长宽
                double dWidth = GSVec3d.Length(ptRightTop, ptLeftTop);
                double dHeight = GSVec3d.Length(ptLeftBottom, ptLeftTop);
                m_dXTotalLen = dWidth;
                m_dYTotalLen = dHeight;

                //计算传入的四点范围总面积
                double dMapArea = dWidth * dHeight;
                //最大密度
                int nDensity = Convert.ToInt32(Math.Ceiling(Math.Sqrt(dMapArea / nMaxPointCount)));
                //计算最大密度下的个数
                m_nXCount = 2;
                m_nYCount = 2;
                // A degenerate box gives spacing 0; the counts then stay at 2 instead of dividing
                // by zero.
                if (nDensity > 0)
                {
                    m_nXCount = Convert.ToInt64(Math.Floor(dWidth / nDensity));
                    m_nYCount = Convert.ToInt64(Math.Floor(dHeight / nDensity));
                }

                long nPointCount = m_nXCount * m_nYCount;

                lblAreaRange.Text = string.Format("所选区域的范围：长：{0}米，宽：{1}米", dWidth.ToString("f2"), dHeight.ToString("f2"));

                txtPointDensity.Text = nDensity.ToString();
                txtPointCount.Text = nPointCount.ToString();

                GetAltitudePoints();

                lblContourRange.Text = string.Format("所选区域的高程范围：最低：{0}米，最高：{1}米", m_dMinAltitude.ToString("f2"), m_dMaxAltitude.ToString("f2"));
                // Divides the sampled height range into nine steps, matching the fixed layer count
                // of 10 shown next; for heights 120 to 300 the interval is ceil(180 / 9) = 20.
                // Flat ground would give 0, so it is raised to 1.
                int interval = (int)Math.Ceiling((m_dMaxAltitude - m_dMinAltitude) / 9);
                if (interval < 1) interval = 1;
                txtContourInterval.Text = interval.ToString();
                txtContourLayer.Text = "10";
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                GarneVex.Instance.LogManager.Logger.Error("开始生成等高线预览" + InfoType.Info.ToString());
                long nPointDensity = 0;
                // Rejects non-integer text before the cursor changes, so the early return leaves
                // the cursor untouched.
                if(!long.TryParse(txtPointDensity.Text,out nPointDensity))
                {
                    MessageBox.Show("输入的采样间距不合法");
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                long nDensity = Convert.ToInt64(txtPointDensity.Text);
                // Counts are clamped to at least 2 because GetAltitudePoints divides by count - 1
                // to place the last sample on the far edge. For a 5000 m width and spacing 50 this
                // gives 100 columns. A spacing of 0 makes Convert.ToInt64 throw on the infinite
                // quotient; the catch logs it and the cursor is reset below.
                m_nXCount = Math.Max(2, Convert.ToInt64(Math.Floor(m_dXTotalLen / nDensity)));
                m_nYCount = Math.Max(2, Convert.ToInt64(Math.Floor(m_dYTotalLen / nDensity)));
                txtPointCount.Text = (m_nXCount * m_nYCount).ToString();
                GetAltitudePoints();
                // Above 30000 points GetAltitudePoints has already warned and skipped sampling, so
                // no contours are generated.
                if (m_nXCount * m_nYCount > 30000)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
                ContourPreview();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Converts degrees of longitude and latitude to Cartesian coordinates with Y along the
        /// polar axis: x = R·cos(lat)·sin(lon), y = R·sin(lat), z = R·cos(lat)·cos(lon). Returns
        /// null if the calculation throws.
        /// </summary>
        private GSVec3d SphericalToCartesianD(double dDlon, double dDlat, double dRaius)
        {
            GSVec3d pnt = null;
            try
            {
                double dRadLon = dDlon * DTOR;
                double dRadLat = dDlat * DTOR;

                double dCosLon = dRaius * Math.Cos(dRadLat);
                pnt = new GSVec3d(dCosLon * Math.Sin(dRadLon),
                              dRaius * Math.Sin(dRadLat),
                              dCosLon * Math.Cos(dRadLon));
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            return pnt;
        }

        private void ExportGrd()
        {
            try
            {
                // Fixed path shared with ContourPreview, which reads the grid back by the same
                // name.
                string strGrdFile = Application.StartupPath + "\\Temp\\TempContour.grd";
                if (!Directory.Exists(Path.GetDirectoryName(strGrdFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strGrdFile));
                }
                if (File.Exists(strGrdFile))
                {
                    File.Delete(strGrdFile);
                }

                StreamWriter sw = new StreamWriter(strGrdFile, false);
                // Header of the DSAA ASCII grid: column and row counts, X range, Y range, then Z
                // range, followed by one line of heights per row.
                sw.WriteLine("DSAA");
                sw.WriteLine(string.Format("{0} {1}", m_nXCount, m_nYCount));
                sw.WriteLine(string.Format("{0:f6} {1:f6}", m_dMinX, m_dMaxX));
                sw.WriteLine(string.Format("{0:f6} {1:f6}", m_dMinY, m_dMaxY));
                sw.WriteLine(string.Format("{0:f6} {1:f6}", m_dMinAltitude, m_dMaxAltitude));

                // Runs straight through m_pnt3ds; because samples were added row by row with X
                // innermost, index y * m_nXCount + x holds cell (x, y), and rows come out from the
                // bottom edge upward.
                int nPXCursor = 0;      //X分量游标
                //输出z值
                for (int nY = 0; nY < m_nYCount; nY++)
                {
                    for (int nX = 0; nX < m_nXCount; nX++)
                    {
                        sw.Write(string.Format("{0:f6} ", m_pnt3ds[nPXCursor].Z));
                        nPXCursor++;
                    }
                    sw.Write("\n");
                }

                sw.Close();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void GetAltitudePoints()
        {
            try
            {
                // Same 30000-point cap as the Preview button; returning here keeps the previous
                // samples and height range.
                if (m_nXCount * m_nYCount > 30000)
                {
                    MessageBox.Show("当前的提取密度过大，建议使用地形下载功能");
                    return;
                }
                m_pnt3ds = new GSOPoint3ds();

                var bounds = m_polygon3D.Bounds;
                GSVec3d leftBottom = new GSVec3d(bounds.Left, bounds.Bottom, 0);
                GSVec3d rightBottom = new GSVec3d(bounds.Right, bounds.Bottom, 0);
                GSVec3d leftTop = new GSVec3d(bounds.Left, bounds.Top, 0);
                GSVec3d rightTop = new GSVec3d(bounds.Right, bounds.Top, 0);

                m_dMinX = leftBottom.X;
                m_dMinY = leftBottom.Y;
                m_dMaxX = rightTop.X;
                m_dMaxY = rightTop.Y;

                // Seeded inverted so the first sample becomes both the minimum and the maximum.
                m_dMinAltitude = 1E+7;
                m_dMaxAltitude = -1E+7;
                for (long y = 0; y < m_nYCount; y++)
                {
                    for (long x = 0; x < m_nXCount; x++)
                    {
                        GSVec3d pt3D = new GSVec3d(bounds.Left, bounds.Bottom, 0);
                        // Steps of span / (count - 1) put the first and last samples exactly on
                        // the box edges; with Left 100, Right 101 and 3 columns, X takes 100,
                        // 100.5 and 101.
                        pt3D.X += (rightTop.X - leftBottom.X) / (m_nXCount - 1) * x;
                        pt3D.Y += (rightTop.Y - leftBottom.Y) / (m_nYCount - 1) * y;

                        // Heights come from terrain loaded in the globe, so areas without loaded
                        // terrain are sampled from whatever the globe returns there.
                        double dZ = globeControl1.Globe.GetTerrainZ(pt3D.X, pt3D.Y);
                        m_pnt3ds.Add(new GSOPoint3d(pt3D.X, pt3D.Y, dZ));

                        if (dZ < m_dMinAltitude)
                        {
                            m_dMinAltitude = dZ;
                        }
                        if (dZ > m_dMaxAltitude)
                        {
                            m_dMaxAltitude = dZ;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void ContourPreview()
        {
            try
            {
                float nInterval = 0;
                if (!float.TryParse(txtContourInterval.Text, out nInterval))
                {
                    MessageBox.Show("输入的等高线间距不合法");
                    return;
                }

                // Regenerates the grid from the current samples on every preview.
                ExportGrd();
                string gridName = Application.StartupPath + "\\Temp\\TempContour.grd";
                // Names are suffixed with the current minutes and seconds, so each preview writes
                // to a new KML path.
                string outShpName = Application.StartupPath + "\\Temp\\TempLayer" + DateTime.Now.ToString("mmss") + ".kml";
                //如果已生成了临时的等高线文件
                if (!string.IsNullOrEmpty(currentTempLayerPath) &&File.Exists(currentTempLayerPath))
                {
                    //如果图中已加载了，去掉
                    if (layer != null && layer.Name.Equals(currentTempLayerPath))
                    {
                        globeControl1.Globe.Layers.RemoveLayerAndDataset(layer);
                        layer = null;
                    }
                    //删文件
                    File.Delete(currentTempLayerPath);
                }
                // Recorded before generation so a later preview or form close can clean up this
                // file even if loading it fails.
                currentTempLayerPath = outShpName;
                if (!File.Exists(gridName))
                {
                    return;
                }

                // Removes any layer still loaded whose name did not match the recorded path.
                if (layer != null)
                {
                    globeControl1.Globe.Layers.RemoveLayerAndDataset(layer);
                    layer = null;
                }

                globeControl1.Refresh();

                if (File.Exists(outShpName))
                {
                    File.Delete(outShpName);
                }


                float newInterval = 0;
                // Builds contour polylines from the grid at the entered interval and writes them
                // to the KML path; the interval reported back is not used.
                GSODataEngineUtility.GSGenerateContourFromDem(gridName, outShpName, out newInterval, nInterval);

                if (File.Exists(outShpName))
                {
                    layer = globeControl1.Globe.Layers.Add(outShpName);
                    layer.Editable = false;
                    layer.Visible = true;
                    GSOFeatures features = layer.GetAllFeatures();
                    // An empty result is taken to mean no terrain lay under the box; the empty
                    // layer stays loaded until the next preview or close.
                    if (features.Length == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("等高线区域没有检测到地形数据，请先加载地形数据", "提示");
                        return;
                    }
                    for (int i = 0; i < features.Length; i++)
                    {
                        if (features[i].Geometry.Type == EnumGeometryType.GeoPolyline3D)
                        {
                            var l = features[i].Geometry as GSOGeoPolyline3D;
                            for (int j = 0; j < l.PartCount; j++)
                            {
                                var points = l[j];
                                for (int p = 0; p < points.Count; p++)
                                {
                                    //间隔40个点挂一个标记显示等高点值
                                    if (p % 40 == 0)
                                    {
                                        GSOFeature feature = new GSOFeature();

                                        GSOGeoMarker marker = new GSOGeoMarker();
                                        GSOMarkerStyle3D style = new GSOMarkerStyle3D();
                                        marker.Text = points[p].Z.ToString("f2");
                                        marker.Style = style;
                                        marker.X = points[p].X;
                                        marker.Y = points[p].Y;
                                        marker.Z = points[p].Z;

                                        feature.Geometry = marker;
                                        feature.Name = "等高点";
                                        // Markers go into the contour layer itself, so removing
                                        // that layer also removes them.
                                        layer.AddFeature(feature);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while generating or loading is reported to the user as missing
                // terrain, and the exception is logged.
                DevExpress.XtraEditors.XtraMessageBox.Show("等高线区域没有地形数据，请先加载地形数据", "提示");
                GarneVex.Instance.LogManager.Logger.Error("等高线区域没有地形数据，请先加载地形数据" + InfoType.Info.ToString());
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void FrmContourPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (layer != null)
                {
                    // The layer is removed before the file is deleted for the same reason as in
                    // ContourPreview.
                    globeControl1.Globe.Layers.RemoveLayerAndDataset(layer);
                }

                //删除临时文件
                if (!string.IsNullOrEmpty(currentTempLayerPath) && File.Exists(currentTempLayerPath))
                {
                    File.Delete(currentTempLayerPath);
                }
                
                //删除范围
                if (m_polygon3D != null)
                {
                    // Clears the rectangle drawn to make the selection and returns the globe to no
                    // active tool.
                    globeControl1.Globe.TrackRectTool.ClearLastOne();
                }
                globeControl1.Globe.Action = EnumAction3D.ActionNull;

                //删除等高点
                GSOFeatures features = globeControl1.Globe.MemoryLayer.GetFeatureByName("等高点", true);
                if (features.Length > 0)
                {
                    for (int p = 0; p < features.Length; p++)
                    {
                        globeControl1.Globe.MemoryLayer.RemoveFeatureByID(features[p].ID);
                    }
                }

                globeControl1.Globe.ClearLastTrackPolygon();
                globeControl1.Refresh();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
    }
}
