/*
 * Common contract for the frame's UI items, each of a kind from ControlTypeEnum such as ribbon,
 * menu, backstage or tree items. An item is named by controlKey and tied to a command by
 * actionKey, and it may refer to its config node through Element. Items form a tree through
 * parentControl and childControls, with mainCtl as a further link. The item* properties hold
 * display state, the set* and remove/add methods change the item or its children, and clicks reach
 * subscribers through ItemMouseClick with ControlClickArgs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Core
{
    //单击数派系菜单选项
    //处理相应菜单Action操作
    //选项卡标识生成操作：nspcKey0 ,nspcKey1,nspcKey2......

    #region 基础控件接口
    public interface IControl
    {
        /// <summary>
        /// 控件ID
        /// </summary>
        string controlKey { get; set; }
        /// <summary>
        /// 控件对应Action的ID
        /// </summary>
        string actionKey { get; set; }

        //注册参数
        Interface.Authority.EnumVipType? VipType { get; set; }
        /// <summary>
        /// Paired with VipType: a message and a buried code, both strings, of the same shape as the
        /// message and buriedCode arguments of IFuncitionDic.ShowFormPurchaseMsg.
        /// </summary>
        string VipMessage { get; set; }
        string BuyVipBuriedCode { get; set; }

        /// <summary>
        /// Free-form argument string, the counterpart of IElement.Args; shortcutKey below likewise
        /// mirrors IElement.ShortcutKey.
        /// </summary>
        string args { get; set; }
        string shortcutKey { get; set; }
        /// <summary>
        /// Has no setter, so callers can read an item's kind but cannot change it through this
        /// interface.
        /// </summary>
        ControlTypeEnum controlType { get; }

        //刷新控件状态
        void refreshStatus();

        /// <summary>
        /// 控件的自定义对象
        /// </summary>
        object data { get; set; }
        /// <summary>
        /// Config node for this item; IElement.ItemControl points the other way, so an element and
        /// its control can refer to each other.
        /// </summary>
        IElement Element { get; set; }

        #region 控件属性定义
        //控件标题
        String itemCaption { get; set; }
        //控件图片
        Image itemImage { get; set; }
        //控件是否勾选
        CheckState itemChecked { get; set; }
        //控件是否可见
        bool itemVisible { get; set; }
        //控件是否启用
        bool itemEnable { get; set; }
        ////在控件是否前面划分一条线
        bool itemBeginGroup { get; set; }
        //控件提示信息
        string tip { get; set; }
        int width { get; set; }
        int height { get; set; }

        /// <summary>
        /// Uses the same BarItemLocation type as IElement.Location; width and height above likewise
        /// pair with IElement.Width and Height.
        /// </summary>
        BarItemLocation itemLocation { get; set; }
        #endregion

        IControl mainCtl { get; set; }

        /// <summary>
        /// Parent link; childControls below holds the items that sit under this one.
        /// </summary>
        IControl parentControl { get; set; }

        IList<IControl> childControls { get; set; }


        int index { get; set; }

        string tabKey { get; set; }

        #region 操作方法
        /// <summary>
        /// setVisible, setEnable, setTip and setCaption take the same kinds of value as
        /// itemVisible, itemEnable, tip and itemCaption.
        /// </summary>
        void setVisible(bool flag);
        void setEnable(bool flag);
        void setTip(string tip);
        void setCaption(string caption);
        void removeItem();
        void removeChildItemAll();
        void removeChildItem(IControl control);
        void addChildItem(IControl control);

        /// <summary>
        /// Returns a new IControl; the original is left in place.
        /// </summary>
        IControl CloneControl();

        /// <summary>
        /// Has the standard EventHandler signature, so it can be attached directly to a platform
        /// control's click event.
        /// </summary>
        void controlMouseClick(object sender, EventArgs e);
        /// <summary>
        /// 控件点击事件
        /// </summary>
        event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 快捷键响应
        /// </summary>
        void OnShortcutKeyPress();

        #endregion
    }
    #endregion
}
