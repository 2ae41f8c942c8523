/*
 * Describes a ribbon edit box. The nullValuePrompt attribute read from XML is copied onto the new
 * _RibbonEdit, and unlike the button nodes, no image or ribbon style is set here.
 */
using System.Xml.Serialization;
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// ribbon Edit节点
    /// </summary>
    [XmlRoot("Edit")]
    public class PluginEdit : ElementBase, IElement
    {
        /// <summary>
        /// 默认值
        /// </summary>
        [XmlAttribute]

        public string nullValuePrompt { get; set; }
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _RibbonEdit();
            result.nullValuePrompt = nullValuePrompt;
            return result;
        }
    }
}
