/*
 * Opens the BIM import form, shown through Globe, instead of the inherited file dialog; an
 * optional parent node is taken from the first argument.
 */
using GarneVex.BasePlugin.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.DataImport.Forms;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("加载BIM数据", "直接加载*.json格式的3dtiles数据")]
    public class OnAddLayerJson3DtilesCtrlAction : OnAddLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode parentNode = null;
            if (data.Length > 0)
            {
                parentNode = data[0] as ITxNode;
            }
            FormRVTDGNImport formRVTDGNImport = new FormRVTDGNImport(parentNode);
            formRVTDGNImport.FrmShow(Globe);
        }
    }
}
