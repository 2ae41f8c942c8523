/*
 * Opens a right-side docked roaming and recording list and reuses it when it already exists.
 * Before a workspace opens, the bar is closed if it is still alive. When the bar closes, its
 * animation is stopped. Each run also records a usage entry through the buried-data manager when
 * that manager exists.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DalnoLin.Core;
using DalnoLin.Frame;


namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("视点漫游", "漫游路径设置，视频录制")]
    public class OnOpenFlyAniCtrlAction : _CtrlAction
    {
        public OnOpenFlyAniCtrlAction()
        {
            Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }

        private IDockbar bar;

        private void WorkSpaceMgr_BeforeOpenProject(object sender, EventArgs e)
        {
            _Dockbar dockbar = bar as _Dockbar;
            if (bar != null && !dockbar.IsDisposed)
            {
                dockbar.Close();
            }
        }

        public override void Run(params object[] data)
        {      
            // Looking the bar up by control type means repeated runs show the existing bar instead
            // of building another.
            bar = Main.DockBarManager[typeof(CtrlFlyAniList)];
            if (bar == null)
            {
                CtrlFlyAniList ctrlFlyAniList = new CtrlFlyAniList();
                bar = Main.DockBarManager.CreateRightTabDockBar("");
                bar.Title = "漫游/录制";
                bar.AllowFloating = false;
                bar.ShowCloseButton = true;
                bar.AutoHide = false;
                bar.ShowAutoHideButton = false;
                bar.BarBuild(ctrlFlyAniList);
                (bar.Control as CtrlFlyAniList)?.Init();
                // The closing handler stops playback of the list's animation before the bar goes
                // away.
                bar.BarClosing += Bar_BarClosing;
            }
            // The record is written inside CatchBuriedException, and the call is skipped entirely
            // when BuriedMgr is null.
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5026, true, null);
            });
        }

        private void Bar_BarClosing(object sender, DockBarCancelArgs e)
        {
            CtrlFlyAniList ctrlFlyAniList = bar?.Control as CtrlFlyAniList;
            ctrlFlyAniList.StopAni();
        }
    }
}
