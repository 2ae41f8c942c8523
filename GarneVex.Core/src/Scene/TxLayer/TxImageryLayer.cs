/*
 * Tree node for a raster imagery layer built from DataPath. InitTxLayer creates the ImageryLayer,
 * flags .lcad files through IsLcad and makes only those selectable. It then applies the stored
 * Transparency as opacity and adds the layer to, or removes it from,
 * SceneCtl.OverlayImageryCollection according to Attach. ProjectSave copies the live opacity back
 * into Transparency. On Save As of an online map, it also copies the image and its legend into the
 * project. The Contains extension matches overlay entries with IsSame.
 */
using System.IO;
using System.Xml.Serialization;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.CommonTools;

namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// 卫图图层
    /// </summary>
    public class TxImageryLayer : TxLayerBase, ITxNode
    {
        [XmlIgnore]
        public ImageryLayer ImgeLayer
        {
            get
            {
                return this.TxLayer as ImageryLayer;
            }
        }

        [XmlIgnore]
        public override NodeType TxNodeType
        {
            get
            {
                return NodeType.ImageryLayer;
            }
        }

        /// <summary>
        /// Serialized with the node; InitTxLayer sets it for a .lcad path but never clears it.
        /// </summary>
        public bool IsLcad { get; set; } = false;

        /// <summary>
        /// 透明度
        /// </summary>
        public double Transparency { get; set; } = 1;


        /// <summary>
        /// 卫图是否挂载到地球上，默认不挂载
        /// </summary>
        public bool Attach { get; set; } = false;

        public bool IsHistoricalImageLayer { get; set; } = false;
        public string LegendImageName { get; set; } = string.Empty;

        protected override void InitTxLayer()
        {
            this.TxLayer = new ImageryLayer(this.DataPath);
            // 自动识别 .lcad 后缀
            if (Path.GetExtension(DataPath).Equals(".lcad", System.StringComparison.OrdinalIgnoreCase))
            {
                IsLcad = true;
            }
            // 如果是 .lcad 就允许选中，其他的遥感影像不可选中
            this.TxLayer.Selectable = IsLcad;
            // Transparency defaults to 1 and is narrowed to float for Opacity; ProjectSave copies
            // the live Opacity back, so the saved value follows edits.
            ImgeLayer.Opacity = (float)this.Transparency;
            this.SetAttach();
        }


        /// <summary>
        /// 设置是否挂载到地球
        /// </summary>
        public void SetAttach()
        {
            // Attach takes effect only through this method; changing the property alone does not
            // touch the overlay collection.
            if (this.Attach)
            {
                AddOverlayImage();
            }
            else
            {
                RemoveOverlayImage();
            }
        }

        public override void Remove()
        {
            // The overlay entry is dropped before the base removal, so no overlay entry outlives
            // the node.
            RemoveOverlayImage();
            base.Remove();
        }


        private void RemoveOverlayImage()
        {
            // Both helpers test membership first, so attaching twice adds one entry and detaching
            // an absent layer does nothing.
            if (this.ImgeLayer != null && SceneCtl.OverlayImageryCollection.Contains(this.ImgeLayer))
                SceneCtl.OverlayImageryCollection.Remove(this.ImgeLayer);
        }

        private void AddOverlayImage()
        {
            if (this.ImgeLayer != null && !SceneCtl.OverlayImageryCollection.Contains(this.ImgeLayer))
                SceneCtl.OverlayImageryCollection.Add(this.ImgeLayer);
        }

        public override void ProjectSave(bool isSaveAs)
        {
            //拷贝图片文件到工程的"在线底图"文件夹中，把路径修改为相对工程的路径
            this.Transparency = this.ImgeLayer.Opacity;
            // On Save As of an online map the image is copied and base.ProjectSave is skipped;
            // every other case goes to the base class.
            if (isSaveAs && this.IsOnlineMapInPrj)
            {
                var workDir = Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath);
                if (!Directory.Exists(workDir))
                {
                    Directory.CreateDirectory(workDir);
                }

                var targetPath = Path.Combine(workDir, Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath));
                if (!Directory.Exists(targetPath))
                {
                    Directory.CreateDirectory(targetPath);
                }

                // For workspace proj.x in folder W the target folder is W\proj\在线底图. The file name
                // comes from DataPath, while the copy reads from ImgeLayer.Url.
                var localPath = Path.Combine(targetPath, "在线底图", Path.GetFileName(DataPath));
                if (!Directory.Exists(Path.GetDirectoryName(localPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                }
                File.Copy(this.ImgeLayer.Url, localPath, true);
                // A legend is copied from the image's folder to the same target folder,
                // overwriting any existing file.
                if (!string.IsNullOrEmpty(this.LegendImageName))
                {
                    var legendPath = Path.Combine(Path.GetDirectoryName(localPath), LegendImageName);
                    var legendSourcePath = Path.Combine(Path.GetDirectoryName(this.ImgeLayer.Url),
                        LegendImageName);
                    File.Copy(legendSourcePath, legendPath, true);
                }
                // DataPath changes only when the copy exists, and is then stored relative to the
                // workspace folder.
                if (File.Exists(localPath))
                {
                    //只保存相对路径
                    this.DataPath = localPath;
                    if (Path.IsPathRooted(this.DataPath))
                    {
                        this.DataPath = ConfigPath.GetRelativePath(Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath), this.DataPath);
                    }
                }
            }
            else
            {
                base.ProjectSave(isSaveAs);
            }
            VelviVio.Instance.LogManager.Logger.Info(string.Format("ProjectSave完成,透明度{0}：{1}", Transparency,DataPath));
        }


    }
    /// <summary>
    /// ImageryLayer扩展
    /// </summary>
    public static class OverlayImageryCollectionExt
    {
        public static bool Contains(this OverlayImageryCollection imageryCollection, ImageryLayer imagery)
        {
            // Linear scan by index; an empty collection returns false.
            for (int i = 0; i < imageryCollection.Length; i++)
            {
                var item = imageryCollection[i];
                if (item.IsSame(imagery))
                {
                    return true;
                }
            }
            return false;
        }
    }



}
