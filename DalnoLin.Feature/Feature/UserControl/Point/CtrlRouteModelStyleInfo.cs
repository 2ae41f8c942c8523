/*
 * Edits how a dynamic route looks and moves: its speed, the actor model's rotation and scale,
 * closed looping, playback, the label's visibility, size, colours and opacity, and spline
 * smoothing of the path. On Load, SetControlsByStyle copies the values of the GSOGeoDynamicRoute
 * held by featureEditing into the editors while handle is true, so the change handlers do not
 * write anything back. Load then subscribes to the globe's ObjectEditEvent, so that reshaping the
 * polyline kept in featureEditing.Tag rebuilds the route's points. Most handlers change the live
 * route or label in place, but rotation and scale go through textStyleChanged, which builds a
 * whole new route and swaps it in. Disposal deletes the smoothing preview line and unsubscribes
 * from the globe.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GeoScene.Data;
using GeoScene.Globe;
using DevExpress.XtraEditors;

using DalnoLin.Core;
using DalnoLin.Controls;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.UserControl.Point
{
	/// <summary>
    /// 动态路线模型样式控件
	/// </summary>
	public partial class CtrlRouteModelStyleInfo : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 地球控件
        /// </summary>
        public Core.SceneControl globeContol { get => GarneVex.Instance.MainForm.GlobeControl; }

        /// <summary>
        /// 编辑要素
        /// </summary>
        public GSOFeature featureEditing = null;
        /// <summary>
        /// 模板要素
        /// </summary>
        GSOFeature templateFeature = null;

        /// <summary>
        /// Guard flag that is true only while SetControlsByStyle fills the editors. Every change
        /// handler except btnSmoothLine_Click returns early while it is set, and so does the
        /// ObjectEditEvent handler.
        /// </summary>
        bool handle = false;
        List<string> fontFileList = new List<string>();
        /// <summary>
        /// Preview line created by checkBtnSmoothPre_CheckedChanged. It is deleted when the preview
        /// button is unchecked or when this control is disposed.
        /// </summary>
        GSOFeature smoothLIne = null;
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="featureEditing"></param>
		/// <param name="templateFeature"></param>
		public CtrlRouteModelStyleInfo(GSOFeature featureEditing, GSOFeature templateFeature)
        {
            // InitializeComponent wires the editor events and the Load handler. The constructor
            // only stores the two features; the editors are filled later, in Load.
            InitializeComponent();
            this.featureEditing = featureEditing;
            this.templateFeature = templateFeature;
            fontFileList = new List<string>();
        }

        /// <summary>
        /// Runs when the globe reports an edit. The edited polyline is copied onto the feature
        /// stored in featureEditing.Tag, and its first part becomes the new point list of the
        /// dynamic route.
        /// </summary>
        private void M_GlobeControl_ObjectEditEvent(object sender, ObjectEditEventArgs e)
        {
            if (e.Geometry is GSOGeoPolyline3D && !handle)
            {
                // A node index outside the edited line's point count is ignored, so a stale or
                // out-of-range edit cannot index past the line.
                if (e.NodeIndex < 0 ||
                    e.NodeIndex >= (e.Geometry as GSOGeoPolyline3D)[0].Count)
                {
                    return;
                }
                GSORoutePoint GSORoutePointTemp = new GSORoutePoint();
                GSORoutePointTemp.X = (e.Geometry as GSOGeoPolyline3D)[0][e.NodeIndex].X;
                GSORoutePointTemp.Y = (e.Geometry as GSOGeoPolyline3D)[0][e.NodeIndex].Y;
                GSORoutePointTemp.Z = (e.Geometry as GSOGeoPolyline3D)[0][e.NodeIndex].Z;

                (featureEditing.Tag as GSOFeature).Geometry = e.Geometry;

                // The Tag feature receives the edited geometry in every case; the route is rebuilt
                // only when featureEditing really holds a dynamic route.
                if (featureEditing.Geometry is GSOGeoDynamicRoute)
                {
                    (featureEditing.Geometry as GSOGeoDynamicRoute).Route.RemoveAll();
                    GSOGeoPolyline3D polyline3d = e.Geometry as GSOGeoPolyline3D;
                    // RemoveAll runs first, so after this loop the route has exactly the points of
                    // the line's first part, in order, rather than the old points with the new
                    // ones appended.
                    for (int i = 0; i < polyline3d[0].Count; i++)
                    {
                        (featureEditing.Geometry as GSOGeoDynamicRoute).Route.Add(polyline3d[0][i]);
                    }
                    (featureEditing.Geometry as GSOGeoDynamicRoute).RePlay();
                    // RePlay restarts the motion on the new points, and the globe refresh redraws
                    // it at once.
                    this.globeContol.Refresh();
                }
            }
        }

        /// <summary>
        /// Deletes the preview line if one was made, then unsubscribes so the globe no longer calls
        /// into a disposed control.
        /// </summary>
        private void CtrlRouteModelStyleInfo_Disposed(object sender, EventArgs e)
        {
            if (smoothLIne != null)
            {
                smoothLIne.Delete();
            }

            this.globeContol.ObjectEditEvent -= new ObjectEditEventHandler(M_GlobeControl_ObjectEditEvent);
        }

        private void CtrlRouteModelStyleInfo_Load(object sender, EventArgs e)
        {
            // Assigning Value, Checked or IsOn below raises the editors' change events. Without
            // this flag those events would write back to the route, and rotation or scale would
            // rebuild it through textStyleChanged.
            handle = true;
            this.SetControlsByStyle(this.featureEditing?.Geometry as GSOGeoDynamicRoute);
            handle = false;

            // Removing the handler before adding it keeps a single subscription if Load runs more
            // than once.
            this.globeContol.ObjectEditEvent -= new ObjectEditEventHandler(M_GlobeControl_ObjectEditEvent);
            this.globeContol.ObjectEditEvent += new ObjectEditEventHandler(M_GlobeControl_ObjectEditEvent);

            this.Disposed += new EventHandler(this.CtrlRouteModelStyleInfo_Disposed);
        }

        #region  数据处理函数------------------------------

        /// <summary>
        /// A null route returns at once and leaves the designer defaults in place. Rotation and
        /// scale are read from ActorGeometry as a GSOGeoModel, so the actor must be a model.
        /// </summary>
        void SetControlsByStyle(GSOGeoDynamicRoute dynamicRoute)
        {
            if (dynamicRoute == null)
                return;

            GSORoute route = dynamicRoute.Route;
            GSOLabel label = dynamicRoute.Label;
            GSOGeoModel model = dynamicRoute.ActorGeometry as GSOGeoModel;

            this.checkAlongLineMotion.Checked = dynamicRoute.IsPlaying;

            // Route speed is stored in metres per second and shown in kilometres per hour. For
            // example, 10 m/s × 3600 / 1000 = 36 km/h.
            this.numUpDownRouteSpeed.Value = (decimal)(route.Speed * 3600 / 1000);
            this.spinEditModelRotation.Value = (decimal)model.RotateZ;
            this.toggleSwitchClosedMotion.IsOn = route.CircleRoute;
            // Scale is read from the X axis only, because textStyleChanged always applies one
            // uniform factor. For example, 1.256 is rounded to 1.26.
            this.spinModelScaleEdit.Value = Math.Round((decimal)model.ScaleX, 2);

            // The motion editors are enabled only while the route is playing. The same rule is
            // applied again in checkAlongLineMotion_CheckedChanged.
            this.numUpDownRouteSpeed.Enabled = this.checkAlongLineMotion.Checked;
            this.spinEditModelRotation.Enabled = checkAlongLineMotion.Checked;
            this.toggleSwitchClosedMotion.Enabled = checkAlongLineMotion.Checked;
            this.spinModelScaleEdit.Enabled = checkAlongLineMotion.Checked;


            // A stored speed of zero stops playback and sets RepeatCount to 0, matching what the
            // speed handler and textStyleChanged do for a zero speed.
            if (route.Speed == 0)
            {
                dynamicRoute.Stop();
                dynamicRoute.RepeatCount = 0;
            }

            if (label != null)
            {
                this.checkLabelVisible.Checked = label.Visible;
                this.numUpDownILabelSize.Value = (decimal)label.Style.TextStyle.FontSize;
                this.pictBoxLabelTextColor.BackColor = label.Style.TextStyle.ForeColor;
                this.pictBoxLabelBackColor.BackColor = label.Style.BackBeginColor;
                // Opaque runs from 0 to 1 and the track bar from 0 to 100. For example, 0.8
                // becomes 80.
                this.trackBarLabelOpaque.Value = (int)(label.Style.Opaque * 100);
                this.numUpDownILabelSize.Enabled = label.Visible;
                this.pictBoxLabelTextColor.Enabled = label.Visible;
                this.pictBoxLabelBackColor.Enabled = label.Visible;
                this.trackBarLabelOpaque.Enabled = label.Visible;
            }
            else
            {
                // With no label, the editors are disabled but still show the default label style,
                // so they hold sensible values if a label is created later.
                this.checkLabelVisible.Checked = false;
                this.numUpDownILabelSize.Enabled = false;
                this.pictBoxLabelTextColor.Enabled = false;
                this.pictBoxLabelBackColor.Enabled = false;
                this.trackBarLabelOpaque.Enabled = false;


                this.numUpDownILabelSize.Value = (decimal)GlobalParameters.DefaultDynamicRouteLabelStyle.TextStyle.FontSize;
                this.pictBoxLabelTextColor.BackColor =
                    GlobalParameters.DefaultDynamicRouteLabelStyle.TextStyle.ForeColor;
                this.pictBoxLabelBackColor.BackColor =
                    GlobalParameters.DefaultDynamicRouteLabelStyle.BackBeginColor;
                this.trackBarLabelOpaque.Value =
                    (int)(GlobalParameters.DefaultDynamicRouteLabelStyle.Opaque * 100);
            }
        }


		#endregion

		#region  事件处理函数--------------------------------
		#region 标签

		/// <summary>
		/// Despite its name, this sets the label's font size. It writes straight into the existing
		/// label's style and does nothing when the route has no label.
		/// </summary>
		private void numericUpDownIconScale_ValueChanged(object sender, EventArgs e)
        {
            if (handle)
                return;

            GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;

            GSOLabel label = dynamicRoute.Label;
            if (label != null)
            {
                label.Style.TextStyle.FontSize = (double)this.numUpDownILabelSize.Value;
            }
        }

        /// <summary>
        /// Builds a replacement dynamic route instead of changing the current one. Points, model
        /// file, X and Y rotation, position and rotate speed come from the old route. Z rotation,
        /// uniform scale, speed, closed looping and label settings come from the editors. If
        /// featureEditing does not hold a dynamic route, nothing is changed.
        /// </summary>
        private void textStyleChanged()
        {
            GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;

            GSOGeoDynamicRoute newDynamicRoute = new GSOGeoDynamicRoute();
            if (dynamicRoute != null)
            {
                // The old route is stopped before featureEditing.Geometry is replaced.
                dynamicRoute.Stop();
                GSORoute route = new GSORoute();
                for (int i = 0; i < dynamicRoute.Route.Count; i++)
                {
                    route.Add(new GSOPoint3d(dynamicRoute.Route[i].X, dynamicRoute.Route[i].Y, dynamicRoute.Route[i].Z));
                }
                // 准备标签
                GSOLabel oldLabel = dynamicRoute.Label;
                GSOLabel newLabel = new GSOLabel();
                // The new label starts from the default route label style. Its text and the values
                // below are then taken from the old label and the editors.
                newLabel.Style = GlobalParameters.DefaultDynamicRouteLabelStyle;

                // 准备模型
                GSOGeoModel model = new GSOGeoModel();
                model.FilePath = (dynamicRoute.ActorGeometry as GSOGeoModel).FilePath;
                model.AltitudeMode = EnumAltitudeMode.RelativeToGround;


                route.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                // Converts km/h to m/s. For example, 36 × 1000 / 3600 = 10.
                route.Speed = (double)(this.numUpDownRouteSpeed.Value * 1000 / 3600);
                route.RotateSpeed = dynamicRoute.Route.RotateSpeed;
                route.CircleRoute = this.toggleSwitchClosedMotion.IsOn;
                model.RotateZ = (double)this.spinEditModelRotation.Value;
                model.RotateX = (dynamicRoute.ActorGeometry as GSOGeoModel).RotateX;
                model.RotateY = (dynamicRoute.ActorGeometry as GSOGeoModel).RotateY;
                model.Position = (dynamicRoute.ActorGeometry as GSOGeoModel).Position;
                double scaleValue = (double)this.spinModelScaleEdit.Value;
                // One scale factor is applied to all three axes, which is why SetControlsByStyle
                // reads only ScaleX.
                model.Scale(scaleValue, scaleValue, scaleValue);

                newDynamicRoute.ActorGeometry = model;

                // The new route gets a label only if the old one had one. Otherwise
                // newDynamicRoute.Label is never set.
                if (oldLabel != null)
                {
                    newLabel.Text = oldLabel.Text;
                    newLabel.Visible = this.checkLabelVisible.Checked;
                    newLabel.Style.TextStyle.FontSize = (double)this.numUpDownILabelSize.Value;
                    newLabel.Style.TextStyle.ForeColor = this.pictBoxLabelTextColor.BackColor;
                    newLabel.Style.Opaque = this.trackBarLabelOpaque.Value / 100d;
                    // The background alpha comes from the opacity slider with integer arithmetic.
                    // For example, 80 × 255 / 100 = 204. The same colour is used for the mid, end
                    // and traction-line colours.
                    newLabel.Style.BackBeginColor =
                        Color.FromArgb(this.trackBarLabelOpaque.Value * 255 / 100,
                        pictBoxLabelBackColor.BackColor);
                    newLabel.Style.BackMidColor = newLabel.Style.BackBeginColor;
                    newLabel.Style.BackEndColor = newLabel.Style.BackBeginColor;
                    newLabel.Style.TractionLineColor = newLabel.Style.BackBeginColor;
                    newDynamicRoute.Label = newLabel;
                }

                newDynamicRoute.Route = route;

                newDynamicRoute.TimerInterval = 20;
                newDynamicRoute.AltitudeMode = EnumAltitudeMode.RelativeToGround;

                // At zero speed RepeatCount becomes 0 and neither Play nor Stop is called. At any
                // other speed it becomes -1, and the route plays only if the along-line box is
                // checked.
                if (this.numUpDownRouteSpeed.Value == 0.0m)
                {
                    newDynamicRoute.RepeatCount = 0;
                }
                else
                {
                    if (checkAlongLineMotion.Checked)
                    {
                        newDynamicRoute.RepeatCount = -1;
                        newDynamicRoute.Play();
                    }
                    else
                    {
                        newDynamicRoute.RepeatCount = -1;
                        newDynamicRoute.Stop();
                    }
                }
                featureEditing.Geometry = newDynamicRoute;

                featureEditing.Refresh();

                this.globeContol?.Refresh();
            }
        }

        /// <summary>
        /// Lets the user pick the label text colour. The alpha is forced to 255, and the colour is
        /// stored in the picture box's back colour and applied to the existing label, if there is
        /// one.
        /// </summary>
        private void pictureBoxTextColor_Click(object sender, EventArgs e)
        {
            if (handle)
                return;

            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = this.pictBoxLabelTextColor.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pictBoxLabelTextColor.BackColor =
                    Color.FromArgb(255, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);

                GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;

                GSOLabel label = dynamicRoute.Label;
                if (label != null)
                {
                    label.Style.TextStyle.ForeColor = this.pictBoxLabelTextColor.BackColor;
                }

            }
        }

        /// <summary>
        /// Lets the user pick the label background colour. The picked colour is stored fully
        /// opaque, but the label receives it with its alpha taken from the opacity slider.
        /// </summary>
        private void pictureBoxOutlineColor_Click(object sender, EventArgs e)
        {
            if (handle)
                return;

            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = this.pictBoxLabelBackColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pictBoxLabelBackColor.BackColor = Color.FromArgb(255, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);

                GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;

                GSOLabel label = dynamicRoute.Label;
                if (label != null)
                {
                    label.Style.BackBeginColor =
                    Color.FromArgb(this.trackBarLabelOpaque.Value * 255 / 100, pictBoxLabelBackColor.BackColor);
                }
            }
        }
        #endregion


        /// <summary>
        /// Applies a new speed to the live route. The value is capped at 9999 km/h, converted to
        /// m/s, and RePlay restarts the motion. A zero speed also sets RepeatCount to 0.
        /// </summary>
        private void numericUpDownTextSize_ValueChanged(object sender, EventArgs e)
        {
            if (handle)
                return;

            if (numUpDownRouteSpeed.Value > 9999)
            {
                numUpDownRouteSpeed.Value = 9999;
            }

            GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;
            GSORoute route = dynamicRoute.Route;
            route.Speed = (double)(this.numUpDownRouteSpeed.Value * 1000 / 3600);

            if (this.numUpDownRouteSpeed.Value == 0.0m)
            {
                dynamicRoute.RepeatCount = 0;
            }
            dynamicRoute.RePlay();

            this.featureEditing.Refresh();
        }

        /// <summary>
        /// Despite its name, this handles the model rotation editor. The value is capped at 360
        /// degrees, and then the whole route is rebuilt by textStyleChanged.
        /// </summary>
        private void spinEditOutlineWidth_ValueChanged(object sender, EventArgs e)
        {
            if (handle)
                return;

            if (spinEditModelRotation.Value > 360)
            {
                spinEditModelRotation.Value = 360;
            }

            this.textStyleChanged();
        }

        /// <summary>
        /// Starts or stops playback of the live route and enables the speed, rotation, closed-loop
        /// and scale editors only while it plays.
        /// </summary>
        private void checkAlongLineMotion_CheckedChanged(object sender, EventArgs e)
        {
            if (handle)
                return;

            if (this.checkAlongLineMotion.Checked)
            {
                (this.featureEditing.Geometry as GSOGeoDynamicRoute).Play();
            }
            else
            {
                (this.featureEditing.Geometry as GSOGeoDynamicRoute).Stop();
            }

            this.numUpDownRouteSpeed.Enabled = this.checkAlongLineMotion.Checked;
            this.spinEditModelRotation.Enabled = checkAlongLineMotion.Checked;
            this.toggleSwitchClosedMotion.Enabled = checkAlongLineMotion.Checked;
            this.spinModelScaleEdit.Enabled = checkAlongLineMotion.Checked;

        }

        private void checkLabelVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (handle)
            {
                return;
            }
            else
            {
                // An existing label is only shown or hidden. When there is no label and the box is
                // checked, a new label with the default style and the feature's name as its text
                // is attached. When there is no label and the box is unchecked, nothing changes.
                if (this.featureEditing.Geometry.Label != null)
                {
                    this.featureEditing.Geometry.Label.Visible = checkLabelVisible.Checked;
                }
                else
                {
                    if (checkLabelVisible.Checked)
                    {
                        GSOLabel newLabel = new GSOLabel();
                        newLabel.Style = GlobalParameters.DefaultDynamicRouteLabelStyle;
                        newLabel.Text = this.featureEditing.Name;

                        this.featureEditing.Geometry.Label = newLabel;
                    }
                }

                // The label editors follow the check box in every branch, even when no label
                // exists.
                this.numUpDownILabelSize.Enabled = this.checkLabelVisible.Checked;
                this.pictBoxLabelTextColor.Enabled = this.checkLabelVisible.Checked;
                this.pictBoxLabelBackColor.Enabled = this.checkLabelVisible.Checked;
                this.trackBarLabelOpaque.Enabled = this.checkLabelVisible.Checked;
            }
        }

        /// <summary>
        /// Checking the button builds a smoothed spline copy of the route's points as a separate
        /// line in the globe's memory layer, for preview only. The route itself is not changed, and
        /// unchecking deletes the preview.
        /// </summary>
        private void checkBtnSmoothPre_CheckedChanged(object sender, EventArgs e)
        {
            if (handle)
                return;
            if (this.checkBtnSmoothPre.Checked)
            {
                smoothLIne = new GSOFeature();

                GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;
                GSOPoint3ds points = new GSOPoint3ds();
                for (int i = 0; i < dynamicRoute.Route.Count; i++)
                {
                    points.Add(new GSOPoint3d(dynamicRoute.Route[i].X, dynamicRoute.Route[i].Y, dynamicRoute.Route[i].Z));
                }
                GSOGeoPolyline3D changeLine = new GSOGeoPolyline3D(points);
                GSOSimpleLineStyle3D styleLine = new GSOSimpleLineStyle3D();
                styleLine.LineColor = Color.FromArgb(255, 250, 220, 25);
                changeLine.Style = styleLine;
                changeLine.SmoothToSpline();
                changeLine.AltitudeMode = EnumAltitudeMode.RelativeToGround;

                smoothLIne.Geometry = changeLine;

                // The preview feature is added to the memory layer only when it has no layer yet.
                if (smoothLIne.Layer == null)
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.MemoryLayer.AddFeature(smoothLIne);
                }
            }
            else
            {
                smoothLIne.Delete();
            }
        }

        /// <summary>
        /// After a Yes from the confirmation box, both the editable line (the Tag feature) and the
        /// route's point list are replaced by a spline-smoothed version. The old points are not
        /// kept, so the change cannot be undone.
        /// </summary>
        private void btnSmoothLine_Click(object sender, EventArgs e)
        {
            string str = "是否将模型运动轨迹进行平滑操作？注意：该操作不可恢复";
            XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this, "图新说", str, MessageBoxIcon.None, "平滑", "取消");

            if (XtraMessageBox.Show(args) == DialogResult.Yes)
            {
                GSOPoint3ds points = new GSOPoint3ds();

                GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;

                for (int i = 0; i < dynamicRoute.Route.Count; i++)
                {
                    points.Add(new GSOPoint3d(dynamicRoute.Route[i].X, dynamicRoute.Route[i].Y, dynamicRoute.Route[i].Z));
                }
                GSOGeoPolyline3D changeLine = new GSOGeoPolyline3D(points);
                changeLine.SmoothToSpline();
                changeLine.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                (featureEditing.Tag as GSOFeature).Geometry = changeLine;
                // The smoothed line is selected again so that later globe edits, and the
                // ObjectEditEvent handler, work on the new geometry.
                this.globeContol.Globe.ClearSelection();
                this.globeContol.Globe.AddFeatureToSelection(featureEditing.Tag as GSOFeature, true);

                // The new route takes its points from the smoothed line, its speed and closed-loop
                // setting from the editors, and its rotate speed from the old route.
                GSORoute newRoute = new GSORoute();

                for (int i = 0; i < changeLine[0].Count; i++)
                {
                    newRoute.Add(changeLine[0][i]);
                }
                newRoute.CircleRoute = toggleSwitchClosedMotion.IsOn;
                newRoute.Speed = Convert.ToDouble(numUpDownRouteSpeed.Value * 1000 / 3600);
                newRoute.RotateSpeed = dynamicRoute.Route.RotateSpeed;
                newRoute.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                dynamicRoute.Route = newRoute;
            }
        }

        /// <summary>
        /// A change of scale rebuilds the whole route through textStyleChanged, unless the editors
        /// are being filled.
        /// </summary>
        private void spinModelScaleEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (handle)
            {
            }
            else
                this.textStyleChanged();
        }

		/// <summary>
		/// Applies the slider to the existing label. Opaque becomes value / 100, and the background
		/// alpha becomes value × 255 / 100 with the current background colour. For example, 50
		/// gives 0.5 and 127.
		/// </summary>
		private void trackBarLabelOpaque_EditValueChanged(object sender, EventArgs e)
		{
            if (handle)
                return;

            GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;

            GSOLabel label = dynamicRoute.Label;
            if (label != null)
            {
                label.Style.Opaque = this.trackBarLabelOpaque.Value / 100d;
                label.Style.BackBeginColor =
                Color.FromArgb(this.trackBarLabelOpaque.Value * 255 / 100, pictBoxLabelBackColor.BackColor);
            }
        }

		/// <summary>
		/// Writes the closed-loop switch straight into the live route's CircleRoute, without
		/// rebuilding or replaying the route.
		/// </summary>
		private void toggleSwitchClosedMotion_Toggled(object sender, EventArgs e)
		{
			if (handle) 
            {
            }
			else
			{
                GSOGeoDynamicRoute dynamicRoute = featureEditing.Geometry as GSOGeoDynamicRoute;
                GSORoute route = dynamicRoute.Route;
                route.CircleRoute = toggleSwitchClosedMotion.IsOn;
            }
		}

        #endregion
    }
}
