/*
 * Maps a backstage Tab element to a _BackstageTab that shows its icon when one is named.
 */
using System;
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame.Entity.Config.BackStage
{
    [XmlRoot("Tab")]
    public class BackStageTabItem : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            _BackstageTab control = new _BackstageTab();
            if (!String.IsNullOrEmpty(Image))
            {
                control.itemImage = ICONHelper.FindImage(Image);
            }
            // Each tab gets its own new _BackstageClient, added as its child.
            var client = new _BackstageClient();
            control.addChildItem(client);
            return control;
        }
    }
}
