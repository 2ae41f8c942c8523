/*
 * Abstract base for a named configuration entry that holds a loosely typed Value with Enable, Name
 * and Remarks, and reaches the main form and its globe scene through GarneVex.Instance. Subclasses
 * expose behaviour as public methods and properties that callers reach by name through reflection.
 * ExcuteMethodByMethodName invokes a matching public method or logs a warning naming Key and
 * returns null. GetValueByPropertyName returns a property's value or null on any failure. The
 * GetValueAs helpers parse the string form of Value and return null when it does not parse.
 */
using System;
using System.Linq;
using System.Reflection;
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Controls.Entity.Authority
{
    /// <summary>
    /// 功能字典
    /// </summary>
    public abstract class FuncitionDic : IFuncitionDic
    {
        /// <summary>
        /// 名称
        /// </summary>
        public abstract string Key { get; }

        public IFormMain Main => GarneVex.Instance.MainForm;

        public SceneControl Globe => Main.GlobeControl;
        public object Value { get; set; }
        public bool Enable { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// 通过方法名调用，通过反射，默认配置重写
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="pams"></param>
        public virtual object ExcuteMethodByMethodName(string methodName, params object[] pams)
        {
            Type thisType = this.GetType();
            var methods = thisType.GetMethods();
            // Methods are matched by name alone, so with overloads whichever one GetMethods lists
            // first is taken regardless of pams; a count or type mismatch makes Invoke throw, and
            // that exception is not caught here.
            var method = methods.Where(o => o.Name == methodName).FirstOrDefault();
            if (method != null)
            {
                // For a void method Invoke returns null, so a null result cannot tell a void
                // method apart from one that returned null.
                return method.Invoke(this, pams);
            }
            else
            {
                GarneVex.Instance.LogManager.Logger.Warn("配置【" + this.Key + "】，缺少" + methodName + "方法");
                return null;
            }
        }
        /// <summary>
        /// 通过属性名取值，通过反射
        /// </summary>
        /// <param name="PropertyName"></param>
        public virtual object GetValueByPropertyName(string PropertyName)
        {
            // An unknown name makes GetProperty return null and GetValue throw, which the catch
            // turns into null, so null means either a missing property or a property whose value
            // is null.
            try
            {
                Type thisType = this.GetType();
                var property = thisType.GetProperty(PropertyName);
                object value = property.GetValue(this);
                return value;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        public bool? GetValueAsBool()
        {
            bool res;
            // A null Value gives a null string, which TryParse rejects; only text such as "true"
            // or "False" parses, so "1" yields null.
            if (bool.TryParse(Value?.ToString(), out res))
            {
                return res;
            }
            else
                return null;
        }

        public double? GetValueAsDouble()
        {
            // double.TryParse uses the current culture, so a decimal separator that does not match
            // it yields null.
            double res;
            if (double.TryParse(Value?.ToString(), out res))
            {
                return res;
            }
            else
                return null;
        }


        public string GetValueAsString()
        {
            return Value?.ToString();
        }
    }
}
