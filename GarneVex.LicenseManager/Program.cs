/*
 * Runs one license command from the first command-line argument, passing it to LicenseChecker to
 * register a license file's text, register a license server, or clear the file license.
 */
using System;
using System.IO;
using DalnoLin.Utility;

namespace GarneVex.LicenseManager
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                // The command and its parameters share one argument, split on '&':
                // "Register&lic.txt" gives "Register" and "lic.txt". Any later arguments are
                // ignored.
                string[] arr = args[0].Split('&');

                if (arr[0].Equals("Register"))
                {
                    // Reads the whole file named by the parameter as the license text. Unmatched
                    // commands do nothing.
                    string strLic = File.ReadAllText(arr[1]);
                    LicenseChecker.RegistLicString(strLic);
                }
                else if (arr[0].Equals("RegisterServer"))
                {
                    LicenseChecker.RegisterLicServer(arr[1], arr[2]);
                }
                else if (arr[0].Equals("Remove"))
                {
                    LicenseChecker.ClearFileLic();
                }
            }
            
        }
    }
}
