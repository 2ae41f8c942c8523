/*
 * Switches the main window into map layout mode. It first records a usage statistic, then queues
 * the switch on the main form. If layout mode is already active with a control present, the switch
 * does nothing. Otherwise it suspends window redraw, removes any previous layout control, then
 * docks a new one and hides the tree panel, dock bars and ribbon page. It attaches the globe, and
 * finally restores drawing and refreshes the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.MapLayout.UserControl;

namespace GarneVex.MapLayout.CtrlActions
{
    [ActionAttr("地图布局出图", "打开地图布局出图")]
    public class OnOpenMapLayoutCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Window message whose wParam is 0 to suspend painting and 1 to resume it.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public override void Run(params object[] data)
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)OnOpenMapLayout.MapLayout, true);
            });

            Main.BeginInvokeTask(() =>
            {
                // Prevents a second layout control from being created when this action runs again.
                if (Main.MainFormType == MainFormType.MapLayout && Main.GetMapLayoutControl() != null)
                    return;

                var mainForm = Main as Form;
                var redrawFrozen = BeginFreeze(mainForm);
                try
                {
                    // Clears any existing layout control before the new one is added.
                    Main.ExitMapLayoutControl();

                    var ctrl = new MapLayoutControl();
                    ctrl.Dock = DockStyle.Fill;
                    Main.AddMapLayoutControl(ctrl);
                    Main.MainFormType = MainFormType.MapLayout;

                    if (Main.TreeDockPanel != null)
                        Main.TreeDockPanel.BarHide();
                    var dockbars = Main.DockBarManager?.Dockbars;
                    if (dockbars != null)
                    {
                        foreach (var dockbar in dockbars)
                            dockbar?.BarHide();
                    }
                    Main.HideRibbonPage();

                    ctrl.AttachGlobe(Main.GlobeControl);
                }
                finally
                {
                    // In finally, so painting resumes even if a step throws; otherwise the window
                    // would stay frozen.
                    EndFreeze(mainForm, redrawFrozen);
                }
            });
        }

        private bool BeginFreeze(Form mainForm)
        {
            // Without a handle there is nothing to freeze; returning false makes EndFreeze skip
            // the resume as well.
            if (mainForm == null || !mainForm.IsHandleCreated)
                return false;

            SendMessage(mainForm.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            return true;
        }

        private void EndFreeze(Form mainForm, bool redrawFrozen)
        {
            if (!redrawFrozen || mainForm == null)
                return;

            // Changes made while frozen were not drawn, so Refresh repaints them after drawing is
            // re-enabled.
            SendMessage(mainForm.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            mainForm.Refresh();
            mainForm.Activate();
            mainForm.BringToFront();
        }
    }
}
