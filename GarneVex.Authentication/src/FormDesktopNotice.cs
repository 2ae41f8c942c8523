/*
 * Shows a borderless, topmost notice in the bottom-right corner of the working area on the anchor
 * form's screen, filled from a DesktopNoticeDecision. ShowNotice stores the decision and anchor,
 * fills the text and optional thumbnail, starts the auto-close timer and calls Show. OnLoad then
 * sizes the content and positions the window. The window does not take focus when it appears or
 * when clicked. Closing through either button or the timer leads to OnFormClosed, which stops the
 * timer and frees the thumbnail.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>无边框、置顶、可定位的桌面提示弹窗：吐司 / Banner / 图文弹窗三态复用。</summary>
    public partial class FormDesktopNotice : XtraForm
    {
        /// <summary>
        /// Sizes are in design pixels and pass through WinFormCommonHelper.Px before use;
        /// EdgeMargin is both the text inset and the gap from the screen edge.
        /// </summary>
        private const int DesignWidth = 360;
        private const int DesignHeight = 152;
        private const int EdgeMargin = 12;
        /// <summary>
        /// 30000 ms is 30 seconds before a notice of an auto-closing kind closes itself.
        /// </summary>
        private const int AutoCloseMs = 30000;

        private DesktopNoticeDecision _decision;
        private Timer _autoCloseTimer;
        private bool _closeByPrimary;
        private Form _anchorForm;
        /// <summary>
        /// Set by ApplyContent and read in OnLoad, so the text column can make room for the
        /// thumbnail only when it loaded.
        /// </summary>
        private bool _hasImage;

        public event EventHandler PrimaryButtonClick;

        public DesktopNoticeDecision Decision { get { return _decision; } }
        /// <summary>
        /// True only when the primary button closed the form; ShowNotice resets it, so the close
        /// button and the timer both leave it false.
        /// </summary>
        public bool ClosedByPrimaryButton { get { return _closeByPrimary; } }

        public FormDesktopNotice()
        {
            InitializeComponent();
        }

        /// <summary>按决策内容填充并 Show（非模态，不抢焦点）。</summary>
        public void ShowNotice(DesktopNoticeDecision decision, Form anchorForm)
        {
            // A null decision or kind NONE leaves the form unshown and unchanged.
            if (decision == null || decision.Kind == DesktopNoticeKind.NONE) return;
            _decision = decision;
            _closeByPrimary = false;
            _anchorForm = anchorForm;

            ApplyContent(decision);
            StartAutoCloseIfNeeded(decision.Kind);
            // The first Show raises OnLoad, which lays out and places the window; WinForms raises
            // OnLoad once per instance, so a later ShowNotice on the same form refreshes text and
            // image without recomputing position or column widths.
            this.Show();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Layout must come before placement: LayoutContent sets ClientSize, and
            // PlaceAtBottomRight subtracts the resulting Width and Height from the working area.
            LayoutContent(_hasImage);
            PlaceAtBottomRight(_anchorForm);
        }

        private void ApplyContent(DesktopNoticeDecision decision)
        {
            lblTitle.Text = decision.Title ?? "";
            lblBody.Text = decision.Body ?? "";
            string btnText = decision.PrimaryButtonText ?? "";
            // Missing or empty button text falls back to a default caption, so the primary button
            // is never blank.
            btnPrimary.Text = string.IsNullOrEmpty(btnText) ? "确定" : btnText;
            btnPrimary.Visible = true;

            _hasImage = TryLoadImage(decision.ImageUrl);
            picThumb.Visible = _hasImage;
        }

        private bool TryLoadImage(string imageUrl)
        {
            // Any earlier thumbnail is disposed first so repeated loads do not keep old bitmaps
            // alive.
            if (picThumb.Image != null)
            {
                picThumb.Image.Dispose();
                picThumb.Image = null;
            }
            // No URL means no image, and the thumbnail stays hidden.
            if (string.IsNullOrEmpty(imageUrl)) return false;
            try
            {
                if (imageUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                    || imageUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    // The download is synchronous on the UI thread, so the notice appears only
                    // after it finishes or fails.
                    using (WebClient wc = new WebClient())
                    {
                        byte[] data = wc.DownloadData(imageUrl);
                        using (MemoryStream ms = new MemoryStream(data))
                        using (Image img = Image.FromStream(ms))
                        {
                            // GDI+ needs the source stream for the life of an image read from it,
                            // so the image is copied into a new Bitmap that stays valid after the
                            // stream and source image are disposed.
                            picThumb.Image = new Bitmap(img);
                        }
                    }
                    return picThumb.Image != null;
                }
                // Any other string is treated as a local path; a path that does not exist falls
                // through to false.
                if (File.Exists(imageUrl))
                {
                    picThumb.Image = ImgHelper.FromFile(imageUrl);
                    return picThumb.Image != null;
                }
            }
            catch
            {
                // 图片加载失败则降级为无图
            }
            // Any exception from download, decoding or file loading also ends here with false, so
            // the notice shows without a picture.
            return false;
        }

        private void LayoutContent(bool hasImage)
        {
            // Example, if Px returns its input: with an image the text starts at x 88 and is 360 -
            // 88 - 12 = 260 wide, beside the 68-pixel thumbnail; without one it starts at 12 and
            // is 336 wide.
            int leftReserve = WinFormCommonHelper.Px(hasImage ? 88 : EdgeMargin);
            int margin = WinFormCommonHelper.Px(EdgeMargin);
            int contentWidth = WinFormCommonHelper.Px(DesignWidth) - leftReserve - margin;
            // Replaces the 360 by 146 client size from InitializeComponent with the scaled 360 by
            // 152.
            ClientSize = new Size(WinFormCommonHelper.Px(DesignWidth), WinFormCommonHelper.Px(DesignHeight));

            lblTitle.Location = new Point(leftReserve, WinFormCommonHelper.Px(36));
            lblTitle.Size = new Size(contentWidth, WinFormCommonHelper.Px(20));

            lblBody.Location = new Point(leftReserve, WinFormCommonHelper.Px(60));
            lblBody.Size = new Size(contentWidth, WinFormCommonHelper.Px(50));
        }

        private void PlaceAtBottomRight(Form anchorForm)
        {
            Screen screen = GetAnchorScreen(anchorForm);
            Rectangle wa = screen.WorkingArea;
            int margin = WinFormCommonHelper.Px(EdgeMargin);
            // WorkingArea excludes the taskbar. Example: with a 1920 by 1040 working area at the
            // origin and a borderless 360 by 152 window, left is 1920 - 360 - 12 = 1548 and top is
            // 1040 - 152 - 12 = 876.
            int left = wa.Right - Width - margin;
            int top = wa.Bottom - Height - margin;
            Location = new Point(left, top);
        }

        /// <summary>
        /// 锚定窗口：最小化时用 RestoreBounds（最近一次正常窗口区域），
        /// 否则用 Bounds；区域无效时回退到该窗体所在屏幕。
        /// </summary>
        private Screen GetAnchorScreen(Form anchorForm)
        {
            if (anchorForm == null || anchorForm.IsDisposed)
                return Screen.PrimaryScreen;
            Rectangle bounds = (anchorForm.WindowState == FormWindowState.Minimized)
                ? anchorForm.RestoreBounds
                : anchorForm.Bounds;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return Screen.FromControl(anchorForm) ?? Screen.PrimaryScreen;
            // Screen.FromRectangle picks the screen holding the largest part of the rectangle, so
            // a window spanning two monitors anchors to the one it mostly covers.
            return Screen.FromRectangle(bounds) ?? Screen.PrimaryScreen;
        }

        private void StartAutoCloseIfNeeded(DesktopNoticeKind kind)
        {
            // Any timer from an earlier ShowNotice is released first, so at most one timer is
            // live.
            StopAutoClose();
            // VIP_EXPIRED and IMAGE_BANNER notices stay until a button closes them; every other
            // kind closes itself after AutoCloseMs.
            if (kind == DesktopNoticeKind.VIP_EXPIRED || kind == DesktopNoticeKind.IMAGE_BANNER)
                return;
            _autoCloseTimer = new Timer();
            _autoCloseTimer.Interval = AutoCloseMs;
            _autoCloseTimer.Tick += AutoCloseTimer_Tick;
            _autoCloseTimer.Start();
        }

        private void AutoCloseTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick fire only once; the checks skip Close when the form is
            // already disposed or hidden.
            StopAutoClose();
            if (!IsDisposed && Visible)
                Close();
        }

        private void StopAutoClose()
        {
            // Returns at once when no timer exists, so a second call does nothing.
            if (_autoCloseTimer == null) return;
            _autoCloseTimer.Stop();
            _autoCloseTimer.Tick -= AutoCloseTimer_Tick;
            _autoCloseTimer.Dispose();
            _autoCloseTimer = null;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            _closeByPrimary = false;
            Close();
        }

        private void btnPrimary_Click(object sender, EventArgs e)
        {
            // The flag is set before the event fires so handlers reading ClosedByPrimaryButton
            // already see true; the form closes after they return.
            _closeByPrimary = true;
            PrimaryButtonClick?.Invoke(this, EventArgs.Empty);
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Releases the timer and the thumbnail bitmap when the window closes, whichever path
            // closed it.
            StopAutoClose();
            if (picThumb.Image != null)
            {
                picThumb.Image.Dispose();
                picThumb.Image = null;
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Together with WS_EX_NOACTIVATE and the WM_MOUSEACTIVATE handling, this keeps focus in
        /// the user's current window when the notice appears.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_TOOLWINDOW = 0x00000080;
                const int WS_EX_NOACTIVATE = 0x08000000;
                CreateParams cp = base.CreateParams;
                // WS_EX_TOOLWINDOW keeps the window out of the Alt+Tab list; WS_EX_NOACTIVATE
                // keeps it from becoming the foreground window.
                cp.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_MOUSEACTIVATE = 0x0021;
            const int MA_NOACTIVATE = 3;
            // Answering MA_NOACTIVATE still lets the click reach the buttons but without
            // activating the form, so pressing either button does not take focus.
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
