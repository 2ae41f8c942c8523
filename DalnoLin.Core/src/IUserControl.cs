namespace DalnoLin.Core
{
    /// <summary>
    /// 用户控件操作
    /// </summary>
    public interface IUserControl
    {
        /// <summary>
        /// 应用
        /// </summary>
        void Apply();

        /// <summary>
        /// 保存
        /// </summary>
        void Save();

        /// <summary>
        /// 取消
        /// </summary>
        void Cancel();

        /// <summary>
        /// 自定义操作
        /// </summary>
        void CustomAction(string actionKey, object data);
    }
}
