/*
 * Opens FrmPageLodLayerAttr for a GSOPageLODFeatureLayer, taken from the first argument or else
 * from the focused node, after flying the view to the layer's box. The form is shown at the bottom
 * centre of the globe.
 */
using GeoScene.Globe;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("倾斜模型平移/升降", "倾斜模型平移/升降")]
    public class OnMoveInclinedModel : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITreeNode treeNode = null;
            if (data.Length > 0)
            {
                treeNode = data[0] as ITreeNode;
            }
            if (treeNode == null) treeNode= this.TreeView.FocusNode;
            GSOPageLODFeatureLayer layer = (treeNode?.LayerHandle?.Data as GSOPageLODFeatureLayer);

            if (layer != null)
            {
                base.Globe.Globe.FlyToLayerBox(layer);
                FrmPageLodLayerAttr frmMoveInclined = new FrmPageLodLayerAttr(layer, base.Globe);
                frmMoveInclined.FrmShow(base.Globe, Controls.FormBase.EnumLocation.ButtomCentre);
            }
        }

        public override bool Visible()
        {
            var treeNode = this.ControlCall.data as ITreeNode;
            if (treeNode != null)
            {
                var obj = treeNode.LayerHandle.Data;
                //是否是倾斜摄影模型图层
                if (obj is GSOPageLODFeatureLayer)
                {
                    return true;
                }
                else
                    return false;
            }
            // With no ITreeNode in ControlCall.data the item stays visible, and Run then uses the
            // focused node; a node holding any other kind of data hides the item.
            return true;
        }
    }
}
