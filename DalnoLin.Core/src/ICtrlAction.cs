using System.ComponentModel.Composition;
using System.Windows.Forms;


namespace DalnoLin.Core
{
    #region 插件加载接口
    /// <summary>
    /// MEF相关注册
    /// </summary>
    [InheritedExport]
    public interface ICtrlAction
    {
        /// <summary>
        /// 所属控件
        /// </summary>
        object ActionControl { get; set; }

        /// <summary>
        /// 操作类型Key
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// 执行外部传入操作方法
        /// </summary>
        /// <param name="data"></param>
        void Run(params object[] data);

        /// <summary>
        /// 按钮或菜单点击按钮执行的方法
        /// </summary>
        /// <param name="data"></param>
        object RunAction(object data);

        /// <summary>
        /// 判断方法是否可用
        /// </summary>
        bool Enable();

        /// <summary>
        /// 判断方法是否可见
        /// </summary>
        bool Visible();

        /// <summary>
        /// 获取特性信息
        /// </summary>
        ActionAttr GetAttribute();

        /// <summary>
        /// 判断是否选中
        /// </summary>
        CheckState Check();
    }
    #endregion
}
