/*
 * Ribbon item contract: large image, display style and check style, plus creating or inserting
 * typed child items and conversion to IControl.
 */
using System.Drawing;

namespace GarneVex.Core
{
    /// <summary>
    /// 顶部RIBBON选项卡按钮控件
    /// </summary>
    public interface IRibbon
    {
        bool checkStyle { get; set; }

        Image itemLargeImage { get; set; }


        //按钮显示模式
        RibbonStyles itemRibbonStyle { get; set; }


        IControl convertToControl();


        //分组选项卡子项
        IControl createChildItem(ControlTypeEnum controlType);

        IControl insertChildItem(ControlTypeEnum controlType, int index);

        /// <summary>
        /// Takes no index argument, unlike insertChildItem; IControl carries its own index
        /// property.
        /// </summary>
        void InsertChildByIndex(IControl control);
    }
}
