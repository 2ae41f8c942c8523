/*
 * After an OK/Cancel confirmation, deletes every pit through PitHelper.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 清除所有坑
    /// </summary>

    [ActionAttr("删除所有坑", "删除所有坑")]
    public class OnClearAllPitCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Only OK proceeds; Cancel or closing the box leaves the pits untouched.
            if (XtraMessageBox.Show("确定要删除所有坑吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                PitHelper.DeleteAllPits(true, true);
            }
        }
    }
}
