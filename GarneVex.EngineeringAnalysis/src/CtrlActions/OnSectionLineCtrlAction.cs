/*
 * Extracts a section line. FormSelectOrDrawLine lets the user pick or draw a line and hands the
 * resulting feature to formClosed, which opens FormSelectionLine on it.
 */
using GarneVex.Core;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;
using DalnoLin.Data;

namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    /// <summary>
    /// 提取剖面线
    /// </summary>
    [ActionAttr("提取剖面线", "提取剖面线")]
    public class OnSectionLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // The callback goes in through the constructor instead of a FormClosed subscription,
            // and the form shows only when the layer data source initialises.
            FormSelectOrDrawLine formSelectOrDrawLine = new FormSelectOrDrawLine(formClosed);
            if (ExtractTools.InitLayerDataSource(false))
            {
                formSelectOrDrawLine.FrmShow(Globe);
            }
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => VelviVio.Instance.BuriedMgr.BuriedInfo(5074));
        }

        private void formClosed(Feature feature)
        {
            FormSelectionLine frmSelectionLine = new FormSelectionLine(feature);
            frmSelectionLine.FrmShow(Globe);
        }
    }
}
