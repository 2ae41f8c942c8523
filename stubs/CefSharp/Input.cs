// Stand-in for CefSharp.KeyEvent and CefSharp.MouseEvent (CefSharp is a browser engine and is not served): input records handed to a browser host.
namespace CefSharp
{
    public struct KeyEvent
    {
        public KeyEventType Type { get; set; }

        public CefEventFlags Modifiers { get; set; }

        public int WindowsKeyCode { get; set; }

        public int NativeKeyCode { get; set; }

        public bool IsSystemKey { get; set; }

        public bool FocusOnEditableField { get; set; }
    }

    public struct MouseEvent
    {
        public MouseEvent(int x, int y, CefEventFlags modifiers)
        {
            X = x;
            Y = y;
            Modifiers = modifiers;
        }

        public int X { get; }

        public int Y { get; }

        public CefEventFlags Modifiers { get; }
    }
}
