/*
 * Turns entries from the main form's authority table, looked up by key, into plain answers: a page
 * limit, a purchase prompt and a plugin licence decision. Each method does its own lookup, so
 * nothing is cached between calls.
 */
using System;
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Edit3DPPT.Classes
{
    internal class AuthorityHelper
    {
        /// <summary>
        /// Returns the entry's value parsed as an integer; a missing entry, a null value or
        /// non-numeric text all give 0.
        /// </summary>
        public static int GetPageLimitCount()
        {
            IFuncitionDic dic = GarneVex.Instance.MainForm.Authority.FindByKey("PPTPageLimitCount");
            if (int.TryParse(dic?.Value?.ToString(), out var count)) return count;

            return 0;
        }

        public static void RunInvalidAction()
        {
            IFuncitionDic dic = GarneVex.Instance.MainForm.Authority.FindByKey("PPTPageLimitCount");
            if (dic != null)
            {
                Object value = dic.ExcuteMethodByMethodName("ShowFormPurchaseMsg");
            }
        }

        /// <summary>
        /// Allows by default: a missing entry, a null value or a false value all return true. Only
        /// a true value defers to the entry's licence method, and a null result from it means
        /// false.
        /// </summary>
        public static bool PluginAuth()
        {
            IFuncitionDic dic = GarneVex.Instance.MainForm.Authority.FindByKey("PPTPluginAuth");
            if (dic != null)
            {
                bool? boolV = dic.GetValueAsBool();
                if (boolV != null)
                {
                    if ((bool)boolV)
                    {
                        Object value = dic.ExcuteMethodByMethodName("PluginLicense");
                        if (value != null)
                        {
                            return (bool)value;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                        return true;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
    }
 }
