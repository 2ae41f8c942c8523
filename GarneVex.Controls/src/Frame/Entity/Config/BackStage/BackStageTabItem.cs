/*
 * A configuration node for a backstage tab that creates a _BackstageTab, looks up its image by
 * name when one is set, and attaches content to it.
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
    [XmlRoot("Tab")]
    public class BackStageTabItem : ElementBase, IElement
    {
        /// <summary>
        /// 创建控件实现类型
        /// </summary>
        /// <returns></returns>
        public override IControl CreateItemControl()
        {
            _BackstageTab item = new _BackstageTab();
            if (!string.IsNullOrEmpty(this.Image)) item.itemImage = ICONHelper.FindImage(this.Image);
            // Each tab created here gets its own new _BackstageClient as a child control.
            _BackstageClient control = new _BackstageClient();
            item.addChildItem(control);
            return item;
        }
    }
}
