/*
 * Maps a menu Separator XML element, which reads no extra settings, to a new _ContextMenuSeparator
 * control each time one is created.
 */
using System.Xml.Serialization;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Control.Menu;

namespace DalnoLin.Frame.Entity.Config.Menu
{
    [XmlRoot("Separator")]
    public class ContextMenuSeparator : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            return new _ContextMenuSeparator();
        }
    }
}
