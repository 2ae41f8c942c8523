/*
 * A configuration node for a backstage button that creates a _BackstageButton and, when an image
 * name is set, looks its image up through ICONHelper.FindImage.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame.Entity.Config.BackStage
{
    /// <summary>
    /// 标签
    /// </summary>
    [XmlRoot("Button")]
    public class BackStageButtonItem : ElementBase, IElement
    {
        /// <summary>
        /// 创建控件实现类型
        /// </summary>
        /// <returns></returns>
        public override IControl CreateItemControl()
        {
            _BackstageButton item = new _BackstageButton();
            // Null or empty Image leaves itemImage unset.
            if (!string.IsNullOrEmpty(this.Image)) item.itemImage = ICONHelper.FindImage(this.Image);
            return item;
        }
    }
}
