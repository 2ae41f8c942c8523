/*
 * Top of the HUD control tree. It passes its scene control down to groups as they are added, and
 * Init subscribes to the scene's HUD mouse-down event so that a click on a HUD control is routed
 * to the button with the same name.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Control.HudQuickBar
{
    public class _HudQuickBarControl : BaseControl,IHudQuickBar
    {
        public override ControlTypeEnum controlType => ControlTypeEnum.HudQuickBar;
        public Point OffSet { get; set; }
        public SceneControl GlobeControl { get; set; }
        public override void addChildItem(IControl control)
        {
            base.addChildItem(control);
            // Only groups get the scene control, so GlobeControl must be set before groups are
            // added here, and groups must be added before their buttons.
            var ctl = control as _HudGroupControl;
            if(ctl!=null)
            {
                ctl.GlobeControl= GlobeControl;
            }
        }
        /// <summary>
        /// 根据名称获取hud控件
        /// </summary>
        public IHudButton GetButtonByNmae(string name)
        {
            // Searches two levels, groups and then their buttons, and returns the first button
            // whose controlKey equals name; null when nothing matches or the match is not an
            // IHudButton.
            IHudButton result = null;
            if(childControls!=null)
            {
                foreach(var group in this.childControls)
                {
                    if(group.childControls!=null)
                    {
                        foreach(var button in group.childControls)
                        {
                            if(button.controlKey==name)
                            {
                                result = button as IHudButton;
                                return result;
                            }
                        }
                    }
                }
            }
         
            return result;
        }
        public void Init(SceneControl sceneControl)
        {
            this.GlobeControl = sceneControl;
           
            // The handler returns true whether or not a button matched, so an unknown name is
            // simply ignored.
            GlobeControl.EventMgr.RegisterEvent(EventTypeEnum.HudControlMouseDown, t =>
            {
                var mouseDownEvtArgs = t.Args as HudControlMouseDownEventArgs;
                var name = mouseDownEvtArgs.HudControl.Name;
                var button = GetButtonByNmae(name);
                if (button == null)
                {
                    return true;
                }
                else
                {
                    button.Click(button, t.Args as System.EventArgs);
                }
                return true;
            });
        }
    }
}
