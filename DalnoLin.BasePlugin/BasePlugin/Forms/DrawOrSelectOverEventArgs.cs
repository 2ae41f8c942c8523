/*
 * Event data for a finished draw or select action: the feature is fixed at construction, while the
 * object kind stays writable.
 */
using System;

using GeoScene.Data;

namespace DalnoLin.BasePlugin.Forms
{
	public class DrawOrSelectOverEventArgs : EventArgs
	{
		private GSOFeature m_Feature;
		private GetObjectType m_GetType;

		public GSOFeature Feature
		{
			get { return m_Feature; }
		}

		public GetObjectType GetType
		{
			get { return m_GetType; }
			set { m_GetType = value; }
		}

		public DrawOrSelectOverEventArgs(GSOFeature feature, GetObjectType type)
		{
			m_Feature = feature;

			m_GetType = type;
		}
	}
}
