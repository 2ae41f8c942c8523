// 点云剖切分析
using DevExpress.XtraEditors;
using GeoScene.Builder;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Classes.Analysis;
using DalnoLin.Controls;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 点云剖切分析
    /// </summary>
    [ActionAttr("点云剖切", "点云剖切")]
    public class OnProfilePointAnalysisCtrlAction : _CtrlAction
    {
        //创建剖切的多边形
        bool isDrawOver = false;
        /// <summary>
        /// Analysis object of the latest run; recreated by each PointcloudProfileanalysis and
        /// handed to the result window, which keeps using it after the worker finishes.
        /// </summary>
        GSOPowerLineProfileAnalysis gsPowerLineProfileAnalysis = null;
        /// <summary>
        /// The drawn profile line, captured by Globe_DrawAddFeatureEvent; the edit, node and
        /// analysis steps all read it, and Reset deletes it from the globe.
        /// </summary>
        GSOFeature feature = null; //线
        /// <summary>
        /// Reloaded on every Reset: LineBuffer sets the buffer width around the line, and YBottom
        /// and YTop shape the vertical range sent to the chart.
        /// </summary>
        ProPointCloudSetting cloudSetting = null;
        /// <summary>
        /// Memory-layer feature that displays the buffer polygon; it is created on the first edit,
        /// has its geometry swapped on later edits, and is deleted and nulled by Reset.
        /// </summary>
        GSOFeature featureBuffer = null; //面
        /// <summary>
        /// Latest buffer polygon around the line. Its first four points become the analysis
        /// rectangle, and its bounds decide which layers take part.
        /// </summary>
        GSOGeoPolygon3D buffer;
        /// <summary>
        /// Terrain sampling interval: the line's sphere length divided by 100, so a 250 m line
        /// gives 2.5.
        /// </summary>
        double dInterval = 0;
        /// <summary>
        /// These five JSON strings are filled on the worker thread and passed to the page script
        /// once it finishes loading; Reset empties them.
        /// </summary>
        string pointCloudJson = "";
        string vectorJson = "";
        string terrainJson = "";
        string xyMaxMinJson = "";
        string startEndJson = "";

        /// <summary>
        /// Each run starts with Reset so handlers and features from an earlier run are gone, and
        /// drawing only begins when at least one Tileset layer exists to supply the point cloud.
        /// </summary>
        public override void Run(params object[] data)
        {
            Reset();
            bool bLayer = false;
            // The scan stops at the first Tileset layer; containment is checked later, once the
            // line is drawn.
            for (int i = 0; i < Globe.Globe.Layers.Count; i++)
            {
                GSOLayer layer = Globe.Globe.Layers[i];
                if (layer.Type == EnumLayerType.Tileset) //3dTiles
                {
                    bLayer = true;
                    break;
                }
            }
            if (bLayer)
            {
                Draw();
            }
            else
            {
                XtraMessageBox.Show(Main as Form, "项目中未检测到可用于分析的点云图层！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Clears what a run leaves behind: the result JSON, the line and buffer features and
            // the three globe handlers; it also reloads the settings. It runs at the start of Run,
            // when drawing ends unfinished, on failure and when the result window closes.
            pointCloudJson = "";
            vectorJson = "";
            terrainJson = "";
            xyMaxMinJson = "";
            startEndJson = "";
            feature?.Delete();
            featureBuffer?.Delete();
            featureBuffer = null;
            cloudSetting = ProPointCloudSetting.GetProPointCloudSetting();
            // Removing the handlers here lets Draw add them again without doubling them; removing
            // a handler that is not attached has no effect.
            Globe.ObjectEditEvent -= Globe_ObjectEditEvent;
            Globe.DrawAddFeatureEvent -= Globe_DrawAddFeatureEvent;
            Globe.DrawAddNodeEvent -= Globe_DrawAddNodeEvent;
            Globe.Refresh();
        }

        /// <summary>
        /// 重新编辑并剖切
        /// </summary>
        public void ReDraw()
        {
            // The current mouse action is ended before Reset and Draw start a fresh line; this
            // path runs when no point cloud is hit or the analysis reports failure.
            ActionType.ClearKeyAndAction();
            Reset();
            Draw();
        }

        /// <summary>
        /// 绘线剖切
        /// </summary>
        public void Draw()
        {
            //绘制
            isDrawOver = false;
            // OverAction is registered with the draw-line action; if it runs before the second
            // node has set isDrawOver, Reset discards the partial drawing.
            ActionType.SetAction(EnumAction3D.DrawLine, "", OverAction);
            // The three handlers split the work: add-feature captures the line, object-edit
            // rebuilds the buffer, and add-node starts the analysis.
            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent;
            Globe.DrawAddNodeEvent += Globe_DrawAddNodeEvent;
            Globe.ObjectEditEvent += Globe_ObjectEditEvent;
        }

        private void OverAction()
        {
            if (!isDrawOver)
                Reset();
        }

        /// <summary>
        /// Rebuilds the buffer polygon around the line after each edit. The polygon is yellow at
        /// alpha 122 with a red outline and is clamped to the ground. The same featureBuffer is
        /// reused instead of adding a new feature per edit.
        /// </summary>
        private void Globe_ObjectEditEvent(object sender, ObjectEditEventArgs e)
        {
            if (feature != null && feature.Geometry is GSOGeoPolyline3D)
            {
                GSOGeoPolyline3D line = feature.Geometry as GSOGeoPolyline3D;
                GSOPoint3ds points = line[0];
                // A line with fewer than two points gets no buffer, and any earlier buffer stays
                // as it was.
                if (points.Count > 1)
                {
                    buffer = line.CreateBuffer((double)cloudSetting.LineBuffer, false, 10, false, false);
                    GSOSimplePolygonStyle3D pStyle = new GSOSimplePolygonStyle3D();
                    pStyle.FillColor = System.Drawing.Color.FromArgb(122, System.Drawing.Color.Yellow);
                    GSOSimpleLineStyle3D lStyle = new GSOSimpleLineStyle3D();
                    lStyle.LineColor = System.Drawing.Color.Red;
                    pStyle.OutlineStyle = lStyle;
                    buffer.Style = pStyle;
                    buffer.AltitudeMode = EnumAltitudeMode.ClampToGround;
                    if (featureBuffer == null)
                    {
                        featureBuffer = new GSOFeature();
                        featureBuffer.Geometry = buffer;
                        Globe.Globe.MemoryLayer.AddFeature(featureBuffer);
                    }
                    else
                    {
                        featureBuffer.Geometry = buffer;
                    }
                }
            }
        }

        /// <summary>
        /// The analysis starts when the line reaches its second point, so the profile is the single
        /// segment from point 0 to point 1, which is also what startEndJson reports.
        /// </summary>
        private void Globe_DrawAddNodeEvent(object sender, DrawAddNodeEventArgs e)
        {
            GSOGeoPolyline3D line = feature.Geometry as GSOGeoPolyline3D;
            GSOPoint3ds pnts = line[0];
            if (pnts.Count == 2)
            { 
                isDrawOver = true;
                GSOPoint3ds points = buffer[0];
                // The sphere length of the two-point line sets the terrain step used by
                // SetTerrainLayer, e.g. 1,000 m gives 10.
                dInterval = (line.GetSphereLength() / 100);
                PointcloudProfileanalysis(); //分析剖切
            }
        }

        /// <summary>
        /// 剖切
        /// </summary>
        private void PointcloudProfileanalysis()
        {
            // Both the line and its buffer are needed; without either nothing happens and no wait
            // form appears.
            if (feature != null && buffer != null)
            {
                gsPowerLineProfileAnalysis = new GSOPowerLineProfileAnalysis();
                ProPointCloudSetting setting = ProPointCloudSetting.GetProPointCloudSetting();
                GSOGeoPolyline3D line = feature.Geometry as GSOGeoPolyline3D;
                GSOPoint3ds points = line[0];
                GSOPoint3ds ps = buffer[0];
                // Only the first four buffer points are passed as the rectangle, so a ring of 6
                // points keeps points 0 to 3.
                if (ps.Count > 4)
                {
                    ps = new GSOPoint3ds(ps.ToArray().Take(4).ToArray());
                }
                gsPowerLineProfileAnalysis.SetRectangleAndCenterLine(ps, points);
                //寻找图层
                GSOLayer pointLayer = null, pointCollisionLayer = null;
                GSOLayer vectorLayer = null, vectorCollisionLayer = null;
                GSOTerrain terrain = null, terrainCollisionLayer = null;
                // For each layer kind, the first layer whose bounds fully contain the buffer wins
                // and ends the search for that kind. Before that, the first layer that only
                // intersects it is kept as a fallback.
                for (int i = 0; i < Globe.Globe.Layers.Count; i++)
                {
                    GSOLayer layer = Globe.Globe.Layers[i];
                    if (layer.Type == EnumLayerType.Tileset) //3dTiles
                    {
                        if (pointLayer == null)
                        {
                            if (layer.LatLonBoxBounds.Contains(buffer.Bounds))
                            {
                                pointLayer = layer;
                            }
                            else if (layer.LatLonBoxBounds.HasIntersection(buffer.Bounds))
                            {
                                if (pointCollisionLayer == null)
                                    pointCollisionLayer = layer;
                            }
                        }
                    }
                    if (layer.Type == EnumLayerType.Vector) //2d矢量图层
                    {
                        if (vectorLayer == null)
                        {
                            if (layer.LatLonBoxBounds.Contains(buffer.Bounds))
                            {
                                vectorLayer = layer;
                            }
                            else if (layer.LatLonBoxBounds.HasIntersection(buffer.Bounds))
                            {
                                if (vectorCollisionLayer == null)
                                    vectorCollisionLayer = layer;
                            }
                        }
                    }
                }

                GSOLayer pLayer = pointLayer ?? pointCollisionLayer;
                // Without any point-cloud layer touching the buffer there is nothing to cut, so
                // the user is warned and drawing restarts.
                if (pLayer == null)
                {
                    XtraMessageBox.Show(Main as Form, "剖切线未与点云模型相交，请重新绘制以确保分析有效", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ReDraw();
                    return;
                }
                //地形寻找对象
                for (int i = 0; i < Globe.Globe.Terrains.Count; i++)
                {
                    GSOTerrain t = Globe.Globe.Terrains[i];
                    string path = t.Name;
                    string ext = Path.GetExtension(path).ToLower();
                    // Terrains whose name ends in .lra or .lrc are left out of the terrain choice.
                    if (ext == ".lra" || ext == ".lrc") continue;
                    if (terrain == null)
                    {
                        if (t.LatLonBounds.Contains(buffer.Bounds))
                        {
                            terrain = t;
                        }
                        else if (t.LatLonBounds.HasIntersection(buffer.Bounds))
                        {
                            if (terrainCollisionLayer == null)
                                terrainCollisionLayer = t;
                        }
                    }
                }
                GSOLayer vLayer = vectorLayer ?? vectorCollisionLayer;
                GSOTerrain tLayer = terrain ?? terrainCollisionLayer;
                // The vector and terrain layers may be null when none overlaps the buffer; only
                // the point-cloud layer is required.
                gsPowerLineProfileAnalysis.SetPointCloudLayer(pLayer);
                gsPowerLineProfileAnalysis.SetVectorLayer(vLayer);
                gsPowerLineProfileAnalysis.SetTerrainLayer(tLayer, dInterval);
                FormWait wait = new FormWait();
                wait.Caption = "分析中,请稍后...";
                wait.ShowDescription = false;
                wait.ShowCaption = true;
                wait.Show();
                // The analysis runs off the UI thread while the wait form is showing. Every UI
                // call goes back through BeginInvoleTask, and each path closes the wait form.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        // A false result means failure: the error text is read on the UI thread,
                        // one specific no-points message is replaced by the missing-layer warning,
                        // and drawing restarts.
                        bool b = gsPowerLineProfileAnalysis.StartAnalysis();
                        if (!b)
                        {
                            Main.BeginInvoleTask(() =>
                            {
                                ReDraw();
                                string errInfo = gsPowerLineProfileAnalysis.GetErrorInfo();
                                wait.Close();
                                if (errInfo == "未能找到处于所画矩形内的点云")
                                {
                                    errInfo = "剖切线未与点云模型相交，请重新绘制以确保分析有效";
                                }
                                XtraMessageBox.Show(Main as Form, errInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            });
                            return;
                        }

                        //获取点云剖切的数据结果
                        GSOPlanePoint[] points1;
                        // Three result sets come back as plane-point arrays, for the point cloud,
                        // the vector layer and the terrain; the PlaneCoor X and Y of each point
                        // feed the chart.
                        gsPowerLineProfileAnalysis.GetPointCloudResult(out points1);
                        GSOPlanePoint[] points2;
                        gsPowerLineProfileAnalysis.GetVectorResult(out points2);
                        GSOPlanePoint[] points3;
                        gsPowerLineProfileAnalysis.GetTerrainResult(out points3);
                        //show
                        GSOPointCloudShadingType PointCloudShadingType = (pLayer as GSO3DTilesLayer).getPointCloudShadingType();
                        // result gathers every exported point, so the X and Y range below covers
                        // all three sets.
                        GSOPlanePoint[] result = points1;
                        //点云-所有点
                        var jsonArray = GetArrayJson(points1, PointCloudShadingType);
                        pointCloudJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(jsonArray);

                        //矢量
                        if (points2 != null && points2.Length != 0)//有矢量数据
                        {
                            var vJsonArray = GetArrayJson(points2, PointCloudShadingType);
                            vectorJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(vJsonArray);
                            result = result.Concat(points2).ToArray();
                        }
                        else
                        {
                            // An empty list is serialized in place of missing vector data, so the
                            // script call still receives a value in this position.
                            vectorJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(new List<string>());
                        }

                        //地形
                        if (points3 != null && points3.Length != 0)//有地形数据
                        {
                            var tJsonArray = GetArrayJson(points3, PointCloudShadingType);
                            terrainJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(tJsonArray);
                            result = result.Concat(points3).ToArray();
                        }
                        else
                        {
                            // Missing terrain data is handled the same way as missing vector data.
                            terrainJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(new List<string>());
                        }
                        // X min and max come from all points. Y min becomes 0 when YBottom is 0,
                        // and Y max is raised by YTop. For example, Y from 12.3 to 40.0 with
                        // YBottom 0 and YTop 5 gives "0.000" and "45.000". An empty result makes
                        // Min throw, which lands in the catch block.
                        var Xmin = result.Select(o => o.PlaneCoor.X);
                        var Ymin = result.Select(o => o.PlaneCoor.Y);
                        double ymin = Ymin.Min();
                        if (cloudSetting.YBottom == 0)
                        {
                            ymin = 0;
                        }
                        double ymax = Ymin.Max() + cloudSetting.YTop;
                        var xyMaxMin = new string[] { Xmin.Min().ToString("F3"), Xmin.Max().ToString("F3"), ymin.ToString("F3"), ymax.ToString("F3") };
                        xyMaxMinJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(xyMaxMin);
                        var lPoint = line[0];
                        // Start and end are the first two line vertices, formatted to three
                        // decimals as x1, y1, x2, y2.
                        var startPoint = new string[] { lPoint[0].X.ToString("F3"), lPoint[0].Y.ToString("F3"), lPoint[1].X.ToString("F3"), lPoint[1].Y.ToString("F3") };
                        startEndJson = global::GarneVex.CommonTools.JsonHelp.ObjectToJson(startPoint);
                        // The result window is built back on the UI thread. Its page-load handler
                        // sends the JSON to the page script, and its close handler calls Reset.
                        Main.BeginInvoleTask(() =>
                        {
                            string path = ConfigPathBase.PointCloudHtmlPath;
                            ProfilePointCloudForjs wbViewPro = new ProfilePointCloudForjs(path, new System.Drawing.Size(800, 600), Main.ApplicationCaption);
                            wbViewPro.GsPowerLineProfileAnalysis = gsPowerLineProfileAnalysis;
                            wbViewPro.WebBrowser.LoadingStateChanged += WebBrowser_LoadingStateChanged;
                            wbViewPro.WbViewForm.FormClosed += WbViewForm_FormClosed;
                            wait.Close();
                            wbViewPro.FrmShow();
                            // The draw action is cleared here only on success; the failure paths
                            // go through ReDraw or Reset instead.
                            ActionType.ClearKeyAndAction();
                        });
                    }
                    catch (Exception e)
                    {
                        // The exception is logged first; then on the UI thread the wait form
                        // closes, the mouse action is cleared and state is reset before the
                        // message box appears.
                        GarneVex.Instance.LogManager.Logger.Error(e);
                        Main.BeginInvoleTask(() =>
                        {
                            wait.Close();
                            ActionType.ClearKeyAndAction();
                            Reset();
                            XtraMessageBox.Show(Main as Form, e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                    }

                });
            }
        }

        /// <summary>
        /// Turns each plane point into a string triple [X, Y, color] with six decimals, e.g. X 3.5
        /// and Y 12 give "3.500000" and "12.000000". The color is the per-point color matching the
        /// shading type, and any other type leaves it empty.
        /// </summary>
        private Array GetArrayJson(GSOPlanePoint[] pointArray, GSOPointCloudShadingType pointCloudShadingType)
        {
            List<Array> arrayList = new List<Array>();
            foreach (var plane in pointArray)
            {
                string color = "";
                switch (pointCloudShadingType)
                {
                    case GSOPointCloudShadingType.ByHeight:
                        color = ColorToHex(plane.HeightColor);
                        break;
                    case GSOPointCloudShadingType.ByIntensity:
                        color = ColorToHex(plane.IntensityColor);
                        break;
                    case GSOPointCloudShadingType.ByRGB:
                        color = ColorToHex(plane.RealColor);
                        break;
                    case GSOPointCloudShadingType.ByReturnNumber:
                        color = ColorToHex(plane.ReturnNumColor);
                        break;
                }
                string[] items = new string[] { plane.PlaneCoor.X.ToString("F6"), plane.PlaneCoor.Y.ToString("F6"), color };
                arrayList.Add(items);
            }
            return arrayList.ToArray();
        }

        private string ColorToHex(System.Drawing.Color color)
        {
            // Alpha is dropped, so Color.FromArgb(255, 10, 200, 255) gives "#0AC8FF".
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        private void WbViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the result window removes the line and buffer from the globe and detaches
            // the draw handlers.
            Reset();
        }

        private void WebBrowser_LoadingStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs e)
        {
            // Once loading ends, SetProfileResult gets six arguments in order: points, XY range,
            // vector, terrain, start/end, then an empty list.
            if (!e.IsLoading)
            {
                e.Browser.MainFrame.ExecuteJavaScriptAsync("SetProfileResult(" + pointCloudJson + "," + xyMaxMinJson
                                                             + "," + vectorJson + "," + terrainJson + "," + startEndJson
                                                             + "," + global::GarneVex.CommonTools.JsonHelp.ObjectToJson(new List<string>()) + ")");
            }
        }

        private void Globe_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            // The newly drawn feature becomes the profile line and is clamped to the ground,
            // matching the buffer's altitude mode.
            feature = e.Feature;
            e.Feature.Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
        }
    }
}
