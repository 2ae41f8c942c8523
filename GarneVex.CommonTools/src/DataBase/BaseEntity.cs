/*
 * Base for table-mapped entities that builds SQL text from an object's own property values by
 * reflection. DicProInfo finds and caches the read-write properties marked ColumnPro, and KeyProp
 * picks the one among them also marked Key. The Get*Sql methods turn non-null values into quoted
 * literals for a table named after the runtime type. Each builder returns an empty string when it
 * cannot form a statement, and SQLiteHelper then runs nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GarneVex.CommonTools.DataBase
{
    public abstract class BaseEntity
    {

        /// <summary>
        /// Filled on the first DicProInfo read and reused afterwards, so properties are scanned
        /// once per instance.
        /// </summary>
        private Dictionary<string, PropertyInfo> _dicProInfo = null;
        public BaseEntity()
        {

        }
        /// <summary>
        /// 表名
        /// </summary>
        public string TableNmae
        {
            get
            {
                // Uses the runtime type, so a subclass named Order maps to a table named Order.
                return GetType().Name;
            }
        }
        /// <summary>
        /// 主键
        /// </summary>
        public PropertyInfo KeyProp
        {
            get
            {
                // Searches only the cached ColumnPro properties, so a Key property without
                // ColumnPro is never found. When nothing matches, FirstOrDefault returns a default
                // KeyValuePair whose Value is null, and the getter returns null.
                var kvp = DicProInfo.Where(o => o.Value.GetCustomAttribute(typeof(Key)) is Key).FirstOrDefault();
                if (kvp.Value != null)
                {
                    return kvp.Value;
                }
                return null;
            }
        }
        /// <summary>
        /// 获取属性列表
        /// </summary>
        public Dictionary<string, PropertyInfo> DicProInfo
        {
            get
            {
                if (_dicProInfo != null)
                    return _dicProInfo;
                GetPropertys();
                return _dicProInfo;
            }
        }
        /// <summary>
        /// 获取所有带有特性的属性
        /// </summary>
        public virtual void GetPropertys()
        {
            var type = GetType();
            // A property becomes a column only if it is public, has both a getter and a setter,
            // and carries ColumnPro.
            var lsPropertys = type.GetProperties().Where(o => o.CanRead && o.CanWrite && o.GetCustomAttribute(typeof(ColumnPro)) is ColumnPro).ToList();
            _dicProInfo = new Dictionary<string, PropertyInfo>();
            foreach (var item in lsPropertys)
            {
                // When a name appears more than once, the later PropertyInfo replaces the earlier
                // one.
                if (!_dicProInfo.Keys.Contains(item.Name))
                {
                    _dicProInfo.Add(item.Name, item);
                }
                else
                {
                    _dicProInfo[item.Name] = item;
                }
            }
        }
        /// <summary>
        /// 获取更新语句
        /// </summary>
        /// <returns></returns>
        public virtual string GetUpdateSql()
        {
            List<string> lsName = new List<string>();
            foreach (var item in DicProInfo)
            {
                var proInfo = item.Value;
                var value = proInfo.GetValue(this);
                // Null values are left out of the set list, so an update never writes NULL; the
                // key column itself is included when it is non-null. Example: Id=5 marked Key and
                // Name="O'Neil" give "update T set Id='5',Name='O''Neil' where Id='5'".
                if (value != null)
                    lsName.Add(string.Format("{0}='{1}'", item.Key, value.ToString().Replace("'", "''")));
            }
            var key = "";
            if (KeyProp != null)
            {
                var valueKey = KeyProp.GetValue(this);
                if (valueKey != null)
                    key = string.Format("{0}='{1}'", KeyProp.Name, valueKey.ToString().Replace("'", "''"));
            }
            // Needs at least one non-null column and a non-null key value; otherwise the result is
            // empty.
            if (lsName.Count > 0 && !string.IsNullOrEmpty(key))
                return "update " + TableNmae + " set " + string.Join(",", lsName) + " where " + key;
            return "";

        }
        /// <summary>
        /// 获取插入语句
        /// </summary>
        /// <returns></returns>
        public virtual string GetInsertSql()
        {
            List<string> lsName = new List<string>();
            List<object> lsValue = new List<object>();
            foreach (var item in DicProInfo)
            {
                var proInfo = item.Value;
                var value = proInfo.GetValue(this);
                if (value != null)
                {
                    lsName.Add(item.Key);
                    // Every value is written as a quoted string literal with its quotes doubled.
                    // Values are added in the same order as lsName, so column i pairs with value
                    // i.
                    lsValue.Add(value.ToString().Replace("'", "''"));
                }

            }
            if (lsName.Count > 0)
                return "insert into " + TableNmae + " (" + string.Join(",", lsName) + ") values ('" + string.Join("','", lsValue) + "')";
            return "";
        }
        /// <summary>
        /// 获取删除语句
        /// </summary>
        /// <returns></returns>
        public virtual string GetDeleteSql()
        {
            var key = "";
            if (KeyProp != null)
            {
                var valueKey = KeyProp.GetValue(this);
                if (valueKey != null)
                    key = string.Format("{0}='{1}'", KeyProp.Name, valueKey.ToString().Replace("'", "''"));
            }
            // Without a key value no statement is built, so this never becomes a delete with no
            // filter.
            if (!string.IsNullOrEmpty(key))
                return "DELETE FROM " + TableNmae + " where " + key;
            return "";
        }
        /// <summary>
        /// 获取删除全部的语句
        /// </summary>
        /// <returns></returns>
        public virtual string GetDeleteAllSql()
        {
            // Has no where clause, so it removes every row of the type's table.
            var sql = "DELETE FROM " + TableNmae;
            return sql;
        }
    }
}
