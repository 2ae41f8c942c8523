/*
 * Maps a TrackBar XML element to a new _RibbonTrackBar control. It carries no settings or children
 * of its own.
 */
using DevExpress.XtraBars;
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
	[XmlRoot("TrackBar")]
	public class PluginTrackBar: ElementBase, IElement
	{
		#region 方法

		public override GarneVex.Core.IControl CreateItemControl()
		{
			_RibbonTrackBar ribbonBar = new _RibbonTrackBar();
			return ribbonBar;
		}

		#endregion
	}
}
