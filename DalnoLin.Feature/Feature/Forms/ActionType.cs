namespace DalnoLin.Feature.Forms
{
    /// <summary>
	/// 三维矢量的操作动作类型
	/// </summary>
	public enum ActionType : int
    {
        /// <summary>
		/// 绘制对象（累加方式）
		/// </summary>
		ContinueDraw = 0,
        /// <summary>
		/// 选择对象
		/// </summary>
		SelectObject = 1,
        /// <summary>
		/// 移动对象
		/// </summary>
		MoveObject = 2,
        /// <summary>
		/// 添点操作
		/// </summary>
		AddVertex = 3,
        /// <summary>
		/// 删除点操作
		/// </summary>
		DeletePoint = 4,
        /// <summary>
		/// 翻转操作
		/// </summary>
		Reverse = 5,
        /// <summary>
		/// 无操作
		/// </summary>
		Default = 6,
        /// <summary>
		/// 面分割操作
		/// </summary>
		SplitFace = 7,
        /// <summary>
		/// 面合并操作
		/// </summary>
		Merge = 8,
        /// <summary>
		/// 拉伸为白膜
		/// </summary>
		HuZhuan = 9,
        /// <summary>
		/// 线切割
		/// </summary>
		Splitline = 10
    }
}
