using System;
using System.Drawing;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// 选中地面贴图图片事件参数
    /// </summary>
    public sealed class GroundOverlayImgSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// 影像在库中的Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 影像库文件名称
        /// </summary>
        public string LibraryName { get; set; }

        /// <summary>
        /// 影像文件路径（在图片库中的完整路径）
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 已加载的图片（控件内部已完成加载，调用方可直接使用，避免再次读取文件）。
        ///
        /// 可能为空，此时请以 <see cref="FilePath"/> 为准。
        /// </summary>
        public Image Image { get; set; }
    }
}
