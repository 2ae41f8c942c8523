/*
 * Each run creates an advanced editor form bound to the current globe and shows it through FrmShow
 * with EnumLocation.None.
 */
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;
using DalnoLin.Feature.Forms;
using System.Windows.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("高级编辑", "高级编辑")]
    public class OnAdvancedEditorCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmAdvancedEditor f = new FrmAdvancedEditor(base.Globe);
            f.FrmShow(this.Globe, EnumLocation.None);
        }
    }
}
