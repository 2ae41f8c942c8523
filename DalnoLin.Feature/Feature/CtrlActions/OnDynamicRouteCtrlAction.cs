/*
 * Adds an object that moves along a route in two steps. Run opens a form to draw or pick a
 * feature. Its DrawOrSelectOver event then opens the route object form for that feature.
 */
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 动态对象 沿线运动
    /// </summary>
    [ActionAttr("专业版沿线运动对象", "添加沿线运动对象")]
    public class OnDynamicRouteCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmAddOrSelect frm = new FrmAddOrSelect(Globe);
            frm.DrawOrSelectOver += FrmOnDrawOrSelectOver;
            frm.FrmShow(Globe, EnumLocation.ButtomRight);
        }

        /// <summary>
        /// Each event opens a new route form with the chosen feature and the e.GetType value.
        /// </summary>
        private void FrmOnDrawOrSelectOver(object sender, DrawOrSelectOverEventArgs e)
        {
            FrmDynamicRouteObj frm = new FrmDynamicRouteObj(Globe, e.Feature, e.GetType);

            frm.FrmShow(Globe, EnumLocation.ButtomRight);
        }
    }
}
