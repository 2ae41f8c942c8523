/*
 * Opens the option settings window from the main interface as a non-modal form centred on the
 * globe, sending any exception from building or showing it to Main.Output.
 */
using System;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("主界面选项设置", "")]
    public class OnOptionSettingsCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                FrmOptionSettings frm = new FrmOptionSettings();
                frm.FrmShow(Globe, EnumLocation.Centre);
            }
            catch (Exception ex)
            {
                Main.Output(ex);
            }
        }
    }
}
