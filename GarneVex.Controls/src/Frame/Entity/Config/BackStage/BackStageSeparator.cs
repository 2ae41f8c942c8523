/*
 * A configuration node for a backstage separator; each call to CreateItemControl returns a new
 * _BackstageSeparator.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame.Entity.Config.BackStage
{
    /// <summary>
    /// 分割线
    /// </summary>
    [XmlRoot("Separator")]
    public class BackStageSeparator : ElementBase, IElement
    {
       
        /// <summary>
        /// 创建控件实现类型
        /// </summary>
        /// <returns></returns>
        public override IControl CreateItemControl()
        {
            _BackstageSeparator item = new _BackstageSeparator();

            return item;
        }
    }
}
