/*
 * Saves the current project: a cached project asks for a .tpz path first, and one with its own
 * file is saved in place. Both paths close the backstage before saving and report success in the
 * output panel. Any exception is logged and shown as a failure message.
 */
using System;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-保存工程
    /// </summary>
    [ActionAttr("保存工程文件", "保存工程文件")]
    public class OnSaveWorkSpaceCtrlAction : _CtrlAction
    {

        public OnSaveWorkSpaceCtrlAction()
        {
        }

        public override void Run(params object[] data)
        {
            IWorkSpace workSpaceMgr = Main.WorkSpaceMgr;
            try
            {
                // A cached project has no file yet; cancelling the dialog skips the save and
                // leaves the backstage open.
                if (workSpaceMgr.IsCache)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "工程文件(*.tpz)|*.tpz";
                    saveFileDialog.Title = "保存";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The backstage is closed before the save. A failed save is logged
                        // and reported in the output panel.
                        Main.Backstage.CloseBackStage();
                        workSpaceMgr.Save(saveFileDialog.FileName);
                        Main.Output("保存成功", InfoType.Information);
                    }
                }
                else
                {
                    // Because the backstage closes first, it is already closed even if the save
                    // then throws.
                    Main.Backstage.CloseBackStage();
                    workSpaceMgr.Save();
                    Main.Output("保存成功", InfoType.Information);

                }
            }
            catch (Exception eRun)
            {
                VelviVio.Instance.LogManager.Logger.Error("保存工程文件", eRun);
                Main.Output("保存工程文件失败", InfoType.Error);
            }
        }

  


        /// <summary>
        /// Disabled only when no project exists; the toolbar subclass overrides this.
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
