/*
 * Lets the user save the open project under a new .tpz path, then closes the backstage and reports
 * success; any failure is reported in the output panel and logged.
 */
using System;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-最近打开的工作空间-另存
    /// </summary>
    
    public class OnSaveAsWorkSpaceCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                IWorkSpace workSpaceMgr = Main.WorkSpaceMgr;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "工程文件(*.tpz)|*.tpz";
                // With no work path, the dialog opens without a suggested name.
                if (!string.IsNullOrEmpty(workSpaceMgr.WorkPath))
                {
                    // Only the file name of the current path is suggested, e.g. a work path ending
                    // in \a.tpz proposes a.tpz.
                    saveFileDialog.FileName = System.IO.Path.GetFileName(Main.WorkSpaceMgr.WorkPath);
                }

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // A changed project that already has its own file is saved in place first, then saved
                    // again to the chosen path.
                    if (workSpaceMgr.Status == WorKSpaceStatus.Opened && !workSpaceMgr.IsCache)
                        workSpaceMgr.Save();

                    string path = saveFileDialog.FileName;
                    workSpaceMgr.Save(path);
                    // The success message is passed as a callback and runs once the backstage has
                    // closed.
                    Main.Backstage.CloseBackStage(() =>
                    {
                        Main.Output("保存成功", InfoType.Information);
                    });
                }
            }
            catch (Exception exception)
            {
                Main.Output("另存工作空间失败", InfoType.Error);
                VelviVio.Instance.LogManager.Logger.Error(exception);
            }
        }

        /// <summary>
        /// Save-as is offered only while a project exists; status No disables it.
        /// </summary>
        public override bool Enable()
        {
            if (Main.WorkSpaceMgr.Status == WorKSpaceStatus.No)
            {
                return false;
            }
            return true;
        }

    }
}
