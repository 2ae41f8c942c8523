/*
 * Opens Explorer with the file behind a layer node selected.
 */
using System;
using System.Diagnostics;
using System.IO;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Scene;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 打开文件所在位置
    /// </summary>
    [ActionAttr("打开文件所在位置", "")]
    public class OnOpenFileNodeCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="data"></param>
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }
            if (node != null)
            {

                // Only layer nodes have a Url. Other node types give null and the method does
                // nothing.
                string url = (node as TxLayerBase)?.TxLayer.Url;
                if (!string.IsNullOrEmpty(url))
                {
                    // Nothing happens unless the Url names an existing file.
                    if (File.Exists(url))
                    {
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        try
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo("Explorer.exe");
                            // The /e,/select switches tell Explorer to select the file in its
                            // folder. The path is preceded by a quote character.
                            startInfo.Arguments = "/e,/select,\"" + url;
                            process.StartInfo = startInfo;
                            process.Start();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            // Only the Process object is released in the finally block. The
                            // Explorer window stays open.
                            process.Close();
                        }
                    }
                }
            }
        }
    }
}
