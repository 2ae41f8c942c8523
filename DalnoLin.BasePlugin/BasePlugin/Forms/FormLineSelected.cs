// Program D's "draw or pick a line" window of the profile analysis, missing from DalnoLin.BasePlugin: written from its caller
// (constructor with the globe and a callback, AppendLine for the instructions); the line counterpart of
// FormPolygonSelected. Drawing is on when it opens; 选择线 switches to picking an existing line.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Waits for one line, drawn (double click ends it) or picked on the globe, hands it to the callback with whether
    /// it was picked, and closes.
    /// </summary>
    public class FormLineSelected : XtraFormBase
    {
        private readonly SceneControl globe;
        private readonly Action<GSOFeature, bool> lineSelected;
        private readonly StringBuilder tips = new StringBuilder();
        private readonly LabelControl labelTips = new LabelControl();
        private readonly SimpleButton simpleButtonDraw = new SimpleButton();
        private readonly SimpleButton simpleButtonSelect = new SimpleButton();
        private string actionKey = string.Empty;

        public FormLineSelected(SceneControl globe, Action<GSOFeature, bool> lineSelected)
        {
            this.globe = globe;
            this.lineSelected = lineSelected;
            BuildLayout();
            simpleButtonDraw.Click += (s, e) => StartDrawing();
            simpleButtonSelect.Click += (s, e) => actionKey = ActionType.AddAction(EnumMouseAction.SelectObject, OnLinePicked, null, "");
            Load += (s, e) => StartDrawing();
            FormClosed += (s, e) =>
            {
                // Only this window's own mouse action is ended; another tool may have taken the globe meanwhile.
                if (actionKey.Equals(ActionType.CurrentKey)) ActionType.ClearKeyAndAction();
            };
        }

        /// <summary>
        /// Adds one line to the instructions shown in the window.
        /// </summary>
        public void AppendLine(string text)
        {
            tips.AppendLine(text);
            labelTips.Text = tips.ToString();
        }

        private void StartDrawing()
        {
            actionKey = ActionType.AddAction(EnumMouseAction.DrawPolyline, OnLineDrawn, null, "");
        }

        private void OnLineDrawn(MouseActionEventArgs e) => Finish(e, false);

        private void OnLinePicked(MouseActionEventArgs e) => Finish(e, true);

        private void Finish(MouseActionEventArgs e, bool isSelect)
        {
            if (e == null || !actionKey.Equals(ActionType.CurrentKey)) return;
            var line = e.Feature?.Geometry as GSOGeoPolyline3D;
            if (line == null || line.PartCount == 0 || line[0].Count < 2)
            {
                // Anything but a line of two points or more is ignored and the window keeps waiting.
                return;
            }
            ActionType.ClearKeyAndAction();
            actionKey = string.Empty;
            lineSelected?.Invoke(e.Feature, isSelect);
            Close();
        }

        private void BuildLayout()
        {
            SuspendLayout();
            labelTips.AutoSizeMode = LabelAutoSizeMode.None;
            labelTips.Dock = DockStyle.Fill;
            labelTips.Padding = new Padding(8);
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            simpleButtonDraw.Text = "绘制线";
            simpleButtonDraw.Size = new Size(80, 26);
            simpleButtonDraw.Location = new Point(8, 7);
            simpleButtonSelect.Text = "选择线";
            simpleButtonSelect.Size = new Size(80, 26);
            simpleButtonSelect.Location = new Point(96, 7);
            buttons.Controls.Add(simpleButtonDraw);
            buttons.Controls.Add(simpleButtonSelect);
            Controls.Add(labelTips);
            Controls.Add(buttons);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ResumeLayout(false);
        }
    }
}
