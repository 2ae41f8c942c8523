/*
 * Declares the handler signature for draw-or-select completion events and an enum telling Select
 * apart from Draw.
 */
using GeoScene.Data;

namespace DalnoLin.BasePlugin.Forms
{
    public delegate void DrawOrSelectOverEventHandle(object sender, DrawOrSelectOverEventArgs e);


    public enum GetObjectType
    {
        /// <summary>
        /// 选择
        /// </summary>
        Select,
        /// <summary>
        /// 绘制
        /// </summary>
        Draw
    }

}
