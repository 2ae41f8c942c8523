namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// 绘制结束或选择结束事件
    /// </summary>
    public delegate void DrawOrSelectOverEventHandle(object sender, DrawOrSelectOverEventArgs e);
}
