/*
 * Shows stacked HTML toast popups, centred near the bottom of an owner control. AlertShow picks
 * one of two HTML/CSS templates and shows an _AlertInfo. BeforeFormShow then places the new popup,
 * puts it first in _AlertForms and calls UpdateFormsLocation. That method closes the last entry
 * once the list exceeds _count and re-shows every listed popup in a column rising from the bottom.
 * FormClosing removes closed popups from the list, and clicks inside a popup either close it or
 * toggle its pinned state.
 */
using DevExpress.XtraBars.Alerter;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.Controls.Entity.Control.AlertMessage
{
    public class _AlertMessage : AlertControl, IAlertMessage
    {
        /// <summary>
        /// Control the popups are centred on; its size and PointToScreen give every popup position.
        /// </summary>
        private System.Windows.Forms.Control _ownerChontrol;
        /// <summary>
        /// Most popups kept in the stack; UpdateFormsLocation closes the last list entry once this
        /// is exceeded, and the base FormMaxCount receives the same value.
        /// </summary>
        private int _count;
        private int _alertFormWidth;
        private int _alertFormHeight;

        /// <summary>
        /// Both templates carry an element with id closeButton, which the click handler treats as a
        /// close request; the ${Text} placeholder receives the alert message.
        /// </summary>
        private string htmlInfo = "<div class=\"content\"><div class=\"flex\"><div class=\"icon-container\"></div></div><div class=\"text\">${Text}</div>" +
            "<div id=\"closeButton\"class=\"close-button\">×</div></div>";
        private string htmlInfoCss = ".content{width:100%;display:flex;flex-direction:row;align-items:center;width:582px;height:40px;border-radius:2px 2px 2px 2px;opacity:1;font-size:14px;font-weight:400;color:rgba(0,0,0,0.65);background-color:rgba(217,247,190,1)}" +
            ".icon-container{width:18px;height:18px;margin-left:17px;line-height:1;text-align:center;color:#FFF;font-style:normal;border-radius:50%;background-color:rgba(82,196,26,1)}" +
            ".icon-container::before{content:'✔';font-size:12px;font-weight:bold;color:#FFF}" +
            ".text{display:flex;margin-left:17px;width:500px;font-size:14px;font-style:normal}" +
            ".close-button{cursor:pointer;font-size:14px;width:14px;height:14px;line-height:14px;font-style:normal;transition:all.2s}" +
            ".close-button:hover{opacity:0.8}" +
            ".flex{display:flex}";
        private string htmlWarning = "<div class=\"content\"><div class=\"flex\"><div class=\"icon-container\"></div></div><div class=\"text\">${Text}</div>" +
            "<div id=\"closeButton\"class=\"close-button\">×</div></div>";
        private string htmlWarningCss = ".content{width:100%;display:flex;flex-direction:row;align-items:center;width:582px;height:40px;border-radius:2px 2px 2px 2px;opacity:1;font-size:14px;font-weight:400;color:rgba(0,0,0,0.65);background-color:#FFF1B8}" +
            ".icon-container{width:18px;height:18px;margin-left:17px;line-height:1;text-align:center;color:#FFF;font-style:normal;border-radius:50%;background-color:rgba(250,173,20,1)}" +
            ".icon-container::before{content:'!';font-size:12px;font-weight:bold;color:#FFF;}" +
            ".text{display:flex;margin-left:17px;width:500px;font-size:14px}" +
            ".close-button{cursor:pointer;font-size:14px;width:14px;height:14px;line-height:14px;font-style:normal;transition:all.2s}" +
            ".close-button:hover{opacity:0.8}" +
            ".flex{display:flex}";

        /// <summary>
        /// Popups currently shown, newest first; index 0 is placed lowest and the last entry is the
        /// oldest.
        /// </summary>
        private List<AlertHtmlPopup> _AlertForms = new List<AlertHtmlPopup>();

        public _AlertMessage(System.Windows.Forms.Control ownerChontrol, int count, int delayCloseTime, int alertFormWidth, int alertFormHeight)
        {
            this.BeforeFormShow += Alert_BeforeFormShow;
            this.FormClosing += Alert_FormClosing;
            HtmlElementMouseClick += _AlertMessage_HtmlElementMouseClick;
            _ownerChontrol = ownerChontrol;
            _count = count;
            _alertFormWidth = alertFormWidth;
            _alertFormHeight = alertFormHeight;
            this.FormMaxCount = count;
            // Seconds to milliseconds, e.g. 5 becomes 5000.
            this.AutoFormDelay = delayCloseTime * 1000;
            this.FormShowingEffect = AlertFormShowingEffect.FadeIn;
        }

        private void _AlertMessage_HtmlElementMouseClick(object sender, AlertHtmlElementMouseEventArgs e)
        {
            //判断是点击的区域
            if (e.ElementId == "closeButton" || e.ParentHasId("closeButton") || e.ElementId == "okButton" || e.ParentHasId("okButton"))
            {
                // A click on a closeButton or okButton element, or on anything inside one, closes
                // the popup.
                e.HtmlPopup.Close();
            }
            else
            {
                // Any other click flips Pinned, so a second click undoes the first.
                e.HtmlPopup.Pinned = !e.HtmlPopup.Pinned;
            }
        }

        //显示前显示位置
        private void Alert_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            // Example: an 800×600 owner with a 582×40 form gives y = 600 − 40 − 18 = 542 and x =
            // 400 − 291 = 109 (integer division), then converted to screen coordinates.
            double y = _ownerChontrol.Height - _alertFormHeight - 18;
            int x = _ownerChontrol.Width / 2 - _alertFormWidth / 2;
            e.Location = _ownerChontrol.PointToScreen(new Point(x, (int)y));
            // The newest popup goes to the front, so UpdateFormsLocation places it lowest and
            // moves the older ones upward.
            _AlertForms.Insert(0, e.HtmlPopup);
            this.UpdateFormsLocation();
        }


        private void Alert_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            // Matches by reference; a popup not in the list is ignored.
            var item = _AlertForms.Where(o => o == e.HtmlPopup).FirstOrDefault();
            if (item != null)
            {
                _AlertForms.Remove(item);
            }
        }

        private void UpdateFormsLocation()
        {
            // Only one popup, the last entry, is closed per call; _AlertForms loses entries only
            // in Alert_FormClosing.
            if (_AlertForms.Count > this._count)
            {
                var item = _AlertForms.LastOrDefault();
                if (item != null)
                    item.Close();
            }
            var item1 = _AlertForms.FirstOrDefault();
            if (item1 != null)
            {
                // Stacks from the bottom: with owner height 600 and form height 40, the first
                // popup sits at y 540, the next at 480, then 420, each 60 apart.
                double y = _ownerChontrol.Height - _alertFormHeight - 20;
                int x = _ownerChontrol.Width / 2 - _alertFormWidth / 2;
                foreach (var item2 in _AlertForms)
                {
                    // Every listed popup is shown again at its slot, relative to the owner
                    // control.
                    item2.ShowForm(_ownerChontrol, _ownerChontrol.PointToScreen(new Point(x, (int)y)));
                    y -= _alertFormHeight + 20;
                }
            }
        }


        /// <summary>
        /// 设置最大弹窗数
        /// </summary>
        /// <param name="count"></param>
        public void SetFormMaxCount(int count)
        {
            // Keeps the local cap and the base FormMaxCount in step, since UpdateFormsLocation
            // reads _count.
            _count = count;
            FormMaxCount = count;
        }

        /// <summary>
        /// 设置弹窗消失时间(s)
        /// </summary>
        /// <param name="time"></param>
        public void SetDelayCloseTime(int time)
        {
            // Takes seconds; e.g. 3 gives a 3000 ms auto-close delay.
            AutoFormDelay = time * 1000;
        }

        /// <summary>
        /// 显示弹出框
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="message"></param>
        /// <param name="type"></param>
        public void AlertShow(IWin32Window owner, string message, InfoType type)
        {
            // Success gets the check-mark template; every other type, Error included, gets the warning
            // template. The template is shared on the control, so it must be set before each Show.
            if (type == InfoType.Success)
            {
                HtmlTemplate.Set(htmlInfo, htmlInfoCss);
            }
            else
            {
                HtmlTemplate.Set(htmlWarning, htmlWarningCss);
            }
            // Width and height travel with each alert inside the _AlertInfo; the caption is left
            // blank and the message fills the template's text.
            this.Show(new _AlertInfo("", message, _alertFormWidth, _alertFormHeight), owner);
        }
    }
}
