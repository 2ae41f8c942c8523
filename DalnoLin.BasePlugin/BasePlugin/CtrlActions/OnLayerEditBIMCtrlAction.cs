/*
 * Opens the BIM layer editing form for a GSO3DTilesLayer taken from ControlCall.data, after flying
 * the view to the layer's box. The form comes from FrmBIMLayerEdit.GetFrmModelEdit and is shown at
 * the bottom centre of the globe. When the node's handle is a LayerHandle flagged IsPointCloud,
 * the form's title is replaced with the point cloud caption before it is shown.
 */
using GeoScene.Globe;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("BIM图层编辑", "BIM图层的平移、旋转、缩放")]
    public class OnLayerEditBIMCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var treeNode = this.ControlCall.data as ITreeNode;
            GSO3DTilesLayer layer = (treeNode?.LayerHandle?.Data as GSO3DTilesLayer);
            if (layer != null)
            {
                base.Globe.Globe.FlyToLayerBox(layer);
                FrmBIMLayerEdit frmMoveBIM = FrmBIMLayerEdit.GetFrmModelEdit(layer, base.Globe);
                var lh= (treeNode?.LayerHandle) as LayerHandle;
                if (lh != null)
                {
                    if (lh.IsPointCloud)
                    {
                        frmMoveBIM.Text = "点云数据编辑";
                    }
                }
                frmMoveBIM.FrmShow(base.Globe, Controls.FormBase.EnumLocation.ButtomCentre);
            }
        }

        public override bool Visible()
        {
            var treeNode = this.ControlCall.data as ITreeNode;
            if (treeNode != null)
            {
                var obj = treeNode.LayerHandle.Data;
                if (obj is GSO3DTilesLayer)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
