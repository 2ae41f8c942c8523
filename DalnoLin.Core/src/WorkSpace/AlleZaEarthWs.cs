/*
 * Defines the workspace model for the 3D globe: scene display settings, camera state, a layer
 * tree, workspace header attributes, recent-project entries and project branding. GlobeLayers is
 * the root of the layer tree and holds a Favorites layer and a LayerFolder. Each LayerFolder keeps
 * separate lists of child folders, data layers and terrains, and each child points back to its
 * folder through ParentLayer. The Clone methods copy the tree recursively and re-link each copied
 * child to its copied folder, while LayerHandle and other reference-typed values stay shared with
 * the source. Images are stored as Base64 strings and converted through ImgHelper on every access,
 * so only the strings reach XML or JSON.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using System.Linq;
using DalnoLin.Core.Entity.Scene;
using System.Drawing;
using GeoScene.Globe;
using GarneVex.CommonTools;
using Newtonsoft.Json;

namespace DalnoLin.Core.WorkSpace
{
    public class BaseConfig
    {
        public string key { get; set; }
    }
    /// <summary>
    /// Plain settings holder with no serialization attributes. Its CameraState property uses the
    /// globe library's GSOCameraState type, not the CameraState class declared below.
    /// </summary>
    public class BaseSetting
    {
        /// <summary>
        /// 天空盒样式
        /// </summary>
        public string SkyBoxStyle { get; set; } = "默认";

        /// <summary>
        /// 是否启用经纬度网格，默认不显示
        /// </summary>
        public bool LatLonGridVisible { get; set; }

        /// <summary>
        /// 是否显示比例尺，默认不显示
        /// </summary>
        public bool ScalerVisible { get; set; }

        /// <summary>
        /// 是否显示鹰眼，默认不显示
        /// </summary>
        public bool OverViewVisible { get; set; }

        /// <summary>
        /// 相机
        /// </summary>
        public GSOCameraState CameraState { get; set; }
        /// <summary>
        /// 云集
        /// </summary>
        public CloudSet Cloud { get; set; }
        /// <summary>
        /// 地形夸张
        /// </summary>
        public double? TerrainExra { get; set; }
    }
    public class CloudSet
    {
        /// <summary>
        /// 云集可见性，默认不可见
        /// </summary>
        public bool Visible { get; set; } = false;
        /// <summary>
        /// 云的高度，默认-1
        /// </summary>
        public double Alt { get; set; } = -1;
    }
    /// <summary>
    /// Camera pose mapped to XML. Each element name matches its property name, and XmlSerializer
    /// writes AltitudeMode as the enum member name.
    /// </summary>
    public class CameraState
    {
        [XmlElement("AltitudeMode")]
        public EmAltitudeMode AltitudeMode { get; set; }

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
    public class GlobeLayers
    {
        /// <summary>
        /// 三维球中的收藏对象，不能修改KEY
        /// </summary>
        public Favorites Favorites { get; set; }

        /// <summary>
        /// 三维球中用户添加的图层组
        /// </summary>
        public LayerFolder LayerFolder { get; set; }

        /// <summary>
        /// Both Favorites and LayerFolder are dereferenced here, so both must be non-null. The
        /// copied layers still share their LayerHandle objects with the originals.
        /// </summary>
        public GlobeLayers Clone()
        {
            GlobeLayers my = new GlobeLayers();
            my.Favorites = this.Favorites.CloneFav();
            my.LayerFolder = this.LayerFolder.Clone();
            return my;
        }
    }
    /// <summary>
    /// Favorites gets every serialized Layer property and redeclares HandleKey with its own
    /// XmlElement mapping.
    /// </summary>
    public class Favorites : Layer
    {
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; }


        /// <summary>
        /// Copies property by property. FilterColors and LayerHandle end up as the same objects as
        /// in the source, ParentLayer stays null, and RefreshNode is copied even though it is not
        /// serialized.
        /// </summary>
        public Favorites CloneFav()
        {
            Favorites my = new Favorites()
            {
                AltitudeMode = this.AltitudeMode,
                AppendNode = this.AppendNode,
                Caption = this.Caption,
                Collide = this.Collide,
                DataPath = this.DataPath,
                Digable = this.Digable,
                Edit = this.Edit,
                FilterColors = this.FilterColors,
                FlyTo = this.FlyTo,
                Fuse = this.Fuse,
                HandleKey = this.HandleKey,
                Id = this.Id,
                Index = this.Index,
                JsonLayerPropertiesKey = this.JsonLayerPropertiesKey,
                LayerHandle = this.LayerHandle,
                PCColorType = this.PCColorType,
                PointCloudSize = this.PointCloudSize,
                RefreshNode = this.RefreshNode,
                Selectable = this.Selectable,
                Transparency = this.Transparency,
                MaxVisibleAltitude = this.MaxVisibleAltitude,
                SkipLod = this.SkipLod,
                Visible = this.Visible
            };
            return my;
        }
    }
    /// <summary>
    /// 三维球图层
    /// </summary>
    public abstract class GlobeLayer
    {
        /// <summary>
        /// This runs as a field initializer, so building any GlobeLayer, including during XML
        /// deserialization, needs GarneVex.Instance.MainForm to exist already. Otherwise the
        /// constructor throws NullReferenceException.
        /// </summary>
        private SceneControl _sceneControl = GarneVex.Instance.MainForm.GlobeControl;
        /// <summary>
        /// 地址关键字
        /// </summary>
        [XmlElement("HandleKey")]
        public abstract string HandleKey { get; set; }

        /// <summary>
        /// 图层目录，物理磁盘路径
        /// </summary>
        public string DataPath { get; set; }
        /// <summary>
        /// 图层Id
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }
        /// <summary>
        /// 图层顺序
        /// </summary>
        [XmlElement("Index")]
        public int Index { get; set; }
        /// <summary>
        /// 图层标题
        /// </summary>
        [XmlElement("Caption")]
        public string Caption { get; set; }
        /// <summary>
        /// 父图层
        /// </summary>
        [XmlIgnore]
        public LayerFolder ParentLayer { get; set; }
        /// <summary>
        /// 场景控件
        /// </summary>
        [XmlIgnore]
        public SceneControl SceneControl { get => _sceneControl; set => _sceneControl = value; }
        /// <summary>
        /// 当前图层在地球上存在的句柄
        /// </summary>
        [XmlIgnore]
        public ILayerHandle LayerHandle { get; set; }
        /// <summary>
        /// 添加图层的三维球图层
        /// </summary>
        public virtual ILayerHandle AddToGlobe(GlobeLayer parentLayer)
        {
            // The parent's tree node is used only if it is an ITree. A null parentLayer, a parent
            // without a handle, or a node of another type all pass null as the parent.
            var parent = parentLayer?.LayerHandle?.TreeListNode as ITree;
            // CreateHandle receives this layer, so it sees FlyTo already false. The flag stays
            // false on this layer afterwards.
            FlyTo = false;
            // The handle is returned to the caller, and nothing here stores it in LayerHandle.
            return this.SceneControl.CreateHandle(this, parent);
        }

        /// <summary>
        /// 从三维球图层中移除当前图层
        /// </summary>
        public virtual void Remove()
        {

        }

        /// <summary>
        /// 释放对象占用内存
        /// </summary>
        public void Dispose()
        {
            // Only the two references are dropped. Nothing is called on the handle, and the layer
            // stays in its parent's list.
            this.ParentLayer = null;
            this.LayerHandle = null;
        }

        /// <summary>
        /// 定位当前图层
        /// </summary>
        [XmlIgnore]
        public bool FlyTo { get; set; } = true;
        /// <summary>
        /// AppendNode and Visible are serialized and default to true. FlyTo is excluded from XML,
        /// so every deserialized layer starts with FlyTo true.
        /// </summary>
        [XmlElement("AppendNode")]
        public bool AppendNode { get; set; } = true;
        public bool Visible { get; set; } = true;
    }
    public class LayerFolder : GlobeLayer
    {
        /// <summary>
        /// A new folder uses this default key, including one read from XML that has no HandleKey
        /// element.
        /// </summary>
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; } = "LayerGroupHandle";//图层组挂载点

        /// <summary>
        /// 图层组 构造
        /// </summary>
        public LayerFolder()
        {
            // The lists start empty, so a new folder has non-null collections. A caller can still
            // assign null, and GlobeLayers and Clone both handle that case.
            LayerFolders = new List<LayerFolder>();
            Layers = new List<Layer>();
            Terrains = new List<Terrain>();
        }

        /// <summary>
        /// 子图层组
        /// </summary>
        [XmlElement("LayerFolder")]
        public List<LayerFolder> LayerFolders { get; set; }

        /// <summary>
        /// 子图层
        /// </summary>
        [XmlElement("Layer")]
        public List<Layer> Layers { get; set; }

        /// <summary>
        /// 地形图层
        /// </summary>
        [XmlElement("Terrain")]
        public List<Terrain> Terrains { get; set; }
        /// <summary>
        /// 当前图层组的所有图层集合（不包括子图层的）
        /// </summary>
        [XmlIgnore]
        public List<GlobeLayer> GlobeLayers
        {
            get
            {
                // A new merged list is built on each read, so adding to or removing from the
                // result does not change the folder.
                var result = new List<GlobeLayer>();
                result.AddRange(LayerFolders ?? new List<LayerFolder>());
                result.AddRange(Layers ?? new List<Layer>());
                result.AddRange(Terrains ?? new List<Terrain>());
                // OrderBy is stable. With a folder of Index 2, a layer of Index 1 and a terrain of
                // Index 2, the result is layer, folder, terrain, because equal indexes keep the
                // folder, layer, terrain order of the AddRange calls.
                return result.OrderBy(o => o.Index).ToList();
            }
        }

        public LayerFolder Clone()
        {
            // Copies the base properties and shares LayerHandle with the source. The root clone's
            // ParentLayer is left null for the caller to set.
            LayerFolder my = new LayerFolder() { AppendNode = this.AppendNode, Caption = this.Caption, DataPath = this.DataPath, FlyTo = this.FlyTo, HandleKey = this.HandleKey, Id = this.Id, Visible = this.Visible, LayerHandle = this.LayerHandle, Index = this.Index };
            // When a source list is null, the clone keeps the empty list made by its constructor
            // instead of null.
            if (this.LayerFolders != null)
            {
                my.LayerFolders = new List<LayerFolder>();
                foreach (var layerFolder in this.LayerFolders)
                {
                    // This recursion copies the whole subfolder tree, not just one level.
                    var lay = layerFolder.Clone();
                    // Each copy points to the new folder, so Remove on a cloned child edits the
                    // cloned lists and not the original ones.
                    lay.ParentLayer = my;
                    my.LayerFolders.Add(lay);
                }
            }
            if (this.Layers != null)
            {
                my.Layers = new List<Layer>();
                foreach (var layer in this.Layers)
                {
                    var lay = layer.Clone();
                    lay.ParentLayer = my;
                    my.Layers.Add(lay);
                }
            }
            if (this.Terrains != null)
            {
                my.Terrains = new List<Terrain>();
                foreach (var terrain in this.Terrains)
                {
                    var lay = terrain.Clone();
                    lay.ParentLayer = my;
                    my.Terrains.Add(lay);
                }
            }
            return my;
        }
    }

    /// <summary>
    /// 数据图层
    /// </summary>
    public class Layer : GlobeLayer
    {
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; }

        [XmlElement("FilterColors")]
        public GWSFilterColors FilterColors { get; set; }

        /// <summary>
        /// Takes this layer out of its parent's Layers list by reference through List.Remove. With
        /// no parent, or when the layer is not in the list, nothing happens, and the globe handle
        /// is not touched.
        /// </summary>
        public override void Remove()
        {
            if (this.ParentLayer?.Layers != null && this.ParentLayer.Layers.Contains(this))
                ParentLayer?.Layers.Remove(this);
        }

        public Layer Clone()
        {
            // Shallow copy: FilterColors and LayerHandle are shared with the source, so a change
            // to FilterColors.Color on either one shows in both. ParentLayer stays null until
            // LayerFolder.Clone sets it.
            Layer my = new Layer() { AltitudeMode = this.AltitudeMode, PCColorType = this.PCColorType, PointCloudSize = this.PointCloudSize, RefreshNode = this.RefreshNode, Selectable = this.Selectable, Caption = this.Caption, Transparency = this.Transparency, MaxVisibleAltitude = this.MaxVisibleAltitude, Visible = this.Visible, AppendNode = this.AppendNode, Collide = this.Collide, DataPath = this.DataPath, Digable = this.Digable, Edit = this.Edit, SkipLod = this.SkipLod, FilterColors = this.FilterColors, FlyTo = this.FlyTo, Fuse = this.Fuse, HandleKey = this.HandleKey, Id = this.Id, Index = this.Index, JsonLayerPropertiesKey = this.JsonLayerPropertiesKey, LayerHandle = this.LayerHandle };
            return my;
        }

        #region Model

        /// <summary>
        /// 可见的最大范围（海拔）
        /// </summary>
        public double MaxVisibleAltitude { get; set; } = -1;

        /// <summary>
        /// 透明度
        /// </summary>
        public double Transparency { get; set; } = 100;
        /// <summary>
        /// 海拔模式
        /// </summary>
        public int AltitudeMode { get; set; } = 100;
        /// <summary>
        /// 挖坑
        /// </summary>
        public bool Digable { get; set; } = true;
        /// <summary>
        /// 碰撞
        /// </summary>
        public bool Collide { get; set; } = false;
        /// <summary>
        /// 融合
        /// </summary>
        public bool Fuse { get; set; } = false;
        /// <summary>
        /// 编辑
        /// </summary>
        public bool Edit { get; set; } = true;
        public bool SkipLod { get; set; } = false;
        /// <summary>
        /// 属性Key
        /// </summary>
        public string JsonLayerPropertiesKey { get; set; } = "";
        /// <summary>
        /// 点云大小
        /// </summary>
        public double PointCloudSize { get; set; } = 4;
        /// <summary>
        /// wf点颜色修改
        /// </summary>
        public int PCColorType { get; set; } = -1;

        /// <summary>
        /// 是否可选
        /// </summary>
        public bool Selectable { get; set; } = true;

        /// <summary>
        /// 是否刷新图层节点
        /// </summary>
        [XmlIgnore]
        public bool RefreshNode { get; set; } = false;
        #endregion
    }

    #region Layer Child Class
    /// <summary>
    /// XmlRoot applies only when this type is the document root. As Layer.FilterColors, the element
    /// name comes from that property's XmlElement attribute.
    /// </summary>
    [XmlRoot("FilterColors")]
    public class GWSFilterColors
    {

        [XmlElement("Color")]
        public string Color { get; set; }
    }

    /// <summary>
    /// 地形图层
    /// </summary>
    public class Terrain : GlobeLayer
    {
        [XmlElement("HandleKey")]
        public override string HandleKey { get; set; }
        /// <summary>
        /// 透明度
        /// </summary>
        public double Transparency { get; set; } = 100;
        /// <summary>
        /// 碰撞
        /// </summary>
        public bool Collide { get; set; } = false;
        /// <summary>
        /// 融合
        /// </summary>
        public bool Fuse { get; set; } = false;

        /// <summary>
        /// Same rule as Layer.Remove, applied to the parent's Terrains list.
        /// </summary>
        public override void Remove()
        {
            if (this.ParentLayer?.Terrains != null && this.ParentLayer.Terrains.Contains(this))
                ParentLayer?.Terrains.Remove(this);
        }

        public Terrain Clone()
        {
            // Copies the terrain and base properties and shares LayerHandle. ParentLayer is set
            // afterwards by the folder clone.
            Terrain my = new Terrain() { HandleKey = this.HandleKey, Transparency = this.Transparency, Collide = this.Collide, AppendNode = this.AppendNode, Caption = this.Caption, DataPath = this.DataPath, FlyTo = this.FlyTo, Fuse = this.Fuse, Id = this.Id, Index = this.Index, LayerHandle = this.LayerHandle, Visible = this.Visible };
            return my;
        }
    }
    #endregion 

    /// <summary>
    /// Workspace header. Every property is written as an XML attribute on its element, and each
    /// starts as an empty string.
    /// </summary>
    public class GlobeWorkSpace
    {
        /// <summary>
        /// 工程ID
        /// </summary>
        [XmlAttribute]
        public string ProjectID { get; set; } = "";

        /// <summary>
        /// 工程版本
        /// </summary>
        [XmlAttribute]
        public string ProjectVersion { get; set; } = "";

        /// <summary>
        /// 软件版本
        /// </summary>
        [XmlAttribute]
        public string SoftwareVersion { get; set; } = "";

        /// <summary>
        /// 工程标题
        /// </summary>
        [XmlAttribute]
        public string ProjectDesc { get; set; } = "";

        /// <summary>
        /// 工程备注
        /// </summary>
        [XmlAttribute]
        public string ProjectRemark { get; set; } = "";

        /// <summary>
        /// 创建者
        /// </summary>
        [XmlAttribute]
        public string Author { get; set; } = "";

        /// <summary>
        /// 最近修改者
        /// </summary>
        [XmlAttribute]
        public string AuthorLastModify { get; set; } = "";

        /// <summary>
        /// 最近修改时间
        /// </summary>
        [XmlAttribute]
        public string DateLastModify { get; set; } = "";

        /// <summary>
        /// 创建日期
        /// </summary>
        [XmlAttribute]
        public string DateCreate { get; set; } = "";


        /// <summary>
        /// GlobeWorkSpace
        /// </summary>
        public GlobeWorkSpace()
        {
            // Every construction makes a fresh GUID. XmlSerializer runs this constructor first, so
            // a file with a ProjectID attribute replaces the value, while a file without one keeps
            // the newly made ID.
            ProjectID = Guid.NewGuid().ToString();
        }
    }

    /// <summary>
    /// 工程主页信息
    /// </summary>
    public class ProjectInfo
    {
        public string ImageBase64 { get; set; }

        /// <summary>
        /// Excluded from JSON, so only ImageBase64 is written. Each get decodes that string through
        /// ImgHelper, and each set encodes the image back into ImageBase64.
        /// </summary>
        [JsonIgnore]
        public Image Image
        {
            get { return ImgHelper.Base64ToImage(ImageBase64); }
            set
            {
                var _base64 = ImgHelper.ImageToBase64(value);
                this.ImageBase64 = _base64;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 工程路径
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 加载时间
        /// </summary>
        public DateTime LoadTime { get; set; }
        /// <summary>
        /// 是否打开
        /// </summary>
        public bool IsOpened { get; set; }

        /// <summary>
        /// Copies only the opened flag, load time, path and title.
        /// </summary>
        public ProjectInfo Clone()
        {
            ProjectInfo my = new ProjectInfo() { IsOpened = this.IsOpened, LoadTime = this.LoadTime, Path = this.Path, Title = this.Title };
            return my;
        }
    }

    /// <summary>
    /// 工程设置
    /// </summary>
    public class ProjectSetting
    {
        /// <summary>
        /// 工程名称（json.setting使用）
        /// </summary>
        [XmlElement("ProjectName")]
        public string ProjectName { get; set; }
        /// <summary>
        /// Logo
        /// </summary>
        [XmlElement("LogoImageBase64")]
        public string LogoImageBase64 { get; set; }

        /// <summary>
        /// Logo是否可视
        /// </summary>
        [XmlElement("LogoImageVisible")]
        public bool LogoImageVisible { get => _logoImageVisible; set => _logoImageVisible = value; }
        /// <summary>
        /// Starts as true, so a setting read without a LogoImageVisible element keeps true.
        /// </summary>
        private bool _logoImageVisible = true;


        /// <summary>
        /// Excluded from XML, so the logo is kept only through LogoImageBase64, which is decoded on
        /// each get and re-encoded on each set.
        /// </summary>
        [XmlIgnore]
        public Image LogoImage
        {
            get { return ImgHelper.Base64ToImage(LogoImageBase64); }
            set
            {
                var _base64 = ImgHelper.ImageToBase64(value);
                this.LogoImageBase64 = _base64;
            }
        }
        /// <summary>
        /// LOGO(loading)
        /// </summary>
        [XmlElement("GlobeImageBase64")]
        public string GlobeImageBase64 { get; set; }

        /// <summary>
        /// Like LogoImage, this property is a decode and encode view over GlobeImageBase64, and
        /// only the string is serialized.
        /// </summary>
        [XmlIgnore]
        public Image GlobeImage
        {
            get { return ImgHelper.Base64ToImage(GlobeImageBase64); }
            set
            {
                var _base64 = ImgHelper.ImageToBase64(value);
                this.GlobeImageBase64 = _base64;
            }
        }
        [XmlElement("Describe")]
        public string Describe { get; set; }
    }
    public class ToolSetting
    {
    }
}
