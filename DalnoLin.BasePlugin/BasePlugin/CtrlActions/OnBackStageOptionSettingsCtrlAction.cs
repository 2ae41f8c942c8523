/*
 * Shows the option settings window from the backstage view, opening it centred on the globe only
 * once the backstage has closed; errors go to Main.Output.
 */
using System;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("后台视图选项设置", "")]
    public class OnBackStageOptionSettingsCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                FrmOptionSettings frm = new FrmOptionSettings();
                Main.Backstage.CloseBackStage(() =>
                {
                    frm.FrmShow(Globe, EnumLocation.Centre);
                });
            }
            catch (Exception ex)
            {
                Main.Output(ex);
            }
        }

        public override bool Enable()
        {
            // A null instance or main form yields null, which is not Default, so the action then
            // counts as enabled.
            return GarneVex.Instance?.MainForm?.WorkSpaceMgr.WorKSpaceStatus != WorKSpaceStatus.Default;
        }
    }
}
