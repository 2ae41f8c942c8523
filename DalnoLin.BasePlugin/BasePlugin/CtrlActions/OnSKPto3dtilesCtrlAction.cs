/*
 * Opens FrmImportFbxSkpTo3Dtiles4 centred over the globe, with the calling item's caption as its
 * title, and does nothing more itself.
 */
using DalnoLin.Builder.WinForm;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("fbx/skp转3dtiles", "将*.fbx或者*.skp格式的人工模型数据转换为*.json格式的3dtiles模型数据")]
    class OnSKPto3dtilesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmImportFbxSkpTo3Dtiles4 frm = new FrmImportFbxSkpTo3Dtiles4();
            frm.Text = ControlCall.itemCaption;
            frm.FrmShow(Globe, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
