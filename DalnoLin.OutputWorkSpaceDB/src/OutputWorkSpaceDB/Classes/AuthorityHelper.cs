/*
 * Reads entries from the main form's authority table to set the package size limit, size
 * validation, watermarking and plugin licensing, and invokes named methods on those entries to
 * show purchase prompts. Each method looks its entry up again by key rather than caching it. A
 * missing entry gives 0 for the limit, true for skipping validation and for plugin auth, and false
 * for watermarking.
 */
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.OutputWorkSpaceDB.Classes
{
    class AuthorityHelper
    {
        /// <summary>
        /// 获取默认的最大打包大小，超过这个大小将被弹窗提示“购买”对话框。
        /// </summary>
        /// <returns></returns>
        public static int GetPackagesLimitSize()
        {
            var funcDic = GarneVex.Instance.MainForm.Authority.FindByKey("OutPutVerifySize");
            var val = funcDic?.GetValueByPropertyName("OutPutSize");
            // If the entry or property is missing, or the value is not an integer, TryParse leaves
            // iVal at 0, so the limit returned is 0.
            int.TryParse(val?.ToString(), out var iVal);
            return iVal;
        }

        /// <summary>
        /// 通过权限表是否设置为跳过项目大小验证
        /// </summary>
        /// <returns></returns>
        public static bool SkipSizeValidation()
        {
            var funcDic = GarneVex.Instance.MainForm.Authority.FindByKey("OutPutVerifySize");
            bool.TryParse(funcDic?.Value?.ToString(), out var boolV);
            // The entry's Value means "verify size", so the result is inverted: "True" returns
            // false and size is validated. A missing entry or a non-boolean value parses as false
            // and returns true, which skips validation.
            return !boolV;
        }

        /// <summary>
        /// 运行项目打包大小验证无效后提示续费的动作
        /// </summary>
        public static void RunInvalidAction()
        {
            var funcDic = GarneVex.Instance.MainForm.Authority.FindByKey("OutPutVerifySize");
            funcDic?.ExcuteMethodByMethodName("ShowFormPurchaseMsg");
        }

        /// <summary>
        /// 权限提供要添加水印时
        /// </summary>
        /// <returns></returns>
        public static bool HaveWatermark()
        {
            var funcDic = GarneVex.Instance.MainForm.Authority.FindByKey("OutPutWatermark");
            // Watermarking applies only when the entry exists and its Value parses as true;
            // otherwise iVal-style default false is returned.
            bool.TryParse(funcDic?.Value?.ToString(), out var boolV);
            return boolV;
        }
        /// <summary>
        /// 调出水印无效后跳出购买
        /// </summary>
        public static void JumptoBuyingUrl()
        {
            var funcDic = GarneVex.Instance.MainForm.Authority.FindByKey("OutPutWatermark");
            funcDic?.ExcuteMethodByMethodName("BuySuper");
        }

        /// <summary>
        /// Denies only when the entry exists, GetValueAsBool gives true, and the PluginLicense call
        /// returns false or null. A missing entry, a null value or a false value all allow the
        /// plugin to run.
        /// </summary>
        public static bool PluginAuth()
        {
            //没有找到权限项，继续运行
            var authorityFuncDic = GarneVex.Instance.MainForm.Authority.FindByKey(@"OutPutPluginAuth");
            if (authorityFuncDic != null)
            {
                var value = authorityFuncDic.GetValueAsBool();
                if (value != null)
                {
                    if (value.Value)
                    {
                        //约定插件权限校验直接返回true，false
                        var xx = authorityFuncDic.ExcuteMethodByMethodName("PluginLicense");
                        if (xx != null)
                        {
                            return (bool)xx;
                        }
                        return false;
                    }
                    return true;
                }
                return true;
            }
            return true;
        }
    }
}
