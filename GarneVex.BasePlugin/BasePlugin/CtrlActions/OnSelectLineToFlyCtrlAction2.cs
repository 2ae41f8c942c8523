/*
 * Draw-and-fly action: the user sets flight parameters in a dialog, then draws a polyline on the
 * globe, and the camera flies along a smoothed version of it. The public static fields hold those
 * parameters and are shared by every instance. GetContourByPolyline smooths the corners and draws
 * the result in red on MeneryLayer. It then builds one lead-in viewpoint through
 * AddExtendViewPoint plus one viewpoint per segment, turns them into a keyframe flight path and
 * starts it. Run clears MeneryLayer first, so only the latest line stays drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Utility;
using DalnoLin.DataProcessingBuilder.Class.Analysis;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.Forms.View;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.GlobeEngineExtension.Classes;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 沿线飞行
    /// </summary>
    public class OnSelectLineToFlyCtrlAction2 : _CtrlAction
    {
        // 在类中定义一个小的精度值
        private const double epsilon = 1e-9;
        /// <summary>
        /// When false, the fixed azimuth and pitchAngle below replace the heading and pitch
        /// computed for each viewpoint.
        /// </summary>
        public static bool isAutotAzimuth = false;
        public static bool isAutotPitchAngle = false;

        /// <summary>
        /// minAngle, maxAngle, smoothIntensity, segments and baseDistance are passed straight to
        /// AngleBasedLineCornerSmoother.SmoothByAngleFixed.
        /// </summary>
        public static int minAngle = 30;
        public static int maxAngle = 150;
        public static int baseDistance = 5;
        public static int segments = 8;

        /// <summary>
        /// pitchAngle is in degrees; height is added to each point's height to place the camera;
        /// speed divides segment length to give each keyframe's time.
        /// </summary>
        public static int pitchAngle = -60;
        public static int azimuth = 30;
        public static int height = 20;
        public static int speed = 15;

        public static double smoothIntensity = 0.3;



        public override void Run(params object[] data)
        {

            Globe.MeneryLayer.Root.RemoveAll();
            FormFlyAlongLineParams2 form = new FormFlyAlongLineParams2();
            form.FormClosed += FormFlyAlongLineParams_FormClosed;
            // Shown modally; drawing mode is started from the FormClosed handler.
            form.FrmShowDialog(Globe);


        }

        private void FormFlyAlongLineParams_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {


            // Drawing starts whenever the dialog closes; the finished polyline arrives in
            // GetContourByPolyline.
            Globe.SetAction(EnumMouseAction.DrawPolyline, GetContourByPolyline, "", null);
        }
        /// <summary>
        /// 插入延伸点
        /// </summary>
        private void AddExtendViewPoint(List<GeoPoint> pos,ref List<ViewPointsItem> flyAniViewpnts)
        {
            if (pos.Count > 0)
            {
                // Pitches at or above zero add no lead-in point, nor does -90, where the tangent
                // is huge and the offset would be about zero.
                if (pitchAngle >= 0)
                {
                    return;
                }
                else if (pitchAngle == -90)
                {
                    return;
                }
                //视点的地理坐标
                GeoPoint viewPoint = new GeoPoint(pos[0].Longitude, pos[0].Latitude, pos[0].Height + height);

                // Needs a second point: the direction comes from the first two points raised by
                // height.
                GeoPoint viewPoint1 = new GeoPoint(pos[1].Longitude, pos[1].Latitude, pos[1].Height + height);

                //视点的三维点
                Point3d s = viewPoint.ToGeocenticPoint3D();

                Point3d s1 = viewPoint1.ToGeocenticPoint3D();


                //视方向向量
                Point3d v = s1.BuildVectorwithEndPoint(s);

                //将向量单位化
                Point3d un_v = v.GetUnitVector();

                //俯仰角取正值
                double tempPitchAngle = Math.Abs(pitchAngle);

                //将视角转为弧度制

                double anglePi = Math.Tan(tempPitchAngle * Math.PI / 180);
                // 检查正切值是否接近于零
                if (Math.Abs(anglePi) < epsilon)
                {
                    // 正切值接近于零时无法相除，直接返回
                    return;
                }
                // 否则进行正常的除法操作
                double bevel = height / anglePi;

                // Moves bevel units from the first raised point along the unit vector built from
                // s1 with end point s; with height 20 and pitch -60, tan 60° ≈ 1.732, so bevel ≈
                // 11.5.
                Point3d sendpoint = s.VectorAddition(un_v.VectorScalarMultiply(bevel));

                GeoPoint endPoint = sendpoint.GeocenticToGeodeticGeoPnt();


                // Viewpoint from the offset point toward the first raised point; its computed
                // heading and pitch stay only when the matching auto flag is set.
                Viewpoint vp = DalnoLin.Utility.Toolkit.CalculateViewPointByLine(endPoint, viewPoint,0,0,true);

                //保留原始偏航角
                if (!isAutotAzimuth)
                {
                    vp.Heading = azimuth;
                }
                //保留原始俯仰
                if (!isAutotPitchAngle)
                {
                    vp.Pitch = pitchAngle;
                }
                Point3d endPoint3d = sendpoint.BuildVectorwithEndPoint(s);

                // 计算欧几里得距离
                double distance = Math.Sqrt(Math.Pow(endPoint3d.X, 2) + Math.Pow(endPoint3d.Y, 2) + Math.Pow(endPoint3d.Z, 2));

                // Fly time is distance over speed, floored at 0.01, e.g. a distance of 150 at
                // speed 15 gives 10.
                double CameraAnimationTime = distance / speed;
                flyAniViewpnts.Add(new ViewPointsItem() { Id = Guid.NewGuid().ToString(),Name= $"延伸点", PointCameraState = vp.ToGSOCameraState(), FlyDelayTime = CameraAnimationTime < 0.01 ? 0.01 : CameraAnimationTime });


            }

        }
        /// <summary>
        /// 转角路径飞行功能
        /// </summary>
        private void GetContourByPolyline(MouseActionEventArgs args)
        {
            // Callback of the DrawPolyline mouse action; a result with no feature is ignored.
            if (args.Feature == null)
            {
                return;
            }

            // Non-line results show a warning and return before the cursor is reset.
            if (!(args.Feature.Geometry as PolylineGeometry is PolylineGeometry polyline))
            {
                Main.Output("请选择线要素生成立面，ESC取消选择", InfoType.Warning);
                return;
            }
            Globe.SetDefaultCur();

            //相机飞行参数
            List<ViewPointsItem> flyAniViewpnts = new List<ViewPointsItem>();
            var postions = (args.Feature.Geometry as PolylineGeometry).Positions;

            int totalPoints = postions.Length;

            List<GeoPoint> lstPonits = new List<GeoPoint>();
            // The smoothed point list replaces the raw vertices for both the preview line and the
            // flight.
            lstPonits = AngleBasedLineCornerSmoother.SmoothByAngleFixed(postions, minAngle,maxAngle,smoothIntensity,segments,baseDistance, 0).ToList();

            var lstLine = new DalnoLin.Data.Feature
            {
                Geometry = new DalnoLin.Data.PolylineGeometry { Positions = lstPonits.ToArray() },
                Style = new TxPolyLineStyle(System.Drawing.Color.Red)
            };
            // The red preview line goes into MeneryLayer, which Run clears before the next
            // drawing.
            Globe.MeneryLayer.Root.Add(lstLine);

            // The lead-in point is added before the loop so it becomes the first keyframe.
            AddExtendViewPoint(lstPonits,ref flyAniViewpnts);

            // One keyframe per segment, so n smoothed points give n-1 keyframes after the lead-in.
            for (int i = 0; i < lstPonits.Count - 1; i++)
            {
                //视点的地理坐标
                GeoPoint viewPoint = new GeoPoint(lstPonits[i].Longitude, lstPonits[i].Latitude, lstPonits[i].Height + height);

                GeoPoint viewPoint1 = new GeoPoint(lstPonits[i + 1].Longitude, lstPonits[i + 1].Latitude, lstPonits[i + 1].Height + height);

                // Heading and pitch from this call survive only when the matching auto flag is on;
                // otherwise the fixed values overwrite them.
                Viewpoint vp = DalnoLin.Utility.Toolkit.CalculateViewPointByLine(viewPoint, viewPoint1, -30, -60);
                //保留原始偏航角
                if (!isAutotAzimuth)
                {
                    vp.Heading = azimuth;
                }
                //保留原始俯仰
                if (!isAutotPitchAngle)
                {
                    vp.Pitch = pitchAngle;
                }
                //计算两点之间距离
                //视点的三维点
                Point3d s = lstPonits[i].ToGeocenticPoint3D();

                Point3d s1 = lstPonits[i + 1].ToGeocenticPoint3D();
                Point3d endPoint3d = s.BuildVectorwithEndPoint(s1);

                // 计算欧几里得距离
                double distance = Math.Sqrt(Math.Pow(endPoint3d.X, 2) + Math.Pow(endPoint3d.Y, 2) + Math.Pow(endPoint3d.Z, 2));

                double CameraAnimationTime = distance / speed;
                flyAniViewpnts.Add(new ViewPointsItem() { Id = Guid.NewGuid().ToString(), Name = $"{i.ToString()}", PointCameraState = vp.ToGSOCameraState(), FlyDelayTime = CameraAnimationTime < 0.01 ? 0.01 : CameraAnimationTime });

            }

            // The keyframes become one flight path, which is assigned to the manipulator in place
            // of any earlier path before the flight starts.
            DalnoLin.Data.KeyframeFlightPath lastKeyframeFlightPath = Animation.CreateAnimation(flyAniViewpnts,1);

            ((DalnoLin.Controls.SceneControl)Globe).GlobeManipulator.FlightPath = lastKeyframeFlightPath;
            ((DalnoLin.Controls.SceneControl)Globe).GlobeManipulator.StartFlight();


        }

        private void AddMarker(GeoPoint point)
        {
            // Label placed relative to the ground and named by its longitude with six decimals.
            var feature = new DalnoLin.Data.Feature
            {
                Geometry = new PointGeometry { Position = point },
                Style = new TxLabelStyle(null),
                Name = point.Longitude.ToString("f6")
            };

            feature.Style.HeightReference = HeightReference.RelativeToGround;

            Globe.MeneryLayer.Root.Add(feature);

        }
    }
}
