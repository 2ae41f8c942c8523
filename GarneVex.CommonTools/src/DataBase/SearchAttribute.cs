using System;
using System.Reflection;

namespace GarneVex.CommonTools.DataBase
{
    /// <summary>
    /// 查询条件的对象，必须于BaseSearch 联用
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SearchAttribute : System.Attribute
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="whereStr">where 语句，之前加过了 " and "  ，需要传参的 使用 '{0}' 代替</param>
        /// <param name="orderBy">排序 ，仅仅是字段名：正序则写入字段名，倒序则在字段名前给 - </param>
        public SearchAttribute(string whereStr, string orderBy = "")
        {
            WhereStr = whereStr;
            OrderBy = orderBy;
        }
        /// <summary>
        /// where 语句，之前加过了 " and "  ，需要传参的 使用 '{0}' 代替
        /// </summary>
        public string WhereStr { get; set; }
        /// <summary>
        /// 排序 ，仅仅是字段名：正序则写入字段名，倒序则在字段名前给 - 
        /// </summary>
        public string OrderBy { get; set; }
    }


    /// <summary>
    /// 实体对象各个属性的封装
    /// </summary>

    public class _PropertyInfo
    {
        /// <summary>
        /// 属性信息
        /// </summary>
        public PropertyInfo PrInfo { get; set; }
        /// <summary>
        /// 查询条件特性
        /// </summary>
        public SearchAttribute ShAttr { get; set; }
    }
}
