/*
 * Starts an object-selection mouse action. Each time a new object is picked, it saves the layer of
 * the previously picked object, and it saves once more when the action ends.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using GSGLOBE = GeoScene.Globe;

namespace DalnoLin.BasePlugin.CtrlActions
{
    public class OnSelectedObjectCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Layer of the last picked feature, kept between picks so it can be saved when the
        /// selection moves or the action ends.
        /// </summary>
        private GSGLOBE.GSOLayer Layer;
        string actionKey = "";
        public OnSelectedObjectCtrlAction()
        {
            actionKey = MouseActionType.ActionType.AddActionKey(EnumAction3D.SelectedObject);
        }

        public override void Run(params object[] data)
        {
            actionKey = MouseActionType.ActionType.AddAction(
                EnumMouseAction.SelectObject
                , new Action<MouseActionEventArgs>(Selected)
                , new Action(ActionOver), "ESC退出编辑且保存"
                );
            GarneVex.Instance.RefreshRibbonChildControlStatus();
        }

        protected void ActionOver()
        {
            Layer?.Save();
        }

        protected void Selected(MouseActionEventArgs obj)
        {
            Layer?.Save();
            // A null event, feature or layer leaves Layer null, so the next pick or ActionOver
            // saves nothing.
            Layer = (obj?.Feature?.Layer);
        }
    }
}
