/*
 * Wraps the static GSOLicenseCheck calls behind IGsoLicense. A license code is looked up, its out
 * values are packed into an OfflineLicense, and a yes/no availability is derived from the trial
 * and expired flags. The three-argument IsLicenseAvailable runs under a static lock shared by all
 * instances. It also reports every lookup to the injected IAuthentication as a LicenseItem,
 * whether the code was found or not. The one-argument overload only queries. The ReLoad methods
 * and ReloadNetPermission pass straight through to GSOLicenseCheck, so later lookups see whatever
 * it has reloaded.
 */
using System;
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Controls.Entity
{
    /// <summary>
    /// Gso许可
    /// </summary>
    public class GsoLicense : IGsoLicense
    {
        private string _licenseId;
        /// <summary>
        /// Must be non-null before the three-argument IsLicenseAvailable is called, because that
        /// method dereferences it without a check.
        /// </summary>
        private IAuthentication _authority;
        public GsoLicense(IAuthentication authority)
        {
            _authority= authority;
        }
        /// <summary>
        /// 许可ID
        /// </summary>
        public string LicenseId
        {
            get
            {
                // The hardware ID is fetched once and cached. If the call returns null or empty,
                // nothing is cached and the next read asks again.
                if (string.IsNullOrEmpty(_licenseId))
                {
                    _licenseId = GSOLicenseCheck.GetHardwareComputerID();
                }
                return _licenseId;
            }
        }

        /// <summary>
        /// 获取许可信息
        /// </summary>
        /// <param name="licenseCode">许可Code</param>
        /// <returns></returns>
        public virtual ILicenseInfo GetLicenseInfo(int licenseCode)
        {
            // Returns null when GSOLicenseCheck reports the code as not found. Unlike the
            // IsLicenseAvailable overloads, LicenseKey is left unset on the result.
            if (GSOLicenseCheck.GetLicenseInfo(licenseCode, out bool bResTrail, out bool bResExpired, out int nResVersion, out int nResValidDays, out int nResLeftDays))
            {
                var type = GSOLicenseCheck.GetLicType();
                return new OfflineLicense()
                {
                    LicType = type,
                    bResTrail = bResTrail,
                    bResExpired = bResExpired,
                    nResVersion = nResVersion,
                    nResLeftDays = nResLeftDays,
                    nResVaildDays = nResValidDays
                };
            }
            else return null;
        }

     
        /// <summary>
        /// Static, so the lock in IsLicenseAvailable is held across every GsoLicense instance
        /// rather than per object.
        /// </summary>
        private static object LicenseObj = new object();
        /// <summary>
        /// 许可是否可用
        /// </summary>
        /// <param name="licenseCode">许可Code</param>
        /// <param name="licenseName">许可名称</param>
        /// <param name="isVisible">是否可见</param>
        /// <returns>Tuple<布尔类型,许可信息></returns>
        public virtual Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode,string licenseName,bool isVisible)
        {
            lock (LicenseObj)
            {
                if (GSOLicenseCheck.GetLicenseInfo(licenseCode, out bool bResTrail, out bool bResExpired, out int nResVersion, out int nResValidDays, out int nResLeftDays))
                {
                    var type = GSOLicenseCheck.GetLicType();
                    ILicenseInfo offlineLicense = new OfflineLicense()
                    {
                        LicenseKey=licenseCode.ToString(),
                        LicType = type,
                        bResTrail = bResTrail,
                        bResExpired = bResExpired,
                        nResVersion = nResVersion,
                        nResLeftDays = nResLeftDays,
                        nResVaildDays = nResValidDays
                    };
                    // Available means either not a trial, or a trial that has not expired. With
                    // bResTrail=false the result is true whatever bResExpired is; bResTrail=true
                    // with bResExpired=false gives true; bResTrail=true with bResExpired=true
                    // gives false.
                    bool flag = false;
                    if (bResTrail == false)
                    {
                        flag = true;
                    }
                    else
                    {
                        if (bResExpired == false)
                        {
                            flag = true;
                        }
                    }
                    // Every call hands a new item to the authority, repeated codes included. The
                    // item holds the same OfflineLicense object that is returned to the caller.
                    _authority.AppendLicenseItem(new LicenseItem() { License = offlineLicense,LicenseKey= licenseCode.ToString(),LicenseName= licenseName ,IsVisible= isVisible });
                    return Tuple.Create<bool, ILicenseInfo>(flag, offlineLicense);
                }
                else
                {
                    // A code that is not found is still reported, with a null License, so that
                    // item's IsExist is false and its status text is the missing one.
                    _authority.AppendLicenseItem(new LicenseItem() { License = null,LicenseKey=licenseCode.ToString(),LicenseName=licenseName,IsVisible=isVisible });
                    return new Tuple<bool, ILicenseInfo>(false, null);
                }
            }
        }

        /// <summary>
        /// 重新读取文件许可
        /// </summary>
        public void ReLoadFileLic()
        {
            GSOLicenseCheck.ReLoadFileLic();
        }

        /// <summary>
        /// 重新读取硬件许可
        /// </summary>
        public void ReLoadHardLic()
        {
            GSOLicenseCheck.ReLoadHardLic();
        }

        /// <summary>
        /// 重新读取网络许可
        /// </summary>
        public void ReLoadNetLic()
        {
            GSOLicenseCheck.ReLoadNetLic();
        }

        /// <summary>
        /// 重新加载网络许可权限
        /// </summary>
        /// <param name="cipherText">网络许可权限密文</param>
        public void ReloadNetPermission(string cipherText)
        {
            GSOLicenseCheck.SetNetPermissionString(cipherText);
        }

        /// <summary>
        /// 许可是否可用
        /// </summary>
        /// <param name="licenseCode">许可Code</param>
        /// <returns>Tuple<布尔类型,许可信息></returns>
        public virtual Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode)
        {
            // Uses the same lookup and the same availability rule as the three-argument overload,
            // but takes no static lock and reports nothing to the authority.
            if (GSOLicenseCheck.GetLicenseInfo(licenseCode, out bool bResTrail, out bool bResExpired, out int nResVersion, out int nResValidDays, out int nResLeftDays))
            {
                var type = GSOLicenseCheck.GetLicType();
                ILicenseInfo offlineLicense = new OfflineLicense()
                {
                    LicenseKey = licenseCode.ToString(),
                    LicType = type,
                    bResTrail = bResTrail,
                    bResExpired = bResExpired,
                    nResVersion = nResVersion,
                    nResLeftDays = nResLeftDays,
                    nResVaildDays = nResValidDays
                };
                bool flag = false;
                if (bResTrail == false)
                {
                    flag = true;
                }
                else
                {
                    if (bResExpired == false)
                    {
                        flag = true;
                    }
                }
                return Tuple.Create<bool, ILicenseInfo>(flag, offlineLicense);
            }
            else
            {
                return new Tuple<bool, ILicenseInfo>(false, null);
            }
        }
    }
}
