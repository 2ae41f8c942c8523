// Stand-in for DevExpress.XtraBars.Alerter.AlertControl (DevExpress is not served): shows alerts as small top-most windows stacked at the bottom right, closed after a delay.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Html;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component
    {
        private readonly List<AlertHtmlPopup> popups = new List<AlertHtmlPopup>();

        /// <summary>Raised before an alert window is shown; its Location may be changed.</summary>
        public event AlertFormEventHandler BeforeFormShow;

        public event AlertFormClosingEventHandler FormClosing;

        /// <summary>Raised when an element of a templated alert window is clicked.</summary>
        public event AlertHtmlElementMouseEventHandler HtmlElementMouseClick;

        public event AlertClickEventHandler AlertClick;

        /// <summary>The most windows open at once (0: no limit); the oldest closes first.</summary>
        public int FormMaxCount { get; set; }

        /// <summary>Milliseconds an alert window stays open.</summary>
        public int AutoFormDelay { get; set; } = 7000;

        public AlertFormShowingEffect FormShowingEffect { get; set; }

        public HtmlTemplate HtmlTemplate { get; } = new HtmlTemplate();

        public void Show(AlertInfo info, IWin32Window owner)
        {
            if (FormMaxCount > 0)
            {
                while (popups.Count >= FormMaxCount)
                {
                    var oldest = popups[0];
                    popups.RemoveAt(0);
                    oldest.Close();
                }
            }
            var popup = new AlertHtmlPopup(this, info, HtmlTemplate.Template);
            var ownerControl = owner as Control;
            var area = ownerControl != null ? Screen.FromControl(ownerControl).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            int stacked = popups.Where(p => p.Visible).Sum(p => p.Height + 4);
            var location = new Point(area.Right - popup.Width - 8, area.Bottom - popup.Height - 8 - stacked);
            var e = new AlertFormEventArgs(popup, location);
            popups.Add(popup);
            BeforeFormShow?.Invoke(this, e);
            if (popup.IsDisposed) return;
            popup.Location = e.Location;
            if (!popup.Visible) popup.Show();
            popup.StartCloseTimer(AutoFormDelay);
        }

        internal void RaiseHtmlElementMouseClick(AlertHtmlPopup popup, string elementId)
        {
            HtmlElementMouseClick?.Invoke(this, new AlertHtmlElementMouseEventArgs(popup, elementId, null));
        }

        internal void RaiseAlertClick(AlertInfo info)
        {
            AlertClick?.Invoke(this, new AlertClickEventArgs(info));
        }

        internal void OnPopupClosing(AlertHtmlPopup popup)
        {
            popups.Remove(popup);
            FormClosing?.Invoke(this, new AlertFormClosingEventArgs(popup));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var popup in popups.ToList())
                    popup.Dispose();
                popups.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
