// Program D's "draw or pick a polygon" window of the cut/fill analysis, missing from DalnoLin.BasePlugin: written from its caller
// (constructor with the globe and a callback, AppendLine for the instructions); the same job as FrmAddOrSelect does
// for lines. Drawing is on when it opens; 选择面 switches to picking an existing polygon.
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
    /// Waits for one polygon, drawn (double click ends it) or picked on the globe, hands it to the callback with
    /// whether it was picked, and closes.
    /// </summary>
    public class FormPolygonSelected : XtraFormBase
    {
        private readonly SceneControl globe;
        private readonly Action<GSOFeature, bool> polygonSelected;
        private readonly StringBuilder tips = new StringBuilder();
        private readonly LabelControl labelTips = new LabelControl();
        private readonly SimpleButton simpleButtonDraw = new SimpleButton();
        private readonly SimpleButton simpleButtonSelect = new SimpleButton();
        private string actionKey = string.Empty;

        public FormPolygonSelected(SceneControl globe, Action<GSOFeature, bool> polygonSelected)
        {
            this.globe = globe;
            this.polygonSelected = polygonSelected;
            BuildLayout();
            simpleButtonDraw.Click += (s, e) => StartDrawing();
            simpleButtonSelect.Click += (s, e) => actionKey = ActionType.AddAction(EnumMouseAction.SelectObject, OnPolygonPicked, null, "");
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
            actionKey = ActionType.AddAction(EnumMouseAction.DrawPolygon, OnPolygonDrawn, null, "");
        }

        private void OnPolygonDrawn(MouseActionEventArgs e) => Finish(e, false);

        private void OnPolygonPicked(MouseActionEventArgs e) => Finish(e, true);

        private void Finish(MouseActionEventArgs e, bool isSelect)
        {
            if (e == null || !actionKey.Equals(ActionType.CurrentKey)) return;
            if (!(e.Feature?.Geometry is GSOGeoPolygon3D))
            {
                // Anything but a polygon is ignored and the window keeps waiting.
                return;
            }
            ActionType.ClearKeyAndAction();
            actionKey = string.Empty;
            polygonSelected?.Invoke(e.Feature, isSelect);
            Close();
        }

        private void BuildLayout()
        {
            SuspendLayout();
            labelTips.AutoSizeMode = LabelAutoSizeMode.None;
            labelTips.Dock = DockStyle.Fill;
            labelTips.Padding = new Padding(8);
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            simpleButtonDraw.Text = "绘制面";
            simpleButtonDraw.Size = new Size(80, 26);
            simpleButtonDraw.Location = new Point(8, 7);
            simpleButtonSelect.Text = "选择面";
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
