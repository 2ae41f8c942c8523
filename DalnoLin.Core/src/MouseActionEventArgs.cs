using System;
using GeoScene.Data;
using System.Drawing;

namespace DalnoLin.Core
{
    /// <summary>
    /// 绘制类事件参数
    /// </summary>
    public class MouseActionEventArgs : EventArgs
    {
        /// <summary>
        /// 执行绘制时当前操作的Key(为解决异步的问题)
        /// </summary>
        public string CurrentKey
        {
            // Identifies the action that started the callback, so a late callback from an earlier
            // action can be told apart.
            get;
            set;
        }

        /// <summary>
        /// 鼠标点击的坐标
        /// </summary>
        public GSOPoint3d point3D
        {
            // Scene coordinates of the click. Only the point-click path fills this in.
            get; set;
        }

        /// <summary>
        /// 选择的要素
        /// </summary>
        public GSOFeature Feature
        {
            get;
            set;
        }

        /// <summary>
        /// 鼠标点击的像素坐标
        /// </summary>
        public Point MousePoint
        {
            get;
            set;
        }

        /// <summary>
        /// 当前的绘制动作
        /// </summary>
        public EnumMouseAction CurrentAction
        {
            set;
            get;
        }
    }
}
