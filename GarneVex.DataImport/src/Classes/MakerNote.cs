namespace GarneVex.DataImport.Classes
{
    /// <summary>
    /// MakerNote类
    /// </summary>
    public class MakerNote
    {
        /// <summary>
        /// 视点
        /// </summary>
        public DalnoLin.Data.Viewpoint CameraState { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string FileName { get; set; }
    }
}
