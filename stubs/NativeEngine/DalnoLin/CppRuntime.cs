// Stand-in for the C++ runtime support types of the native engine's mixed-mode module (CrtImplementationDetails.*):
// the wrapper's start-up and shut-down helpers name them, and nothing here starts a native runtime.
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct LanguageSupport
    {
        private long _storage;
    }

    internal enum Progress
    {
        NotStarted = 0,
        Started = 1,
        Finished = 2
    }

    internal sealed class ThisModule
    {
    }
}

[StructLayout(LayoutKind.Sequential)]
internal struct _EXCEPTION_POINTERS
{
    private long _storage;
}

internal enum __scrt_native_startup_state
{
    uninitialized = 0,
    initializing = 1,
    initialized = 2
}
