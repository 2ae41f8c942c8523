// Program D's menu action of the project archive, missing from DalnoLin.ProjectArchive (FrmProjectArchive has no caller in the tree):
// written after DalnoLin.OutputWorkSpaceDB's OnOutputWorkSpaceDBCtrAction, which opens its packing form the same way.
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.ProjectArchive.Forms;

namespace DalnoLin.ProjectArchive.CtrlActions
{
    /// <summary>
    /// Opens the archive form for the open project; the project must have been saved, and pending changes are
    /// saved first so that the archive holds the current state.
    /// </summary>
    [ActionAttr("项目归档", "将当前项目的图层、资源文件和汇报页面归档到一个文件夹")]
    public class OnProjectArchiveCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (string.IsNullOrWhiteSpace(Main.WorkSpaceMgr.RealWorkPath))
            {
                Main.AlertMessage.AlertShow(Globe, @"请先保存项目后再尝试项目归档。", InfoType.Error);
                return;
            }
            if (Main.WorkSpaceMgr.WorKSpaceStatus == WorKSpaceStatus.Edit)
            {
                Main.WorkSpaceMgr.Save();
            }
            var form = new FrmProjectArchive();
            if (!string.IsNullOrWhiteSpace(ControlCall?.itemCaption))
            {
                form.Text = ControlCall.itemCaption;
            }
            form.FrmShowDialog(EnumLocation.Centre);
        }
    }
}
