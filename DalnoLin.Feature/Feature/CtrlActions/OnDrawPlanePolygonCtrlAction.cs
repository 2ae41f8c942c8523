/*
 * Run only creates the plane style setting form and shows it at the bottom right of the globe;
 * nothing else is done here.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 平面绘制
    /// </summary>
    [ActionAttr("平面绘制", "道路面纹理贴图")]
    class OnDrawPlanePolygonCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormPlaneStyleSetting f = new FormPlaneStyleSetting();
            f.FrmShow(Globe, EnumLocation.ButtomRight);
        }
    }
}
