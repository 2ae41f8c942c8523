/*
 * Models one menu strip of the right-click menu. Deserialization fills its Button, DropDown and
 * Separator lists, InitChildElement links them as children, and CreateItemControl supplies a
 * _ContextMenuStrip for the strip itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.Core;
using GarneVex.Frame.Entity.Config.Menu;

namespace GarneVex.Frame
{
    [XmlRoot("MenuStrip")]
    public class ContextMenuDown : ElementBase, IElement
    {
        [XmlElement]
        public List<ContextMenuButton> Button { get; set; }

        [XmlElement]
        public List<ContextMenuDropDown> DropDown { get; set; }

        [XmlElement]
        public List<ContextMenuSeparator> Separator { get; set; }


        [XmlAttribute]
        public String ExtendMenStripName { get; set; }



        public override IControl CreateItemControl()
        {
            return new _ContextMenuStrip();
        }
        public override void InitChildElement()
        {
            base.InitChildElement();
            // Children are grouped by kind: every Button precedes every DropDown, which precedes
            // every Separator in ChildElement, so the file's interleaving is not kept. For
            // example, Button, Separator, Button in the file becomes Button, Button, Separator.
            if (Button != null)
            {
                foreach (var item in this.Button)
                {
                    // Each item initialises its own children before it is linked to this strip.
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }

            if (DropDown != null)
            {
                foreach (var item in this.DropDown)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
            if (Separator!=null)
            {
                foreach (var item in this.Separator)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    this.ChildElement.Add(item);
                }
            }
        }
    }
}
