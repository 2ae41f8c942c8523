using System.Drawing;

namespace DalnoLin.Core
{
    /// <summary>
    /// Button drawn on the globe HUD. OffSet is measured from the parent control, not the screen.
    /// </summary>
    public interface IHudButton
    {
        /// <summary>
        /// 控件相对父级控件的偏移量
        /// </summary>
        Point OffSet { get; set; }

        /// <summary>
        /// 设置按钮图片
        /// </summary>
        /// <param name="ImagePath"></param>
        void SetBigImage(string ImagePath);

        /// <summary>
        /// 地球控件
        /// </summary>
        SceneControl GlobeControl { get; set; }

        void Click(object sender, System.EventArgs args);
    }
}
