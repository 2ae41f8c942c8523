/*
 * Adds one user-chosen data file as a layer, optionally under a given parent tree node; other load
 * commands derive from this class to supply their own filter. Every entry point reaches the
 * four-argument AddLayer. That method prepares an OpenFileDialog, validates the chosen extension,
 * calls Globe.AddData and zooms to the resulting node. Around the load the main form is disabled
 * with a wait cursor, and it is restored in finally on every path, including exceptions. The
 * built-in list covers tile, vector, online map, oblique model and 3D Tiles formats but no CAD
 * files.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;
using GarneVex.BasePlugin.Forms.DataBuilder;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("添加图层", "")]
    public class OnAddLayerCtrlAction : _CtrlAction
    {
        FormProgressBar frm = null;
        bool isStrict = true;//是否严格按照filter的格式参数进行判定
        public override void Run(params object[] data)
        {
            ITxNode parentNode = null;
            if (data.Length > 0)
            {
                parentNode = data[0] as ITxNode;
            }
            string filter = "全部格式(*.mbtiles,*.lrp,*.tif,*.tiff,*.img,*.dem,*.grd,*.lrc,*.lra,*.lfp,*.json,*.shp,*.kml,*.kmz,*.dwg,*.dxf,*.vec,*.lgd,*.lcad,*.gpx,*.gft,*.git,*.gtt,*.lpc)|*.mbtiles;*.lrp;*.tif;*.tiff;*.img;*.dem;*.grd;*.lrc;*.lra;*.lfp;*.json;*.shp;*.kml;*.kmz;*.dwg;*.dxf;*.vec;*.lgd;*.lcad;*.gpx;*.gft;*.git;*.gtt;*.lpc";
            // The empty filter means the built-in list is shown and any extension the user picks
            // is accepted.
            AddLayer("", ControlCall.itemCaption, false, parentNode);
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="data">上级节点</param>
        /// <param name="filter">数据类型过滤</param>
        /// <param name="isBigVector">是否是大矢量数据</param>
        public void AddLayer(object[] data, string filter, bool isBigVector = false)
        {
            // The parent is taken from data[0]; an element of any other type leaves the parent
            // null.
            ITxNode parentNode = null;
            if (data.Length > 0)
            {
                parentNode = data[0] as ITxNode;
            }
            AddLayer(filter, ControlCall.itemCaption, false, parentNode);
        }
        public void AddLayer(string filter = "", string title = "", bool isBigVector = false, ITxNode parentNode = null)
        {
            Form frmShow = Main as Form;
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    ofd.Title = title;
                }
                // Derived commands such as the imagery loader rely on this branch: their filter is
                // shown on its own and is enforced after the file is picked.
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
                    // This branch is reached only when isStrict is false; the caller's filter then
                    // comes first and becomes the dialog's initial selection.
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        ofd.Filter = filter + "|" + ofd.Filter;
                    }
                }

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string filePath = ofd.FileName;
                    string section = "_ImportData";
                    var ext = Path.GetExtension(filePath).ToLower();
                    if (string.IsNullOrWhiteSpace(filePath))
                    {
                        XtraMessageBox.Show("数据路径不能为空！", "提示");
                        return;
                    }
                    string extend = "*" + Path.GetExtension(filePath).ToLower();
                    // The extension is compared as "*.ext" in lower case against the filter text
                    // by substring, e.g. D:\x\tile.MBTILES becomes "*.mbtiles" and passes the
                    // imagery filter.
                    if (isStrict && !string.IsNullOrWhiteSpace(filter))
                    {
                        if (!filter.Contains(extend))
                        {
                            XtraMessageBox.Show("选择的数据格式不支持！", "提示");
                            return;
                        }
                    }

                    frmShow.Enabled = false;
                    frmShow.Cursor = Cursors.WaitCursor;

                    var btn = ControlCall.data as IControl;
                    var node = Globe.AddData(filePath, parentNode);
                    // A null node from AddData is left alone; only a real node is zoomed to.
                    if (node == null)
                    {

                    }
                    else
                    {
                        node.Location();
                    }
                    if (node != null &&
                        node.TxNodeType == NodeType.Txe3DTilesLayer)
                    {
                        // Point cloud and normal model tilesets get Fuse set to true and
                        // SetOverrideLayer called; other 3D Tiles types keep their loaded
                        // settings.
                        if ((node as TxTxe3DTilesLayer).TilesType == DalnoLin.Scene.Txe3DTileDataType.PointCloud ||
                            (node as TxTxe3DTilesLayer).TilesType == DalnoLin.Scene.Txe3DTileDataType.Normalmodel)
                        {
                            (node as TxTxe3DTilesLayer).Fuse = true;
                            (node as TxTxe3DTilesLayer).SetOverrideLayer();
                        }
                    }

                    object sender = null;
                    frmShow.Enabled = true;
                    frmShow.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the filter as the message and is not rethrown; the
                // finally block still re-enables the main form.
                VelviVio.Instance.LogManager.Logger.Error(filter, ex);
            }
            finally
            {
                frm?.Close();
                frm?.Dispose();
                frmShow.Enabled = true;
                frmShow.Cursor = Cursors.Default;
            }
        }
    }
}
