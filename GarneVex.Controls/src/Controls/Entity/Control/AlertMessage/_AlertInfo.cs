/*
 * Extends the DevExpress alert info with the popup's width and height. The constructor takes both
 * as integers and stores their decimal text in two string properties, next to the caption and text
 * passed to the base.
 */
using DevExpress.XtraBars.Alerter;

namespace GarneVex.Controls.Entity.Control.AlertMessage
{
    public class _AlertInfo : AlertInfo
    {
        public _AlertInfo(string caption, string text, int alertFormWidth, int alertFormHeight) : base(caption, text)
        {
            AlertFormWidth = alertFormWidth.ToString();
            AlertFormHeight = alertFormHeight.ToString();
        }

        /// <summary>
        /// 弹出窗口宽度
        /// </summary>
        public string AlertFormWidth { get; set; }
        /// <summary>
        /// 弹出窗口高度
        /// </summary>
        public string AlertFormHeight { get; set; }
    }
}
