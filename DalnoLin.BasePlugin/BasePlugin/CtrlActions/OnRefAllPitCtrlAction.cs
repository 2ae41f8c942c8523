/*
 * Asks for confirmation and reloads all pits through PitHelper.InitPit only when the user presses
 * OK; Cancel does nothing.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 重新加载所有坑
    /// </summary>
    [ActionAttr("重新加载所有坑", "重新加载所有坑")]
    public class OnRefAllPitCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (XtraMessageBox.Show("确定要重新加载所有坑吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                PitHelper.InitPit();
            }
        }
    }
}
