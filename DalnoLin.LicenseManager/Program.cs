/*
 * Handles one command-line argument of '&'-separated fields, and its first field picks an action:
 * register a license read from a file, register a license server, or clear the file license.
 */
using System;
using System.IO;

namespace DalnoLin.LicenseManager
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                // For example "Register&lic.txt" splits into {"Register", "lic.txt"}. Any further
                // arguments are ignored, and an unknown command does nothing.
                string[] sArrary = args[0].Split('&');
                if (sArrary[0].Equals("Register"))
                {
                    string license = File.ReadAllText(sArrary[1]);
                    GeoScene.Data.GSOLicenseCheck.RegistLicString(license);
                }
                else if (sArrary[0].Equals("RegisterServer"))
                {
                    GeoScene.Data.GSOLicenseCheck.RegisterLicServer(sArrary[1], sArrary[2]);
                }
                else if (sArrary[0].Equals("Remove"))
                {
                    GeoScene.Data.GSOLicenseCheck.ClearFileLic();
                }

            }
        }
    }
}
