/*
 * A configuration node for a context-menu separator; each CreateItemControl call returns a new
 * _ContextMenuSeparator.
 */
using System.Xml.Serialization;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Frame.Entity.Config;
using GarneVex.Frame.Entity.Control.Menu;

namespace GarneVex.Frame.Entity.Config.Menu
{
    [XmlRoot("Separator")]
    public class ContextMenuSeparator : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            _ContextMenuSeparator barEditItem = new _ContextMenuSeparator();

            return barEditItem;
        }
    }
}
