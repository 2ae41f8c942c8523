/*
 * Opens a web page with the address taken from the command's args. The args are split on ';'. The
 * first part is the URL. A second part that parses as an integer is recorded as a usage event id
 * before the page opens. With empty args, a fixed help address is opened.
 */
using System;
using System.Diagnostics;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// OnUsingTutorialsCtrlAction。
    /// </summary>
    [ActionAttr("配置Args参数为地址，打开浏览器", "")]
    public class OnUsingTutorialsCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {

            if (System.String.IsNullOrEmpty(ControlCall.args) == false)
            {
                // For example, 'url;5021' records 5021 and opens url, 'url;x' opens url without
                // recording, and any third part is ignored.
                var callArgs = ControlCall.args.Split(';');
                //超链接，埋点代码
                if(callArgs.Length>=2)
                {

                    // The event is recorded only when a tracking manager exists, and it happens
                    // before the browser call.
                    if(Int32.TryParse(callArgs[1],out int result))
                    {
                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(result, true, null);
                        });
                    }
                    if(string.IsNullOrEmpty(callArgs[0]) == false)
                    {
                        var url = callArgs[0];
                        OpenBrowser(url);
                    }
                }

                // A single part opens that URL with no event; an empty first part opens nothing.
                if(callArgs.Length==1)
                {
                    if(string.IsNullOrEmpty(callArgs[0]) == false)
                    {
                        var url = callArgs[0];
                        OpenBrowser(url);
                    }
                }
            }
            else
            {
                OpenBrowser("http://www.help-site.example/showqa/");
            }
        }

        /// <summary>
        /// Returns false for a null or empty url. Otherwise it passes the string straight to
        /// Process.Start and reports whether a Process object came back.
        /// </summary>
        public bool OpenBrowser(string url)
        {
            if (System.String.IsNullOrEmpty(url))
            {
                return false;
            }

            return Process.Start(url) != null;
        }
    }
}
