/*
 * A user's offline and online licenses, each with its own change event, plus read-only Success,
 * VipType and Trial values.
 */
using System;

namespace GarneVex.Core.Interface.Authority
{
    public interface IUserLicense
    {
        event EventHandler OfflineChanged;
        event EventHandler OnlineChanged;

        ILicenseInfo Offline { get; set; }

        ILicenseInfo Online { get; set; }

        bool Success { get; }

        EnumVipType VipType { get; }
        bool Trial { get; }
    }
}
