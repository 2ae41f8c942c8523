/*
 * Finds BIM model layers in the scene's layer tree and reads each layer's component index into
 * BIMFeature trees. It also loads and saves the bookmark list as BIMBook.json in a folder named
 * after the current workspace. The loaded list is cached in the static BIMBooks field and handed
 * out as the same instance on later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GarneVex.CommonTools;
using GarneVex.Core;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMFeatureManager
    {
        /// <summary>
        /// Set only by a successful GetBIMBooks; SaveAs writes this field, not a list passed to
        /// SaveBIMBooks.
        /// </summary>
        public static List<BIMBook> BIMBooks;

        /// <summary>
        /// 获取倾斜摄影图层
        /// </summary>
        /// <returns></returns>
        public static List<GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer> GetBIMLayer()
        {
            // Walks depth-first from the root layer group, so layers come back in tree order.
            var rootFolder = VelviVio.Instance.MainForm.TreeView.LayerGroup;
            var tilesLayers = new List<GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer>();
            FindBIMLayers(rootFolder.TxNodes, tilesLayers);
            return tilesLayers;
        }

        /// <summary>
        /// 递归获取倾斜摄影图层
        /// </summary>
        /// <param name="txNodes"></param>
        /// <param name="txTxe3DTiles"></param>
        private static void FindBIMLayers(
            System.ComponentModel.BindingList<GarneVex.Core.Interface.Control.TreeView.ITxNode> txNodes, 
            List<GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer> txTxe3DTiles)
        {
            foreach (var child in txNodes)
            {
                // Only 3D tiles layers of the Glbmodel or Normalmodel type count; folders are
                // searched recursively and any other node is skipped.
                if (child.TxNodeType == NodeType.Txe3DTilesLayer)
                {
                    var txTxe3DTilesLayer = child as GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer;
                    if (txTxe3DTilesLayer.TilesType == Txe3DTileDataType.Glbmodel|| txTxe3DTilesLayer.TilesType == Txe3DTileDataType.Normalmodel)
                    {
                        txTxe3DTiles.Add(txTxe3DTilesLayer);
                    }
                }
               else if (child.TxNodeType == NodeType.LayerFolder)
                {
                    FindBIMLayers(child.TxNodes, txTxe3DTiles);
                }
            }
        }

        public static List<BIMFeature> GetBIMFeatures(string fileName, GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer item, BIMLayer bimlayer = null)
        {
            var bimFeatures=new List<BIMFeature>();
            var result = new List<BIMFeature>();
            // Returns an empty list when the file is missing, has no db, or holds fewer than three
            // entries.
            var isex = System.IO.File.Exists(fileName);
            if (isex)
            {
                BIMJson bIMJson = JsonHelp.Readjson<BIMJson>(fileName);
                if (bIMJson?.db != null)
                {
                    var count = bIMJson.db.parentIds.Count();
                    // Entries 0 and 1 are skipped. A component's Id is its position in the
                    // parallel lists, and names and boundingBoxes must be at least as long as
                    // parentIds. A parent id that is not a number makes Convert.ToInt32 throw.
                    for (int i = 2; i < count; i++)
                    {
                        var parentId = Convert.ToInt32(bIMJson.db.parentIds[i].ToString());
                        var featireItem = new BIMFeature() { Id = i, ParentId = parentId, Name = i.ToString() + "--[名称]:" + bIMJson.db.names[i].ToString(), BoundingBoxe = bIMJson.db.boundingBoxes[i], TilesLayer = item };
                        // With a saved layer, a stored flag overrides the default Checked state;
                        // ids missing from DBVisible stay Checked.
                        if (bimlayer != null)
                        {
                            if (bimlayer.DBVisible.ContainsKey(i))
                            {
                                var visible = bimlayer.DBVisible[i];
                                featireItem.CheckState = visible ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                            }
                        }

                        bimFeatures.Add(featireItem);

                    }

                    // Each feature's children are the features whose ParentId equals its Id. The
                    // result is the first group of the lookup, meaning entry 2 and its siblings:
                    // parentIds 1, 2, 1 at positions 2, 3, 4 give roots 2 and 4, with 3 under 2.
                    ILookup<int, BIMFeature> lookup = bimFeatures.ToLookup(x => x.ParentId);
                    foreach (var bIMFeature in bimFeatures)
                    {
                        bIMFeature.BIMFeatures.AddRange(lookup[bIMFeature.Id]);
                    }

                    result.AddRange(lookup.FirstOrDefault() ?? Enumerable.Empty<BIMFeature>());

                }
            }

            return result;
        }

        public static List<BIMBook> GetBIMBooks()
        {
            if (BIMBooks == null)
            {
                string workPath = VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath;
                // For example, a WorkPath of proj\site.ws resolves to proj\site\BIMBook.json.
                string workDir = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
                string fileName = Path.Combine(workDir, $"BIMBook.json");
                var isex = File.Exists(fileName);
                // Without the file the field stays null and null is returned, so each later call
                // checks the disk again. Once a list is loaded, it is returned whatever WorkPath
                // later becomes.
                if (isex)
                {
                    BIMBooks = JsonHelp.Readjson<List<BIMBook>>(fileName);
                }

            }

            return BIMBooks;
        }

        public static void SaveBIMBooks(List<BIMBook> books)
        {

            string workPath = VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath;
            string workDir = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
            string fileName = Path.Combine(workDir, $"BIMBook.json");
            // Does not create the folder and does not update the cached field.
            JsonHelp.Writejson(books, fileName);

        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="targetDir"></param>
        public static void SaveAs(string targetDir)
        {
            // Nothing is written while no list has been loaded; the target folder is created first
            // when it is missing.
            if (BIMBooks != null)
            {
                string workPath = VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath;
                string workDir = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
                if (!Directory.Exists(workDir))
                {
                    Directory.CreateDirectory(workDir);
                }
                string fileName = Path.Combine(workDir, $"BIMBook.json");
                JsonHelp.Writejson(BIMBooks, fileName);
            }
        }
    }
}
