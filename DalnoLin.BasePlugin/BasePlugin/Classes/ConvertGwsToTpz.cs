/*
 * Converts a v5.0 .gws workspace file into a v6.0 .tpz workspace beside it. GwsToTpz checks the
 * path, deserializes the .gws XML (GB18030) into the GwsWorkSpace model, and stores that model and
 * the source path in two fields. ChangeGwsToTpz then sets up an XmlConfigNodeMgr with one callback
 * per target node type, and creates and saves the new file. The callbacks read that stored state:
 * the layer callback rebuilds the layer tree from the source layers and terrains, and the setting
 * callbacks mix source values with values from the running main form. The remaining classes are
 * the XmlSerializer model of the .gws file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System.Linq;
using System.Xml;
using GarneVex.CommonTools.Xml;
namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 工作空间类型转换
    /// </summary>
    public class ConvertGwsToTpz
    {
        /// <summary>
        /// 用于V5.0的工作空间文件路径
        /// </summary>
        private string _gwsPath;
        /// <summary>
        /// v5.0工作空间转化为v6.0工作空间
        /// </summary>
        public string GwsToTpz(string gwsPath)
        {
            // Each failure path here and below shows a message box and returns null; callers get a
            // path back only on success.
            if (!File.Exists(gwsPath))
            {
                XtraMessageBox.Show("文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
               
            }

            string pathExtension = Path.GetExtension(gwsPath);
            // string.Equals is ordinal and case-sensitive, so only the lowercase extensions match;
            // a file ending in .GWS falls through to the final else and is reported as incorrect.
            // A .tpz path is returned untouched and is not read.
            if (pathExtension.Equals(".tpz"))
            {
                return gwsPath;
            }
            else if (pathExtension.Equals(".gws"))
            {
                // Stored before the read because GlobeLayersCallBack later builds the favorites
                // file path from it.
                _gwsPath = gwsPath;
                // InitGws must run before ChangeGwsToTpz, because the registered callbacks read
                // the gws field that it fills.
                if (InitGws(gwsPath))
                {
                    return ChangeGwsToTpz(gwsPath);
                }
                else
                {
                    XtraMessageBox.Show("文件不正确!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
            else
            {
                XtraMessageBox.Show("文件不正确!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return null;
        }
        /// <summary>
        /// 初始化图层
        /// </summary>
        /// <param name="gwsPath"></param>
        /// <returns></returns>
        private bool InitGws(string gwsPath)
        {
            // Deserializes the whole file into a new GwsWorkSpace, which replaces the gws
            // instance. Neither this method nor GwsToTpz catches exceptions, so any exception from
            // the reader reaches GwsToTpz's caller.
            gws = XmlHelper.ReadXml<GwsWorkSpace>(gwsPath,System.Text.Encoding.GetEncoding("GB18030"));
            return true;
        }
        /// <summary>
        /// Shared between InitGws and every callback registered in ChangeGwsToTpz; it stays an
        /// empty model until InitGws replaces it.
        /// </summary>
        private GwsWorkSpace gws = new GwsWorkSpace();
        /// <summary>
        /// 将数据转换成v6.0工作空间
        /// </summary>
        /// <param name="gwsPath"></param>
        /// <returns></returns>
        private string ChangeGwsToTpz(string gwsPath)
        {
            XmlConfigNodeMgr mgr=new XmlConfigNodeMgr();
            //设置xml根节点名称
            mgr.RootName = "GlobeWorkSpace";
            //设置版本号
            mgr.Version = "1.0";
            //设置当前xml的编码
            mgr.Encoding = "GB18030";

            //注册节点和对应实体的转换事件
            mgr.RegisterConfig<BaseSetting>(BaseSettingCallBack);
            // Each registration links a target node type to a callback that fills its entity. The
            // callbacks use this instance's gws and _gwsPath fields, so concurrent conversions on
            // one instance share that state.
            mgr.RegisterConfig<ProjectSetting>(ProjectSettingCallBack);
            mgr.RegisterConfig<GlobeLayers>(GlobeLayersCallBack);
            mgr.RegisterConfig<DataProcessingBuilder.CoordinateSystem.CoordinateInfo>(CoordinateInfoCallBack);
            // The output sits beside the source with the same base name, e.g. D:\w\site.gws
            // becomes D:\w\site.tpz.
            mgr.Path = Path.ChangeExtension(gwsPath,".tpz");
            
            //添加xml文件
            if (File.Exists(mgr.Path))
            {
                // An existing .tpz is kept by renaming it with a 14-digit yyyyMMddHHmmss stamp
                // appended to its base name, so the new file does not replace it.
                string path = Path.Combine(Path.GetDirectoryName(mgr.Path), Path.GetFileNameWithoutExtension(mgr.Path) + DateTime.Now.ToString("yyyyMMddHHmmss") + ".tpz");
                File.Move(mgr.Path, path);
            }
            // All registrations and Path are set before Create, and Save writes to mgr.Path, which
            // is the value returned.
            mgr.Create();
            //保存数据
            mgr.Save();
            return mgr.Path;


        }

        private void CoordinateInfoCallBack(XmlConfigNode obj)
        {
            
            // Unlike the other callbacks, this replaces the node's entity with the deserialized
            // CoordinateInfo object itself rather than filling the one GetConfig returns. A .gws
            // without a CoordinateInfo element leaves it null.
            obj.Config = gws.CoordinateInfo;
        }
        /// <summary>
        /// 图层节点
        /// </summary>
        /// <param name="obj"></param>
        private void GlobeLayersCallBack(XmlConfigNode obj)
        {
            //获取节点对应的实体
            var layers = obj.GetConfig<GlobeLayers>();
            //收藏夹
            layers.Favorites =new Favorites()
            {
                DataPath = Path.Combine(Path.GetDirectoryName(_gwsPath),Path.GetFileNameWithoutExtension(_gwsPath)+"-favorites.kml"),
                Id = 0,
                AltitudeMode = 100,
                AppendNode = true,
                Caption = "收藏夹",
                Collide = true,
                Digable = true,
                Edit = true,
                Fuse = false,
                HandleKey = "FavoritesLayerHandle",
                Index = 0,
                Visible = true,
                Transparency = 100,
                Selectable = true

            };
            //图层组
            var layerFolder = new LayerFolder()
            {
                DataPath = "数据图层",
                Caption = "数据图层",//可能空
                Index = 0,//默认0,要求递增 由大到小
                Id = 0,//默认0 唯一 要求递增
                Visible = true,
                AppendNode = true,
                HandleKey = "LayerGroupHandle",//图层组类型定义
                
            };
            // The favorites layer points to <source folder>\<source name>-favorites.kml, e.g.
            // D:\w\site-favorites.kml. All source layers and terrains go under this single root
            // folder. InitLayers must run before InitTerrains, because terrain indexes start above
            // the largest index the layers received.
            layers.LayerFolder = layerFolder;
            //初始化图层数据
            InitLayers(gws.Layers,layerFolder);
            //初始化地形数据
            InitTerrains(gws.Terrains, layerFolder);

        }
        /// <summary>
        /// 初始化地形数据
        /// </summary>
        private void InitTerrains(GWSTerrains terrains, LayerFolder rootLayerNode)
        {
            // With no top-level layers the terrains are numbered from 0.
            int maxZero = rootLayerNode.GlobeLayers.Select(x => x.Index).DefaultIfEmpty(-1).Max();
            // Walks the terrains from last to first while counting upward, so the first terrain in
            // the file gets the highest index. For example, if GlobeLayers reports a largest Index
            // of 2 and there are two terrains, the second gets 3 and the first gets 4.
            for (int i = terrains.Items.Count - 1; i >= 0; i--)
            {
                maxZero++;
                GWSTerrain item = terrains.Items[i];
                // Keeps the source ID, caption, path and visibility. Visible is true only when the
                // stored int is exactly 1; Collide and Fuse are set to false for every terrain.
                rootLayerNode.Terrains.Add(new Terrain()
                {
                    Index = maxZero,
                    AppendNode = true,
                    Id = item.ID,
                    Caption = item.Caption,
                    Collide = false,
                    DataPath = item.DataPath,
                    Fuse = false,
                    HandleKey = "TerrainHandle",
                    Visible = item.Visible == 1,
                });

            }
        }


        /// <summary>
        /// 初始化图层数据
        /// </summary>
        /// <param name="layers"></param>
        /// <param name="rootLayerNode"></param>
        private void InitLayers(GWSLayers layers,LayerFolder rootLayerNode)
        {
            // Indexes within one folder count down from Count-1 to 0 in file order, e.g. three
            // items get 2, 1 and 0. Each nested folder restarts its own numbering.
            for (int i = 0; i < layers.Items.Count; i++)
            {
                int maxZero = layers.Items.Count - 1-i;
                GWSLayer item = layers.Items[i];
                // Items whose Type is 10 become folders and recurse into their own Layers when
                // present. Every other Type becomes a plain layer, and any Layers it holds are not
                // read.
                if (item.Type == 10)
                {
                    LayerFolder layerFolder = new LayerFolder()
                    {
                        Index = maxZero,//默认0,要求递增 由大到小
                        Visible = item.Visible == 1,
                        HandleKey = "LayerGroupHandle",//图层组类型定义
                        DataPath = item.DataPath,
                        Caption = item.Caption,
                        Id = item.ID,
                        AppendNode = true
                    };
                    rootLayerNode.LayerFolders.Add(layerFolder);
                    if (item.Layers != null)
                        InitLayers(item.Layers,layerFolder);
                }
                else
                {
                    // The int flags map to true only when equal to 1. AltitudeMode and
                    // FilterColors are passed across unchanged, while Digable, Fuse and
                    // Transparency get fixed values.
                    Layer layer = new Layer
                    {
                        Index = maxZero,//默认0,要求递增 由大到小
                        AppendNode = true,
                        Id = item.ID,
                        Caption = item.Caption,
                        DataPath = item.DataPath,
                        HandleKey = "LayerHandle",
                        Visible = item.Visible == 1,
                        Fuse = false,
                        AltitudeMode = item.AltitudeMode,
                        Collide = item.Collidable == 1,
                        Digable = true,
                        Edit = item.Editable == 1,
                        FilterColors = item.FilterColors,
                        Selectable = item.Selectable == 1,
                        Transparency = 100,
                        
                    };
                    rootLayerNode.Layers.Add(layer);
                }
            }
        }

        

        /// <summary>
        /// 项目设置
        /// </summary>
        /// <param name="obj"></param>
        private void ProjectSettingCallBack(XmlConfigNode obj)
        {
            //获取节点对应的实体
            var projectSetting = obj.GetConfig<ProjectSetting>();

            //实体赋值
            projectSetting.ProjectName = gws.Caption;
            // The project name comes from the .gws Caption, while the logo is taken from the
            // running application's globe control, not from the source file.
            projectSetting.LogoImageVisible = true;
            projectSetting.GlobeImage = GarneVex.Instance.MainForm.GlobeControl.GlobeLogo;

        }
        /// <summary>
        /// 基础设置
        /// </summary>
        /// <param name="obj"></param>
        private void BaseSettingCallBack(XmlConfigNode obj)
        {
            //获取节点对应的实体
            var baseSetting = obj.GetConfig<BaseSetting>();
            //实体赋值
            baseSetting.LatLonGridVisible = false;
            // The lat/lon grid, scaler and overview are all turned off in the converted workspace,
            // whatever the source says.
            baseSetting.ScalerVisible = false;
            baseSetting.OverViewVisible = false;
            //相机位置
            var item = GarneVex.Instance.MainForm.ConfigHandle.AnalysisConfig() as DalnoLin.Frame.FrameElement;
            // The camera comes from the current application configuration. If AnalysisConfig does
            // not return a FrameElement, or that element has no BaseSetting, the as cast and the
            // null-conditional chain leave CameraState null.
            baseSetting.CameraState = item?.BaseSetting?.CameraState;
        }


        
    }

   


   

    /// <summary>
    /// 企业空间工程序列化
    /// </summary>
    [System.Xml.Serialization.XmlRoot("GlobeWorkSpace")]//用于定义 在当前类型的根节点
    public class GwsWorkSpace
    {
        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlElement("Name")]//定一个当前字段的节点名
        public string Name { get; set; }
        /// <summary>
        /// 别名
        /// </summary>
        [System.Xml.Serialization.XmlElement("Caption")]
        public string Caption { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        [System.Xml.Serialization.XmlElement("Version")]
        public double Version { get; set; }
        /// <summary>
        /// GwsWorkSpace has no constructor that creates this, so XmlSerializer leaves Layers null
        /// when the element is missing; the same holds for Terrains.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Layers")]
        public GWSLayers Layers { get; set; }
        [System.Xml.Serialization.XmlElement("Terrains")]
        public GWSTerrains Terrains { get; set; }
        /// <summary>
        /// Each DesktopConfig element is held as an untyped XmlElement rather than mapped to a
        /// model class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DesktopConfig")]
        public List<XmlElement> DesktopConfig { get; set; }

        /// <summary>
        /// 坐标关系
        /// </summary>
        [System.Xml.Serialization.XmlElement("CoordinateInfo")]
        public DataProcessingBuilder.CoordinateSystem.CoordinateInfo CoordinateInfo { get; set; }

    }
    /// <summary>
    /// 地形集合
    /// </summary>
    [System.Xml.Serialization.XmlRoot("Terrains")]
    public class GWSTerrains
    {
        [System.Xml.Serialization.XmlElement("MaxID")]
        public int MaxID { get; set; }
        [System.Xml.Serialization.XmlElement("Terrain")]
        public List<GWSTerrain> Items { get; set; }
        /// <summary>
        /// Creating the list here keeps Items non-null even when the file has no Terrain elements.
        /// </summary>
        public GWSTerrains()
        {
            Items = new List<GWSTerrain>();
        }
        public void RemoveItem(GWSTerrain item)
        {
            // Ignores null and items not in the list; List.Remove then drops the first entry equal
            // to item.
            if (item != null && Items.Contains(item))
                this.Items.Remove(item);
        }
    }
    /// <summary>
    /// 序列化项目信息类
    /// </summary>
    public class GWSTerrain
    {
        /// <summary>
        /// ID
        /// </summary>
        [System.Xml.Serialization.XmlElement("ID")]
        public int ID { get; set; }
        /// <summary>
        /// 显示名
        /// </summary>
        [System.Xml.Serialization.XmlElement("Caption")]
        public string Caption { get; set; }
        /// <summary>
        /// 别名
        /// </summary>
        [System.Xml.Serialization.XmlElement("Alias")]
        public string Alias { get; set; }
        /// <summary>
        /// 是否可视
        /// </summary>
        [System.Xml.Serialization.XmlElement("Visible")]
        public int Visible { get; set; }
        /// <summary>
        /// 数据路径
        /// </summary>
        [System.Xml.Serialization.XmlElement("DataPath")]
        public string DataPath { get; set; }
    }
    /// <summary>
    /// 图层集合
    /// </summary>
    [System.Xml.Serialization.XmlRoot("Layers")]
    public class GWSLayers
    {
        [System.Xml.Serialization.XmlElement("MaxID")]
        public int MaxID { get; set; }
        [System.Xml.Serialization.XmlElement("Layer")]
        public List<GWSLayer> Items { get; set; }
        /// <summary>
        /// As with terrains, Items is non-null even for a Layers element with no Layer children.
        /// </summary>
        public GWSLayers()
        {
            Items = new List<GWSLayer>();
        }
        public void RemoveItem(GWSLayer item)
        {
            if (item != null && Items.Contains(item))
                this.Items.Remove(item);
        }
    }
    /// <summary>
    /// XML model of one .gws layer. The converter treats it as a folder, holding child Layers, when
    /// Type is 10. It can also be built from a live GSOLayer.
    /// </summary>
    public class GWSLayer
    {
        /// <summary>
        /// XmlSerializer calls this constructor before it assigns the values it reads, so these
        /// defaults apply to any element missing from the file; a missing Visible therefore reads
        /// as 1 and the converter shows the layer.
        /// </summary>
        public GWSLayer()
        {
            Visible = 1;
            Selectable = 1;
            Editable = 0;
            Collidable = 0;
            SupportBigData = 0;
            OnlyShowMostNearRange = 0;
            Opaque = 1;
            MaxVisibleAltitude = -1;
            MinVisibleAltitude = -1;
            ObjectMaxVisibleDistance = -1;
            ObjectMinVisibleDistance = -1;
            ObjectMaxVisiblePixelSize = -1;
            ObjectMinVisiblePixelSize = 5;
            AltitudeMode = 100;
        }
        public GWSLayer(GSOLayer layer)
        {
            // This constructor does not chain to the parameterless one. A null layer therefore
            // leaves every property at its type default (0 or null) rather than the defaults
            // above. Type, ID, DataPath and FilterColors are not set here.
            if (layer != null)
            {
                Visible = layer.Visible ? 1 : 0;
                Selectable = layer.Selectable ? 1 : 0;
                Editable = layer.Editable ? 1 : 0;
                Collidable = layer.Collidable ? 1 : 0;
                // SupportBigData is 1 only for PostGIS layers.
                SupportBigData = layer.Type == EnumLayerType.PostGISLayer ? 1 : 0;
                OnlyShowMostNearRange = layer.OnlyShowMostNearRange ? 1 : 0;
                Opaque = layer.Opaque;
                MaxVisibleAltitude = layer.MaxVisibleAltitude;
                MinVisibleAltitude = layer.MinVisibleAltitude;
                ObjectMaxVisibleDistance = layer.ObjectMaxVisibleDistance;
                ObjectMinVisibleDistance = layer.ObjectMinVisibleDistance;
                ObjectMaxVisiblePixelSize = layer.ObjectMaxVisiblePixelSize;
                ObjectMinVisiblePixelSize = layer.ObjectMinVisiblePixelSize;
                AltitudeMode = (int)layer.AltitudeMode;
                Name = layer.Name;
                Caption = layer.Caption;
                Alias = layer.Alias;
            }
        }
        /// <summary>
        /// 图层类型
        /// </summary>
        [System.Xml.Serialization.XmlElement("Type")]
        public int Type { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        [System.Xml.Serialization.XmlElement("ID")]
        public int ID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlElement("Name")]
        public string Name { get; set; }
        /// <summary>
        /// 显示名
        /// </summary>
        [System.Xml.Serialization.XmlElement("Caption")]
        public string Caption { get; set; }
        /// <summary>
        /// 别名
        /// </summary>
        [System.Xml.Serialization.XmlElement("Alias")]
        public string Alias { get; set; }
        /// <summary>
        /// 是否可视
        /// </summary>
        [System.Xml.Serialization.XmlElement("Visible")]
        public int Visible { get; set; }
        /// <summary>
        /// 是否支持地物选择
        /// </summary>
        [System.Xml.Serialization.XmlElement("Selectable")]
        public int Selectable { get; set; }
        /// <summary>
        /// 是否支持地物编辑
        /// </summary>
        [System.Xml.Serialization.XmlElement("Editable")]
        public int Editable { get; set; }
        /// <summary>
        /// 是否支持碰撞检测
        /// </summary>
        [System.Xml.Serialization.XmlElement("Collidable")]
        public int Collidable { get; set; }
        /// <summary>
        /// 是否支持海量数据
        /// </summary>
        [System.Xml.Serialization.XmlElement("SupportBigData")]
        public int SupportBigData { get; set; }
        /// <summary>
        /// 是否只绘制最近采样数据
        /// </summary>
        [System.Xml.Serialization.XmlElement("OnlyShowMostNearRange")]
        public int OnlyShowMostNearRange { get; set; }
        /// <summary>
        /// 不透明度
        /// </summary>
        [System.Xml.Serialization.XmlElement("Opaque")]
        public double Opaque { get; set; }
        /// <summary>
        /// 最大可见海拔
        /// </summary>
        [System.Xml.Serialization.XmlElement("MaxVisibleAltitude")]
        public double MaxVisibleAltitude { get; set; }
        /// <summary>
        /// 最小可见海拔
        /// </summary>
        [System.Xml.Serialization.XmlElement("MinVisibleAltitude")]
        public double MinVisibleAltitude { get; set; }
        /// <summary>
        /// 最大可见距离
        /// </summary>
        [System.Xml.Serialization.XmlElement("ObjectMaxVisibleDistance")]
        public double ObjectMaxVisibleDistance { get; set; }
        /// <summary>
        /// 最小可见距离
        /// </summary>
        [System.Xml.Serialization.XmlElement("ObjectMinVisibleDistance")]
        public double ObjectMinVisibleDistance { get; set; }
        /// <summary>
        /// 最大可见大小
        /// </summary>
        [System.Xml.Serialization.XmlElement("ObjectMaxVisiblePixelSize")]
        public double ObjectMaxVisiblePixelSize { get; set; }
        /// <summary>
        /// 最小可见大小
        /// </summary>
        [System.Xml.Serialization.XmlElement("ObjectMinVisiblePixelSize")]
        public double ObjectMinVisiblePixelSize { get; set; }
        /// <summary>
        /// 高程模式
        /// </summary>
        [System.Xml.Serialization.XmlElement("AltitudeMode")]
        public int AltitudeMode { get; set; }
        /// <summary>
        /// 图层滤色
        /// </summary>
        [System.Xml.Serialization.XmlElement("FilterColors")]
        public GWSFilterColors FilterColors { get; set; }
        [System.Xml.Serialization.XmlElement("DataPath")]
        public string DataPath { get; set; }
        /// <summary>
        /// 子图层数量
        /// </summary>
        [System.Xml.Serialization.XmlElement("ChildLayer")]
        public int? ChildLayer { get; set; }
        /// <summary>
        /// Follows XmlSerializer's ShouldSerialize naming convention: the ChildLayer element is
        /// written only when it has a value.
        /// </summary>
        public bool ShouldSerializeChildLayer() { return ChildLayer.HasValue; }
        /// <summary>
        /// 子图层
        /// </summary>
        [System.Xml.Serialization.XmlElement("Layers")]
        public GWSLayers  Layers { get; set; }
    }
}
