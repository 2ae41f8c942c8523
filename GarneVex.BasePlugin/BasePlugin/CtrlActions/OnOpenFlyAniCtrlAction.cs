/*
 * Opens and reuses the right-side dock panel that hosts the fly-animation list, and feeds new fly
 * paths into it. Run finds the panel by its control type or builds it once. The bar field holds
 * the current panel, so the project-open handler can close it and the closing handler can stop any
 * running flight. RunAction is the entry used by other actions: it adds a path to an open panel,
 * or opens the panel when there is none.
 */
using System;
using DalnoLin.Controls;
using GarneVex.BasePlugin.Classes;
using GarneVex.BasePlugin.Forms.View;
using GarneVex.Core;
using GarneVex.Frame;


namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 视点漫游
    /// </summary>
    [ActionAttr("视点漫游", "漫游路径设置，视频录制")]
    public class OnOpenFlyAniCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Last dock panel looked up or created; null until Run or RunAction runs, and reset to
        /// null once found disposed.
        /// </summary>
        private IDockbar bar;

        public OnOpenFlyAniCtrlAction()
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeCloseProject;
        }

        private void WorkSpaceMgr_BeforeCloseProject(object sender, EventArgs e)
        {
            var dockBar = bar as _Dockbar;
            // No panel was opened yet, so there is nothing to close.
            if (bar == null)
            {
                return;
            }
            if (dockBar.IsDisposed)
            {
                // A disposed panel is only forgotten, so the next Run looks it up again and builds
                // a new one if needed.
                bar = null;
            }
            else
            {
                dockBar.Close();
            }
        }

        public override void Run(params object[] data)
        {
            bar = Main.DockBarManager[typeof(CtrlFlyAniList)];
            if (bar == null)
            {
                CtrlFlyAniList ctrl = new CtrlFlyAniList();
                //右侧显示
                bar = Main.DockBarManager.CreateRightTabDockBar("");
                //标题
                bar.Title = "飞行/录制";
                //不允许浮动
                bar.AllowFloating = false;
                //是否显示关闭按钮
                bar.ShowCloseButton = true;
                //是否自动折叠
                bar.AutoHide = false;
                //是否显示自动折叠按钮
                bar.ShowAutoHideButton = false;
                //构建
                bar.BarBuild(ctrl);
                (bar.Control as CtrlFlyAniList)?.Init();
                bar.BarClosing += Bar_BarClosing;
            }
            // Usage recording runs after the panel is shown, whether it was new or reused, and is
            // skipped when BuriedMgr is null.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)EnumFunctionOperationCategory.视点漫游, true);
            });

        }

        public override object RunAction(object obj)
        {
            bar = Main.DockBarManager[typeof(CtrlFlyAniList)];
            if (bar == null)
            {
                // With no panel this only opens one; the item passed in is not added by this call.
                Run();
            }
            else
            {
                (bar.Control as CtrlFlyAniList).AddFlyPath(obj as FlyAniListItem);
            }
            return null;
        }

        private void Bar_BarClosed(object sender, DockBarArgs e)
        {
            CtrlFlyAniList ctrl = bar?.Control as CtrlFlyAniList;
            if (ctrl != null)
            {
                (bar as _Dockbar)?.Dispose();
            }
        }

        private void Bar_BarClosing(object sender, DockBarCancelArgs e)
        {
            // Closing the panel stops the flight and detaches the list's globe handlers before the
            // control goes away.
            Globe.GlobeManipulator.StopFlight();
            CtrlFlyAniList ctrl = bar?.Control as CtrlFlyAniList;
            if (ctrl != null)
            {
                ctrl.UnregisterGlobeEvent();
            }
        }



    }
}
