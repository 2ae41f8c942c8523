/*
 * Opens a batch style editor for the focused tree node. Visible offers the action only for a
 * feature folder or for a feature layer whose name the globe reports as existing. Run opens the
 * batch form for whichever layer or folder is focused when it is invoked. Both methods read the
 * tree's focused node at call time rather than keeping it in a field.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("批量设置要素", "批量设置要素风格、高度模式等")]
    class OnBatchUpdateStyleCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Assumes a focused node, which Visible ensures before this action is offered.
            if (base.Main.TreeView.FocusNode.LayerHandle.Data is GSOLayer)
            {
                GSOLayer layer = base.Main.TreeView.FocusNode.LayerHandle.Data as GSOLayer;
                FrmBatchUpdateStyle f = new FrmBatchUpdateStyle(Globe as GSOGlobeControl, layer);
                f.FrmShow(Globe, EnumLocation.None);
            }
            else if (base.Main.TreeView.FocusNode.LayerHandle.Data is GSOFeatureFolder)
            {
                GSOFeatureFolder folder = base.Main.TreeView.FocusNode.LayerHandle.Data as GSOFeatureFolder;
                FrmBatchUpdateStyle f = new FrmBatchUpdateStyle(Globe as GSOGlobeControl, folder);
                f.FrmShow(Globe, EnumLocation.None);
            }
        }


        public override bool Visible()
        {
            bool visible = false;
            // FocusNode may be null here; the null-conditional then makes the type test false, so
            // the action stays hidden.
            if (Main.TreeView.FocusNode?.LayerHandle.Data is GSOLayer)
            {
                GSOLayer lay = Main.TreeView.FocusNode.LayerHandle.Data as GSOLayer;
                // A layer whose name the globe does not report as existing stays hidden even when
                // its type fits.
                if (!Globe.IsLayerExist(lay.Name))
                    return visible;
                // Only these two feature layer types qualify; any other layer type leaves visible
                // false.
                if (lay.Type == EnumLayerType.SLT_FEATURE || lay.Type == EnumLayerType.SLT_RELATIVETOTERRAINFEATURE)
                {
                    visible = true;
                }
            }
            else if (Main.TreeView.FocusNode?.LayerHandle.Data is GSOFeatureFolder)
            {
                visible = true;
            }
            return visible;
        }

    }

}
