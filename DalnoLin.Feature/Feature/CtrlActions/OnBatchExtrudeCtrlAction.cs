/*
 * Opens the batch extrusion form by handing the globe to FrmBatchExtrude_New.ShowForm.
 */
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("批量拉伸", "批量拉伸线面要素")]
    public class OnBatchExtrudeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            FrmBatchExtrude_New.ShowForm(base.Globe);
        }
    }
}
