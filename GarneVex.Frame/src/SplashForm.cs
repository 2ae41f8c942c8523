/*
 * Shows a borderless, topmost, centered splash window that draws one image and animates it with
 * GDI+ when the image has several frames. The Image setter scales the picture by the screen DPI
 * factor before storing it. Loading resizes the window to the image and starts ImageAnimator,
 * whose frame-change callback invalidates the form so OnPaint advances and draws the current
 * frame. Closing stops the animation and drops the image, after which painting draws nothing.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Frame
{
    /// <summary>
    /// 闪屏画面
    /// </summary>
    public class SplashForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept so the same handler given to ImageAnimator.Animate is handed back to StopAnimate.
        /// </summary>
        private EventHandler m_eventAnimator = null;
        // 闪屏图片
        private Image m_image = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SplashForm()
        {
            InitializeComponent();
            base.StartPosition = FormStartPosition.CenterScreen;
            base.FormBorderStyle = FormBorderStyle.None;
            base.TopMost = true;
            base.ShowInTaskbar = false;

            // 设置标志, 启用双缓冲绘图, 解决闪屏图片闪烁的问题
            base.SetStyle(ControlStyles.UserPaint, true);
            // Together these three styles paint through an off-screen buffer inside WM_PAINT only,
            // so each frame replaces the last without a background erase in between.
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // 创建动画关联委托
            m_eventAnimator = new EventHandler(OnImageAnimate);
        }
        private void SplashForm_Load(object sender, System.EventArgs e)
        {
            // Without an image the window keeps its designer size of 584x329.
            if (m_image == null)
            {
                return;
            }
            Size size = base.ClientSize;
            Point location = base.Location;
            // Grows the client area to the image and shifts the window by half the growth so its
            // center stays put: an 800x400 image on a 584x329 form grows it by 216x71 and moves it
            // 108 left and 35 up, with integer halving.
            base.ClientSize = m_image.Size;
            base.Location = new Point(location.X - (base.ClientSize - size).Width / 2, location.Y - (base.ClientSize - size).Height / 2);
        }
        public Image Image
        {
            get
            {
                return m_image;
            }
            set
            {
                // The DPI scale factor divided by 3 is the zoom factor; value is cast with as, so
                // an Image that is not a Bitmap is passed on as null.
                var exten = GarneVex.CommonTools.WinFormCommonHelper.GetComputerScreenScaleByDpi();
              var _img=  GarneVex.CommonTools.ImgHelper.ZoomImageByScale(value as Bitmap, exten/3);

                m_image = _img;
            }
        }
        #region 重写基类方法

        // 绘制界面
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_image != null)
            {
                // Moves the image to the frame due now; without it every repaint would show the
                // same frame.
                UpdateImage();
                e.Graphics.DrawImage(m_image, new Rectangle(0, 0, m_image.Width, m_image.Height));
            }
        }

        // 窗体加载事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_image != null)
            {
                // base.OnLoad has already raised Load, so SplashForm_Load has sized the window
                // before animation begins.
                BeginAnimate();
            }
        }

        // 关闭闪屏界面
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (m_image != null)
            {
                // Must run while m_image is still set, since StopAnimate does nothing once it is
                // null.
                StopAnimate();
                m_image = null;
            }

        }

        #endregion

        #region 帧动画(GDI+)

        // 帧动画关联函数
        private void OnImageAnimate(object sender, EventArgs e)
        {
            // Called by ImageAnimator on each frame change; it only requests a repaint, and
            // OnPaint updates and draws the frame.
            this.Invalidate();
        }

        // 更新帧动画
        private void UpdateImage()
        {
            if (m_image != null)
            {
                if (ImageAnimator.CanAnimate(m_image))
                {
                    ImageAnimator.UpdateFrames(m_image);
                }
            }
        }

        // 开始播放帧动画
        private void BeginAnimate()
        {
            if (m_image != null)
            {
                // CanAnimate is false for single-frame images, so a still picture is drawn without
                // being registered for animation.
                if (ImageAnimator.CanAnimate(m_image))
                {
                    ImageAnimator.Animate(m_image, m_eventAnimator);
                }
            }
        }

        // 停止播放帧动画
        private void StopAnimate()
        {
            if (m_image != null)
            {
                if (ImageAnimator.CanAnimate(m_image))
                {
                    ImageAnimator.StopAnimate(m_image, m_eventAnimator);
                }
            }
        }

        #endregion

        #region 窗体生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 329);
            this.Name = "SplashForm";
            this.Text = "SplashForm";
            this.Load += new System.EventHandler(this.SplashForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
