/*
 * Two menu actions open the surface-area analysis form (mode 1) for a polygon. The context-menu
 * action takes the polygon from its argument or the focused tree node. It hides the original and
 * its tree check, then hands a restyled clone to the form. The toolbar action first opens a
 * select-or-draw form and opens the analysis form from that form's closed event. Both record a
 * usage point, and both need ExtractTools.InitLayerDataSource to succeed before any form is shown.
 */
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;


namespace GarneVex.EngineeringAnalysis.CtrlActions
{
	public class OnContextBuildTriangulationCtrlAction: _CtrlAction 
	{
		public override void Run(params object[] data)
		{
			TxFeature tft = null;
			if (data.Length > 0)
            {
				tft = data[0] as TxFeature;
            }
			// An explicit argument wins; the focused tree node is only the fallback.
			if (tft == null) tft = TreeView.FocuseNode as TxFeature;
			if (tft != null)
			{
				var feature = tft.Fture;
				if (feature != null && feature.Geometry.Type == GeometryType.Polygon)
				{
					//埋点记录统计
					VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => 
					{
						VelviVio.Instance.BuriedMgr.BuriedInfo((int)ToolBuriedPoint.ComputeSurfaceArea);
					});

					if (ExtractTools.InitLayerDataSource())
					{
						// The form works on the clone, so the original keeps its own style while
						// it is hidden.
						Feature selectionFt = feature.Clone();
						feature.Show = false;
						selectionFt.Style = ExtractTools.defaultPolygonSymbol.Clone();
						base.TreeView.SetNodeCheck(tft, false);
						
						FormElevationandSurfaceAnalysis form = new FormElevationandSurfaceAnalysis(selectionFt, 1, ExtractTools.layerDataSource);
						form.Text = "表面积计算";
						form.FrmShow(this.Globe);
                    }
				}
			}
		}
		/// <summary>
		/// Shows the menu item only when the call data is a polygon TxFeature.
		/// </summary>
		public override bool Visible()
		{
			TxFeature tft = this.ControlCall.data as TxFeature;
			if (tft != null)
			{
				if (tft.Fture.Geometry.Type == GeometryType.Polygon)
				{
					return true;
				}
			}
			return false;
		}
	}

	public class OnBuildTriangulationCtrlAction: _CtrlAction
    {

		public override void Run(params object[] data)
		{
			FormSelectOrDrawPolygon form = new FormSelectOrDrawPolygon(EngineeringAnalysis.Forms.DestType.ExtractElevation);
			form.Text = "表面积计算";
			form.FormClosed += Form_FormClosed;
			if (ExtractTools.InitLayerDataSource()) form.FrmShow(this.Globe);

            //埋点记录统计
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo((int)ToolBuriedPoint.ComputeSurfaceArea);
            });
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
			// Runs on every close; a null polygonFeature means nothing further opens.
			Feature ft = (sender as FormSelectOrDrawPolygon).polygonFeature;
			if (ft != null)
			{
				FormElevationandSurfaceAnalysis form = new FormElevationandSurfaceAnalysis(ft, 1, ExtractTools.layerDataSource);
				form.Text = "表面积计算";
				form.FrmShow(this.Globe);
            }
		}
    }
}
