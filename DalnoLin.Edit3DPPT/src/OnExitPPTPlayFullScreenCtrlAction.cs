/*
 * Leaves presentation playback from outside the key handlers. Both play actions are fetched from
 * the action registry by key and their ExitEvent detaches form handlers, with ?. skipping any
 * action that is not found. It then repeats the Escape steps of OnKeepPlayPageCtrlAction.KeyDown,
 * selecting PagesManagerControl.CurrentIndex. After that it follows the exit steps of
 * _Edit3DPPTPlugin_KeyDown: keyboard roaming back on, HUD quick bar shown, toolbar hidden and full
 * screen left.
 */
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Control.HudQuickBar;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT
{
    class OnExitPPTPlayFullScreenCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OnKeepPlayPageCtrlAction keepAction = GarneVex.Instance.GetControlActionBykey("DalnoLin.Edit3DPPT.OnKeepPlayPageCtrlAction") as OnKeepPlayPageCtrlAction;
            keepAction?.ExitEvent();
            OnManualPlayPageCtrlAction manualAction = GarneVex.Instance.GetControlActionBykey("DalnoLin.Edit3DPPT.OnManualPlayPageCtrlAction") as OnManualPlayPageCtrlAction;
            manualAction?.ExitEvent();
            GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5012, true, null);
            GarneVex.Instance.RunLockAction(null, "DalnoLin.Feature.CtrlActions.OnCloseBIMModelPropertiesFormCtrlAction", null);
            ToolBarHelper.isOpenBIMProperties = false;
            GarneVex.Instance.RunLockAction(null, "DalnoLin.BasePlugin.CtrlActions.OnPPTPlayFlyLineCtrlAction", true);
            PagesManagerControl.managerControl.SetSelectIndex(PagesManagerControl.CurrentIndex);
            Globe.Globe.KeyBoradRoamingEnable = true;
            if (GarneVex.Instance.MainForm.ToolButton as _HudQuickBarControl != null && (GarneVex.Instance.MainForm.ToolButton as _HudQuickBarControl).childControls != null)
            {
                (GarneVex.Instance.MainForm.ToolButton as DalnoLin.Frame.Entity.Control.HudQuickBar._HudQuickBarControl).setVisible(true);
            }
            ToolBarHelper.setVisible(false);
            Main.ExitFillScreen();
        }

    }
}
