/*
 * Models the right-click menu section of the layout file as an element tree. Deserialization fills
 * the MenuStrip and FloatMenuStrip lists, InitChildElement links each entry under this node, and
 * the node's own control is a _ContextMenu.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;
using GarneVex.Frame.Entity.Config.Menu;

namespace GarneVex.Frame
{
    [XmlRoot("ContextMenu")]
    public class ContextMenu : ElementBase, IElement
    {
        [XmlElement]
        public List<ContextMenuDown> MenuStrip { get; set; }


        [XmlElement]
        public List<FloatMenuStrip> FloatMenuStrip { get; set; }

        public override IControl CreateItemControl()
        {
            return new _ContextMenu();
        }
        public override void InitChildElement()
        {
            base.InitChildElement();
            // Either list may be null, so each is checked before iterating.
            if (MenuStrip!=null)
            {
                foreach (var item in this.MenuStrip)
                {
                    // Each child initialises its own subtree before it is attached, so the build
                    // is depth-first. All MenuStrip entries land in ChildElement before any
                    // FloatMenuStrip entry, whatever their order in the file.
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
            if (this.FloatMenuStrip!=null)
            {
                foreach (var item in this.FloatMenuStrip)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }
}
