/*
 * Returns the number of pages in the shared page list as a boxed int; Run does nothing.
 */
using System;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT.CtrlAction
{
    [ActionAttr("获取PPT页面数量", "获取PPT页面数量")]
    public class OnGetPPTPagesCountCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 命令执行过程
        /// </summary>
        public override void Run(params Object[] data)
        {
        }

        public override object RunAction(object obj)
        {
            // A null list and an empty list both give 0.
            if (PageDataHandle.PageAttrInfosList == null ? true : PageDataHandle.PageAttrInfosList.Count == 0)
            {
                return 0;
            }
            return PageDataHandle.PageAttrInfosList.Count;
        }
    }
}
