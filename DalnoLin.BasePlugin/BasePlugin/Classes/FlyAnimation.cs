/*
 * Models camera fly-to animations. FlyTo is one stop: a target camera state, a move duration in
 * seconds, a display name and an image index. FlyStationAnimation groups stops under a name as an
 * ordered list that is never null after construction.
 */
namespace DalnoLin.BasePlugin.Classes
{
    using GeoScene.Globe;
    using System.Collections.Generic;
    using DalnoLin.Core;
    public class FlyTo
    {
        /// <summary>
        /// 定位耗时，也叫做运动时间
        /// </summary>
        public double Duration { get => m_duration; set => m_duration = value; }
        /// <summary>
        /// 目标位置的三维相机
        /// </summary>
        public GSOCameraState camera { set; get; }
        /// <summary>
        /// 图标在图片列表中的索引位置
        /// </summary>
        public int ImageIndex { get => m_imageIndex; set => m_imageIndex = value; }
        /// <summary>
        /// Defaults to 0.01 seconds, so a stop whose duration is never set is reached almost at
        /// once.
        /// </summary>
        private double m_duration = 0.01;
        /// <summary>
        /// -1 by default, which lies outside any valid list index.
        /// </summary>
        private int m_imageIndex = -1;
        public string Name { set; get; }
        /// <summary>
        /// For example, Name "A" and a duration of 2.5 give "A(2.5秒)"; a null Name gives "(2.5秒)".
        /// </summary>
        public string Description { get { return Name + "(" + m_duration.ToString() + "秒)"; } }

        /// <summary>
        /// Defers to object.Equals, so two FlyTo instances are equal only when they are the same
        /// reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override string ToString()
        {
            return Description;
        }
    }
    /// <summary>
    /// 飞行站点动画
    /// </summary>
    public class FlyStationAnimation
    {
        /// <summary>
        /// 飞行站点名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 站点列表
        /// </summary>
        public List<FlyTo> Stations { get; set; }
        /// <summary>
        /// Both constructors create an empty list, so Stations can be added to at once.
        /// </summary>
        public FlyStationAnimation()
        {
            Stations = new List<FlyTo>();
        }
        public FlyStationAnimation(string name)
        {
            this.Name = name;
            Stations = new List<FlyTo>();
        }
    }

}
