/*
 * Specializes the feature layer for favorites with a fixed node type, image key and menu keys. On
 * Save As it writes its features into a package named after the workspace and points DataPath
 * there before the base save runs. Adding it to the globe resolves a relative data path,
 * initializes the layer and adds it to the scene through Main.InvokeTask, recording success or an
 * error message.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core.Scene.TxLayer
{
    public class TxFavoritesLayer : TxFeatureLayer
    {
        private ILog logger;
        public TxFavoritesLayer()
        {
            logger = VelviVio.Instance.LogManager.CreateLog(this.GetType());
        }
        public override NodeType TxNodeType => NodeType.Favorites;

        /// <summary>
        /// XmlIgnore keeps the image and menu keys out of serialized XML; the menu keys start from
        /// fixed defaults but can be replaced.
        /// </summary>
        [XmlIgnore]
        public override string ImageKey => "收藏夹";
        private string _menuKey = "FavoritesMenuKey";
        [XmlIgnore]
        public override string StripMenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
            }
        }
        private string _floatMenuKey = "FavoritesFloatMenuKey";
        [XmlIgnore]
        public override string FloatMenuKey
        {
            get
            {
                return _floatMenuKey;
            }
            set
            {
                _floatMenuKey = value;
            }
        }

        public override void ProjectSave(bool isSaveAs)
        {
            string path = this.DataPath;
            if (isSaveAs)
            {
                logger.Info("开始保存收藏夹SaveAs");
                string filedir = Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath);
                if (!Directory.Exists(filedir))
                {
                    Directory.CreateDirectory(filedir);
                }
                string workSpaceName = Path.GetFileName(Main.WorkSpaceMgr.WorkPath);
                // The package sits beside the workspace file: "site.tpz" becomes
                // "siteFavorites.tpkg", and a name without ".tpz" just gets "Favorites.tpkg"
                // appended.
                path = Path.Combine(filedir, workSpaceName.Replace(".tpz", "Favorites")+ ".tpkg");
                // DataPath is switched to the new package before writing; a plain save skips this
                // block and keeps the existing path.
                this.DataPath = path;
                var s = this.FteLayer.SaveAs(path);
                logger.Info("收藏夹保存成功SaveAs");
            }
            base.ProjectSave(isSaveAs);
            logger.Info("ProjectSave完成");
        }

        public override void AddToGlobe()
        {
            // A non-empty relative DataPath is resolved against the directory of the project file.
            if (!Path.IsPathRooted(this.DataPath) && !string.IsNullOrEmpty(this.DataPath))
            {
                this.DataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(TpzPath), this.DataPath);
            }
            InitTxLayer();
            if (SceneCtl != null)
            {
                if (this.TxLayer != null)
                {
                    // A fresh GUID name is assigned on each add; visibility is applied and
                    // AppendSuccess set only after the scene accepts the layer.
                    this.TxLayer.Name = Guid.NewGuid().ToString();
                    Main.InvokeTask(new Action(() =>
                    {
                        var s = SceneCtl.Scene.Layers.Add(this.TxLayer);
                        if (s)
                        {
                            this.TxLayer.Show = this.Visible;
                            this.AppendSuccess = true;
                        }
                        else
                        {
                            this.AppendSuccess = false;
                            this.AppendErrorMsg = "加载失败！请在【帮助】模块联系我们。";
                        }
                    }));
                }
                else
                {
                    // If InitTxLayer leaves no layer, failure is recorded immediately; with no
                    // scene control nothing is recorded.
                    this.AppendSuccess = false;
                    this.AppendErrorMsg = "加载失败！请在【帮助】模块联系我们。";
                }
            }
        }


        /// <summary>
        /// Empty override: locating the favorites layer does nothing.
        /// </summary>
        public override void Location()
        {
        }
    }
}
