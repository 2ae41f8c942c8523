/*
 * Adds one new page to the page manager, closing any open editor first, and ignores further runs
 * for 350 ms so a double click makes only one page.
 */
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    /// <summary>
    /// 创建新页面
    /// </summary>
    [ActionAttr("新建PPT页面", "新建PPT页面")]
    public class OnCreateNewPPTPageCtrlAction : _CtrlAction
    {
        bool isDoubleClick = false;

        private Timer timer = null;
        public OnCreateNewPPTPageCtrlAction()
        {
            timer = new Timer();
            timer.Tick += Timer_Tick;
            timer.Interval = 350;
        }

        /// <summary>
        /// The WinForms timer ticks on the UI thread; its first tick stops it and allows the next
        /// run.
        /// </summary>
        void Timer_Tick(object sender, System.EventArgs e)
        {
            timer.Stop();
            isDoubleClick = false;
        }
        public override void Run(params object[] data)
        {
            if (isDoubleClick)
            {
                return;
            }
            // Without the page manager's dock bar nothing is added, but the 350 ms lock still
            // starts.
            IDockbar editorBar = Main?.DockBarManager[typeof(PagesManagerControl)];
            if (editorBar != null)
            {
                //先关闭可能存在的编辑器
                (editorBar.Control as PagesManagerControl)?.CloseEditor();

                (editorBar.Control as PagesManagerControl).AddNewPage(null, null);
            }
            isDoubleClick = true;
            timer.Start();
        }
    }
}
