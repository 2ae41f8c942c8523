using System;
using System.Xml.Serialization;

namespace GarneVex.Core.WorkSpace
{
    /// <summary>
    /// The open project's workspace settings (root element of the project file).
    /// </summary>
    public class GlobeWorkSpace
    {
        public GlobeWorkSpace()
        {
            // A project without a stored id gets a new one; a stored id replaces it on load.
            ProjectID = Guid.NewGuid().ToString();
        }

        [XmlAttribute]
        public string ProjectID { get; set; } = "";
    }
}
