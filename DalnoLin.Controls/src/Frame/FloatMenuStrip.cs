/*
 * Models a floating menu strip whose repeated Button elements become FloatMenuButton children.
 * InitChildElement initialises each button, points it back at this strip and adds it to
 * ChildElement, and CreateItemControl gives a bare _FloatMenuStrip.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 悬浮节点
    /// </summary>
    [XmlRoot("FloatMenuStrip")]
    public class FloatMenuStrip : ElementBase, IElement
    {
        /// <summary>
        /// 按钮
        /// </summary>
        [XmlElement]
        public List<FloatMenuButton> Button { get; set; }
       
        /// <summary>
        /// 创建菜单项节点
        /// </summary>
        public override IControl CreateItemControl()
        {
            var result = new _FloatMenuStrip();
            return result;
        }

        /// <summary>
        /// 遍历
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            // A null Button list leaves the strip with no children.
            if (Button != null)
            {
                foreach (var child in Button)
                {
                    child.InitChildElement();
                    child.ParentElement = this;
                    ChildElement.Add(child);
                }
            }
        }
    }
}
