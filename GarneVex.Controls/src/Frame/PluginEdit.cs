/*
 * Maps an Edit XML element to a new _RibbonEdit control and copies the nullValuePrompt attribute
 * onto it.
 */
using System.Xml.Serialization;
using GarneVex.Core;

namespace GarneVex.Frame
{
	[XmlRoot("Edit")]
	public class PluginEdit: ElementBase, IElement
	{
		#region 属性

		[XmlAttribute]
		public string nullValuePrompt
		{
			get;
			set;
		}

		#endregion

		#region 方法

		public override GarneVex.Core.IControl CreateItemControl()
		{
			_RibbonEdit edit = new _RibbonEdit();
			edit.nullValuePrompt = nullValuePrompt;

			return edit;
		}

		#endregion
	}
}
