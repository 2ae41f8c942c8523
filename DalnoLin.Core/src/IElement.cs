using System;
using System.Collections.Generic;
using System.Drawing;


namespace DalnoLin.Core
{
    /// <summary>
    /// 界面元素对象
    /// </summary>
    public interface IElement
    {
        /// <summary>
        /// 索引
        /// </summary>
        int Index { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 图片路径地址
        /// </summary>
        string Image { get; set; }

        /// <summary>
        /// 执行事件ActionKey
        /// </summary>
        string ActionKey { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        string Tip { get; set; }

        bool Visible { get; set; }

        bool Enable { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        bool Checked { get; set; }

        /// <summary>
        /// 按钮选中样式
        /// </summary>
        bool CheckStyle { get; set; }

        /// <summary>
        /// 是否显示分割线,显示
        /// </summary>
        bool BeginGroup { get; set; }

        /// <summary>
        /// 快捷键
        /// <para>输入示例：shift + T</para>
        /// </summary>
        string ShortcutKey { get; set; }

        /// <summary>
        /// 扩展属性
        /// </summary>
        string style { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        /// <summary>
        /// Default is the last member of BarItemLocation, not the zero value. An unset Location
        /// therefore reads as TopLeft.
        /// </summary>
        BarItemLocation Location { get; set; }

        string Xml { get; set; }

        /// <summary>
        /// 控件
        /// </summary>
        IControl ItemControl { get; set; }

        /// <summary>
        /// 父级元素
        /// </summary>
        IElement ParentElement { get; set; }

        /// <summary>
        /// 子级元素集合
        /// </summary>
        IList<IElement> ChildElement { get; set; }

        /// <summary>
        /// 创建界面控件
        /// </summary>
        IControl CreateControl();

        /// <summary>
        /// 初始化子元素
        /// </summary>
        void InitChildElement();

        /// <summary>
        /// 添加元素
        /// </summary>
        void AddElement(IElement element);        
    }
}
