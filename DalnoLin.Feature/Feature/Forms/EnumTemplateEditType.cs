using DalnoLin.Feature.Class.AdvanceStyle;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// 模板编辑操作类型
    /// </summary>
    public enum EnumTemplateEditType
    {
        /// <summary>
        /// The three values are the permitted edit modes for a template.
        /// </summary>
        None, //不可操作
        Add, //可以添加
        Edit //可编辑修改
    }
}
