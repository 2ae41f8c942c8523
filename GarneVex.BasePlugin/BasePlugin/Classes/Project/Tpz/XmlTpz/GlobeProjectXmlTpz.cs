/*
 * XML-serializable model of a globe project workspace. GlobeWorkSpace is the root and holds the
 * project and base scene settings, the coordinate info and the layer tree under GlobeLayers. The
 * tree is made of LayerFolder nodes, each holding further folders, layers and terrains, written as
 * repeated child elements. Every node inherits identity, visibility, data path and caption from
 * GlobeLayer. ParentLayer is not written to XML, so it is null after loading until it is assigned
 * again.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using GarneVex.DataProcessingBuilder.CoordinateSystem;


namespace GarneVex.BasePlugin.Classes.Project.Tpz.XmlTpz
{
    public class GlobeWorkSpace
    {
        public  GlobeWorkSpace()
        {
            // This runs after the "" initializers, so a new workspace gets a GUID instead of an
            // empty ID; on load, the stored attribute replaces it when present.
            ProjectID = System.Guid.NewGuid().ToString();
        }
        /// <summary>
        /// The metadata fields are written as attributes of the root element, not as child
        /// elements.
        /// </summary>
        [XmlAttribute]
        public string ProjectID { get; set;} = "";
        [XmlAttribute]
        public string ProjectVersion { get; set; } = "";
        [XmlAttribute]
        public string SoftwareVersion { get; set; } = "";
        [XmlAttribute]
        public string ProjectDesc { get; set; } = "";
        [XmlAttribute]
        public string ProjectRemark { get; set; } = "";
        [XmlAttribute]
        public string Author { get; set; } = "";
        [XmlAttribute]
        public string AuthorLastModify { get; set; } = "";
        [XmlAttribute]
        public string DateLastModify { get; set; } = "";
        [XmlAttribute]
        public string DateCreate { get; set; } = "";

        public ProjectSetting ProjectSetting { get; set; }
        public BaseSetting BaseSetting { get; set; }
        public CoordinateInfo CoordInfo { get; set; }
        public GlobeLayers GlobeLayers { get; set; }
    }

    public class GlobeLayers
    {
        public Favorites Favorites { get; set; }
        public LayerFolder LayerFolder { get; set; }
    }

    /// <summary>
    /// Common base of every node in the layer tree. Folders preset HandleKey, while layers,
    /// terrains and favorites leave it to be set.
    /// </summary>
    public abstract class GlobeLayer
    {
        [XmlElement("HandleKey")]
        public abstract string HandleKey { get; set; }

        [XmlElement("AppendNode")]
        public bool AppendNode { get; set; } = true;

        public bool Visible { get; set; } = true;
        public string DataPath { get; set; }

        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Index")]
        public int Index { get; set; }

        [XmlElement("Caption")]
        public string Caption { get; set; }

        /// <summary>
        /// Not serialized, so after loading it stays null until parents are assigned by walking the
        /// tree.
        /// </summary>
        [XmlIgnore]
        public LayerFolder ParentLayer { get; set; }
    }


    /// <summary>
    /// As a Layer, Favorites carries all the layer display settings in addition to its own
    /// HandleKey.
    /// </summary>
    public class Favorites : Layer
    {
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; }
    }

    public class LayerFolder : GlobeLayer
    {
        /// <summary>
        /// The lists start empty, so children can be added right away and a folder with no children
        /// still serializes.
        /// </summary>
        public LayerFolder()
        {
            LayerFolders = new List<LayerFolder>();
            Layers =new List<Layer>();
            Terrains =new List<Terrain>();
        }

        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; } = "LayerGroupHandle";

        /// <summary>
        /// XmlElement on a list writes each item as a sibling element, with no element wrapping the
        /// list.
        /// </summary>
        [XmlElement("LayerFolder")] 
        public List<LayerFolder> LayerFolders { get; set; }

        [XmlElement("Layer")]
        public List<Layer> Layers { get; set; }

        [XmlElement("Terrain")]
        public List<Terrain> Terrains { get; set; }
    }

    public class Layer : GlobeLayer
    {
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; }
        
        [XmlElement("FilterColors")]
        public GWSFilterColors FilterColors { get; set; }

        /// <summary>
        /// Not serialized; the value exists only in memory.
        /// </summary>
        [XmlIgnore]
        public bool RefreshNode { get; set; } = false;
       
        /// <summary>
        /// These defaults apply when an element is missing from the XML, for example Transparency
        /// 100 and MaxVisibleAltitude -1.
        /// </summary>
        public double MaxVisibleAltitude { get; set; } = -1;
        public double Transparency { get; set; } = 100;
        public int AltitudeMode { get; set; } = 100;
        public bool Digable { get; set; } = true;
        public bool Collide { get; set; } = false;
        public bool Fuse { get; set; } = false;
        public bool Edit { get; set; } = true;
        public bool SkipLod { get; set; } = false;
        public string JsonLayerPropertiesKey { get; set; } = "";
        public double PointCloudSize { get; set; } = 4;
        public int PCColorType { get; set; } = -1;
        public bool Selectable { get; set; } = true;
    }

    /// <summary>
    /// XmlRoot matters only when this type is serialized on its own; as a property of Layer, its
    /// element name comes from the FilterColors attribute there.
    /// </summary>
    [XmlRoot("FilterColors")]
    public class GWSFilterColors
    {
        [XmlElement("Color")]
        public string Color { get; set; }
    }

    public class Terrain : GlobeLayer
    {
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; }
        public double Transparency { get; set; } = 100;
        public bool Collide { get; set; } = false;
        public bool Fuse { get; set; } = false;
    }

    public class BaseSetting
    {
        public string SkyBoxStyle { get; set; } = "默认";

        public bool LatLonGridVisible { get; set; }
        public bool ScalerVisible { get; set; }
        public bool OverViewVisible { get; set; }
        /// <summary>
        /// Uses the core camera state type, not the CameraState class in this file.
        /// </summary>
        public Core.Classes.GSOCameraState CameraState { get; set; }
        public CloudSet Cloud { get; set; }
        /// <summary>
        /// Nullable, so a project can leave this value unset.
        /// </summary>
        public double? TerrainExra { get; set; }
    }

    public class CloudSet
    {
        public bool Visible { get; set; } = false;
        public double Alt { get; set; } = -1;
    }


    public class CameraState
    {
        [XmlElement("Distance")]
        public double Distance { get; set; }
        [XmlElement("Altitude")]
        public double Altitude { get; set; }
        [XmlElement("Latitude")]
        public double Latitude { get; set; }
        [XmlElement("Longitude")]
        public double Longitude { get; set; }
        [XmlElement("Heading")]
        public double Heading { get; set; }
        [XmlElement("Tilt")]
        public double Tilt { get; set; }
    }

    public class ProjectSetting
    {
        [XmlElement("ProjectName")]
        public string ProjectName { get; set; }

        [XmlElement("LogoImageBase64")]
        public string LogoImageBase64 { get; set; }

        /// <summary>
        /// The backing field starts as true, so the logo is shown when the element is absent.
        /// </summary>
        [XmlElement("LogoImageVisible")]
        public bool LogoImageVisible { get =>_logoImageVisible; set =>_logoImageVisible =value; }
        [XmlElement("GlobeImageBase64")]
        public string GlobeImageBase64 { get; set; }

        [XmlElement("Describe")]
        public string Describe { get; set; }

        private bool _logoImageVisible=true;
    }
}
