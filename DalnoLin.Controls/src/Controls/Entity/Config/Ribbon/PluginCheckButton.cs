/*
 * Ribbon check-button configuration read from the XML element CheckButton; CreateItemControl
 * builds a _RibbonCheckButton with this element's ribbon styles and the icon ICONHelper finds for
 * Image.
 */
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.Control.Ribbon;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.Controls.Entity.Config.Ribbon
{
    /// <summary>
    /// 功能按钮配置
    /// </summary>
    [XmlRoot("CheckButton")]
    public class PluginCheckButton : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            var ctl = new _RibbonCheckButton();
            ctl.RibbonStyle = GetItemStyles();
            ctl.itemImage = ICONHelper.FindImage(Image);
            return ctl;
        }
    }
}
