/*
 * Builds the workspace's favorites layer and root layer group, each call replacing whatever object
 * was held before. CreateFav also makes sure a feature layer file exists at the given path,
 * creating its folder and a newly saved layer when the file is missing. The two methods share no
 * state and can be called in either order.
 */
using System.IO;
using DalnoLin.Scene;

using GarneVex.Core.Scene.TxLayer;


namespace GarneVex.Controls.Entity.WorkSpace
{
    /// <summary>
    /// 管理当前工作空间的图层组
    /// </summary>
    public class TxLayers
    {
        /// <summary>
        /// 收藏夹图层
        /// </summary>
        public TxFavoritesLayer Favorites { get; set; }

        /// <summary>
        /// 图层组
        /// </summary>
        public TxRootGroup RootGroup { get; set; }

        /// <summary>
        /// 创建的收藏夹图层
        /// </summary>
        /// <param name="title">收藏夹图层显示名</param>
        /// <param name="url">图层路径</param>
        public void CreateFav(string title, string url)
        {
            Favorites = new TxFavoritesLayer();
            Favorites.Caption = title;
            Favorites.DataPath = url;
            Favorites.Visible = true;
            // An existing file is left as it is, so its contents are kept.
            if(!File.Exists(url))
            {
                string folder = Path.GetDirectoryName(url);
                // The folder is null or empty for a path with no folder part, so no directory is
                // created then.
                if(!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                FeatureLayer layer = new FeatureLayer(url);
                // The layer is saved and disposed at once; Favorites keeps only the path in
                // DataPath, not this object.
                layer.Save();
                layer.Dispose();
            }
            
        }

        /// <summary>
        /// 创建的图层组
        /// </summary>
        /// <param name="title">图层组名</param>
        public void CreateLayerGroup(string title)
        {
            // Each call discards any earlier group and starts a new, visible one.
            RootGroup = new TxRootGroup();
            RootGroup.Caption = title;
            RootGroup.Visible = true;
            RootGroup.AppendSuccess = true;//加载打开是，为true
        }
    }
}
