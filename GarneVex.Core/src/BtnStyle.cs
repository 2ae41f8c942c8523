namespace GarneVex.Core
{
   /// <summary>
   /// 按钮类型，推按钮与检查按钮
   /// </summary>
    public enum BtnStyle
    {
        /// <summary>
        /// 推按钮
        /// </summary>
        PushButton,
        /// <summary>
        /// 检查按钮
        /// </summary>
        CheckButton
    }
}
