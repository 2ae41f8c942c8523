/*
 * Declares the contract for a backstage view and its tabs. A backstage reports or changes its
 * selected tab by action key, tab object or index, and closes with or without a follow-up action.
 * A tab shows one client control, chosen by control, key or index. Both expose themselves as a
 * generic IControl.
 */
using System;

namespace DalnoLin.Core
{
    /// <summary>
    /// Backstage界面
    /// </summary>
    public interface IBackstage
    {
        /// <summary>
        /// 是否可隐藏
        /// </summary>
        bool CanHide { get; set; }

        /// <summary>
        /// The string overload returns a bool, while the tab and index overloads return nothing.
        /// </summary>
        IBackstageTab GetSelectedTab();

        bool SetSelectedTab(string actionkey);

        void SetSelectedTab(IBackstageTab tab);

        void SetSelectedTab(int index);

        void CloseBackStage();

        void CloseBackStage(Action action);

        IControl convertToControl();

        void SetDialog(bool flag);
    }

    /// <summary>
    /// Backstage选项卡
    /// </summary>
    public interface IBackstageTab
    {
        void SetClientVisible(IControl control);

        void SetClientVisible(string controlKey);

        void SetClientVisible(int index);

        IControl GetCurrentClient();

        IControl convertToControl();
    }
}
