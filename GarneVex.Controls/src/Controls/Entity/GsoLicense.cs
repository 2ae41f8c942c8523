/*
 * Wraps the static LicenseChecker to report the license status of a numeric code, copying each
 * query's out values into an OfflineLicense. A code counts as available when it is not a trial, or
 * is a trial that has not expired. The three-argument check also records every code it queries,
 * found or not, with the injected IAuthentication through AppendLicenseItem, under a static lock.
 * The reload methods pass straight through to LicenseChecker.
 */
using System;
using System.Security.Cryptography;
using DalnoLin.Utility;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Authority.Authority;


namespace GarneVex.Controls.Entity
{
    public class GsoLicense : IGsoLicense
    {
        /// <summary>
        /// Static, so every GsoLicense instance shares one lock; it makes the LicenseChecker query
        /// and the AppendLicenseItem call in the three-argument IsLicenseAvailable run as one step
        /// per call.
        /// </summary>
        private static Object LicenseObj = new object();
        public GsoLicense(IAuthentication authority)
        {
            _authority = authority;
        }

        private string _licenseId;

        private IAuthentication _authority;

        public string LicenseId
        {
            get
            {
                // Fills the cache from the hardware ID on the first read; if that lookup gives
                // null or empty, it runs again on the next read.
                if (string.IsNullOrEmpty(_licenseId))
                {
                    _licenseId = LicenseChecker.GetHardwareComputerID();
                }
                return _licenseId;
            }
        }
        /// <summary>
        /// 获取该机器授权状态
        /// </summary>
        /// <param name="licenseCode"></param>
        /// <returns></returns>
        public virtual ILicenseInfo GetLicenseInfo(int licenseCode)
        {
            // Returns null when LicenseChecker reports the code as not found; otherwise the out
            // values are copied into an OfflineLicense. Unlike the IsLicenseAvailable overloads,
            // this leaves LicenseKey and Trial at their defaults.
            if (LicenseChecker.GetLicenseInfo(licenseCode, out bool bResTrail, out bool bResExpired, out int nResVersion, out int nResVaildDays, out int nResLeftDays))
            {
                var type = LicenseChecker.GetLicType();
                OfflineLicense license = new OfflineLicense()
                {
                    LicType = type,
                    bResTrail = bResTrail,
                    bResExpired = bResExpired,
                    nResVersion = nResVersion,
                    nResLeftDays = nResLeftDays,
                    nResVaildDays = nResVaildDays
                };

                return license;
            }
            return null;
        }
        /// <summary>
        /// 判断是否有指定授权码，并将授权码添加到列表信息中
        /// </summary>
        /// <param name="licenseCode"></param>
        /// <param name="licenseName"></param>
        /// <returns></returns>
        public virtual Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode, string licenseName, bool isVisible)
        {
            lock (LicenseObj)
            {
                if (LicenseChecker.GetLicenseInfo(licenseCode, out bool bResTrail, out bool bResExpired, out int nResVersion, out int nResVaildDays, out int nResLeftDays))
                {
                    var type = LicenseChecker.GetLicType();
                    ILicenseInfo license = new OfflineLicense()
                    {
                        LicenseKey = licenseCode.ToString(),
                        LicType = type,
                        bResTrail = bResTrail,
                        bResExpired = bResExpired,
                        nResVersion = nResVersion,
                        nResLeftDays = nResLeftDays,
                        nResVaildDays = nResVaildDays,
                        Trial = false
                    };

                    // Available unless the license is both a trial and expired: bResTrail=false
                    // gives true whatever bResExpired is; bResTrail=true with bResExpired=false
                    // gives true; bResTrail=true with bResExpired=true gives false.
                    bool flag = false;
                    if (!bResTrail)
                    {
                        flag = true;
                    }
                    else
                    {
                        if (!bResExpired)
                        {
                            flag = true;
                        }
                    }
                    // The item is recorded before returning, so each queried code ends up in the
                    // authority's list with its name and visibility.
                    _authority.AppendLicenseItem(new LicenseItem { License = license, LicenseKey = licenseCode.ToString(), LicenseName = licenseName, IsVisible = isVisible });
                    return Tuple.Create(flag, license);
                }

                // A code the checker does not find is still recorded, with a null License, which
                // LicenseItem reports as missing; the caller then gets (false, null).
                _authority.AppendLicenseItem(new LicenseItem { License = null, LicenseKey = licenseCode.ToString(), LicenseName = licenseName, IsVisible = isVisible });
            }
            return new Tuple<bool, ILicenseInfo>(false, null);
        }

        /// <summary>
        /// The reload methods only forward to LicenseChecker; they do not clear the cached
        /// LicenseId.
        /// </summary>
        public void ReLoadFileLic()
        {
            LicenseChecker.ReLoadFileLic();
        }

        public void ReLoadHardLic()
        {
            LicenseChecker.ReLoadHardLic();
        }

        public void ReLoadNetLic()
        {
            LicenseChecker.ReLoadNetLic();
        }

        public void ReloadNetPermission(string cipherText)
        {
            LicenseChecker.SetNetPermissionString(cipherText);
        }

        /// <summary>
        /// 判断是否有指定授权码
        /// </summary>
        /// <param name="licenseCode"></param>
        /// <returns></returns>
        public virtual Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode)
        {
            // Makes the same availability decision as the three-argument overload, but does not
            // take the lock or record anything with the authority.
            if (LicenseChecker.GetLicenseInfo(licenseCode, out bool bResTrail, out bool bResExpired, out int nResVersion, out int nResVaildDays, out int nResLeftDays))
            {
                var type = LicenseChecker.GetLicType();
                ILicenseInfo license = new OfflineLicense()
                {
                    LicenseKey = licenseCode.ToString(),
                    LicType = type,
                    bResTrail = bResTrail,
                    bResExpired = bResExpired,
                    nResVersion = nResVersion,
                    nResLeftDays = nResLeftDays,
                    nResVaildDays = nResVaildDays,
                    Trial = false
                };

                bool flag = false;
                if (!bResTrail)
                {
                    flag = true;
                }
                else
                {
                    if (!bResExpired)
                    {
                        flag = true;
                    }
                }
                return Tuple.Create(flag, license);
            }
            return new Tuple<bool, ILicenseInfo>(false, null);
        }
    }
}
