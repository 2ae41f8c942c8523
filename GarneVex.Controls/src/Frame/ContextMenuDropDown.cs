/*
 * Models a drop-down entry that holds context-menu buttons. InitChildElement links the buttons
 * under it, and CreateItemControl builds a _ContextMenuDropDown carrying its icon.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("DropDown")]
    public class ContextMenuDropDown : ElementBase, IElement
    {
        [XmlElement]
        public List<ContextMenuButton> Button { get; set; }

        public override IControl CreateItemControl()
        {
            var button= new _ContextMenuDropDown();
            // Unlike ContextMenuButton, the icon is used as found, without DPI scaling.
            button.itemImage =ICONHelper.FindImage(this.Image);
            return button;
        }
        public override void InitChildElement()
        {
            base.InitChildElement();
            // Buttons are initialised, given this node as parent and appended in list order.
            if (Button != null)
            {
                foreach (var item in this.Button)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }
}
