namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 退出登录header
    /// </summary>
    public class LoginOutHeader: BaseHeader
    {
    }
}
