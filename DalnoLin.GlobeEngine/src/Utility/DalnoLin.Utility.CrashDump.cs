/*
 * WriteDump returns false while Module1.czd is 0; the comparison never changes it.
 */
using System.Runtime.InteropServices;
using System.Threading;
using NativeLayout;
using System.Windows.Forms;
using DalnoLin.Data;
namespace DalnoLin.Utility
{
    public static partial class CrashDump
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool WriteDump()
        {
            if (Interlocked.CompareExchange(ref Module1.czd, 1, 1) == 0)
                return false;
            // Otherwise only the first caller to move Module1.czc from 0 to 1 calls Module1.fve,
            // and every caller past the first check terminates the process with exit code 1.
            if (Interlocked.CompareExchange(ref Module1.czc, 1, 0) == 0)
                Module1.fve(null, Module1.cze);
            Module1.TerminateProcess(Module1.GetCurrentProcess(), 1u);
            return true;
        }
    }

}
