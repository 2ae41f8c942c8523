using System.Windows.Forms;

namespace GarneVex.Core.Interface.Authority
{
    /// <summary>
    /// A feature dictionary entry looked up by Key. It also provides the purchase prompt for
    /// features the user is not licensed for.
    /// </summary>
    public interface IFuncitionDic
    {
        /// <summary>
        /// Display name of the entry. Lookups use Key, not Name.
        /// </summary>
        string Name { get; set; }
        //备注
        string Remarks { get; set; }
        //字典键
        string Key { get; }
        //字典值
        object Value { get; set; }
        //启用状态
        bool Enable { get; set; }
        /// <summary>
        /// 自动转换成double类型的值；否则返回null
        /// </summary>
        /// <returns></returns>
        double? GetValueAsDouble();
        /// <summary>
        /// 自动转换成string类型的值；否则返回null
        /// </summary>
        /// <returns></returns>
        string GetValueAsString();
        /// <summary>
        /// 自动转换成bool类型的值；否则返回null
        /// </summary>
        /// <returns></returns>
        bool? GetValueAsBool();
        /// <summary>
        /// 通过方法名执行方法，适用于任何情况，灵活性强
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="pams"></param>
        /// <returns></returns>
        object ExcuteMethodByMethodName(string methodName, params object[] pams);
        /// <summary>
        /// 通过属性名获取属性值，适用于任何情况，灵活性强
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <returns></returns>
        object GetValueByPropertyName(string PropertyName);
        #region 注册接口
        /// <summary>
        /// 注册推广窗口，在没有权限下买哪家上文功能展示
        /// </summary>
        void ShowFormPurchaseMsg();
        /// <summary>
        /// 注册推广窗口，显示指定提示信息并记录埋点
        /// </summary>
        /// <param name="message">提示信息</param>
        /// <param name="buriedCode">埋点编码</param>
        void ShowFormPurchaseMsg(string message, string buriedCode);
        /// <summary>
        /// 注册推广窗口，显示指定提示信息并记录埋点，可指定窗口宽度
        /// </summary>
        /// <param name="message">提示信息</param>
        /// <param name="buriedCode">埋点编码</param>
        /// <param name="width">窗口宽度</param>
        void ShowFormPurchaseMsg(string message, string buriedCode, int width);
        #endregion
    }
}
