using System.Xml.Serialization;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;

namespace GarneVex.Frame
{
    [XmlRoot("Button")]
    public class PluginButton : ElementBase, IElement
    {
        public override IControl CreateItemControl()
        {
            _RibbonButton btn = new _RibbonButton();
            btn.RibbonStyle = this.GetItemStyles(); //图标呈现样式
            btn.checkStyle = this.CheckStyle; ;//判断是否为切换类按钮
            // The icon is used as found, with no DPI scaling, unlike the context-menu and
            // float-menu buttons.
            btn.itemImage =ICONHelper.FindImage(this.Image);
            return btn;     //返回项目项
        }
    }
}
