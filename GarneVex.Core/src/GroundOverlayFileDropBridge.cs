/*
 * Holds static callbacks through which a drop handler or a file picker passes an image path to
 * whichever code assigned them, plus the extension check that decides which dropped files qualify.
 */
using System;
using System.Collections.Generic;

namespace GarneVex.Core
{
    /// <summary>
    /// 影像贴图拖放钩子（静态中转）。
    /// </summary>
    public static class GroundOverlayFileDropBridge
    {
        /// <summary>打开被拖入的影像文件（第二参数：建议的层级 1-20；第三参数：SP 建议；-1=未知）</summary>
        public static Action<string, int, int> OpenDroppedImage;

        /// <summary>
        /// 从文件选择器打开影像。
        /// </summary>
        public static Action<string> OpenFromSelect;

        private static readonly HashSet<string> SupportedExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".png", ".bmp"
        };

        /// <summary>
        /// The extension must include its leading dot, as Path.GetExtension returns it. .PNG
        /// matches because the set ignores case, but png without a dot does not.
        /// </summary>
        public static bool IsSupportedExtension(string extensionWithDot)
        {
            return !string.IsNullOrEmpty(extensionWithDot) && SupportedExtensions.Contains(extensionWithDot);
        }
    }
}
