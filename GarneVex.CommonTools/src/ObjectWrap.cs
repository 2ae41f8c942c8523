/*
 * Sets property values by a dotted path using reflection. GetPropertyInfo walks the path segment
 * by segment, replacing the ref object with each intermediate property value, and SetPropertyValue
 * then sets the final property on that innermost object rather than on the root. Exceptions such
 * as a null intermediate value are rethrown to the caller.
 */
using System;
using System.Reflection;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 对象操作方法封装类
    /// </summary>
    public class ObjectWrap
    {
        /// <summary>
        /// 为对象属性赋值
        /// </summary>
        /// <param name="currObj">当前对象</param>
        /// <param name="propertyName">对象属性名称</param>
        /// <param name="value">对象属性值</param>
        public static void SetPropertyValue(object currObj, string propertyName, object value)
        {
            try
            {
                // currObj is passed by ref so that after the call it refers to the object that
                // owns the final property. If the final name is not found, p is null and nothing
                // is set, with no error.
                PropertyInfo p = ObjectWrap.GetPropertyInfo(ref currObj, propertyName);
                if (p != null)
                {
                    p.SetValue(currObj, value);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        ///  获取属性信息(包括可能的自定义属性),如果为自定义属性，则返回的当前对象为最终包含该属性的对象
        /// </summary>
        /// <param name="currObj">当前对象</param>
        /// <param name="propertyName">属性名称</param>
        /// <returns>属性信息</returns>
        public static PropertyInfo GetPropertyInfo(ref object currObj, string propertyName)
        {
            PropertyInfo p = null;
            try
            {
                // For "Address.City", the loop reads Address from the root, switches currObj to
                // that value, then looks up City on its runtime type and returns it without
                // reading it.
                string[] nameArray = propertyName.Split(new char[] { '.' });
                // A null currObj or propertyName throws here and is rethrown by the catch.
                Type type = currObj.GetType();
                for (int i = 0; i < nameArray.Length; i++)
                {
                    string property = nameArray[i];
                    p = type.GetProperty(property);
                    if (p != null && i != (nameArray.Length - 1))
                    {
                        object tempObj = p.GetValue(currObj);
                        if (tempObj == null)
                        {
                            // A null intermediate value cannot be walked into, so the lookup stops
                            // with an exception.
                            throw new Exception("对象为空");
                        }
                        else
                        {
                            currObj = tempObj;
                            type = currObj.GetType();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                p = null;
                throw e;
            }
            return p;
        }
    }
}
