/*
 * Reports a single licence state built from an offline and an online licence. Success, VipType and
 * Trial are recomputed from both fields on each read, and nothing is cached. Each setter stores
 * its licence and then fires that licence's own event, so subscribers can re-read the merged
 * properties. When both licences are set, the one whose VipType has the higher enum value decides
 * the result.
 */
using System;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Controls.Entity.Authority
{
    /// <summary>
    /// Merges the offline and online licences. Either or both may be null.
    /// </summary>
    public class UserLicense : IUserLicense
    {
        private ILicenseInfo _offline;
        public ILicenseInfo Offline
        {
            get => _offline;
            // Setting either licence always raises its Changed event, even when the same value is
            // assigned again.
            set
            {
                _offline = value;
                this.OfflineChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private ILicenseInfo _nline;
        public ILicenseInfo Online
        {
            get => _nline;
            set
            {
                _nline = value;
                this.OnlineChanged?.Invoke(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// True when at least one licence is set, whatever its tier or trial flag.
        /// </summary>
        public bool Success => this.Offline != null || this.Online != null;

        /// <summary>
        /// 优先过滤出Vip,不是Vip时,试用><非有效授权
        /// </summary>
        public virtual EnumVipType VipType
        {
            get
            {
                if (this.Offline==null&&this.Online==null)//非有效授权
                {
                    return EnumVipType.NonValidAuthorization;
                }
                if (this.Offline != null && this.Online != null)
                {
                    // Tiers are compared by their enum values. If Offline is a higher value than
                    // Online, Offline's tier is returned. On a tie the Online branch is taken,
                    // which holds the same value.
                    return this.Offline?.VipType > this.Online?.VipType ? Offline.VipType : Online.VipType;
                }
                else if (this.Offline!=null&&this.Online==null)
                    return Offline.VipType;
                else if (this.Offline == null && this.Online != null)
                    return Online.VipType;
                return EnumVipType.NonValidAuthorization;
            }
        }

        /// <summary>
        /// No licence at all counts as trial.
        /// </summary>
        public virtual bool Trial
        {
            get
            {
                if (this.Offline == null && this.Online == null)//非有效授权
                {
                    return true;
                }
                if (this.Offline != null && this.Online != null)
                {
                    // Equal tiers are trial only if both licences are trial. Otherwise the
                    // higher-tier licence decides.
                    if (Offline.VipType==Online.VipType)
                    {
                        return this.Offline.Trial && this.Online.Trial;
                    }
                    else if(Offline.VipType > Online.VipType)
                    {
                        return this.Offline.Trial;
                    }
                    else if(Offline.VipType < Online.VipType)
                    {
                        return this.Online.Trial;
                    }
                    return true;
                }
                else if (this.Offline != null && this.Online == null) return this.Offline.Trial;
                else if (this.Offline == null && this.Online != null) return this.Online.Trial;
                return true;
            }
        }

        /// <summary>
        /// Both events are raised inside the setters after the field has been assigned. Handlers
        /// therefore already see the new licence through VipType and Trial.
        /// </summary>
        public event EventHandler OfflineChanged;
        public event EventHandler OnlineChanged;
    }
}
