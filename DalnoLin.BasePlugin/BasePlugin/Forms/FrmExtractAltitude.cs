/*
 * Samples terrain elevation over the bounding rectangle of a polygon on the globe, shows the
 * samples in a grid and exports them as a DSAA text grid or as CSV. On load, the rectangle's
 * corners become Cartesian points on a sphere, which gives its width and height in meters. From
 * these it proposes a spacing that yields about 100 samples, then GetAltitudePoints samples the
 * globe. The extract button turns a typed spacing into new counts and resamples, restoring the old
 * counts unless a full grid came back. Export reads the counts, bounds, altitude range and
 * m_pnt3ds left by the last sampling, so these must stay consistent.
 */
using DevExpress.XtraEditors.Repository;

using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Properties;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmExtractAltitude : XtraFormBase
    {
        #region 全局变量
        GSOGlobeControl globeControl1;

        /// <summary>
        /// Number of sample rows; the product with m_nXCount is the expected length of m_pnt3ds,
        /// which export and the extract check depend on.
        /// </summary>
        private long m_nYCount;
        private long m_nXCount;
        /// <summary>
        /// Running altitude extremes, written into the DSAA header; only the constructor
        /// initialises them, so they accumulate over every sampling pass.
        /// </summary>
        private double m_dMinAltitude;
        private double m_dMaxAltitude;

        /// <summary>
        /// Samples in row-major order, X varying fastest, rows running from the rectangle's Bottom
        /// edge to its Top edge.
        /// </summary>
        private GSOPoint3ds m_pnt3ds;

        /// <summary>
        /// Chord lengths in meters of the rectangle's Top and Left edges, measured in
        /// FrmExtractAltitude_Load and reused by btnExtract_Click.
        /// </summary>
        private double m_dXTotalLen;
        private double m_dYTotalLen;

        private double m_dMinX;
        private double m_dMinY;
        private double m_dMaxX;
        private double m_dMaxY;
        //多边形
        GSOGeoPolygon3D m_polygon3D = null;
        /// <summary>
        /// Equatorial radius of WGS84 in meters, used as the sphere radius for distance estimates.
        /// </summary>
        double EARTH_RADIUS = 6378137;
        double π = 3.1415926535897932384626433832795029;
        double DTOR = Math.PI / 180;

        #endregion

        public FrmExtractAltitude(GSOGlobeControl _globeControl1, GSOGeoPolygon3D _polygon3D)
        {
            InitializeComponent();

            globeControl1 = _globeControl1;
            m_polygon3D = _polygon3D;

            m_nYCount = 2;
            m_nXCount = 2;

            m_dMinAltitude = 1000000;
            // Sentinels chosen so that the first sampled height replaces both extremes.
            m_dMaxAltitude = -100000;
        }

        private void FrmExtractAltitude_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the last rectangle drawn with the globe's TrackRectTool so it does not stay
            // on screen after the form closes.
            try
            {
                ((GSOTrackTool)globeControl1.Globe.TrackRectTool).ClearLastOne();
                globeControl1.Refresh();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void initTable()
        {
            // Four text columns; cells hold numbers already formatted as strings, so the grid
            // shows fixed decimals.
            table = new System.Data.DataTable();
            System.Data.DataColumn colName = new System.Data.DataColumn("编号");
            System.Data.DataColumn colX = new System.Data.DataColumn("经度");
            System.Data.DataColumn colY = new System.Data.DataColumn("纬度");
            System.Data.DataColumn colAltitude = new System.Data.DataColumn("高程");
            this.table.Columns.AddRange(new System.Data.DataColumn[] {
                                colName,colX,
                                colY, colAltitude});

            // Binding the table means rows added later in GetAltitudePoints appear in the grid
            // without rebinding.
            this.gridControl1.DataSource = this.table;
        }


        private void FrmExtractAltitude_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before GetAltitudePoints, which fills the table field this creates.
                initTable();

                // Target sample count used to derive the proposed spacing.
                int nCount = 100;

                //多边形范围
                GSORect2d rect = m_polygon3D.Bounds;

                GSVec3d pnt1 = new GSVec3d(rect.Left, rect.Top, 0);
                GSVec3d pnt2 = new GSVec3d(rect.Right, rect.Top, 0);
                GSVec3d pnt3 = new GSVec3d(rect.Left, rect.Bottom, 0);
                GSVec3d pnt4 = new GSVec3d(rect.Right, rect.Bottom, 0);


                GSVec3d _pnt1 = SphericalToCartesianD(pnt1.X, pnt1.Y, EARTH_RADIUS);
                GSVec3d _pnt2 = SphericalToCartesianD(pnt2.X, pnt2.Y, EARTH_RADIUS);
                GSVec3d _pnt3 = SphericalToCartesianD(pnt3.X, pnt3.Y, EARTH_RADIUS);
                GSVec3d _pnt4 = SphericalToCartesianD(pnt4.X, pnt4.Y, EARTH_RADIUS);

                m_dMinX = pnt1.X;
                m_dMinY = pnt1.Y;
                m_dMaxX = pnt4.X;
                m_dMaxY = pnt4.Y;

                // Straight-line chord distances, not surface arcs: dLen1 is the Top edge (Left to
                // Right) and dLen2 the Left edge (Top to Bottom).
                double dLen1 = GSVec3d.Length(_pnt2, _pnt1);
                double dLen2 = GSVec3d.Length(_pnt3, _pnt1);

                m_dXTotalLen = dLen1;
                m_dYTotalLen = dLen2;

                double dArea = dLen1 * dLen2;

                // Spacing is the side of a square cell when the area is split into nCount cells;
                // for 1000 m by 500 m, sqrt(500000/100)=70.7 rounds up to 71, giving
                // floor(1000/71)=14 columns and floor(500/71)=7 rows, 98 points.
                int nInterval = Convert.ToInt32(Math.Ceiling(Math.Sqrt(dArea / nCount)));
                m_nXCount = 2;
                m_nYCount = 2;
                // Zero only when the area is zero; the counts then stay at 2 and no division by
                // zero happens.
                if (nInterval > 0)
                {
                    m_nXCount = Convert.ToInt64(Math.Floor(dLen1 / nInterval));
                    m_nYCount = Convert.ToInt64(Math.Floor(dLen2 / nInterval));
                }
                long lCount = m_nXCount * m_nYCount;

                lblAreaRange.Text = string.Format("长：{0}米，宽：{1}米", dLen1.ToString("f2"), dLen2.ToString("f2"));
                txtInterval.Text = nInterval.ToString();
                txtCount.Text = lCount.ToString();

                GetAltitudePoints();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }

        }


        private void btnExtract_Click(object sender, EventArgs e)
        {
            try
            {
                long l;

                // Rejects non-integer text before anything changes; l itself is not used, the text
                // is converted again below.
                if (!long.TryParse(txtInterval.Text, out l))
                {
                    MessageBox.Show("输入的采样间距不合法");
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                double dArea = m_dXTotalLen * m_dYTotalLen;
                long dInterval = Convert.ToInt64(txtInterval.Text);

                long nOldXCount = m_nXCount;
                long nOldYCount = m_nYCount;
                // A spacing of 0 makes this division infinite, which Convert.ToInt64 rejects with
                // OverflowException; the catch logs it and the counts keep their previous values.
                m_nXCount = Convert.ToInt64(Math.Floor(m_dXTotalLen / dInterval));
                m_nYCount = Convert.ToInt64(Math.Floor(m_dYTotalLen / dInterval));

                GetAltitudePoints();
                // GetAltitudePoints returns early past 30000 points and leaves the old samples in
                // place, so a length mismatch means the new counts were not applied; e.g. spacing
                // 2 on 1000 m by 500 m gives 500×250=125000, and the 98-point counts are restored.
                if (m_pnt3ds == null || m_pnt3ds.Count != m_nXCount * m_nYCount)
                {
                    m_nXCount = nOldXCount;
                    m_nYCount = nOldYCount;
                }
                txtCount.Text = (m_nXCount * m_nYCount).ToString();
            }
            catch (Exception ex)
            {
                 
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_pnt3ds != null)
                {
                    SaveFileDialog sfd = new SaveFileDialog();

                    sfd.Filter = "文本数据(*.grd)|*.grd|文本数据(*.csv)|*.csv";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        string strFile = "";

                        StreamWriter swText = new StreamWriter(sfd.FileName, false);

                        // Any extension other than .grd, including one the user typed, takes the
                        // CSV branch.
                        if (System.IO.Path.GetExtension(sfd.FileName).ToLower() == ".grd")
                        {
                            swText.WriteLine("DSAA");
                            // DSAA header lines in order: column and row counts, X range, Y range,
                            // altitude range; the grid rows follow.
                            swText.WriteLine(string.Format("{0} {1}", m_nXCount, m_nYCount));
                            swText.WriteLine(string.Format("{0:f6} {1:f6}", m_dMinX, m_dMaxX));
                            swText.WriteLine(string.Format("{0:f6} {1:f6}", m_dMinY, m_dMaxY));
                            swText.WriteLine(string.Format("{0:f2} {1:f2}", m_dMinAltitude, m_dMaxAltitude));

                            int nIndex = 0;

                            // Writing depends on m_pnt3ds holding exactly m_nXCount×m_nYCount
                            // points in row-major order.
                            for (int j = 0; j < m_nYCount; j++)
                            {
                                for (int i = 0; i < m_nXCount; i++)
                                {
                                    swText.Write(string.Format("{0:f2} ", m_pnt3ds[nIndex].Z));
                                    nIndex++;
                                }

                                swText.Write("\n");
                            }
                        }
                        else
                        {
                            swText.WriteLine("Longitude, Latitude, Elevation");

                            int nIndex = 0;

                            for (int j = 0; j < m_nYCount; j++)
                            {
                                for (int i = 0; i < m_nXCount; i++)
                                {
                                    swText.Write(string.Format("{0:f6},{1:f6},{2:f2}\n", m_pnt3ds[nIndex].X, m_pnt3ds[nIndex].Y, m_pnt3ds[nIndex].Z));
                                    nIndex++;
                                }
                            }
                        }

                        MessageBox.Show("导出成功");

                        swText.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private GSVec3d SphericalToCartesianD(double dDlon, double dDlat, double dRaius)
        {
            GSVec3d vec3d = null;

            try
            {
                // Degrees to radians; the resulting Y axis runs along the pole and Z points to
                // longitude 0 on the equator.
                double dLon = dDlon * DTOR;
                double dLat = dDlat * DTOR;
                double dX, dY, dZ;
                double dTemp;

                dTemp = dRaius * Math.Cos(dLat);

                dX = dTemp * Math.Sin(dLon);
                dY = dRaius * Math.Sin(dLat);
                dZ = dTemp * Math.Cos(dLon);

                vec3d = new GSVec3d(dX, dY, dZ);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }

            return vec3d;
        }

        System.Data.DataTable table = null;
        private void GetAltitudePoints()
        {
            try
            {
                // Caps the sampling cost; past the cap the previous samples, counts and table are
                // left unchanged.
                if (m_nXCount * m_nYCount > 30000)
                {
                    MessageBox.Show("当前的提取密度过大，建议使用地形下载功能");
                    return;
                }

                m_pnt3ds = new GSOPoint3ds();

                GSORect2d rect = m_polygon3D.Bounds;
                GSVec3d ptLeftBottom = new GSVec3d(rect.Left, rect.Bottom, 0);
                GSVec3d ptLeftTop = new GSVec3d(rect.Right, rect.Bottom, 0);
                GSVec3d ptRightTop = new GSVec3d(rect.Left, rect.Top, 0);
                GSVec3d ptRightBottom = new GSVec3d(rect.Right, rect.Top, 0);

                // Replaces the bounds set in FrmExtractAltitude_Load; the Y pair here is Bottom
                // then Top, and export writes these values.
                m_dMinX = ptLeftBottom.X;
                m_dMinY = ptLeftBottom.Y;
                m_dMaxX = ptRightBottom.X;
                m_dMaxY = ptRightBottom.Y;

                for (long j = 0; j < m_nYCount; j++)
                {
                    for (long i = 0; i < m_nXCount; i++)
                    {
                        GSVec3d pt = new GSVec3d(rect.Left, rect.Bottom, 0);
                        // Dividing by count−1 puts the first and last samples exactly on the Left
                        // and Right edges; with one column the Max keeps the divisor at 1 and only
                        // Left is sampled.
                        pt.X += (ptRightBottom.X - ptLeftBottom.X) / Math.Max(m_nXCount - 1, 1) * i;
                        pt.Y += (ptRightBottom.Y - ptLeftBottom.Y) / Math.Max(m_nYCount - 1, 1) * j;

                        // Height is read from the globe's terrain at each grid position, so the
                        // sampling time grows with the point count.
                        double dZ = globeControl1.Globe.GetZ(pt.X, pt.Y);

                        m_pnt3ds.Add(new GSOPoint3d(pt.X, pt.Y, dZ));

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

                if (m_pnt3ds != null)
                {
                    // Clearing first keeps the grid in step with m_pnt3ds; row numbers start at 0
                    // and match the point indices.
                    table.Rows.Clear();

                    for (int i = 0; i < m_pnt3ds.Count; i++)
                    {
                        DataRow dr = table.NewRow();
                        dr[0] = i.ToString();
                        dr[1] = m_pnt3ds[i].X.ToString("f6");
                        dr[2] = m_pnt3ds[i].Y.ToString("f6");
                        dr[3] = m_pnt3ds[i].Z.ToString("f2");

                        table.Rows.Add(dr);
                    }

                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

    }
}
