/*
 * Marks an object as coming from a selection (0) or a drawing (1).
 */
namespace DalnoLin.Feature.Forms
{
    /// <summary>
	/// 对象获取类型，可能是一个绘制结果，也可能是一次选择结果
	/// </summary>
	public enum GetObjectType : int
    {
        Select = 0,
        Draw = 1
    }
}
