/*
 * Lets a DevExpress GalleryItemGroup stand in as an IControl. Every interface property is an
 * automatic property that only stores its value and never touches the group, the interface methods
 * have empty bodies, and CloneControl returns null. This class never raises ItemMouseClick.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    public class _RibbonGalleryGroup : GalleryItemGroup, IControl
    {
        public string tabKey { get; set; }
        public string controlKey { get; set; }
        public string actionKey { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }
        /// <summary>
        /// Settable and without a default, so it reads as the enum's zero value until assigned.
        /// </summary>
        public ControlTypeEnum controlType { get; set; }
        public object data { get; set; }
        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// itemVisible and itemEnable start false and do not reflect the group's state.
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
        /// <summary>
        /// Stays null until assigned, and addChildItem neither creates nor fills it, so gallery
        /// items are not added to the group through this interface.
        /// </summary>
        public System.Collections.Generic.IList<IControl> childControls { get; set; }
        public IElement Element { get; set; }
        public int index { get; set; }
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
