/*
 * Shows stacked HTML toast messages near the bottom of an owner control, centred horizontally,
 * using the DevExpress AlertControl. AlertShow chooses a green info template or a yellow warning
 * template and shows an _AlertInfo. BeforeFormShow puts each new popup in the bottom slot, inserts
 * it at the front of _AlertForms and lays the list out again so older popups move up. FormClosing
 * removes popups from the list. Clicking the close button closes a popup; clicking elsewhere
 * toggles its pinning.
 */
using DevExpress.Utils.Html;
using DevExpress.XtraBars.Alerter;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Controls.Entity.Control.AlertMessage
{
    /// <summary>
    /// Adds the popup width and height as text, built by concatenating each int with an empty
    /// string, so 582 becomes "582".
    /// </summary>
    public class _AlertInfo : AlertInfo
    {
        /// <summary>
        /// 框的宽度
        /// </summary>
        public string AlertFormWidth { get; set; }

        /// <summary>
        /// 框的高度
        /// </summary>
        public string AlertFormHeight { get; set; }

        public _AlertInfo(string caption, string text, int alertFormWidth, int alertFormHeight) : base(caption, text)
        {
            AlertFormWidth = alertFormWidth + "";
            AlertFormHeight = alertFormHeight + "";
        }
    }

    /// <summary>
    /// 显示气泡
    /// </summary>
    public class _AlertMessage : AlertControl, IAlertMessage
    {
        private System.Windows.Forms.Control _ownerChontrol;
        /// <summary>
        /// Largest number of popups kept stacked; UpdateFormsLocation closes the oldest when the
        /// list grows past it.
        /// </summary>
        private int _count;
        private int _alertFormWidth;
        private int _alertFormHeight;

        /// <summary>
        /// Html模板
        /// </summary>
        string htmlInfo = "<div class=\"content\">" +
                   "<div class=\"flex\">" +
                   "<div class=\"icon-container\">" +
                   "</div>" +
                   "</div>" +
                   "<div class=\"text\">${Text}</div>" +
                   "<div id=\"closeButton\"class=\"close-button\">×</div>" +
                   "</div>";

        /// <summary>
        /// Html模板CSS
        /// </summary>
        string htmlInfoCss = ".content{width:100%;display:flex;flex-direction:row;align-items:center;width:582px;height:40px;border-radius:2px 2px 2px 2px;opacity:1;font-size:14px;font-weight:400;color:rgba(0,0,0,0.65);background-color:rgba(217,247,190,1)}" +
        ".icon-container{width:18px;height:18px;margin-left:17px;line-height:1;text-align:center;color:#FFF;font-style:normal;border-radius:50%;background-color:rgba(82,196,26,1)}.icon-container::before{content:'✔';font-size:12px;font-weight:bold;color:#FFF}.text{display:flex;margin-left:17px;width:500px;font-size:14px;font-style:normal}.close-button{cursor:pointer;font-size:14px;width:14px;height:14px;line-height:14px;font-style:normal;transition:all.2s}.close-button:hover{opacity:0.8}.flex{display:flex}";


        /// <summary>
        /// Html模板
        /// </summary>
        string htmlWarning = "<div class=\"content\">" +
                   "<div class=\"flex\">" +
                   "<div class=\"icon-container\">" +
                   "</div>" +
                   "</div>" +
                   "<div class=\"text\">${Text}</div>" +
                   "<div id=\"closeButton\"class=\"close-button\">×</div>" +
                   "</div>";

        /// <summary>
        /// Html模板CSS
        /// </summary>
        string htmlWarningCss = ".content{width:100%;display:flex;flex-direction:row;align-items:center;width:582px;height:40px;border-radius:2px 2px 2px 2px;opacity:1;font-size:14px;font-weight:400;color:rgba(0,0,0,0.65);background-color:#FFF1B8}" +
        ".icon-container{width:18px;height:18px;margin-left:17px;line-height:1;text-align:center;color:#FFF;font-style:normal;border-radius:50%;background-color:rgba(250,173,20,1)}.icon-container::before{content:'!';font-size:12px;font-weight:bold;color:#FFF;}.text{display:flex;margin-left:17px;width:500px;font-size:14px}.close-button{cursor:pointer;font-size:14px;width:14px;height:14px;line-height:14px;font-style:normal;transition:all.2s}.close-button:hover{opacity:0.8}.flex{display:flex}";


        /// <summary>
        /// Open popups, newest first; index 0 is always drawn in the bottom slot.
        /// </summary>
        List<AlertHtmlPopup> _AlertForms = new List<AlertHtmlPopup>();
        /// <summary>
        /// delayCloseTime is in seconds and is stored as milliseconds, so 3 becomes 3000.
        /// </summary>
        public _AlertMessage(System.Windows.Forms.Control ownerChontrol, int count, int delayCloseTime, int alertFormWidth, int alertFormHeight)
        {
            BeforeFormShow += Alert_BeforeFormShow;
            FormClosing += Alert_FormClosing;
            HtmlElementMouseClick += _AlertMessage_HtmlElementMouseClick;
            _ownerChontrol = ownerChontrol;
            _count = count;
            _alertFormWidth = alertFormWidth;
            _alertFormHeight = alertFormHeight;
            FormMaxCount = count;
            AutoFormDelay = delayCloseTime * 1000;
            FormShowingEffect = AlertFormShowingEffect.FadeIn;
        }

        private void _AlertMessage_HtmlElementMouseClick(object sender, AlertHtmlElementMouseEventArgs e)
        {
            // A click on a closeButton or okButton element, or inside one, closes the popup; any
            // other click flips Pinned.
            if (e.ElementId == "closeButton" || e.ParentHasId("closeButton") || e.ElementId == "okButton" || e.ParentHasId("okButton"))
                e.HtmlPopup.Close();
            else
                e.HtmlPopup.Pinned = !e.HtmlPopup.Pinned;
        }

        private void Alert_BeforeFormShow(object sender, AlertFormEventArgs e)
        {
            // With an 800x600 owner and a 582x40 form, y = 600 - 40 - 18 = 542 and x = 400 - 291 =
            // 109, which is then converted to screen coordinates.
            int y = _ownerChontrol.Height - _alertFormHeight - 18;
            int x = _ownerChontrol.Width / 2 - _alertFormWidth / 2;
            e.Location = _ownerChontrol.PointToScreen(new Point(x, y));
            // Inserting at the front before the layout pass gives the new popup the bottom slot
            // and pushes each older one up.
            _AlertForms.Insert(0, e.HtmlPopup);
            UpdateFormsLocation();
        }

        private void Alert_FormClosing(object sender, AlertFormClosingEventArgs e)
        {
            // Popups are matched by reference, so only a popup this class recorded is removed.
            AlertHtmlPopup form = _AlertForms.Where(o => o == e.HtmlPopup).FirstOrDefault();
            if (form != null)
            {
                _AlertForms.Remove(form);
            }
        }

        private void UpdateFormsLocation()
        {
            // At most one popup, the oldest at the end of the list, is closed per call.
            if (_AlertForms.Count > _count)
            {
                _AlertForms.LastOrDefault()?.Close();
            }
            AlertHtmlPopup firstForm = _AlertForms.FirstOrDefault();
            if (firstForm != null)
            {
                int y = _ownerChontrol.Height - _alertFormHeight - 18;

                int x = _ownerChontrol.Width / 2 - _alertFormWidth / 2;
                // Each popup sits the form height plus 18 pixels above the previous one; with a
                // height of 40 the slots are y = 542, 484, 426.
                foreach (AlertHtmlPopup _AlertForm in _AlertForms)
                {
                    _AlertForm.ShowForm(_ownerChontrol, _ownerChontrol.PointToScreen(new Point(x, y)));
                    y -= _alertFormHeight + 18;
                }
            }
        }

        /// <summary>
        /// 设置最大数量
        /// </summary>
        /// <param name="count"></param>
        public void SetFormMaxCount(int count)
        {
            // Keeps the local limit and the AlertControl's FormMaxCount equal, since both are used
            // to cap the popups.
            _count = count;
            FormMaxCount = count;
        }

        /// <summary>
        /// 设置关闭延迟时间
        /// </summary>
        /// <param name="time"></param>
        public void SetDelayCloseTime(int time)
        {
            // Seconds are converted to milliseconds, as in the constructor.
            AutoFormDelay = time * 1000;
        }

        public void AlertShow(IWin32Window owner, string message, InfoType type)
        {
            // Info and Success share the green template and every other InfoType gets the warning
            // one; the template is set just before Show so the new popup uses it.
            if (type == InfoType.Info || type == InfoType.Success)
            {
                HtmlTemplate.Set(htmlInfo, htmlInfoCss);
            }
            else
            {
                HtmlTemplate.Set(htmlWarning, htmlWarningCss);
            }
            Show(new _AlertInfo("", message, _alertFormWidth, _alertFormHeight), owner);
        }
    }
}
