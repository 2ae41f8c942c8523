/*
 * When constructed, registers the null mouse action under a key; when run, switches the mouse
 * action to NullAction with an empty argument and refreshes the ribbon control states.
 */
using GeoScene.Data;
using DalnoLin.Core;
using GSGLOBE = GeoScene.Globe;

namespace DalnoLin.BasePlugin.CtrlActions
{
    class OnMouseActionNullCtrlAction : _CtrlAction
    {

        string actionKey = "";
        public OnMouseActionNullCtrlAction()
        {
            actionKey = MouseActionType.ActionType.AddActionKey(EnumAction3D.NullAction);
        }

        public override void Run(params object[] data)
        {
            actionKey = MouseActionType.ActionType.SetAction(EnumAction3D.NullAction,"");
            GarneVex.Instance.RefreshRibbonChildControlStatus();
        }
    }
}
