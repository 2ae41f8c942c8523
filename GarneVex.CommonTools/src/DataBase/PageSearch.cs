using System.Collections.Generic;

namespace GarneVex.CommonTools.DataBase
{
    /// <summary>
    /// 查询结果
    /// </summary>
    public class PageResult<T> where T : BaseEntity
    {
        public List<T> Data { get; set; }
        public int TotalCount { get; set; }
    }

    public class PageSearch<T> where T : BaseSearch
    {
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 条件：属性中不为空的则加入查询
        /// </summary>
        public T SearchObj { get; set; }
    }
}
