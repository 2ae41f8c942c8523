/*
 * Asks the user for a new .kml or .lgd file path, then creates a layer for it on the globe under a
 * layer-tree group, saves it to that path and starts renaming its tree node. The group comes from
 * the first argument if that is an ITree. Otherwise it is the group enclosing the focused node, or
 * failing that the root layer node.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using GSGLOBE = GeoScene.Globe;

namespace DalnoLin.BasePlugin.CtrlActions
{
    public class OnCreateLayerByPathCtrlAction: OnCreateLayerCtrlAction
    {
        public override void Run(params object[] data)
        {

            try
            {
                SaveFileDialog sf = new SaveFileDialog();
                sf.OverwritePrompt = true;
                sf.CreatePrompt = false;
                sf.AddExtension = true;
                sf.Filter = "KML文件(*.kml)|*.kml|LGD文件(*.lgd)|*.lgd";
                if (sf.ShowDialog(Globe) == DialogResult.OK)
                {
                    string savePath = sf.FileName;
                    // A path already loaded as a layer is refused with a message rather than added
                    // a second time.
                    if (!Globe.IsLayerExist(savePath))
                    {
                        ITree tree = null;
                        if (data.Length > 0)
                        {
                            tree = data[0] as ITree;
                        }
                        if (tree == null)
                        {
                            tree = GetLayerGroup(TreeView.FocusNode) as ITree;
                            if (tree == null)
                            {
                                tree = TreeView.RootLayerNode as ITree;
                            }
                        }

                        ILayerHandle item = Globe.AddData<DefaultDataHandle>(savePath, tree, true, false);
                        if (item != null)
                        {
                            var graphicsLayer = item.Data as GSGLOBE.GSOLayer;
                            // SaveAs is only attempted when the added data is a GSOLayer;
                            // otherwise nothing is written to savePath here.
                            graphicsLayer?.SaveAs(savePath);
                            TreeView.DestLayerNode = item.TreeListNode;
                            TreeView.FocusNode = item.TreeListNode;
                            item.TreeListNode.Rename();
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(Main as Form, "已加载相同名称的图层，请勿创建同名图层！", "提示");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the add or the save is logged and not rethrown,
                // so the action just ends.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
    }
}
