/*
 * Base class for configurable function entries. Subclasses supply Key, while Value holds a loosely
 * typed setting that the GetValueAs helpers convert by parsing its ToString() text. Callers can
 * also reach members by name through reflection, invoking a public method or reading a public
 * property of the concrete subclass. Main and Globe are read from VelviVio.Instance on every
 * access.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Scene;

namespace GarneVex.Controls.Entity.Authority
{
    public abstract class FuncitionDic : IFuncitionDic
    {
        public IFormMain Main => VelviVio.Instance.MainForm;

        public TxSceneControl Globe => VelviVio.Instance.MainForm.GlobeControl;

        public abstract string Key { get; }
        public object Value { get; set; }
        public bool Enable { get; set; }

        public string Name { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// 通过方法名执行方法
        /// </summary>
        public virtual object ExcuteMethodByMethodName(string methodName, params object[] pams)
        {
            Type type = GetType();
            MethodInfo[] methods = type.GetMethods();
            // Takes the first public method with a matching name and ignores parameter lists; pams
            // is passed to Invoke as given. A missing method logs a warning and returns null. A
            // void method also returns null, so null alone does not tell the two cases apart.
            MethodInfo mi = methods.Where((o) => o.Name == methodName).FirstOrDefault();
            if (mi != null)
            {
                return mi.Invoke(this, pams);
            }
            else
            {
                VelviVio.Instance.LogManager.Logger.Warn("配置【" + this.Key + "】，缺少" + methodName + "方法");
            }
            return null;
        }

        /// <summary>
        /// 通过属性名获取属性值
        /// </summary>
        public virtual object GetValueByPropertyName(string PropertyName)
        {
            try
            {
                Type type = GetType();
                PropertyInfo property = type.GetProperty(PropertyName);
                // A missing property gives null through ?., and any exception, such as one thrown
                // by a getter, is also turned into null.
                object propertyValue= property?.GetValue(this);
                return propertyValue;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public virtual void ShowFormPurchaseMsg()
        {
        }
        public virtual void ShowFormPurchaseMsg(string message, string buriedCode)
        {
        }

        public virtual void ShowFormPurchaseMsg(string message,string buriedCode,int width)
        {
        }

        /// <summary>
        /// 获取值类型
        /// </summary>
        /// <returns></returns>
        public bool? GetValueAsBool()
        {
            // A null Value, or text other than true or false in any letter case, gives null.
            if (bool.TryParse(this.Value?.ToString(),out bool result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取值类型
        /// </summary>
        /// <returns></returns>
        public double? GetValueAsDouble()
        {
            if (double.TryParse(this.Value?.ToString(), out double result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取值类型
        /// </summary>
        /// <returns></returns>
        public string GetValueAsString()
        {
            return this.Value?.ToString();
        }

    }
}
