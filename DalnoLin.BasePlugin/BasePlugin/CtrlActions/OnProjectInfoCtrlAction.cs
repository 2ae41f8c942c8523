/*
 * Opens the project information window after closing the backstage view, and is enabled only while
 * a workspace config is loaded. Status is refreshed after each project opens so Enable is asked
 * again.
 */
using System;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("项目-项目信息", "")]
    public class OnProjectInfoCtrlAction : _CtrlAction
    {
        public OnProjectInfoCtrlAction()
        {
            Main.WorkSpaceMgr.AfterOpenProject += WorkSpaceMgr_AfterOpenProject;
        }

        public override void Run(params object[] data)
        {
            try
            {
                FrmProjectInfo frm = new FrmProjectInfo();
                Main.Backstage.CloseBackStage();
                frm.FrmShow(Globe, EnumLocation.Centre);
            }
            catch (Exception ex)
            {
                Main.Output(ex);
            }
        }

        private void WorkSpaceMgr_AfterOpenProject(object sender, EventArgs e)
        {
            RefreshStatus();
        }

        public override bool Enable()
        {
            // If the instance or main form is null the chain yields null, which equals null, so
            // the action is disabled.
            return GarneVex.Instance?.MainForm?.WorkSpaceMgr.WorkSpaceConfig != null;
        }
    }
}
