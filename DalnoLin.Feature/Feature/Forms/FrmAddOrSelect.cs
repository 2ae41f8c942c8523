// Program D's feature plug-in's draw-or-pick-a-line window (missing from DalnoLin.Feature; the base plug-in DalnoLin.BasePlugin holds its own copy
// in DalnoLin.BasePlugin.Forms, whose logic this follows).
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Lets the user draw a line on the globe or pick an existing one, then raises DrawOrSelectOver with a copy of it.
    /// </summary>
    public partial class FrmAddOrSelect : XtraFormBase
    {
        private GSOGlobeControl globe;
        private GSOFeature m_resFeature = null;
        private string selectKey = string.Empty;
        private string drawKey = string.Empty;

        /// <summary>
        /// 绘制或者选择一条线
        /// </summary>
        public event DrawOrSelectOverEventHandle DrawOrSelectOver;

        public FrmAddOrSelect(GSOGlobeControl globe)
        {
            InitializeComponent();
            this.globe = globe;
        }

        //选择一条线
        private void button2_Click(object sender, EventArgs e)
        {
            selectKey = MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, GlobeOnFeatureSelectedEvent, null, "请选择一条线");
        }

        private void GlobeOnFeatureSelectedEvent(MouseActionEventArgs e)
        {
            // Only this window's own pick counts; anything but a line is refused and the pick stays active.
            if (!selectKey.Equals(MouseActionType.ActionType.CurrentKey)) return;
            if (!(e.Feature?.Geometry is GSOGeoPolyline3D))
            {
                XtraMessageBox.Show("请选择一条线!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Finish(e.Feature, GetObjectType.Select);
        }

        //绘制一条线
        private void button1_Click(object sender, EventArgs e)
        {
            drawKey = MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, GlobeOnDrawLine, null, "请绘制一条线");
        }

        private void GlobeOnDrawLine(MouseActionEventArgs e)
        {
            if (!drawKey.Equals(MouseActionType.ActionType.CurrentKey)) return;
            Finish(e.Feature, GetObjectType.Draw);
        }

        private void Finish(GSOFeature feature, GetObjectType type)
        {
            // Listeners get a copy; the mouse action is cleared before the window closes.
            m_resFeature = feature.Clone();
            MouseActionType.ActionType.ClearKeyAndAction();
            Visible = false;
            DialogResult = DialogResult.OK;
            DrawOrSelectOver?.Invoke(this, new DrawOrSelectOverEventArgs(m_resFeature, type));
            Close();
        }

        private void FrmAddOrSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A pick or draw still waiting for the globe ends with the window.
            if ((selectKey != "" && selectKey.Equals(MouseActionType.ActionType.CurrentKey)) ||
                (drawKey != "" && drawKey.Equals(MouseActionType.ActionType.CurrentKey)))
                MouseActionType.ActionType.ClearKeyAndAction();
            var events = DrawOrSelectOver?.GetInvocationList();
            if (events != null)
            {
                foreach (var item in events)
                {
                    DrawOrSelectOver -= item as DrawOrSelectOverEventHandle;
                }
            }
        }
    }
}
