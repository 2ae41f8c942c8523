// Program D's driving simulator window, missing from DalnoLin.BasePlugin: written from its caller (the driving-simulation action opens
// one at the globe's top left: the camera follows a road from a vehicle's point of view). The drive is an animation
// page of camera stations (LineFlyRoute, Animation) on the ground under the road, at the driver's eye height.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 驾驶模拟: a road drawn or picked on the globe; the camera drives along it at the given speed (km/h), the eye the
    /// given height above the ground and looking ahead along the road (level, tilt 90). A drawn road is removed when
    /// the window closes.
    /// </summary>
    public class FrmDrivingSimulator : XtraFormBase
    {
        /// <summary>
        /// How fast the driver turns at a bend, in degrees per second.
        /// </summary>
        private const double TurnSpeed = 45;

        private readonly GSOGlobeControl globe;
        private readonly SimpleButton simpleButtonDraw = new SimpleButton();
        private readonly SimpleButton simpleButtonPick = new SimpleButton();
        private readonly LabelControl labelRoad = new LabelControl();
        private readonly SpinEdit spinEditSpeed = new SpinEdit();
        private readonly SpinEdit spinEditEyeHeight = new SpinEdit();
        private readonly SimpleButton simpleButtonStart = new SimpleButton();
        private readonly SimpleButton simpleButtonPause = new SimpleButton();
        private readonly SimpleButton simpleButtonStop = new SimpleButton();
        private string actionKey = string.Empty;
        private GSOFeature roadFeature;
        private bool roadDrawn;
        private GSOAnimationPage page;

        public FrmDrivingSimulator(GSOGlobeControl globe)
        {
            this.globe = globe;
            BuildLayout();
            simpleButtonDraw.Click += (s, e) => actionKey = ActionType.AddAction(EnumMouseAction.DrawPolyline, a => OnRoad(a, true), null, "");
            simpleButtonPick.Click += (s, e) => actionKey = ActionType.AddAction(EnumMouseAction.SelectObject, a => OnRoad(a, false), null, "");
            simpleButtonStart.Click += (s, e) => Start();
            simpleButtonPause.Click += (s, e) =>
            {
                if (page == null) return;
                if (page.IsPlaying) page.Pause(); else page.Play();
                simpleButtonPause.Text = page.IsPlaying ? "暂停" : "继续";
            };
            simpleButtonStop.Click += (s, e) => Stop();
            FormClosed += (s, e) =>
            {
                if (actionKey.Equals(ActionType.CurrentKey)) ActionType.ClearKeyAndAction();
                Stop();
                if (roadDrawn) roadFeature?.Delete();
                this.globe.Refresh();
            };
        }

        private void OnRoad(MouseActionEventArgs e, bool drawn)
        {
            if (e == null || !actionKey.Equals(ActionType.CurrentKey)) return;
            var line = e.Feature?.Geometry as GSOGeoPolyline3D;
            if (line == null || line.PartCount == 0 || line[0].Count < 2)
                return;
            ActionType.ClearKeyAndAction();
            actionKey = string.Empty;
            if (roadDrawn && roadFeature != e.Feature) roadFeature?.Delete();
            roadFeature = e.Feature;
            roadDrawn = drawn;
            labelRoad.Text = string.Format("道路：长{0:F1}米", line.GetSphereLength());
            simpleButtonStart.Enabled = true;
        }

        private void Start()
        {
            var line = roadFeature?.Geometry as GSOGeoPolyline3D;
            double metresPerSecond = (double)spinEditSpeed.Value / 3.6;
            var stations = LineFlyRoute.Create(line, (double)spinEditEyeHeight.Value, 90, null, metresPerSecond, TurnSpeed, globe.Globe.GetZ);
            if (stations.Count < 2)
            {
                XtraMessageBox.Show(this, "请先绘制或选择行驶道路！", "提示");
                return;
            }
            Stop();
            page = Animation.CreateAnimation(stations);
            globe.Globe.AnimationPages.RemoveAll();
            globe.Globe.AnimationPages.Add(page);
            globe.Globe.JumpToCameraState(stations[0].camera);
            page.Play();
            simpleButtonPause.Enabled = simpleButtonStop.Enabled = true;
            simpleButtonPause.Text = "暂停";
        }

        private void Stop()
        {
            if (page == null) return;
            page.Stop();
            globe.Globe.AnimationPages.RemoveAll();
            page = null;
            simpleButtonPause.Enabled = simpleButtonStop.Enabled = false;
            simpleButtonPause.Text = "暂停";
        }

        private void BuildLayout()
        {
            SuspendLayout();
            simpleButtonDraw.Text = "绘制道路";
            simpleButtonDraw.SetBounds(16, 12, 90, 26);
            simpleButtonPick.Text = "选择道路";
            simpleButtonPick.SetBounds(114, 12, 90, 26);
            labelRoad.Text = "道路：未设置";
            labelRoad.Location = new Point(16, 46);
            Controls.Add(simpleButtonDraw);
            Controls.Add(simpleButtonPick);
            Controls.Add(labelRoad);
            AddRow("车速(千米/小时)", spinEditSpeed, 72, 1, 500, 60);
            spinEditEyeHeight.Properties.IsFloatValue = true;
            AddRow("视点高度(米)", spinEditEyeHeight, 102, 0, 100, 1.5m);
            simpleButtonStart.Text = "开始";
            simpleButtonStart.SetBounds(16, 142, 80, 26);
            simpleButtonStart.Enabled = false;
            simpleButtonPause.Text = "暂停";
            simpleButtonPause.SetBounds(104, 142, 80, 26);
            simpleButtonPause.Enabled = false;
            simpleButtonStop.Text = "停止";
            simpleButtonStop.SetBounds(192, 142, 80, 26);
            simpleButtonStop.Enabled = false;
            Controls.Add(simpleButtonStart);
            Controls.Add(simpleButtonPause);
            Controls.Add(simpleButtonStop);
            ClientSize = new Size(290, 182);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "驾驶模拟";
            ResumeLayout(false);
        }

        private void AddRow(string caption, SpinEdit edit, int y, decimal min, decimal max, decimal value)
        {
            edit.Properties.MinValue = min;
            edit.Properties.MaxValue = max;
            edit.Value = value;
            edit.SetBounds(130, y, 140, 22);
            Controls.Add(new LabelControl { Text = caption, Location = new Point(16, y + 4) });
            Controls.Add(edit);
        }
    }
}
