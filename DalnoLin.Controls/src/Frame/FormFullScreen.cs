// Program D's full-screen window, missing from DalnoLin.Controls (written after its callers in FormMain and program G's twin): FormMain.SetFullScreen moves the globe's split container into it.
using System.Windows.Forms;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 全屏窗体：承载地球所在的分割容器，F11/Esc 或关闭即退出全屏
    /// </summary>
    public class FormFullScreen : DevExpress.XtraEditors.XtraForm
    {
        private readonly FormMain mainForm;

        public FormFullScreen(FormMain mainForm)
        {
            this.mainForm = mainForm;
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.KeyUp += (s, e) =>
            {
                // The same keys that leave full screen in the main window.
                if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.Escape)
                    this.mainForm.ExitFillScreen();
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
