/*
 * Exposes a DevExpress RibbonGalleryBarItem through the application's IControl contract without
 * linking the two. Every interface property is an automatic property, so values set through it,
 * such as itemCaption or itemVisible, are only stored and never reach the gallery item. The
 * interface methods have empty bodies, CloneControl returns null, and this class never raises
 * ItemMouseClick, so controlMouseClick and shortcut keys produce no click event.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _RibbonGallery : RibbonGalleryBarItem, IControl
    {
        public string tabKey { get; set; }
        /// <summary>
        /// Held separately from the bar item's own Name.
        /// </summary>
        public string controlKey { get; set; }
        public string actionKey { get; set; }
        public string shortcutKey { get; set; }

        public IElement Element { get; set; }

        /// <summary>
        /// Settable and without a default, so it reads as the enum's zero value until assigned.
        /// </summary>
        public ControlTypeEnum controlType { get; set; }
        public object data { get; set; }
        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// itemVisible and itemEnable start false, whatever the gallery item's own state is.
        /// </summary>
        public bool itemVisible { get; set; }
        public bool itemEnable { get; set; }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public BarItemLocation itemLocation { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public System.Collections.Generic.IList<IControl> childControls { get; set; }
        public int index { get; set; }
        public string args { get; set; }

        public event System.EventHandler<ControlClickArgs> ItemMouseClick;

        public void addChildItem(IControl control)
        {
        }

        public void controlMouseClick(object sender, System.EventArgs e)
        {
        }

        public void refreshStatus()
        {
        }

        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
        }

        public void removeItem()
        {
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
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {
        }
    }
}
