// Stand-in for the maker's log service, update service and sign-in/user-centre service: command line of the local service (see LocalService.cs).
using System;
using System.IO;
using System.Threading;

namespace LocalServices
{
    internal static class Program
    {
        /// <summary>
        /// LocalServices.exe [port] [logDir] [fileDir] [usersFile]: defaults 8765, "logs" under the working folder, the "www"
        /// folder and the user-centre's "users.json" next to the exe. Runs until the process is ended (Ctrl+C or kill).
        /// </summary>
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string logDir = args.Length > 1 ? args[1] : "logs";
            string fileDir = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www");
            string usersFile = args.Length > 3 ? args[3] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json");
            using (var service = new LocalService(port, logDir, fileDir, usersFile))
            {
                service.Start();
                Console.WriteLine("Serving " + service.BaseUrl + ": logs to " + Path.GetFullPath(logDir) + ", files from " + Path.GetFullPath(fileDir) + ", user centre from " + Path.GetFullPath(usersFile));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
