/*
 * Holds one offline license and one online license for the current user, and raises a change event
 * each time either one is assigned. Success is true when at least one of the two is non-null.
 */
using System;
using GeoScene.Data;
using DalnoLin.Core.Interface;

namespace DalnoLin.Controls.Entity
{
    /// <summary>
    /// 用户许可
    /// </summary>
    public class UserLicense : IUserLicense
    {
        /// <summary>
        /// 离线许可
        /// </summary>
        private ILicenseInfo _offline;

        /// <summary>
        /// Raised on every assignment to Offline, even when the same value or null is assigned
        /// again. Handlers should therefore not assume the value actually changed.
        /// </summary>
        public event EventHandler OfflineChanged;

        public event EventHandler OnlineChanged;

        /// <summary>
        /// 离线许可
        /// </summary>
        public ILicenseInfo Offline
        {
            get
            {
                return _offline;
            }
            set
            {
                _offline = value;
                OfflineChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 在线许可
        /// </summary>
        private ILicenseInfo _nline;

        /// <summary>
        /// 在线许可
        /// </summary>
        public ILicenseInfo Online
        {
            get
            {
                return _nline;
            }
            set
            {
                _nline = value;
                OnlineChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 获取许可是否存在
        /// </summary>
        public bool Success
        {
            get
            {
                return (Offline != null) || (Online != null);
            }
        }
        /// <summary>
        /// A get-only property with no initializer, so it stays at the enum's default value unless
        /// a derived class overrides it.
        /// </summary>
        public virtual EnumVipType VipType { get; }
    }
}
