/*
 * Holds the static callback that opens a dropped text-coordinate file and the case-insensitive set
 * of extensions that qualify for it.
 */
using System;
using System.Collections.Generic;

namespace GarneVex.Core
{
    /// <summary>
    /// 文本坐标文件拖放钩子（静态中转）。
    /// </summary>
    public static class TextCoordsFileDropBridge
    {
        /// <summary>打开被拖入的文本坐标文件（路径为绝对路径）</summary>
        public static Action<string> OpenDroppedCoordinateFile;

        /// <summary>
        /// Spreadsheet formats are accepted alongside plain text. Extensions are matched with their
        /// leading dot, so .CSV qualifies but csv does not.
        /// </summary>
        private static readonly HashSet<string> SupportedExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".txt", ".dat", ".csv", ".xls", ".xlsx"
        };

        public static bool IsSupportedExtension(string extensionWithDot)
        {
            return !string.IsNullOrEmpty(extensionWithDot) && SupportedExtensions.Contains(extensionWithDot);
        }
    }
}
