using System.Drawing;

namespace DalnoLin.Core
{
    /// <summary>
    /// Ribbon通用接口
    /// </summary>
    public interface IRibbon
    {
        /// <summary>
        /// ITEM选中状态
        /// </summary>
        bool checkStyle { get; set; }

        /// <summary>
        /// ITEM显示的大图标
        /// </summary>
        Image itemLargeImage { get; set; }

        /// <summary>
        /// ITEM显示的Ribbon样式
        /// </summary>
        RibbonStyles itemRibbonStyle { get; set; }

        /// <summary>
        /// createChildItem adds a child of the given ControlTypeEnum; insertChildItem places it at
        /// index. Both return the new child as IControl.
        /// </summary>
        IControl convertToControl();

        /// <summary>
        /// 组添加Item
        /// </summary>
        /// <param name="controlType"></param>
        IControl createChildItem(ControlTypeEnum controlType);

        /// <summary>
        /// 组添加Item到指定位置
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="index"></param>
        IControl insertChildItem(ControlTypeEnum controlType, int index);
    }
}
