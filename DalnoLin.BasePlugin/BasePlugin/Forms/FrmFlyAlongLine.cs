// Program D's "fly along a line" window, missing from DalnoLin.BasePlugin: written from its caller (the custom fly-along-line action
// opens it with the globe: the camera flies along a given route with a given view); program G's fly-along-line
// parameter windows (GarneVex.BasePlugin FormFlyAlongLineParams2) set the same kind of values. The flight is an
// animation page of camera stations (LineFlyRoute, Animation) played on the globe.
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
    /// 自定义沿线飞行: a route drawn or picked on the globe, the camera's height above it, its tilt, its heading (along
    /// the route, or fixed) and the speeds; 开始 plays the flight, 暂停 and 停止 hold and end it. A drawn route is removed
    /// when the window closes.
    /// </summary>
    public class FrmFlyAlongLine : XtraFormBase
    {
        private readonly GSOGlobeControl globe;
        private readonly SimpleButton simpleButtonDraw = new SimpleButton();
        private readonly SimpleButton simpleButtonPick = new SimpleButton();
        private readonly LabelControl labelRoute = new LabelControl();
        private readonly SpinEdit spinEditHeight = new SpinEdit();
        private readonly SpinEdit spinEditTilt = new SpinEdit();
        private readonly CheckEdit checkEditAlongLine = new CheckEdit();
        private readonly SpinEdit spinEditHeading = new SpinEdit();
        private readonly SpinEdit spinEditSpeed = new SpinEdit();
        private readonly SpinEdit spinEditTurnSpeed = new SpinEdit();
        private readonly SimpleButton simpleButtonStart = new SimpleButton();
        private readonly SimpleButton simpleButtonPause = new SimpleButton();
        private readonly SimpleButton simpleButtonStop = new SimpleButton();
        private string actionKey = string.Empty;
        private GSOFeature routeFeature;
        private bool routeDrawn;
        private GSOAnimationPage page;

        public FrmFlyAlongLine(GSOGlobeControl globe)
        {
            this.globe = globe;
            BuildLayout();
            simpleButtonDraw.Click += (s, e) => actionKey = ActionType.AddAction(EnumMouseAction.DrawPolyline, a => OnRoute(a, true), null, "");
            simpleButtonPick.Click += (s, e) => actionKey = ActionType.AddAction(EnumMouseAction.SelectObject, a => OnRoute(a, false), null, "");
            checkEditAlongLine.CheckedChanged += (s, e) => spinEditHeading.Enabled = !checkEditAlongLine.Checked;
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
                if (routeDrawn) routeFeature?.Delete();
                this.globe.Refresh();
            };
        }

        private void OnRoute(MouseActionEventArgs e, bool drawn)
        {
            if (e == null || !actionKey.Equals(ActionType.CurrentKey)) return;
            var line = e.Feature?.Geometry as GSOGeoPolyline3D;
            if (line == null || line.PartCount == 0 || line[0].Count < 2)
                return;
            ActionType.ClearKeyAndAction();
            actionKey = string.Empty;
            if (routeDrawn && routeFeature != e.Feature) routeFeature?.Delete();
            routeFeature = e.Feature;
            routeDrawn = drawn;
            labelRoute.Text = string.Format("路线：{0}个节点，长{1:F1}米", line[0].Count, line.GetSphereLength());
            simpleButtonStart.Enabled = true;
        }

        private void Start()
        {
            var line = routeFeature?.Geometry as GSOGeoPolyline3D;
            var stations = LineFlyRoute.Create(line, (double)spinEditHeight.Value, (double)spinEditTilt.Value,
                checkEditAlongLine.Checked ? (double?)null : (double)spinEditHeading.Value, (double)spinEditSpeed.Value, (double)spinEditTurnSpeed.Value);
            if (stations.Count < 2)
            {
                XtraMessageBox.Show(this, "请先绘制或选择飞行路线！", "提示");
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
            simpleButtonDraw.Text = "绘制路线";
            simpleButtonDraw.SetBounds(16, 12, 90, 26);
            simpleButtonPick.Text = "选择路线";
            simpleButtonPick.SetBounds(114, 12, 90, 26);
            labelRoute.Text = "路线：未设置";
            labelRoute.Location = new Point(16, 46);
            Controls.Add(simpleButtonDraw);
            Controls.Add(simpleButtonPick);
            Controls.Add(labelRoute);
            AddRow("相对高度(米)", spinEditHeight, 72, 0, 100000, 100);
            AddRow("倾斜角(度)", spinEditTilt, 102, 0, 90, 70);
            checkEditAlongLine.Properties.Caption = "沿路线方向";
            checkEditAlongLine.Checked = true;
            checkEditAlongLine.SetBounds(16, 134, 120, 20);
            Controls.Add(checkEditAlongLine);
            AddRow("固定方位角(度)", spinEditHeading, 162, 0, 360, 0);
            spinEditHeading.Enabled = false;
            AddRow("飞行速度(米/秒)", spinEditSpeed, 192, 1, 100000, 50);
            AddRow("转弯速度(度/秒)", spinEditTurnSpeed, 222, 1, 360, 30);
            simpleButtonStart.Text = "开始";
            simpleButtonStart.SetBounds(16, 262, 80, 26);
            simpleButtonStart.Enabled = false;
            simpleButtonPause.Text = "暂停";
            simpleButtonPause.SetBounds(104, 262, 80, 26);
            simpleButtonPause.Enabled = false;
            simpleButtonStop.Text = "停止";
            simpleButtonStop.SetBounds(192, 262, 80, 26);
            simpleButtonStop.Enabled = false;
            Controls.Add(simpleButtonStart);
            Controls.Add(simpleButtonPause);
            Controls.Add(simpleButtonStop);
            ClientSize = new Size(290, 302);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "自定义沿线飞行";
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
