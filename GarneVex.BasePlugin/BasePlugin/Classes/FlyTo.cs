using System;
using GarneVex.Core.Classes;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// 飞向项
    /// </summary>
    public class FlyTo
    {
        /// <summary>
        /// 持续时间，以秒为计量单位
        /// </summary>
        private double m_duration = 0.01;

        /// <summary>
        /// 持续时间，以秒为计量单位
        /// </summary>
        public double Duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }

        /// <summary>
        /// 操作器相机状态描述
        /// </summary>
        public GSOCameraState camera { get; set; }

        /// <summary>
        /// 预览图片索引
        /// </summary>
        private int m_imageIndex = -1;

        /// <summary>
        /// 预览图片索引
        /// </summary>
        public int ImageIndex
        {
            get { return m_imageIndex; }
            set { m_imageIndex = value; }
        }

        /// <summary>
        /// 动画帧名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 动画帧描述
        /// </summary>
        public string Description
        {
            get
            {
                // Name plus duration in seconds: Name "A" with the default 0.01 gives "A(0.01秒)".
                // The number follows the current culture's formatting.
                return Name + "(" + m_duration.ToString() + "秒)";
            }
        }

        /// <summary>
        /// 是否与当前项相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            // Equality stays by reference, matching the inherited hash code.
            return base.Equals(obj);
        }

        public override string ToString()
        {
            // Text conversion yields Description, so the duration shows wherever the item is
            // printed.
            return this.Description;
        }
    }
}
