/*
 * Facade drawing command whose Run only opens FormFacadeStyleSetting over the globe to set the
 * facade style.
 */
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("立面绘制", "线拉伸后纹理贴图")]
    internal class OnDrawFacadePolygonCtrlAction : _CtrlAction
    {

        public override void Run(params object[] data)
        {
            //设置立面样式
            FormFacadeStyleSetting formStyle = new FormFacadeStyleSetting();
            formStyle.FrmShow(base.Globe);
        }
    }
    
}
