/*
 * Shows the file behind a tree node in Windows Explorer, using the handle's Name as the file path.
 * It does nothing when that name is null or empty or when no such file exists.
 */
using System;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("打开文件所在位置")]
    public class OnOpenFileNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITreeNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITreeNode;
            }
            if (node != null)
            {
                var path = node.LayerHandle?.Name;
                if (!string.IsNullOrEmpty(path))
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.Diagnostics.Process explorer = new System.Diagnostics.Process();
                        try
                        {
                            System.Diagnostics.ProcessStartInfo pStartInfo =
                                new System.Diagnostics.ProcessStartInfo("Explorer.exe");
                            // For example, a node named a.shp gives the arguments
                            // /e,/select,"a.shp"; the quotes keep a path with spaces in one piece.
                            pStartInfo.Arguments = "/e,/select,\"" + path + "\"";
                            explorer.StartInfo = pStartInfo;
                            explorer.Start();
                        }
                        catch (Exception e)
                        {
                            throw e;

                        }
                        finally
                        {
                            // Close releases this Process object's resources; it does not close
                            // the Explorer window that was started.
                            explorer.Close();
                        }
                    }
                }
            }
        }
    }
}
