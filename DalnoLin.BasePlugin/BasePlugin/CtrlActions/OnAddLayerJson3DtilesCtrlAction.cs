/*
 * Opens the FormRVTDGNImport form at the lower right of the globe. The form receives the node the
 * command was invoked on, the globe and the main window, and the loading is left to it.
 */
using System.Linq;
using DalnoLin.Core;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 添加Json格式3dTiles数据
    /// </summary>
    [ActionAttr("加载BIM数据", "直接加载*.json格式的3dtiles数据")]
    public class OnAddLayerJson3DtilesCtrlAction : OnAddLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            ITree pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITree;
            }
            FormRVTDGNImport frm = new FormRVTDGNImport(pNode, Globe, Main);
            frm.FrmShow(Globe, EnumLocation.ButtomRight);
        }
    }
}
