using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Controls.Entity;
using GarneVex.Core;
using GarneVex.Core.Entity;
using GarneVex.Core.Interface.WorkSpace;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-关闭工作空间
    /// </summary>
    [ActionAttr("项目-关闭项目","")]
    public class OnCloseWorkSpaceCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Asks to save a changed project before closing it. Cancel leaves the project open; Yes or
        /// No both go on to close it.
        /// </summary>
        public override void Run(params object[] data)
        {
            IWorkSpace workSpaceMgr = Main.WorkSpaceMgr;
            try
            {
                if (workSpaceMgr.Status == WorKSpaceStatus.Opened)
                {
                    XtraMessageBoxArgs boxArgs = MessageArgs.GetYesNoCancel(Main as Form,
                        "提示",
                        "是否将更改保存到 " + Main.ApplicationDocumentCaption + " 中？",
                        MessageBoxIcon.Exclamation,
                        "保存", "不保存", "取消");

                    DialogResult result = XtraMessageBox.Show(boxArgs);

                    if (result == DialogResult.Yes)
                    {
                        // A cached project has no file of its own yet, so the user picks a .tpz
                        // path. If that dialog is dismissed, the project stays open.
                        if (workSpaceMgr.IsCache)
                        {
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.Filter = "工程文件(*.tpz)|*.tpz";
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                workSpaceMgr.Save(saveFileDialog.FileName);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            workSpaceMgr.Save();
                        }
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // The backstage child controls are refreshed after the close, and the backstage is
                // kept from hiding while no project is open.
                workSpaceMgr.Close();
                VelviVio.Instance.RefreshChildControlsStatus(Main.Backstage as IControl, false);
                //默认显示第一个标题名称（文件）
                Main.Backstage.SetSelectedTab(0);
                Main.Backstage.CanHide = false;

            }
            catch (Exception exception)
            {
                VelviVio.Instance.LogManager.Logger.Error("关闭工作空间成功", exception);
            }
        }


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
