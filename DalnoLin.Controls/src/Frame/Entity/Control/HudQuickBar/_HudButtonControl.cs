/*
 * Adapts a GeoScene HUD button to the framework's IControl and IHudButton contracts. Most
 * interface members are plain stored values, and the ones with an effect pass through to the base
 * button: controlKey is the button's Name, the image setters call SetImage, and setVisible sets
 * Visible. Clicks arrive through Click, controlMouseClick or OnShortcutKeyPress, and each raises
 * ItemMouseClick with this control and the incoming event args. _HudGroupControl supplies
 * GlobeControl and registers the button with the globe.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Config.HudQuickBar;

namespace DalnoLin.Frame.Entity.Control.HudQuickBar
{
    public class _HudButtonControl : GSOHudButton, IHudButton, IControl
    {
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Leftbottom;
        /// <summary>
        /// Reads and writes the base Name, so the key and the HUD name never differ; the quick bar
        /// finds a clicked button by this value.
        /// </summary>
        public string controlKey
        {
            get
            {
                return this.Name;
            }

            set
            {
                this.Name = value;
            }
        }
        public string tabKey { get; set; }
        public string actionKey { get; set; }
        public string args { get; set; }
        public ControlTypeEnum controlType => ControlTypeEnum.Button;
        public IElement Element { get; set ; }
        public object data { get ; set ; }
        public string itemCaption { get ; set ; }
        public CheckState itemChecked { get ; set ; }
        public bool itemVisible { get ; set ; }
        public bool itemEnable { get ; set ; }
        public bool itemBeginGroup { get ; set ; }
        public string tip { get ; set ; }
        public int width { get ; set ; }
        public int height { get ; set ; }
        public string shortcutKey { get ; set ; }
        public IControl mainCtl { get ; set ; }
        public IControl parentControl { get ; set ; }
        public IList<IControl> childControls { get ; set ; }
        public int index { get ; set ; }
        /// <summary>
        /// 偏移屏幕位置
        /// </summary>
        public Point OffSet { get; set; }
        private string imagePath;
        /// <summary>
        /// Keeps the path and also loads it into the base button at once.
        /// </summary>
        public string ImagePath { 
            get { return imagePath; } 
            set { imagePath = value; base.SetImage(value); } 
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public SceneControl GlobeControl { get; set; }
        /// <summary>
        /// Handlers receive ControlClickArgs whose Control is this button and whose Data is the
        /// original EventArgs.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = e });
        }

        public void addChildItem(IControl ribbon)
        {
            
        }

        public void removeChildItem(IControl ribbon)
        {
            
        }

        public void removeChildItemAll()
        {
          
        }

        /// <summary>
        /// Needs parentControl to be set; the parent does the actual removal.
        /// </summary>
        public void removeItem()
        {
            this.parentControl.removeChildItem(this);
        }

        public void setCaption(string caption)
        {
          
        }

        public void setEnable(bool flag)
        {
           
        }

        public void setTip(string tip)
        {
           
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public Image itemImage { get ; set ; }

        /// <summary>
        /// Loads the image into the base button without updating ImagePath.
        /// </summary>
        public void SetBigImage(string ImagePath)
        {
            base.SetImage(ImagePath);
        }
        public void refreshStatus()
        {
            
            // Status refresh is handed to the shared GarneVex instance along with this control.
            GarneVex.Instance.RefreshControlStatus(this);
        }

        /// <summary>
        /// Raises the same event as controlMouseClick; _HudQuickBarControl calls this when the
        /// globe reports a HUD mouse-down.
        /// </summary>
        public void Click(object sender, EventArgs args)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs() { Control = this, Data = args });
        }

        /// <summary>
        /// Returns null, so callers get no copy.
        /// </summary>
        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// A shortcut key acts as a click, with this control as sender and empty args.
        /// </summary>
        public void OnShortcutKeyPress()
        {
            controlMouseClick(this,EventArgs.Empty);
        }
    }
}
