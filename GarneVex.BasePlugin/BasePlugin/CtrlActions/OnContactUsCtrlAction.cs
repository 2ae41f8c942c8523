/*
 * Reads contact details from the configured control when the main form loads, and on Run shows the
 * contact dialog and logs a usage record.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-常用工具-客户联系我们
    /// </summary>
    [ActionAttr("联系我们", "联系我们")]
    public class OnContactUsCtrlAction : _CtrlAction
    {
        public OnContactUsCtrlAction()
        {
            Main.FormLoaded  +=Main_FormLoaded;
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            // Only the first control bound to this action's key is read; if there is none, no
            // contact details are set.
            IControl testControl = VelviVio.Instance.GetControlByActionkey(Key).FirstOrDefault();
            if (testControl != null)
            {
                string name=null;
                string mail= "";
                if (!string.IsNullOrEmpty(testControl.args))
                {
                    var ss = testControl.args.Split(';');
                    // Args must split into exactly two parts, name then mail: "A;B" gives name A
                    // and mail B, while "A" or "A;B;C" sets nothing.
                    if (ss.Length == 2) { name = ss[0]; mail = ss[1]; Main.Authority.SetContactUsParam(name, mail); }
                }
            }
        }

        public override void Run(params object[] data)
        {
            Main.Authority.ShowContactUs();
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5022, true);
            });
        }

    }
}
