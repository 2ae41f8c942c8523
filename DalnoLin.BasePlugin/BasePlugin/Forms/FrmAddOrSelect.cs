/*
 * Lets the user either pick an existing feature on the globe or draw a new polyline, then passes a
 * clone of that feature to DrawOrSelectOver subscribers and closes. Each button registers a mouse
 * action with ActionType and stores the key it returns. The callbacks act only while that key is
 * the current one. Closing clears the mouse action if one of this form's keys is still current,
 * then detaches every subscriber.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using System;
using System.Windows.Forms;
using static DalnoLin.Core.MouseActionType;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 直接作业对象绘制/选择画线要素框
    /// </summary>  

    public partial class FrmAddOrSelect : XtraFormBase
    {
        /// <summary>
        /// A selected feature whose geometry type code differs from this value is rejected with a
        /// message.
        /// </summary>
        private const int LineGeometryType = 302;

        GSOGlobeControl globe;
        private GSOFeature ResFeature { get { return m_resFeature; } }

        /// <summary>
        /// Holds the clone of the picked or drawn feature and stays null until a callback accepts
        /// one.
        /// </summary>
        GSOFeature m_resFeature = null;

        bool bower = true;   //标识第一次矩形四点是否靠地固定进行Z值获取
        /// <summary>
        /// These keys stay empty until the matching button is clicked, and the close handler checks
        /// for that before clearing anything.
        /// </summary>
        string selectKey = string.Empty;
        string drawKey = string.Empty;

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
            ActionType.SetMouseText("请选择一条线");
            // The key is stored so the callback and the close handler can tell whether this action
            // is still the current one.
            selectKey = ActionType.AddAction(EnumMouseAction.SelectObject, GlobeOnFeatureSelectedEvent, null, "");
        }

        private void GlobeOnFeatureSelectedEvent(MouseActionEventArgs e)
        {
            // Ignore the event when another action now owns the mouse.
            if (!this.selectKey.Equals(ActionType.CurrentKey)) return;
            // On the wrong geometry the action is not cleared, so the user can pick again.
            if ((int)e.Feature.Geometry.Type != LineGeometryType)
            {
                XtraMessageBox.Show("请选择一条线!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            m_resFeature = e.Feature.Clone();
            // Stop the mouse action and reset its prompt before hiding, so the globe returns to
            // normal input.
            ActionType.ClearKeyAndAction();
            ActionType.SetMouseText("");
            // The form is hidden and its result set to OK before the event is raised, so handlers
            // already see the result.
            Visible = false;
            DialogResult = DialogResult.OK;

            //激发事件
            DrawOrSelectOverEventArgs drawE = new DrawOrSelectOverEventArgs(ResFeature, GetObjectType.Select);
            DrawOrSelectOver?.Invoke(this, drawE);
            // Close raises FormClosing, which detaches every subscriber after the event has been
            // delivered.
            Close();
        }
        //绘制一条线
        private void button1_Click(object sender, EventArgs e)
        {
            ActionType.SetMouseText("请绘制一条线");
            drawKey = ActionType.AddAction(EnumMouseAction.DrawPolyline, GlobeOnDrawLine, null, "");
        }

        private void GlobeOnDrawLine(MouseActionEventArgs e)
        {
            // This uses the same key check as selection, but any geometry the draw action returns
            // is accepted.
            if (!this.drawKey.Equals(ActionType.CurrentKey)) return;

            m_resFeature = e.Feature.Clone();
            ActionType.ClearKeyAndAction();
            ActionType.SetMouseText("");
            Visible = false;
            DialogResult = DialogResult.OK;
            //激发事件
            DrawOrSelectOverEventArgs drawE = new DrawOrSelectOverEventArgs(ResFeature, GetObjectType.Draw);
            DrawOrSelectOver?.Invoke(this, drawE);
            Close();
        }
        /// <summary>
        /// 绘制要素斌保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlobeOnDrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            m_resFeature = e.Feature;
        }
        /// <summary>
        /// 窗口关闭移除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAddOrSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clear the shared mouse action only if it still belongs to this form, so closing does
            // not cancel an action started elsewhere.
            if ((!string.IsNullOrEmpty(selectKey) && selectKey.Equals(ActionType.CurrentKey)) ||
                (!string.IsNullOrEmpty(drawKey) && drawKey.Equals(ActionType.CurrentKey)))
            {
                ActionType.ClearKeyAndAction();
                ActionType.SetMouseText("");
            }
            // Remove each subscriber from the event so none stays attached after the form closes.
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
