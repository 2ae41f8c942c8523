/*
 * Removes the tree node passed as the first argument after a yes/no prompt that names the node's
 * caption, and then saves its layer through SaveLayer. Exceptions go to this.Main.Output.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("删除节点", "移除-要素/图层")]
    public class OnRemoveNodeCtrlAction : _CtrlAction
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
                    var lh= node.LayerHandle;
                    string strTitle = "删除";
                    // Layer and terrain handles change the prompt's wording from 删除 to 移除; every
                    // other handle keeps 删除.
                    if (lh is LayerHandle || lh is TerrainHandle)
                    {
                        strTitle = "移除";
                    }
                    var igc = node as IControl;
                    XtraMessageBoxArgs xtermBoxArgs = MessageArgs.GetYesNo(GarneVex.Instance.MainForm as Form, "提示", $"是否要{strTitle} {igc?.itemCaption} ？", MessageBoxIcon.Question,"是","否");
                    DialogResult dResult = DevExpress.XtraEditors.XtraMessageBox.Show(xtermBoxArgs);
                    if (dResult == DialogResult.Yes)
                    {
                        // Only Yes reaches this point, and Remove runs before SaveLayer, so the
                        // save happens after the node has been removed.
                        node.Remove();
                        node.SaveLayer();
                    }
                }
            }
            catch (Exception ex)
            {
                this.Main.Output(ex);
            }
        }
    }
}
