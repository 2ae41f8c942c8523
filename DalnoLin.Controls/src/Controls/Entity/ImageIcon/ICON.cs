using GarneVex.CommonTools;
using GarneVex.CommonTools.DataBase;

namespace DalnoLin.Controls.Entity.ImageIcon
{
    /// <summary>
    /// 图标信息表
    /// </summary>
    public class ICON : BaseEntity
    {
        /// <summary>
        /// Parameterless constructor used when rows are read from the database.
        /// </summary>
        public ICON() { }

        /// <summary>
        /// 唯一标识
        /// </summary>
        [Key, ColumnPro("")]
        public string Id { get; set; }
        /// <summary>
        /// 图标
        /// </summary>
        [ColumnPro("")]
        public string Image { get; set; }

        /// <summary>
        /// 图标名称
        /// </summary>
        [ColumnPro("")]
        public string ImageName { get; set; }
        /// <summary>
        /// 图标格式
        /// </summary>
        [ColumnPro("")]
        public string ImageFormat { get; set; }
        /// <summary>
        /// 图标模块
        /// </summary>
        [ColumnPro("")]
        public string ImageModule { get; set; }
        /// <summary>
        /// 图像
        /// </summary>
        public System.Drawing.Image Img
        {
            get
            {
                // Decoded on every access; each read returns a new Image.
                var img=ImgHelper.Base64ToImage(this.Image);
                return img;
            }
        }
    }
    /// <summary>
    /// 图标搜索查询
    /// </summary>
    public class ICONSearch : BaseSearch
    {
        /// <summary>
        /// 图标名称
        /// </summary>
        [SearchAttribute(" and ImageName = '{0}'", "")]
        public string ImageName { get; set; }
        /// <summary>
        /// 图标模块
        /// </summary>
        [SearchAttribute(" and ImageModule = '{0}'", "")]
        public string ImageModule { get; set; }
    }
}
