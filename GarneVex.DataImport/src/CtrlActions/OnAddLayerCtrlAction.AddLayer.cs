using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using Path = System.IO.Path;

namespace GarneVex.DataImport.CtrlActions
{
    // The other half of OnAddLayerCtrlAction (missing from the tree): the file dialog that the
    // add-layer actions share, loading the chosen file under the given parent node.
    public partial class OnAddLayerCtrlAction
    {
        /// <summary>
        /// Opens a file dialog and adds the chosen file to the globe under parentNode. With
        /// isStrict set and a filter given, only that filter is offered and a file of another
        /// type is refused; otherwise the default format list is offered, with the given filter
        /// first. isBigVector is not used.
        /// </summary>
        public void AddLayer(string filter = "", string title = "", bool isBigVector = false, ITxNode parentNode = null)
        {
            Form frmShow = Main as Form;
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Multiselect = false;
                    if (!string.IsNullOrWhiteSpace(title))
                    {
                        ofd.Title = title;
                    }
                    if (isStrict && !string.IsNullOrWhiteSpace(filter))
                    {
                        ofd.Filter = filter;
                    }
                    else
                    {
                        ofd.Filter = "全部格式(*.mbtiles,*.lrp,*.lcad,*.lrc,*.lra,*.lfp,*.json,*.tpkg)|*.mbtiles;*.lrp;*.lcad;*.lrc;*.lra;*.lfp;*.json;*.tpkg" +
                            "|栅格数据(*.mbtiles,*.lrp)|*.mbtiles;*.lrp" +
                            "|矢量数据(*.lcad,*.tpkg)|*.lcad;*.tpkg" +
                            "|在线地图(*.lrc,*.lra)|*.lrc;*.lra" +
                            "|倾斜模型(*.lfp)|*.lfp" +
                            "|3DTiles数据(*.json)|*.json";
                        if (!string.IsNullOrWhiteSpace(filter))
                        {
                            ofd.Filter = filter + "|" + ofd.Filter;
                        }
                    }

                    if (ofd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    string filePath = ofd.FileName;
                    if (string.IsNullOrWhiteSpace(filePath))
                    {
                        XtraMessageBox.Show("数据路径不能为空！", "提示");
                        return;
                    }
                    // "X.TIF" gives "*.tif"; the filter text is searched for it, so "*.tif" also
                    // matches a filter that lists "*.tiff".
                    string extend = "*" + Path.GetExtension(filePath).ToLower();
                    if (isStrict && !string.IsNullOrWhiteSpace(filter) && !filter.ToLower().Contains(extend))
                    {
                        XtraMessageBox.Show("选择的数据格式不支持！", "提示");
                        return;
                    }

                    if (frmShow != null)
                    {
                        frmShow.Enabled = false;
                        frmShow.Cursor = Cursors.WaitCursor;
                    }
                    var node = Globe.AddData(filePath, parentNode);
                    node?.Location();
                    // Point clouds are fused with the terrain and drawn over the other layers.
                    var tiles = node as TxTxe3DTilesLayer;
                    if (tiles != null && tiles.TilesType == Txe3DTileDataType.PointCloud)
                    {
                        tiles.Fuse = true;
                        tiles.SetOverrideLayer();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under the filter text; the user gets no message.
                VelviVio.Instance.LogManager.Logger.Error(filter, ex);
            }
            finally
            {
                frm?.Close();
                frm?.Dispose();
                frm = null;
                if (frmShow != null)
                {
                    frmShow.Enabled = true;
                    frmShow.Cursor = Cursors.Default;
                }
            }
        }
    }
}
