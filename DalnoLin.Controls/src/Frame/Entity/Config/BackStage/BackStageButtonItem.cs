/*
 * Maps a backstage Button element to a _BackstageButton, loading its icon through ICONHelper only
 * when an Image name is given.
 */
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Config.BackStage
{
    [XmlRoot("Button")]
    public class BackStageButtonItem : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            var control = new _BackstageButton();
            if (!string.IsNullOrEmpty(Image)) control.itemImage = ICONHelper.FindImage(Image);
            return control;
        }
    }
}
