/*
 * Defines window placement values and a Win32 wrapper for AnimateWindow. Each AW_ constant is a
 * single bit, and the constants are OR-ed together into dwFlags; for example, AW_ACTIVATE |
 * AW_BLEND gives 0x000A0000.
 */
using System;
using System.Windows.Forms;

namespace GarneVex.Controls.FormBase
{
    /// <summary>
    /// 窗口显示的位置
    /// </summary>
    public enum EnumLocation
    {
        TopLeft = 0,
        TopRight = 1,
        ButtomLeft = 2,
        ButtomRight = 3,
        None = 4,
        Center = 5,
        TopCentre = 6,
        ButtomCentre = 7,
        CenterLeft = 8,
        // Name the authentication library (GarneVex.Authentication) uses.
        BottomRight = ButtomRight,
    }

    public static class Win32
    {
        public const int AW_HOR_POSITIVE = 0X00000001;
        public const int AW_HOR_NEGATIVE = 0X00000002;
        public const int AW_VER_POSITIVE = 0X00000004;
        public const int AW_VER_NEGATIVE = 0X00000008;
        public const int AW_CENTER = 0X00000010;
        public const int AW_HIDE = 0X00010000;
        public const int AW_ACTIVATE = 0X00020000;
        public const int AW_SLIDE = 0X00040000;
        public const int AW_BLEND = 0X00080000;

        /// <summary>
        /// dwTime is the animation length in milliseconds. The call returns false if the animation
        /// fails.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "AnimateWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
    }
}
