using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarneVex.Core
{
    /// <summary>
    /// 配置文件控件节点对象，任何配置文件节点继承此对象
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// Order of the element.
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// <item name="" >
        /// 控件名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 控件图标Enable启用状态下的图标
        /// </summary>
        string ImageEnable { get; set; }

        /// <summary>
        /// Extra arguments, stored as a string.
        /// </summary>
        string Args { get; set; }

        /// <summary>
        /// 控件图标
        /// </summary>
        string Image { get; set; }
        /// <summary>
        /// 控件关联操作
        /// </summary>
        string ActionKey { get; set; }
        /// <summary>
        /// 控件标题
        /// </summary>
        String Caption { get; set; }
        /// <summary>
        /// 提示信息
        /// </summary>
        String Tip { get; set; }
        /// <summary>
        /// 是否可见
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// 是否可操作
        /// </summary>
        bool Enable { get; set; }
        /// <summary>
        /// 勾选标志
        /// </summary>
        bool Checked { get; set; }
        /// <summary>
        /// 是否带分组框
        /// </summary>
        bool CheckStyle { get; set; }


        /// <summary>
        /// Draws a separator before the item.
        /// </summary>
        bool BeginGroup { get; set; }

        /// <summary>
        /// 快捷键
        /// </summary>
        string ShortcutKey { get; set; }
        /// <summary>
        /// 按钮String的文本方向
        /// </summary>
        string style { get; set; }

        /// <summary>
        /// 工具条宽度
        /// </summary>
        int Width { get; set; }
        /// <summary>
        /// 工具条高度
        /// </summary>
        int Height { get; set; }
        /// <summary>
        /// 组件位置
        /// </summary>
        BarItemLocation Location { get; set; }

        /// <summary>
        /// xml字符串表达
        /// </summary>
        string Xml { get; set; }

        /// <summary>
        /// 节点对应的控件
        /// </summary>
        IControl ItemControl { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        IElement ParentElement { get; set; }

        /// <summary>
        /// Child elements, filled by InitChildElement and AddElement.
        /// </summary>
        IList<IElement> ChildElement { get; set; }

        /// <summary>
        /// Creates the control for this element.
        /// </summary>
        IControl CreateControl();

        //转换为对象结构
        void InitChildElement();

        /// <summary>
        /// Adds a child element.
        /// </summary>
        void AddElement(IElement element);

        /// <summary>
        /// Returns a copy of the element.
        /// </summary>
        IElement Clone(); 
    }
}
