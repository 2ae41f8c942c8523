using System.Collections.Generic;

using System;

namespace DalnoLin.Core.Entity
{
    /// <summary>
    /// 插件缓存管理
    /// </summary>
    public class PluginCacheMgr
    {
        /// <summary>
        /// 缓存内容字典
        /// </summary>
        private Dictionary<string, object> dictionaryCache;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PluginCacheMgr()
        {
            // Uses the default comparer, so keys are case-sensitive.
            dictionaryCache = new Dictionary<string, object>();
        }

        # region 方法

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="key">键名</param>
        /// <param name="value">键值</param>
        public void Add(string key, object value)
        {
            // A duplicate key throws a plain Exception instead of overwriting. A null key makes
            // ContainsKey throw ArgumentNullException first.
            if (dictionaryCache.ContainsKey(key))
            {
                throw new Exception("已存在key" + key);
            }
            dictionaryCache.Add(key, value);
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="key">键名</param>
        public void Remove(string key)
        {
            // Removing a missing key does nothing.
            if (dictionaryCache.ContainsKey(key))
            {
                dictionaryCache.Remove(key);
            }
        }

        /// <summary>
        /// 清空字典
        /// </summary>
        public void Clear()
        { 
            dictionaryCache.Clear();
        }

        /// <summary>
        /// 判断字典中是否存在键值
        /// </summary>
        /// <param name="key">键名</param>
        /// <returns></returns>
        public bool Contains(string key)
        {
            return dictionaryCache.ContainsKey(key);
        }

        /// <summary>
        /// 获取字典中的对象值
        /// </summary>
        /// <param name="key">键名</param>
        /// <returns></returns>
        public object GetValue(string key)
        {
            // Returns null both for a missing key and for a stored null value; use Contains to
            // tell them apart.
            if (dictionaryCache.ContainsKey(key)) return dictionaryCache[key];
            else return null;
        }

        #endregion
    }
}
