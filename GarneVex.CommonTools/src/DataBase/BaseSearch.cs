/*
 * Base for search objects whose properties carry SearchAttribute templates. The constructor
 * collects those properties. GetWhereStrAndOrdeByStr then fills each template with the property's
 * current value, building the where and order by fragments that SQLiteHelper's queries append.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GarneVex.CommonTools.DataBase
{
    public abstract class BaseSearch
    {
        public Dictionary<string, _PropertyInfo> DicProInfo = new Dictionary<string, _PropertyInfo>();
        public BaseSearch()
        {
            // Runs in the base constructor, so DicProInfo is filled before a derived constructor
            // body executes.
            GetPropertys();
        }
        /// <summary>
        /// 获取所有带有特性的属性
        /// </summary>
        public virtual void GetPropertys()
        {
            var type = GetType();
            var lsPropertys = type.GetProperties().Where(o => o.CanRead && o.CanWrite).ToList();
            foreach (var item in lsPropertys)
            {
                var search = item.GetCustomAttribute(typeof(SearchAttribute)) as SearchAttribute;
                if (search != null)
                {
                    var search2 = new _PropertyInfo()
                    {
                        PrInfo = item,
                        ShAttr = search
                    };
                    if (!DicProInfo.Keys.Contains(item.Name))
                    {
                        DicProInfo.Add(item.Name, search2);
                    }
                    else
                    {
                        DicProInfo[item.Name] = search2;
                    }
                }

            }
        }
        /// <summary>
        /// 获取 where 语句和 order by 语句
        /// </summary>
        /// <returns></returns>
        public virtual Tuple<string, string> GetWhereStrAndOrdeByStr()
        {
            var where = "";
            var order = "";
            List<string> lsOrder = new List<string>();

         
            foreach (var item in this.DicProInfo)
            {
                var value = item.Value;

                //属性空了则继续
                object obj = value.PrInfo?.GetValue(this);
                // A null property value drops its condition. Templates are joined with no
                // separator, so each must begin with its own " and ". Example: " and Name like
                // '%{0}%'" with Name "ab" appends " and Name like '%ab%'".
                if (!string.IsNullOrEmpty(value.ShAttr.WhereStr) && obj != null)
                    where += string.Format(value.ShAttr.WhereStr, obj.ToString().Replace("'", "''"));
                // OrderBy is added whether or not the property has a value, and its text is used
                // as written.
                if (!string.IsNullOrEmpty(value.ShAttr.OrderBy ))
                    lsOrder.Add(value.ShAttr.OrderBy);
            }
            // Two entries "Age" and "Name" give " order by Age,Name"; none gives "".
            order = lsOrder.Count>0? " order by " + string.Join(",", lsOrder):"";
           return new Tuple<string, string>(where, order ?? "");
        }
    }


}
