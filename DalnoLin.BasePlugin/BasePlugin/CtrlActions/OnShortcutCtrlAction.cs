/*
 * Holds two actions: one opens the shortcut settings dialog, the other opens a web page named by
 * the button's args. The args take the form "url;code": a numeric code is recorded as running data
 * and the url opened, so "page;5000" records 5000 and opens page. A lone url is just opened, and
 * empty args open the default help page.
 */
using System;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("快捷键设置", "快捷键")]
    public class OnSetShortcutCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmSetShortcutDev frm = new FrmSetShortcutDev();
            frm.FrmShowDialog(Globe, EnumLocation.Centre);
        }
    }

    [ActionAttr("配置Args参数为地址，打开浏览器", "")]
    public class OnUsingTutorialsCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (!string.IsNullOrEmpty(ControlCall.args))
            {
                var strs = ControlCall.args.Split(';');
                if (strs.Length >= 2)
                {
                    // A non-numeric code is skipped but the url is still opened; parts after the
                    // second are ignored.
                    if (int.TryParse(strs[1], out var code))
                    {
                        GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(code);
                        });
                    }

                    if (!string.IsNullOrEmpty(strs[0]))
                    {
                        OpenBrowser(strs[0]);
                    }
                }
                else if (strs.Length == 1)
                {
                    if (!string.IsNullOrEmpty(strs[0]))
                    {
                        OpenBrowser(strs[0]);
                    }
                }
            }
            else
            {
                OpenBrowser("http://www.helpcenter.example/showqa/");
            }
        }
        public bool OpenBrowser(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            // Returns false for an empty url, otherwise whether Process.Start handed back a
            // process object.
            return System.Diagnostics.Process.Start(url) != null;
        }
    }
}
