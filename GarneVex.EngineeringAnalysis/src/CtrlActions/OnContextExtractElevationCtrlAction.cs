/*
 * Context-menu action that opens the elevation-extraction form (mode 0) for a polygon. The polygon
 * comes from the call argument or, failing that, the focused tree node. It records a usage point.
 * Only if the layer data source initialises does it uncheck the node and pass a clone carrying the
 * default polygon symbol. Unlike the surface-area action, it leaves the original feature's Show
 * flag alone.
 */
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.Forms;


namespace GarneVex.EngineeringAnalysis.CtrlActions
{
	public class OnContextExtractElevationCtrlAction: _CtrlAction 
	{
        public override void Run(params object[] data)
		{
			TxFeature tft = null;
			if (data.Length > 0)
            {
				tft = data[0] as TxFeature;
            }
			if (tft == null) tft = TreeView.FocuseNode as TxFeature;
			if (tft != null)
			{
				var feature = tft.Fture;
				if (feature != null && feature.Geometry.Type == GeometryType.Polygon)
				{
					//埋点记录统计
					VelviVio.Instance.BuriedMgr?.CatchBuriedException(() => 
					{
						VelviVio.Instance.BuriedMgr.BuriedInfo((int)ToolBuriedPoint.ExtractHeightPoints);
					});

					if (ExtractTools.InitLayerDataSource())
					{
						Feature selectionFt = feature.Clone();
						selectionFt.Style = ExtractTools.defaultPolygonSymbol.Clone();
						base.TreeView.SetNodeCheck(tft, false);
						
						FormElevationandSurfaceAnalysis form = new FormElevationandSurfaceAnalysis(selectionFt, 0, ExtractTools.layerDataSource);
						form.FrmShow(this.Globe);
					}
				}
			}
		}
		/// <summary>
		/// Menu visibility is true only for a polygon TxFeature in the call data.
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
}
