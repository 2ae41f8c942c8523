/*
 * Models a group of context-menu buttons. InitChildElement links each deserialized button under
 * the group in list order, and CreateItemControl returns a _ContextMenuGroup for the group.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("Group")]
    public class ContextMenuGroup : ElementBase, IElement
    {
        [XmlElement]
        public List<ContextMenuButton> Button { get; set; }

        public override IControl CreateItemControl()
        {
            return new _ContextMenuGroup();
        }
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (Button != null)
            {
                foreach (var item in this.Button)
                {
                    // A button's own subtree is initialised before its parent is set.
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }
}
