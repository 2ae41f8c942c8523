namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// 通用功能的字典属性接口
    /// </summary>
    public interface IFuncitionDic
    {
        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        string Remarks { get; set; }

        /// <summary>
        /// 权限标识
        /// </summary>
        string Key { get; }

        /// <summary>
        /// 功能值
        /// <para>主要考虑是分数值与布尔型</para>
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// 启用
        /// </summary>
        bool Enable { get; set; }

        /// <summary>
        /// 检查此功能是否满足指定标识中允许值
        /// </summary>
        double? GetValueAsDouble();
        /// <summary>
        /// 转换过时候转换
        /// </summary>
        string GetValueAsString();
        /// <summary>
        /// 检查此功能是否开启指定标识功能
        /// </summary>
        bool? GetValueAsBool();

        /// <summary>
        /// The method is looked up by a plain string. Renaming the target member therefore breaks
        /// callers without a compile error.
        /// </summary>
        object ExcuteMethodByMethodName(string methodName, params object[] pams);

        /// <summary>
        /// Reads a property by its name as a string, with the same rename caveat.
        /// </summary>
        object GetValueByPropertyName(string PropertyName);
    }
}
