// Stand-in for the CefSharp enumerations the callers use (CefSharp is a browser engine and is not served).
using System;

namespace CefSharp
{
    public enum CefState
    {
        Default = 0,
        Enabled = 1,
        Disabled = 2
    }

    /// <summary>
    /// This stub has only the seven lowest flags; CefSharp's CefEventFlags also defines higher ones
    /// such as CommandDown and NumLockOn.
    /// </summary>
    [Flags]
    public enum CefEventFlags : uint
    {
        None = 0,
        CapsLockOn = 1 << 0,
        ShiftDown = 1 << 1,
        ControlDown = 1 << 2,
        AltDown = 1 << 3,
        LeftMouseButton = 1 << 4,
        MiddleMouseButton = 1 << 5,
        RightMouseButton = 1 << 6
    }

    public enum KeyEventType
    {
        RawKeyDown = 0,
        KeyDown = 1,
        KeyUp = 2,
        Char = 3
    }

    public enum KeyType
    {
        RawKeyDown = 0,
        KeyDown = 1,
        KeyUp = 2,
        Char = 3
    }

    public enum MouseButtonType
    {
        Left = 0,
        Middle = 1,
        Right = 2
    }

    public enum CefErrorCode
    {
        None = 0,
        Aborted = -3,
        InternetDisconnected = -106
    }

    public enum CefReturnValue
    {
        Cancel = 0,
        Continue = 1,
        ContinueAsync = 2
    }

    public enum CefMenuCommand
    {
        NotFound = -1
    }
}
