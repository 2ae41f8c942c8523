/*
 * Hides the BIM properties window and returns the globe to its default cursor, ending any picking
 * mode. This happens on demand and also automatically before a project is opened.
 */
using System;
using GarneVex.Core;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("关闭BIM模型属性窗口并退出功能", "关闭BIM模型属性窗口并退出功能")]
    class OnCloseBIMModelPropertiesFormCtrlAction : _CtrlAction
    {
        public OnCloseBIMModelPropertiesFormCtrlAction()
        {
            // Subscribing in the constructor makes opening another project hide the window even if
            // this action was never run by the user.
            Main.WorkSpaceMgr.BeforeOpenProject += new EventHandler(WorkSpaceMgr_BeforeOpenProject);
        }

        void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            this.Run();
        }

        public override void Run(params object[] data)
        {
            // The window is hidden, not closed, and only if an instance exists and is still alive.
            FormBIMProperties bimProperties = FormBIMProperties.GetInstance(null, "", false);
            if (bimProperties != null && !bimProperties.IsDisposed)
            {
                bimProperties.Hide();
            }
            Globe.SetDefaultCur();
        }

        private void Form_Disposed(object sender, EventArgs e)
        {
        }



    }
}
