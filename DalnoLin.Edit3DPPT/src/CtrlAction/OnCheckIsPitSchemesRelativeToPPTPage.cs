/*
 * Answers whether a pit scheme ID, passed as a string, appears in the PitSchemeIDs of any page in
 * the shared page list, and returns the answer as a boxed bool; Run does nothing.
 */
using System;
using System.Linq;
using DalnoLin.Core;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    /// <summary>
    /// 判断挖坑方案是否与ppt页面关联
    /// </summary>
    [ActionAttr("判断挖坑方案是否与ppt页面关联", "判断挖坑方案是否与ppt页面关联")]
    class OnCheckIsPitSchemesRelativeToPPTPage : _CtrlAction
    {
        /// <summary>
        /// 命令执行过程
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        /// <summary>
        /// 判断指定的挖坑方案ID是否被某个ppt页面引用
        /// </summary>
        /// <param name="obj">挖坑方案ID</param>
        /// <returns>是否与ppt页面关联</returns>
        public override object RunAction(object obj)
        {
            bool isRelative = false;//是否与PPT页面相关
            // Null or non-string input yields false without looking at the pages.
            if( obj==null || !(obj is string))
            {
                return isRelative;
            }
            string str = obj.ToString();
            // A null list gives a null count through the null-conditional, so the comparison is
            // false and the result stays false; the loop stops at the first page holding the ID.
            if (DalnoLin.Edit3DPPT.Classes.PageDataHandle.PageAttrInfosList?.Count > 0)
            {
                foreach (PageInfo info in DalnoLin.Edit3DPPT.Classes.PageDataHandle.PageAttrInfosList)
                {
                    if (info.PitSchemeIDs.Contains(str))
                    {
                        isRelative = true;
                        break;
                    }

                }
            }

            return isRelative;
        }
    }

}
