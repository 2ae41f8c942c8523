/*
 * Maps a backstage Separator element to a new _BackstageSeparator control that has no settings of
 * its own.
 */
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Config.BackStage
{
    [XmlRoot("Separator")]
    public class BackStageSeparator : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            var control = new _BackstageSeparator();
            return control;
        }
    }
}
