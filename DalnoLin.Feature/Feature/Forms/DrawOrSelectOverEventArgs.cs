// Program D's feature plug-in's event data of FrmAddOrSelect (missing from DalnoLin.Feature; the base plug-in DalnoLin.BasePlugin holds its own
// copy in DalnoLin.BasePlugin.Forms).
using System;
using GeoScene.Data;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// The line a user drew or picked, and which of the two it was.
    /// </summary>
    public class DrawOrSelectOverEventArgs : EventArgs
    {
        private GSOFeature m_Feature;
        private GetObjectType m_GetType;

        public GSOFeature Feature
        {
            get { return m_Feature; }
        }

        /// <summary>
        /// This hides object.GetType() on this type.
        /// </summary>
        public new GetObjectType GetType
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
