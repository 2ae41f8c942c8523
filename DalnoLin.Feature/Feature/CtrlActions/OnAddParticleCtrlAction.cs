/*
 * Shows the particle-effect panel in a right-side dock bar. On first use it creates the bar with a
 * new FrmAddParticle bound to the globe, and afterwards it only shows that bar. Closing the bar
 * removes it from the manager, so the next Run builds a fresh form.
 */
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("标绘-粒子对象", "")]
    class OnAddParticleCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            IDockbar dockbar = this.Main.DockBarManager[typeof(FrmAddParticle)];
            if (null == dockbar)
            {
                FrmAddParticle frm = new FrmAddParticle(this.Globe);
               
                // The null-conditional access lets Run work without a control call, and the
                // caption is then passed as null.
                dockbar = this.Main.DockBarManager.CreateRightTabDockBar(this.ControlCall?.itemCaption);
                dockbar.Title = "添加粒子效果";
                dockbar.AllowFloating = false;
                dockbar.ShowCloseButton = true;
                dockbar.AutoHide = false;
                dockbar.ShowAutoHideButton = false;
                dockbar.BarBuild(frm);
                dockbar.BarClosed += Bar_BarClosed;
            }
            else
            {
                dockbar.BarShow();
            }
        }

        private void Bar_BarClosed(object sender, DockBarArgs e)
        {
            // The bar is found again by the form type rather than taken from sender.
            IDockbar dockbar = this.Main.DockBarManager[typeof(FrmAddParticle)];
            this.Main.DockBarManager.RemoveDockBar(dockbar);
        }

    }
}
