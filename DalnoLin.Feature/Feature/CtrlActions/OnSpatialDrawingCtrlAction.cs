/*
 * Run creates a new FormSpatialBodyStyleSetting on every call and shows it centred over this
 * action's globe. All further work for this command happens in that form.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 功能描述：空间绘制
    /// </summary>
    [ActionAttr("空间绘制", "面拉伸后纹理贴图")]
    class OnSpatialDrawingCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FormSpatialBodyStyleSetting frm = new FormSpatialBodyStyleSetting();
            frm.FrmShow(this.Globe, Controls.FormBase.EnumLocation.Centre);
        }
    }
}
