// Program G's function tile data, missing from GarneVex.Controls: what UcExcute shows and what a click on it runs.
using System.Drawing;
using GarneVex.Core.Scene;

namespace GarneVex.Controls.Forms
{
    /// <summary>
    /// 数据处理功能项
    /// </summary>
    public class FuncInfo
    {
        /// <summary>
        /// The description on the handler method (its name is shown on the tile).
        /// </summary>
        public ExcuteDescriptionAttribute FuncAttribute { get; set; }

        /// <summary>
        /// 功能图标
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// The handler that the tile runs.
        /// </summary>
        public DataExcute Excute { get; set; }
    }
}
