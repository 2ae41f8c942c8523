// Stand-in for DevExpress.XtraBars.Alerter.AlertHtmlPopup (DevExpress is not served): the small borderless window showing one alert, shown without taking the keyboard focus; a template's text is shown plain and its id'd elements are clickable.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertHtmlPopup : Form
    {
        private static readonly Regex IdElement = new Regex("<(\\w+)[^>]*?\\bid\\s*=\\s*\"([^\"]+)\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
        private static readonly Regex Tag = new Regex("<[^>]*>");
        private readonly AlertControl owner;
        private readonly Timer closeTimer = new Timer();

        internal AlertHtmlPopup(AlertControl owner, AlertInfo info, string template)
        {
            this.owner = owner;
            Info = info;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            BackColor = SystemColors.Info;
            Padding = new Padding(8);
            var body = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = SystemColors.InfoText,
                AutoEllipsis = true
            };
            body.Click += (s, e) => OnBodyClick();
            var ids = new List<string>();
            if (!string.IsNullOrEmpty(template))
            {
                var html = template.Replace("${Text}", info.Text ?? string.Empty).Replace("${Caption}", info.Caption ?? string.Empty);
                foreach (Match m in IdElement.Matches(html))
                {
                    var id = m.Groups[2].Value;
                    var element = new Label
                    {
                        Dock = DockStyle.Right,
                        AutoSize = true,
                        Text = PlainText(m.Groups[3].Value),
                        Cursor = Cursors.Hand,
                        Padding = new Padding(4, 0, 4, 0),
                        TextAlign = ContentAlignment.MiddleCenter
                    };
                    element.Click += (s, e) => owner.RaiseHtmlElementMouseClick(this, id);
                    Controls.Add(element);
                }
                body.Text = PlainText(IdElement.Replace(html, string.Empty));
            }
            else
            {
                body.Text = string.IsNullOrEmpty(info.Caption) ? info.Text : info.Caption + Environment.NewLine + info.Text;
                var close = new Label { Dock = DockStyle.Right, AutoSize = true, Text = "\u00D7", Cursor = Cursors.Hand, Padding = new Padding(4, 0, 4, 0) };
                close.Click += (s, e) => Close();
                Controls.Add(close);
            }
            Controls.Add(body);
            body.BringToFront();
            var textSize = TextRenderer.MeasureText(body.Text ?? string.Empty, body.Font);
            ClientSize = new Size(Math.Min(Math.Max(textSize.Width + 60, 240), 620), Math.Max(textSize.Height + 24, 40));
            closeTimer.Tick += (s, e) =>
            {
                if (!Pinned) Close();
            };
        }

        internal AlertInfo Info { get; }

        /// <summary>While pinned, the window is not closed by the alert's delay.</summary>
        public bool Pinned { get; set; }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void SetVisibleCore(bool value)
        {
            // Mono's Form gives the focus to a form it shows, ShowWithoutActivation or not, unless the form is disabled;
            // so the window is enabled only once shown, and the keyboard focus stays where it was.
            bool showing = value && !Visible;
            if (showing) Enabled = false;
            base.SetVisibleCore(value);
            if (showing) Enabled = true;
        }

        /// <summary>Shows (or moves) the window at a point given in screen coordinates.</summary>
        public void ShowForm(Control ownerControl, Point location)
        {
            Location = location;
            if (!Visible) Show();
        }

        internal void StartCloseTimer(int delay)
        {
            if (delay <= 0) return;
            closeTimer.Interval = delay;
            closeTimer.Start();
        }

        private void OnBodyClick()
        {
            owner.RaiseHtmlElementMouseClick(this, null);
            owner.RaiseAlertClick(Info);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel) owner.OnPopupClosing(this);
        }

        private static string PlainText(string html)
        {
            return WebUtility.HtmlDecode(Tag.Replace(html, " ")).Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
