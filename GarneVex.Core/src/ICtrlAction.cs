/*
 * MEF contract for a pluggable command: [InheritedExport] makes every class that implements it an
 * export, of the same type as the Lazy<ICtrlAction> items IPluginManager.CtlActions holds. Each
 * action has a Key, runs through Run or RunAction, and reports its Enable, Visible and Check
 * states.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;

namespace GarneVex.Core
{
    /// <summary>
    /// From组件分支接口
    /// </summary>
    [InheritedExport]
    public interface ICtrlAction
    {
        //添加特性方便识别所属action的归属模块
        //动作集合接口
        #region 操作方法
        object ActionControl { get; set; }

        string Key { get; set; }

        /// <summary>
        /// 是否切换到此窗体
        /// </summary>
        bool IsSwitch { get; }

        void OnClose();

        void OnSwitch(params object[] data);

        /// <summary>
        /// With no arguments, params gives data an empty array.
        /// </summary>
        void Run(params object[] data);

        /// <summary>
        /// Unlike Run, takes a single object and returns a result.
        /// </summary>
        object RunAction(object data);

        bool Enable();

        bool Visible();

        ActionAttr GetAttribute();

        /// <summary>
        /// Returns the same CheckState type that IControl.itemChecked uses.
        /// </summary>
        CheckState Check();


        #endregion
    }
}
