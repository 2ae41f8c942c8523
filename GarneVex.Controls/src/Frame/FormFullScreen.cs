// Program G's full-screen window, missing from GarneVex.Controls: FormMain.SetFullScreen moves the globe's split container into it.
using System.Windows.Forms;

namespace GarneVex.Frame
{
    /// <summary>
    /// 全屏窗体：承载地球所在的分割容器，按键交给主窗体处理，关闭即退出全屏
    /// </summary>
    public class FormFullScreen : DevExpress.XtraEditors.XtraForm
    {
        private readonly FormMain mainForm;
        private readonly Control hostControl;

        public FormFullScreen(FormMain mainForm, Control hostControl)
        {
            this.mainForm = mainForm;
            this.hostControl = hostControl;
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.KeyDown += (s, e) => this.mainForm.OnTragKeyDown(e);
            this.KeyUp += (s, e) => this.mainForm.OnTragKeyUp(e);
            this.SizeChanged += (s, e) =>
            {
                // The container is re-parented by handle, so it is sized here rather than docked.
                if (this.Visible && this.hostControl != null)
                    this.hostControl.Size = this.ClientSize;
            };
            this.FormClosing += (s, e) =>
            {
                // Closing the window leaves full screen; the window itself is kept for the next time.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.mainForm.ExitFillScreen();
                }
            };
        }
    }
}
