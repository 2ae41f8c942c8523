/*
 * Maps the XML CheckButton element to a ribbon check button. CreateItemControl builds a
 * _RibbonCheckButton, copies the element's item styles into it and looks its Image up through
 * ICONHelper.
 */
using System.Xml.Serialization;
using GarneVex.Controls.Entity.Control.Ribbon;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.Controls.Entity.Config.Ribbon
{
    /// <summary>
    /// 多状态显示按钮
    /// </summary>
    [XmlRoot("CheckButton")]
    public class PluginCheckButton : ElementBase, IElement
    {
        /// <summary>
        /// 创建实现Control接口的控件对象
        /// </summary>
        /// <returns></returns>
        public override IControl CreateItemControl()
        {
            _RibbonCheckButton control = new _RibbonCheckButton();
            control.RibbonStyle = GetItemStyles();
            // A null lookup leaves the glyph unset, but the setter still switches the item to
            // caption-plus-glyph painting.
            control.itemImage = ICONHelper.FindImage(Image);
            return control;
        }
    }
}
