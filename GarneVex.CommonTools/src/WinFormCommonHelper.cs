/*
 * Computes a display scale factor from the screen's horizontal DPI and uses it to scale pixel
 * sizes. It also exposes Win32 imports for device-context queries and the device-capability
 * indices they take.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GarneVex.CommonTools
{
    public static class WinFormCommonHelper
    {
        //获取设备硬件的DPI对窗口缩放比进行修正  
        public const int DESKTOPVERTRES = 117;

        public const int DESKTOPHORZRES = 118;

        /// <summary>
        /// A device context obtained through GetDC has to be handed back with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        public static extern IntPtr GetDesktopWindow();

        public static float GetComputerScreenScale()
        {
            return GetComputerScreenScaleByDpi();
        }

        public static float GetComputerScreenScaleByDpi()
        {
            float scale = 1f;

            // Graphics.FromHwnd with a zero handle gives a screen graphics object; dividing DpiX
            // by the 96 DPI baseline turns 144 DPI into 1.5. The reported DPI depends on the
            // process's DPI awareness.
            using (var graph = Graphics.FromHwnd(IntPtr.Zero))
            {
                scale = graph.DpiX / 96f;
            }

            return scale;
        }

        /// <summary>
        /// 通过系统dpi缩放获取size像素值
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static int Px(int size)
        {
            // The product is truncated toward zero, so 15 at scale 1.25 gives 18.75 and returns
            // 18. Each call queries the DPI again.
            return (int)(size * GetComputerScreenScale());
        }
    }
}
