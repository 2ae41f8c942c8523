namespace GarneVex.Core.Entity.EventArgs
{
	/// <summary>
	/// 更换项目委托事件
	/// </summary>
    public delegate void WorkSpaceEventHandler(object sender, WorkSpaceEventArgs args);
}
