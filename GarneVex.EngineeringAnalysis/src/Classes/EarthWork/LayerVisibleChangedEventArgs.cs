/*
 * Carries a layer's URL and its new visibility to handlers of a visibility change. The constructor
 * sets both fields, which otherwise default to an empty URL and visible.
 */
using System;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    /// <summary>
    /// 图层显示状态改变事件参数类
    /// </summary>
    public class LayerVisibleChangedEventArgs : System.EventArgs
    {
        // 图层URL标识
        public string LayerUrl = String.Empty;

        // 图层是否可见状态
        public bool Visible = true;

        // 构造函数，初始化图层URL和可见状态
        public LayerVisibleChangedEventArgs(String url, bool show)
        {
            this.LayerUrl = url;
            this.Visible = show;
        }
    }
}
