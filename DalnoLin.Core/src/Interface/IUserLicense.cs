using System;

namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// 授权的事件和属性
    /// </summary>
    public interface IUserLicense
    {
        /// <summary>
        /// 当离线变化时激活事件
        /// </summary>
        event EventHandler OfflineChanged;

        /// <summary>
        /// 当在线变化时激活
        /// </summary>
        event EventHandler OnlineChanged;

        /// <summary>
        /// 离线框架设置和获取
        /// </summary>
        ILicenseInfo Offline { get; set; }

        /// <summary>
        /// 在线框架设置和获取
        /// </summary>
        ILicenseInfo Online { get; set; }

        /// <summary>
        /// 通过判断账户是否设置成功(授权情况)判断该用户是否可用
        /// </summary>
        bool Success { get; }

        /// <summary>
        /// Membership tier of the current user, exposed read-only alongside the licence state.
        /// </summary>
        EnumVipType VipType { get; }
    }
}
