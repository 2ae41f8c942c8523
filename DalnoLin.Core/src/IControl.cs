using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// UI wrapper shared by ribbon items, menus, HUD items and tree nodes; controlType tells which
    /// kind it is. Controls form a tree through parentControl and childControls. A control with no
    /// parent is the main element.
    /// </summary>
    public interface IControl
    {
        /// <summary>
        /// 控件关键字[数据类型为字符串或枚举]
        /// </summary>
        string controlKey { get; set; }

        /// <summary>
        /// 执行关键字
        /// </summary>
        string actionKey { get; set; }

        /// <summary>
        /// 外部传参
        /// </summary>
        string args { get; set; }

        /// <summary>
        /// 快捷键
        /// </summary>
        string shortcutKey { get; set; }

        /// <summary>
        /// 控件类型
        /// </summary>
        ControlTypeEnum controlType { get; }

        /// <summary>
        /// 刷新状态
        /// </summary>
        void refreshStatus();

        /// <summary>
        /// Free payload carried with the control. Its type is up to the caller, so check it before
        /// casting.
        /// </summary>
        object data { get; set; }

        /// <summary>
        /// Configuration element for this control. IElement.ItemControl holds the same pairing from
        /// the element side.
        /// </summary>
        IElement Element { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        String itemCaption { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        Image itemImage { get; set; }

        /// <summary>
        /// 单击事件状态
        /// </summary>
        CheckState itemChecked { get; set; }

        /// <summary>
        /// 显示
        /// </summary>
        bool itemVisible { get; set; }

        /// <summary>
        /// 禁用
        /// </summary>
        bool itemEnable { get; set; }

        /// <summary>
        /// 显示分割线
        /// </summary>
        bool itemBeginGroup { get; set; }

        /// <summary>
        /// 显示提示文字
        /// </summary>
        string tip { get; set; }

        /// <summary>
        /// 控件宽度
        /// </summary>
        int width { get; set; }

        /// <summary>
        /// 控件高度
        /// </summary>
        int height { get; set; }

        /// <summary>
        /// 控件所在的位置并居属性
        /// <para>
        /// 左下左上右下右上
        /// </para>
        /// </summary>
        BarItemLocation itemLocation { get; set; }

        /// <summary>
        /// 父级元素为空时证明是主元素
        /// </summary>
        IControl mainCtl { get; set; }

        /// <summary>
        /// 父级元素
        /// </summary>
        IControl parentControl { get; set; }

        /// <summary>
        /// 子级元素集合
        /// </summary>
        System.Collections.Generic.IList<IControl> childControls { get; set; }
        
        /// <summary>
        /// 菜单顺序
        /// </summary>
        int index { get; set; }

        /// <summary>
        /// Key used alongside IFormMain.InitTabControl, which initialises a TabControl from a tab
        /// key.
        /// </summary>
        string tabKey { get; set; }

        /// <summary>
        /// 调用显示设置控件显示隐藏方法时调用
        /// </summary>
        /// <param name="flag"></param>
        void setVisible(bool flag);
        
        /// <summary>
        /// 调用控件启用禁用属性时调用
        /// </summary>
        /// <param name="flag"></param>
        void setEnable(bool flag);

        /// <summary>
        /// 调用控件提示事件时调用
        /// </summary>
        /// <param name="tip"></param>
        void setTip(string tip);

        /// <summary>
        /// 调用控件标题设置时调用
        /// </summary>
        /// <param name="caption"></param>
        void setCaption(string caption);        
        
        /// <summary>
        /// removeItem acts on this control. removeChildItem and removeChildItemAll act on
        /// childControls.
        /// </summary>
        void removeItem();

        void removeChildItemAll();

        void removeChildItem(IControl control);

        /// <summary>
        /// Adds to childControls; the index property holds menu order.
        /// </summary>
        void addChildItem(IControl control);

        /// <summary>
        /// <para>
        /// 克隆控件
        /// </para>
        /// </summary>
        IControl CloneControl();

        /// <summary>
        /// Has the standard EventHandler signature, so it can be attached directly to a Windows
        /// Forms click event.
        /// </summary>
        void controlMouseClick(object sender, EventArgs e);
        /// <summary>
        /// 按钮单击事件
        /// </summary>
        event EventHandler<ControlClickArgs> ItemMouseClick;
        
        /// <summary>
        /// Runs the action bound to the key in shortcutKey.
        /// </summary>
        void OnShortcutKeyPress();
    }
}
