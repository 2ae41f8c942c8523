/*
 * Menu action that opens the picture registration form with no feature, whereas the context-menu
 * variant passes the focused overlay.
 */
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 二维贴图图片配准
    /// </summary>
    [ActionAttr("图片配准", "图片配准")]
    class OnPictureRegisterCtrlAction: _CtrlAction
    {
        public override void Run(params object[] data)
        {
            var formPictureRegistration = new FormPictureRegistration(null);
            formPictureRegistration.FrmShow(Globe);
        }
    }
}
