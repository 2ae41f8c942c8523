namespace GarneVex.Core
{
    /// <summary>
    /// 用户控件接口
    /// </summary>
    public interface IUserControl
    {
        //应用
        void Apply();
        //保存
        void Save();
        //取消
        void Cancel();
        //自定义操作
        void CustomAction(string actionKey, object data);
    }
}
