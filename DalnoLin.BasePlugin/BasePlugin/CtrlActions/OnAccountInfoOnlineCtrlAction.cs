/*
 * Shows the account panel inside a host control and keeps the menu item's enabled flag in step
 * with the user license. The constructor subscribes to LoginStateChanged, so every login change
 * sets itemEnable from UserLicense.Success. Run takes the host as its first argument and builds
 * the account control once, using OfflineLicCtl when the authority returns none. It attaches the
 * control the first time and only refreshes it on later calls.
 */
using System;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 账户信息
    /// </summary>
    [ActionAttr("账户", "包含在线")]
    public class OnAccountInfoOnlineCtrlAction:_CtrlAction
    {
        /// <summary>
        /// Kept across Run calls, so the same control instance is attached once and refreshed
        /// afterwards.
        /// </summary>
        private IControl control = null;
        public OnAccountInfoOnlineCtrlAction()
        {
            Main.Authority.LoginStateChanged += UserConfigInfo_LoginStatChanged;
        }

        public override void Run(params object[] data)
        {
            try
            {
                // With no arguments Run does nothing; an exception raised in the body goes to
                // Main.Output instead of propagating.
                if (data.Length != 0)
                {
                    var mainbw = data[0] as IControl;
                    if (control == null)
                    {
                        control = GarneVex.Instance.MainForm.Authority.GetAccountCtrl() ?? new OfflineLicCtl();
                    }
                    // A null or empty child list means the panel is not attached yet; otherwise it
                    // is already shown and only its status is refreshed.
                    if (mainbw.childControls == null|| mainbw.childControls.Count == 0) 
                    {
                        mainbw.addChildItem(control);
                    }
                    else
                    {
                        control.refreshStatus();
                    }
                }
            }
            catch(Exception e)
            {
                Main.Output(e);
            }
        }
        public override bool Enable()
        {
            return Main.Authority.UserLicense.Success;
        }

        private void UserConfigInfo_LoginStatChanged(object sender, EventArgs e)
        {
            // ControlCall can be null before the action is bound to a UI item, and the update is
            // skipped then.
            if (ControlCall != null)
                ControlCall.itemEnable = Main.Authority.UserLicense.Success;
        }
    }
}
