/*
 * Runs the packaging command. It records a usage event and stops with an error alert when the
 * workspace has no real path. Otherwise it saves pending changes and shows the packaging form as a
 * centred modal dialog. The dialog is titled with the calling control's caption when one is given.
 */
using System.Linq;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.FuncTools.WinForms;

namespace DalnoLin.OutputWorkSpaceDB.CtrlActions
{
    [ActionAttr("项目打包","将当前打开的项目中所有数据打包到单个文件中")]
    public class OnOutputWorkSpaceDBCtrAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Skipped when no manager is set; the recording runs through CatchBuriedException.
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5027);
            });

            if (string.IsNullOrWhiteSpace(Main.WorkSpaceMgr.RealWorkPath))
            {
                //比如选插件等界面不启动时,工作空间没有保存,这个时候我们打包是无法进行的，这里做提示
                Main.AlertMessage.AlertShow(Globe, @"请先保存项目后再尝试项目导出。", InfoType.Error);
                return;
            }
            //判断是否保存项目
            if (Main.WorkSpaceMgr.WorKSpaceStatus == WorKSpaceStatus.Changed)
            {
                // Only a changed workspace is saved before the form opens; an unchanged one is
                // left as is.
                Main.WorkSpaceMgr.Save();
            }
            var from = new FrmOutputWorkSpaceDB(Globe);
            if (!string.IsNullOrWhiteSpace(ControlCall?.itemCaption))
            {
                from.Text = ControlCall.itemCaption;
            }
            from.FrmShowDialog(EnumLocation.Centre);
        }
    }
}
