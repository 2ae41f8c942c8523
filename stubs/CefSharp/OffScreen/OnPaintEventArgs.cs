// Stand-in for CefSharp.OffScreen.OnPaintEventArgs and PopupBlending (CefSharp is a browser engine and is not served).
using System;

namespace CefSharp.OffScreen
{
    public class OnPaintEventArgs : EventArgs
    {
        public OnPaintEventArgs(IntPtr bufferHandle, int width, int height)
        {
            BufferHandle = bufferHandle;
            Width = width;
            Height = height;
        }

        public IntPtr BufferHandle { get; }

        public int Width { get; }

        public int Height { get; }
    }

    public enum PopupBlending
    {
        Main = 0,
        Popup = 1,
        Blend = 2
    }
}
