/*
 * Shows UcMessage popups over the main form's GlobeControl, stacked upward from its lower-left
 * corner. Each new popup pushes every open one up by that popup's height plus 10 pixels. When a
 * sixth is open, the oldest is closed. A popup closed by code or by the user leaves the list
 * through its FormClosing handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public class Message
    {
        private List<UcMessage> ucMessages = new List<UcMessage>();

        /// <summary>
        /// Read once when the Message object is constructed, so a later change to GlobeControl is
        /// not picked up.
        /// </summary>
        Control control = GarneVex.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 输出消息
        /// </summary>
        /// <param name="infoType">信息类型</param>
        /// <param name="message">消息文本</param>
        /// <param name="functionInfos">功能操作（可为空）</param>
        public void ShowMessage(InfoType infoType, string message, params FunctionInfo[] functionInfos)
        {
            UcMessage uc = new UcMessage(infoType, message,functionInfos);
            // Builds the client point (20, Height − popup height − 10) and converts it to screen
            // coordinates. With a 600-high control and an 80-high popup, that is client y 510.
            System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(20, control.Height - uc.Height - 10));
            for (int i = ucMessages.Count - 1; i >= 0; i--)
            {
                UcMessage btn = ucMessages[i];
                // Moves an 80-high popup at y 510 to y 420, which leaves room for the new one
                // below it.
                btn.Location = new System.Drawing.Point(btn.Location.X,btn.Location.Y - btn.Height-10);
            }
            uc.FormClosing += Btn_FormClosing;
            uc.Show(control);
            uc.Location = point;
            ucMessages.Add(uc);

            // Closing the oldest popup raises Btn_FormClosing, which removes it from the list and
            // brings the count back to five.
            if (ucMessages.Count > 5)
            {
                RemoveFirst();
            }
        }

        private void Btn_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            ucMessages.Remove((sender as UcMessage));
        }
        private void RemoveFirst()
        {
            UcMessage ucm = ucMessages.FirstOrDefault();
            if (ucm != null)
            {
                ucm.Close();
            }
        }
    }

    /// <summary>
    /// 信息功能键
    /// </summary>
    public class FunctionInfo
    {
        /// <summary>
        /// 功能命令
        /// </summary>
        public Action<object> Function { get; set; }
        /// <summary>
        /// 操作名称
        /// </summary>
        public string Name { get; set; }
        public object Data { get; set; }
        public System.Drawing.Color BackColor { get; set;}
        /// <summary>
        /// 执行
        /// </summary>
        public void Excute()
        {
            // Passes Data to Function, and does nothing when no Function is set.
            this.Function?.Invoke(Data);
        }
    }
}
