// Stand-in for GeoScene.Data.GSOLicenseCheck (GeoScene globe engine, not served): the engine's licence queries; there is no licence here, so every query answers "no licence".
namespace GeoScene.Data
{
    public static class GSOLicenseCheck
    {
        /// <summary>No licence is held, so no licence information exists for any code.</summary>
        public static bool GetLicenseInfo(int licenseCode, out bool trial, out bool expired, out int version, out int validDays, out int leftDays)
        {
            trial = false;
            expired = true;
            version = 0;
            validDays = 0;
            leftDays = 0;
            return false;
        }

        /// <summary>No licence is held: the kind is none (0).</summary>
        public static EnumLicType GetLicType() => 0;

        /// <summary>The machine identifier the engine would bind a licence to; the stand-in has none.</summary>
        public static string GetHardwareComputerID() => string.Empty;

        /// <summary>Registering a licence string needs the licence server; nothing is registered.</summary>
        public static void RegistLicString(string license)
        {
        }

        /// <summary>Registering a licence server needs the licence service; nothing is registered.</summary>
        public static void RegisterLicServer(string address, string port)
        {
        }

        public static void ClearFileLic()
        {
        }

        public static void ReLoadFileLic()
        {
        }

        public static void ReLoadHardLic()
        {
        }

        public static void ReLoadNetLic()
        {
        }

        /// <summary>Network permissions come from the licence service; nothing is granted.</summary>
        public static void SetNetPermissionString(string permission)
        {
        }
    }
}
