/*
 * Hosts the my-projects user control inside the control passed to Run, creating it the first time
 * and reloading its history after that. The control is held in a static field, so RefreshData can
 * be called without an instance and reloads the same control that Run created.
 */
using System;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Core;
using DevExpress.XtraTreeList.Nodes;
using GarneVex.BasePlugin.Forms;
using DevExpress.XtraBars;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-案例
    /// </summary>
    [ActionAttr("我的项目", "我的项目包含在线案例")]
    public class OnMyWorkSpaceOnlineCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Shared by all instances; stays null until Run first adds a control.
        /// </summary>
        private static MyWorkSpaceOnlineUserCtl myWorkSpaceOnlineUserCtl;

        public OnMyWorkSpaceOnlineCtrlAction()
        {
        }

        public override void Run(params object[] data)
        {
            // The work is posted through BeginInvokeTask, and any exception inside it is logged
            // rather than thrown to the caller.
            Main.BeginInvokeTask(() =>
            {
                try
                {
                    if (data.Length > 0)
                    {
                        IControl control0 = data[0] as IControl;
                        if (control0 != null)
                        {
                            //已经打开了，则无需重复打开
                            if (control0.childControls == null || control0.childControls.Count == 0)
                            {
                                //控件的获取是切换到工具条选项卡时上
                                myWorkSpaceOnlineUserCtl = new MyWorkSpaceOnlineUserCtl();
                                // Filled to its host's bounds; the host's non-empty child list is
                                // what later marks the control as already created.
                                myWorkSpaceOnlineUserCtl.Dock = DockStyle.Fill;
                                control0.addChildItem(myWorkSpaceOnlineUserCtl);
                            }
                            else
                            {
                                myWorkSpaceOnlineUserCtl?.LoadHistor("");
                            }
                        }
                    }
                }
                catch (Exception eRun)
                {
                    VelviVio.Instance.LogManager.Logger.Error("打开我的项目", eRun);
                }
            });
        }

        public static void RefreshData()
        {
            myWorkSpaceOnlineUserCtl?.LoadHistor("");
        }
    }
}
