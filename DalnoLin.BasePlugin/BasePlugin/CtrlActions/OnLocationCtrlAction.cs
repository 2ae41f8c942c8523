/*
 * Flies to the tree node passed as the first argument by calling its Location. Without an
 * ITreeNode argument it does nothing, and exceptions go to this.Main.Output.
 */
using GeoScene.Globe;
using System;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("定位飞行")]
    public class OnLocationCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITreeNode node = null;
                if (data.Length > 0)
                {
                    node = data[0] as ITreeNode;
                }
                if (node != null)
                {
                    node.Location();
                }
            }
            catch (Exception ex)
            {
                this.Main.Output(ex);
            }
        }
    }
}
