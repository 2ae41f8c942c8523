/*
 * Toolbar action for comparing earthwork between two periods. Run opens a polygon select-or-draw
 * form and records a usage point. When that form closes with a polygon, the polygon is restyled
 * with a clone of the earthwork symbol. It is then handed, with the shared layer data source, to
 * the comparison form.
 */
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;


namespace GarneVex.EngineeringAnalysis.CtrlActions
{
    [ActionAttr("两期土方对比", "两期土方对比")]
    public class OnEarthworkCalculateComparisonCtrlAction : _CtrlAction
	{
		public override void Run(params object[] data)
		{
			FormSelectOrDrawPolygon form = new FormSelectOrDrawPolygon(EngineeringAnalysis.Forms.DestType.ExtractElevation);
			form.Text = "土方量计算-两期对比";
			form.FormClosed += Form_FormClosed;
			if (ExtractTools.InitLayerDataSource()) form.FrmShow(this.Globe);
			//埋点记录统计
			VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
			{
				VelviVio.Instance.BuriedMgr.BuriedInfo((int)ToolBuriedPoint.TwoPhaseEarthworkComparison);
			});
		}

		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Only a closed form that produced a polygon leads on; otherwise the action ends here.
			Feature selectionFt = (sender as FormSelectOrDrawPolygon).polygonFeature;
			if (selectionFt != null)
			{
				selectionFt.Style.HeightReference = DalnoLin.Data.HeightReference.None;
				selectionFt.Style = ExtractTools.earthworkPolygonSymbol.Clone();
				FormEarthworkCalculateComparison form = new FormEarthworkCalculateComparison(selectionFt,ExtractTools.layerDataSource);
				form.Text = "土方量计算-两期对比";
				form.FrmShow(this.Globe);
			}
		}
	}
}
