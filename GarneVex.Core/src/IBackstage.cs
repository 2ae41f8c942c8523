/*
 * Contract for the backstage view, which reports whether it is shown and whether it may hide. A
 * tab can be selected by tab object, by index or by action key. The view can be closed directly or
 * with an action passed in, and convertToControl exposes it as an IControl.
 */
using System;

namespace GarneVex.Core
{
    public interface IBackstage
    {
        /// <summary>
        /// 是否已显示
        /// </summary>
        bool IsShow { get; }

        bool CanHide { get; set; }

        //获取选择中的选项卡
        IBackstageTab GetSelectedTab();

        /// <summary>
        /// Of the three SetSelectedTab overloads, only this one returns a bool.
        /// </summary>
        bool SetSelectedTab(string actionkey);

        void SetSelectedTab(IBackstageTab tab);

        void SetSelectedTab(int index);

        void CloseBackStage();

        /// <summary>
        /// 发送关闭前事件
        /// </summary>
        /// <param name="action"></param>
        void CloseBackStage(Action action);

        IControl convertToControl();

        void SetDialog(bool flag);
    }
}
