/*
 * Edits how a point feature moves along a route by reading and writing the
 * AlongRoutePositionProperty that serves as the point geometry's position. It keeps speed in km/h
 * and total travel time in seconds consistent through the route's measured length. A route can be
 * picked from an existing polyline or drawn in the scene. A separate polyline feature mirrors the
 * route so the child line editor can reshape it, and its edits flow back through LinePointChanged.
 * Selected loads the controls and then attaches every change handler, UnSelected detaches them and
 * removes the mirror line, and the speed and time handlers detach each other while writing so one
 * change does not echo back.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.UserControls;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    public partial class PointRoute : XtraUserControl, IFeaturesUc
    {
        /// <summary>
        /// Supplies the point feature through TxFtureNode.Fture; every handler reads it afresh, so
        /// RefreshManager redirects later edits to the new feature.
        /// </summary>
        BaseGeometryCtrls _manager;
        /// <summary>
        /// Optional callback, invoked with the point feature after the mirror line has been
        /// reshaped.
        /// </summary>
        Action<Feature> _lineChanged;
        /// <summary>
        /// Mirror polyline that displays the route; created lazily by UpdateLine and set to null by
        /// UnSelected, so each selection builds a new one.
        /// </summary>
        Feature featureLine;
        /// <summary>
        /// Child line editor, created on the first Selected and then reused for later selections.
        /// </summary>
        CtrlSimpleLineSpaceInfo tabSpaceInfoPolyline;
        private IFormMain main { get => VelviVio.Instance.MainForm; }
        private GarneVex.Core.Scene.TxSceneControl SceneGlobe { get => main.GlobeControl; }
        public PointRoute(BaseGeometryCtrls manager, Action<Feature> lineChanged = null)
        {
            _lineChanged = lineChanged;
            _manager = manager;
            InitializeComponent();

        }

        /// <summary>
        /// 运动时间修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTime_EditValueChanged(object sender, EventArgs e)
        {
            // SetSpeed writes the speed editor, so its handler is detached here to stop it from
            // recomputing the time that was just entered.
            numUpDownRouteSpeed.ValueChanged -= NumUpDownRouteSpeed_ValueChanged;
            var feature = _manager.TxFtureNode.Fture;
            var alroute = (feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty;
            if (alroute != null)
                SetSpeed(alroute);
            numUpDownRouteSpeed.ValueChanged += NumUpDownRouteSpeed_ValueChanged;
        }
        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumUpDownRouteSpeed_ValueChanged(object sender, EventArgs e)
        {
            // SetSecondTime writes txtTime.Text, so the time handler is detached to stop it from
            // recomputing speed from a floored time.
            txtTime.EditValueChanged -= txtTime_EditValueChanged;
            if (numUpDownRouteSpeed.Value > 9999)
            {
                numUpDownRouteSpeed.Value = 9999;//设置速度最大值为9999；
            }
            var feature = _manager.TxFtureNode.Fture;
            var alroute = (feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty;
            if (alroute != null)
            {
                // The unrounded editor value becomes the route speed, and the travel time is
                // derived from it.
                alroute.Speed = (double)numUpDownRouteSpeed.Value;
                SetSecondTime(alroute);
            }
            txtTime.EditValueChanged += txtTime_EditValueChanged;
        }
        /// <summary>
        /// 运动速度改变时，设置时间差
        /// </summary>
        private void SetSecondTime(AlongRoutePositionProperty alroute)
        {
            // Converts km/h to m/s; for example, 36 km/h gives 36*1000/3600 = 10 m/s, so a 1000 m
            // route yields Math.Floor(100) = 100 s.
            var speed = alroute.Speed * 1000 / 3600;//由速度计算
            DalnoLin.Analysis.DistanceMeasure dm = new DalnoLin.Analysis.DistanceMeasure();
            List<GeoPoint> points = alroute.Route.ToList();
            // A closed route also travels from its last point back to the first, so that point is
            // appended to count the closing segment in the length.
            if (alroute.Closed)
            {
                points.Add(alroute.Route[0]);
            }
            var length = dm.CalculatePolylineLength(new PolylineGeometry {Positions = points.ToArray() });
            // Floors the time to whole seconds, so 1234 m at 10 m/s shows 123.
            var time = Math.Floor(length / speed);
            txtTime.Text = time.ToString();
        }
        /// <summary>
        /// 改变速度
        /// </summary>
        /// <param name="alroute"></param>
        private void SetSpeed(AlongRoutePositionProperty alroute)
        {
            DalnoLin.Analysis.DistanceMeasure dm = new DalnoLin.Analysis.DistanceMeasure();
            List<GeoPoint> points = alroute.Route.ToList();
            if (alroute.Closed)
            {
                points.Add(alroute.Route[0]);
            }
            var Length = dm.CalculatePolylineLength(new PolylineGeometry { Positions = points.ToArray() });
            var second = (double)txtTime.Value;
            // The inverse of SetSecondTime: metres per second times 3.6 gives km/h, so 1000 m over
            // 100 s is 36 km/h. The route keeps the exact value, and only the editor shows it
            // rounded.
            var speed = Length * 3.6 / second;
            alroute.Speed = speed;
            numUpDownRouteSpeed.EditValue = Math.Round(speed, 0);
        }

        private void Checkclosed_CheckedChanged(object sender, EventArgs e)
        {
            var feature = _manager.TxFtureNode.Fture;
            var alroute = (feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty;
            if (alroute != null)
            {
                // Closing the route changes its length, so the time is recomputed while its own
                // handler is detached to avoid recalculating speed.
                alroute.Closed = checkclosed.Checked;
                txtTime.EditValueChanged -= txtTime_EditValueChanged;
                SetSecondTime(alroute);
                txtTime.EditValueChanged += txtTime_EditValueChanged;
            }
        }

        private void CheckReversed_CheckedChanged(object sender, EventArgs e)
        {
            var feature = _manager.TxFtureNode.Fture;
            var alroute = (feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty;
            if (alroute != null)
            {
                alroute.Reversed = checkReversed.Checked;
            }
        }

        private void Checkloop_CheckedChanged(object sender, EventArgs e)
        {
            var feature = _manager.TxFtureNode.Fture;
            var alroute = (feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty;
            if (alroute != null)
            {
                alroute.Loop = checkloop.Checked;
            }
        }

        private void btnSelectLine_Click(object sender, EventArgs e)
        {
            // Picking is enabled only for this action; OverAction turns it off again when the
            // action ends.
            SceneGlobe.AllowPicking = true;
            SceneGlobe.SetAction(EnumMouseAction.SelectObject, SelectMotionLine, "选择轨迹线", OverAction);
        }
        void OverAction()
        {
            SceneGlobe.AllowPicking = false;
        }
        void SelectMotionLine(MouseActionEventArgs args)
        {
            if (args.Feature == null)
                return;
            // Only a polyline can serve as a route; anything else leaves the point unchanged and
            // prints a hint.
            if (args.Feature == null || args.Feature.Geometry.Type != GeometryType.Polyline)
            {
                main.Output("请选择线要素生成运动轨迹，ESC取消选择", InfoType.Info);
                return;
            }
            DrawMotionLine(args);
        }


        private void btnDrawLine_Click(object sender, EventArgs e)
        {
            SceneGlobe.SetAction(EnumMouseAction.DrawPolyline, DrawMotionLine, "绘制轨迹线");
        }
        /// <summary>
        /// 绘制轨迹线 
        /// </summary>
        void DrawMotionLine(MouseActionEventArgs args)
        {
            if (args.Feature == null)
            {
                return;
            }

            SceneGlobe.SetDefaultCur();
            var positions = (args.Feature.Geometry as PolylineGeometry).Positions;
            // A new route object replaces any existing one, taking its speed and motion flags from
            // the current control values rather than from the old route.
            AlongRoutePositionProperty alroute = new AlongRoutePositionProperty();
            alroute.Route = positions;
            alroute.Speed = (double)numUpDownRouteSpeed.Value;
            alroute.Closed = checkclosed.Checked;
            alroute.Reversed = checkReversed.Checked;
            alroute.Loop = checkloop.Checked;
            var Feature = _manager.TxFtureNode.Fture;
            var geom = Feature.Geometry as PointGeometry;
            geom.Position = alroute;
            // The point takes the height reference of the source line so that it moves at the same
            // heights as the displayed route.
            Feature.Style.HeightReference = args.Feature.Style.HeightReference;
            // The child editor is deselected and reselected around UpdateLine so that it binds to
            // the line geometry just rebuilt from the new route.
            tabSpaceInfoPolyline?.UnSelected();

            UpdateLine();
            tabSpaceInfoPolyline?.Selected();

            txtTime.EditValueChanged -= txtTime_EditValueChanged;
            SetSecondTime(alroute);
            txtTime.EditValueChanged += txtTime_EditValueChanged;

            // The new route starts from its beginning, looping or not.
            alroute.Restart();
        }

        /// <summary>
        /// Fills the controls before attaching the handlers; attached first, these assignments
        /// would fire the handlers and write the rounded display values back into the route.
        /// </summary>
        public void Selected()
        {
            var feature = _manager.TxFtureNode.Fture;
            var geom = feature.Geometry as PointGeometry;
            var alroute = geom.Position as AlongRoutePositionProperty;
            //运动时间
            if (alroute != null)
            {
                // The display is rounded to whole km/h while alroute.Speed keeps its exact value.
                numUpDownRouteSpeed.EditValue = Math.Round(alroute.Speed, 0);
                //闭合运动
                checkclosed.Checked = alroute.Closed;

                //重复运动
                checkloop.Checked = alroute.Loop;
                //反向运动
                checkReversed.Checked = alroute.Reversed;

                SetSecondTime(alroute);

            }

            txtTime.EditValueChanged += txtTime_EditValueChanged;
            checkclosed.CheckedChanged += Checkclosed_CheckedChanged;
            checkloop.CheckedChanged += Checkloop_CheckedChanged;
            checkReversed.CheckedChanged += CheckReversed_CheckedChanged;
            numUpDownRouteSpeed.ValueChanged += NumUpDownRouteSpeed_ValueChanged;
            // Builds the mirror line first because the child editor is created with, or given,
            // featureLine.
            UpdateLine();
            if (tabSpaceInfoPolyline == null)
            {
                tabSpaceInfoPolyline = new CtrlSimpleLineSpaceInfo(featureLine, LinePointChanged);
                tabSpaceInfoPolyline.Dock = DockStyle.Fill;
                panelControl.Controls.Add(tabSpaceInfoPolyline);
            }
            tabSpaceInfoPolyline?.SetFeatureLine(featureLine);
            tabSpaceInfoPolyline?.Selected();
            // Paired with the detach in UnSelected; a mouse-up runs any recalculation deferred by
            // LinePointChanged.
            SceneGlobe.MouseUp += SceneGlobe_MouseUp;
        }

        /// <summary>
        /// Deferred work that runs at most once, at the next scene mouse-up, and is then cleared.
        /// </summary>
        System.Action action = null;
        private void SceneGlobe_MouseUp(object sender, MouseEventArgs e)
        {
            action?.Invoke();
            action = null;
        }

        /// <summary>
        /// Called by the child editor when the line changes. It copies the line's positions and
        /// height reference into the point's route and restarts the motion from its beginning.
        /// </summary>
        private void LinePointChanged(Feature feature)
        {
            var Point = _manager.TxFtureNode.Fture;
            Point.Style.HeightReference = feature.Style.HeightReference;
            var alroute = (Point.Geometry as PointGeometry).Position as AlongRoutePositionProperty;
            alroute.Route = (feature.Geometry as PolylineGeometry).Positions;
            alroute.Restart();
            // The mirror line is added back to the scene root only when missing, so it is never
            // listed twice.
            if (!GarneVex.Core.Scene.TxLayer.FeatureGroupMethEx.Contains(SceneGlobe.MeneryLayer.Root, featureLine))
            {
                SceneGlobe.MeneryLayer.Root.Add(featureLine);
            }
            _lineChanged?.Invoke(Point);
            // The time is recomputed once, on mouse-up, instead of on every line change reported
            // during a drag.
            action = () =>
            {
                txtTime.EditValueChanged -= txtTime_EditValueChanged;
                SetSecondTime(alroute);
                txtTime.EditValueChanged += txtTime_EditValueChanged;
            };


        }



        private void UpdateLine()
        {
            if (featureLine == null)
            {
                // Created with a fixed colour, width 1, and the point's current height reference.
                featureLine = new Feature();
                featureLine.Style = new PolylineStyle
                {
                    LineSymbol = new LineSymbol
                    {
                        Material = new DalnoLin.Data.ColorMaterial { Color = Color.FromArgb(0xFF, 0xFA, 0xDC, 0x19) },
                        Width = 1,
                    },
                    HeightReference = _manager.TxFtureNode.Fture.Style.HeightReference
                };
            }
            var feature = _manager.TxFtureNode.Fture;
            // The point's Tag refers to its mirror line.
            feature.Tag = featureLine;
            var geom = feature.Geometry as PointGeometry;

            if (geom.Position is AlongRoutePositionProperty)
            {
                var positions = (geom.Position as AlongRoutePositionProperty).Route;
                featureLine.Geometry = new PolylineGeometry { Positions = positions };
                // A route with fewer than two positions is not shown in the scene. Otherwise the
                // line is deleted first and then added, so repeated updates leave one copy in the
                // scene root.
                if (positions.Length > 1)
                {
                    if (featureLine != null)
                        GarneVex.Core.Scene.TxLayer.FeatureMethEx.Delete(featureLine);
                    SceneGlobe.MeneryLayer.Root.Add(featureLine);
                }
            }
        }

        /// <summary>
        /// Detaches every handler that Selected attached, so a later Selected does not attach them
        /// twice.
        /// </summary>
        public void UnSelected()
        {
            txtTime.EditValueChanged -= txtTime_EditValueChanged;
            checkloop.CheckedChanged -= Checkloop_CheckedChanged;
            checkReversed.CheckedChanged -= CheckReversed_CheckedChanged;
            checkclosed.CheckedChanged -= Checkclosed_CheckedChanged;
            numUpDownRouteSpeed.ValueChanged -= NumUpDownRouteSpeed_ValueChanged;
            SceneGlobe.MouseUp -= SceneGlobe_MouseUp;
            if (featureLine != null)
                GarneVex.Core.Scene.TxLayer.FeatureMethEx.Delete(featureLine);
            featureLine = null;
            tabSpaceInfoPolyline?.UnSelected();

        }

        public void BtnCancel()
        {

        }

        public void BtnOk()
        {
        }

        public bool GetValidate()
        {
            return true;
        }

        /// <summary>
        /// Forwards the new manager to the child editor so that both target the same feature.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
            _manager = manager;
            tabSpaceInfoPolyline?.RefreshManager(manager);
        }
    }
}
