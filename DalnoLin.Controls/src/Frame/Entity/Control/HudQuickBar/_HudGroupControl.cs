/*
 * Groups HUD buttons. As each button is added, the group hands it the group's scene control and
 * registers it with that scene's globe as a HUD control.
 */
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Control.HudQuickBar
{
    public class _HudGroupControl : BaseControl
    {
        public override ControlTypeEnum controlType => ControlTypeEnum.Group;
        public SceneControl GlobeControl { get ; set; }

        public override void addChildItem(IControl control)
        {
            base.addChildItem(control);
            var btn  = control as _HudButtonControl;
            if(btn!=null)
            {
                // GlobeControl must already be set and be a GSOGlobeControl, or the cast or the
                // Globe access fails.
                btn.GlobeControl= GlobeControl;
                ((GSOGlobeControl)GlobeControl).Globe.AddHudControl(btn);
            }
        }

        public override void removeChildItem(IControl control)
        {
            base.removeChildItem(control);
        }
    }
}
