/*
 * Menu commands that let the user pick a map file and load it onto the globe.
 * OnAddLayerCtrlAction.AddLayer is the shared path. It builds the file-dialog filter and checks
 * the chosen extension against the caller's filter. It disables the main form while loading, then
 * either adds the file to the double-view globe and pairs it with a matching main-tree node, or
 * adds it to the main globe and pairs it with a matching double-view node. The imagery,
 * other-imagery and SHP subclasses only supply a filter to AddLayer. The terrain commands use
 * their own single-file and multi-file routines; the multi-file one skips files already loaded and
 * lists them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Engine;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// 添加图层
    /// </summary>
    [ActionAttr("添加图层", "")]
    public class OnAddLayerCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 状态栏带进度条窗体
        /// </summary>
        private FormProgressBar frm = null;
        /// <summary>
        /// When set, a non-empty caller filter is the only entry the dialog shows and is also used
        /// to reject other extensions after selection; when clear, the full category list is shown
        /// and any extension passes.
        /// </summary>
        private bool isStrict = true;
        public override void Run(params object[] data)
        {
            ITree tree = null;
            // data[0] is the tree node the command was invoked on, if any; a value that is not an
            // ITree gives a null parent.
            if (data.Count() > 0)
            {
                tree = data[0] as ITree;
            }
            string filter = "全部格式(*.mbtiles,*.lrp,*.tif,*.tiff,*.img,*.dem,*.grd,*.lrc,*.lra,*.lfp,*.json,*.shp,*.kml,*.kmz,*.dwg,*.dxf,*.vec,*.lgd,*.lcad,*.gpx,*.gft,*.git,*.gtt,*.lpc)|*.mbtiles;*.lrp;*.tif;*.tiff;*.img;*.dem;*.grd;*.lrc;*.lra;*.lfp;*.json;*.shp;*.kml;*.kmz;*.dwg;*.dxf;*.vec;*.lgd;*.lcad;*.gpx;*.gft;*.git;*.gtt;*.lpc";
            // With an empty filter, AddLayer shows its built-in list of format categories and
            // skips the extension check, because that check only applies when a filter is given.
            AddLayer("", this.ControlCall.itemCaption, false, tree);
        }

        public void AddLayer(string filter = "", string title = "", bool isBigVector = false, ITree parentNode = null)
        {
            Form form = Main as Form;
            // The handler is attached only for the length of this call; the finally block detaches
            // it, so repeated calls don't stack handlers.
            Globe.OpenLayerProcessEvent += Globe_OpenLayerProcessEvent;
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Multiselect = false;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    open.Title = title;
                }

                // A non-empty filter in strict mode replaces the dialog's filter entirely;
                // otherwise the built-in category list is used.
                if (isStrict && !string.IsNullOrWhiteSpace(filter))
                {
                    open.Filter = filter;
                }
                else
                {
                    open.Filter = "全部格式(*.mbtiles,*.lrp,*.tif,*.tiff,*.img,*.dem,*.grd,*.lrc,*.lra,*.lfp,*.json,*.shp,*.kml,*.kmz,*.dwg,*.dxf,*.vec,*.lgd,*.lcad,*.gpx,*.gft,*.git,*.gtt,*.lpc)|*.mbtiles;*.lrp;*.tif;*.tiff;*.img;*.dem;*.grd;*.lrc;*.lra;*.lfp;*.json;*.shp;*.kml;*.kmz;*.dwg;*.dxf;*.vec;*.lgd;*.lcad;*.gpx;*.gft;*.git;*.gtt;*.lpc"
                                    + "|谷歌矢量(*.kml,*.kmz)|*.kml;*.kmz"
                                    + "|SHP数据(*.shp)|*.shp"
                                    + "|CAD数据(*.dwg,*.dxf,*.lcad)|*.dwg;*.dxf;*.lcad"
                                    + "|GPS数据(*.gpx)|*.gpx"
                                    + "|其他矢量(*.lgd,*.mif,*.tab,*.vec)|*.lgd;*.mif;*.tab;*.vec"
                                    + "|栅格数据(*.mbtiles,*.lrp,*.tif,*.tiff,*.img,*.jpg,*.png)|*.mbtiles;*.lrp;*.tif;*.tiff;*.img;*.jpg;*.png"
                                    + "|在线地图(*.lrc,*.lra)|*.lrc;*.lra"
                                    + "|倾斜模型(*.lfp)|*.lfp"
                                    + "|3DTiles数据(*.json)|*.json"
                                    + "|地形数据(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt"
                                    + "|其他格式(*.*)|*.*";
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        // Prepending makes the caller's entry the first filter, which the dialog
                        // selects by default because FilterIndex starts at 1, while the other
                        // categories stay available.
                        open.Filter = filter + "|" + open.Filter;
                    }
                }
                if (open.ShowDialog() == DialogResult.OK)
                {
                    string path = open.FileName;
                    // Guards against an empty FileName even after OK; this return comes before the
                    // form is disabled.
                    if (string.IsNullOrWhiteSpace(path))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("数据路径不能为空！", "提示");
                        return;
                    }

                    // For D:\data\DEM.TIF this gives "*.tif"; the lookup below is a plain
                    // substring test over the whole filter string, label included, and the
                    // extension is lowercased, so filters must list their patterns in lower case.
                    string ext = "*" + Path.GetExtension(path).ToLower();
                    if (isStrict && !string.IsNullOrWhiteSpace(filter))
                    {
                        if (!filter.Contains(ext))
                        {
                            XtraMessageBox.Show("选择的数据格式不支持！", "提示");
                            return;
                        }
                    }
                    // The main form is disabled with a wait cursor while the globe loads; both are
                    // reset at the end of this block and again in finally, so an exception also
                    // leaves the form usable.
                    form.Enabled = false;//不可用
                    form.Cursor = Cursors.WaitCursor;
                    var control = ControlCall.data as IControl;
                    // ControlCall.data holds the control the command was launched from; when that
                    // control is the double-view tree's root node, the file goes to the
                    // double-view globe instead of the main one.
                    if (GarneVex.Instance.MainForm.DoubleTreeView != null && control != null && control.Equals(GarneVex.Instance.MainForm.DoubleTreeView.RootLayerNode))
                    {

                        // The data is described as a Layer object so that the handle key can be
                        // chosen: "DoubleLayerHandle" by default, switched to
                        // "DoubleTerrainHandle" below when the double globe reports the path as a
                        // TIF terrain.
                        GlobeLayer data = new Layer()
                        {
                            DataPath = path,
                            AppendNode = true,
                            HandleKey = "DoubleLayerHandle",
                            FlyTo = true,
                            Visible = true,
                        };
                        object doubleNodeObj = null;
                        ILayerHandle doubleHandle = null;
                        if (Main.DoubleGlobeControl.IsTifTerrain(path))
                        {
                            data.HandleKey = "DoubleTerrainHandle";
                        }
                        // A null handle means nothing was added, and all pairing and menu setup is
                        // skipped.
                        doubleHandle = Main.DoubleGlobeControl.AddData(data, parentNode);
                        if (doubleHandle != null)
                        {
                            if (doubleHandle is TerrainHandle)
                            {
                                // The double handle's Name is used as a path to find the same data
                                // on the main globe, looked up as a terrain or as a layer
                                // depending on the handle type.
                                doubleNodeObj = Globe.Globe.Terrains.GetTerrainByPath(doubleHandle.Name);
                            }
                            else if (doubleHandle is LayerHandle)
                            {
                                doubleNodeObj = Globe.Globe.Layers.GetLayerByPath(doubleHandle.Name);
                            }
                            // The double-view entry gets the single menu key "DoubleLayerMenuKey"
                            // and no float menu key, which replaces whatever menus the handle had.
                            doubleHandle.MenuKey = new List<string>() { "DoubleLayerMenuKey" };
                            doubleHandle.FloatMenuKey = null;
                            if (doubleNodeObj != null)
                            {
                                // If the main tree already shows that data, the new double-view
                                // handle is bound to the main node's handle; if it does not, the
                                // double-view entry stays unpaired.
                                var singleTreeNode = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(doubleNodeObj);
                                if (singleTreeNode != null)
                                {
                                    doubleHandle.BindLayerHandle(singleTreeNode?.LayerHandle);
                                }
                            }
                            parentNode.Expend();
                        }

                    }
                    else
                    {
                        // Main-globe path. The file is added under parentNode, and the mirrored
                        // lookup below runs only when both the double tree and the double globe
                        // exist.
                        ILayerHandle handle = Globe.AddData(path, parentNode, true, true);
                        object doubleNodeObj = null;
                        if (GarneVex.Instance.MainForm.DoubleTreeView != null && Main.DoubleGlobeControl != null)
                        {
                            // If AddData returned null, neither type test matches, so
                            // doubleNodeObj stays null and no binding happens.
                            if (handle is TerrainHandle)
                            {
                                doubleNodeObj = Main.DoubleGlobeControl.Globe.Terrains.GetTerrainByPath(handle.Name);
                            }
                            else if (handle is LayerHandle)
                            {
                                doubleNodeObj = Main.DoubleGlobeControl.Globe.Layers.GetLayerByPath(handle.Name);
                            }
                            if (doubleNodeObj != null)
                            {
                                var doubeTreeNode = GarneVex.Instance.MainForm.DoubleTreeView.GetTreeNodeByData(doubleNodeObj);
                                if (doubeTreeNode != null)
                                {
                                    // Here the binding runs the other way: the double-view node's
                                    // handle is bound to the newly added main handle.
                                    doubeTreeNode.LayerHandle.BindLayerHandle(handle);
                                }
                            }
                        }
                    }

                    form.Enabled = true;
                    form.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the filter string as the message and are not rethrown, so
                // the command ends without a dialog; finally still restores the form.
                GarneVex.Instance.LogManager.Logger.Error(filter, ex);
            }
            finally
            {
                // Runs after every exit, including the early returns, to detach the event handler
                // and restore the main form's enabled state and cursor.
                Globe.OpenLayerProcessEvent -= Globe_OpenLayerProcessEvent;
                frm?.Close();
                frm?.Dispose();
                form.Enabled = true;
                form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Overload for callers holding the raw command arguments: the first argument, if it is an
        /// ITree, becomes the parent node, and the dialog title comes from the command caption.
        /// </summary>
        public void AddLayer(object[] data, string filter, bool isBigVector = false)
        {
            ITree pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITree;
            }
            AddLayer(filter, this.ControlCall.itemCaption, false, pNode);
        }

        private void Globe_OpenLayerProcessEvent(object sender, OpenLayerProcessEventArgs e)
        {
        }
    }

    /// <summary>
    /// 添加影像数据
    /// </summary>
    [ActionAttr("加载影像", "直接加载影像数据，不做格式处理")]
    public class OnAddLayerImageryCtrlAction : OnAddLayerCtrlAction
    {
        /// <summary>
        /// Each entry carries the "*." prefix because Run joins the entries straight into the
        /// filter pattern, and AddLayer looks for "*" plus the extension inside that text.
        /// </summary>
        private List<string> ImageryExtension { get; set; } = new List<string>()
        {
            "*.mbtiles",
            "*.lrp",
            "*.lrc",
            "*.tif",
            "*.img",
        };

        public override void Run(params object[] data)
        {
            ITree pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITree;
            }
            string filter = string.Join(";", ImageryExtension);
            // Example: the list joins to "*.mbtiles;*.lrp;*.lrc;*.tif;*.img", giving the label
            // "影像数据(*.mbtiles,*.lrp,*.lrc,*.tif,*.img)", then "|", then the joined patterns; with
            // isStrict set, this is the only filter the dialog shows.
            filter = "影像数据(" + filter.Replace(";", ",") + ")|" + filter;
            AddLayer(filter, this.ControlCall.itemCaption, false, pNode);
        }
    }

    /// <summary>
    /// 添加影像数据(其他)
    /// </summary>
    [ActionAttr("加载其他影像", "直接加载其他格式的影像数据，不做格式处理")]
    public class OnAddLayerImageryOtherCtrlAction : OnAddLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            string filter = "支持格式(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            // No parent node is passed, so parentNode stays null in AddLayer; the SHP command
            // below does the same.
            AddLayer(filter, this.ControlCall.itemCaption);
        }
    }

    /// <summary>
    /// 添加矢量数据
    /// </summary>
    [ActionAttr("加载SHP", "直接加载*.shp矢量数据，不做格式处理")]
    public class OnAddLayerVectorShpCtrlAction : OnAddLayerCtrlAction
    {
        public override void Run(params object[] data)
        {
            string filter = "支持格式(*.shp)|*.shp";
            AddLayer(filter, this.ControlCall.itemCaption);
        }
    }

    /// <summary>
    /// 添加地形数据
    /// </summary>
    [ActionAttr("加载地形", "直接加载地形数据，不做格式处理")]
    public class OnAddLayerTerrainCtrlAction : _CtrlAction
    {
        /// <summary>
        /// When set, both routines show only the caller's filter; addTerrain also skips files whose
        /// extension is not in it, while addTerrainSingle checks the extension regardless of this
        /// flag.
        /// </summary>
        private bool isStrict = true;
        /// <summary>
        /// Joined by Run into the label "地形数据(*.lrp,*.tif,*.lrc,*.hgt)", followed by "|" and the
        /// semicolon-separated patterns.
        /// </summary>
        private List<string> TerrainExtension { get; set; } = new List<string>()
        {
            "*.lrp",
            "*.tif",
            "*.lrc",
            "*.hgt",
        };

        public override void Run(params object[] data)
        {
            ITree pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITree;
            }
            string filter = string.Join(";", TerrainExtension);
            filter = "地形数据(" + filter.Replace(";", ",") + ")|" + filter;
            // Terrain goes through the single-file routine with the invoking node as parent, not
            // through AddLayer, so no double-view pairing takes place.
            addTerrainSingle(filter, this.ControlCall.itemCaption, pNode);
        }

        /// <summary>
        /// Multi-file variant. Each selected file is added to the globe with no parent node while a
        /// progress window counts through the selection. Files already on the globe are collected
        /// instead of loaded and are reported once at the end.
        /// </summary>
        public void addTerrain(string filter = "", string title = "")
        {
            FormProgressBar frm = null;
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                //选择多个文件
                open.Multiselect = true;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    open.Title = title;
                }

                if (isStrict)
                {
                    open.Filter = filter;
                }
                else
                {
                    open.Filter = "全部格式(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt,*.grd,*.asc,*.raw,*.adf,*.idr,*.sid,*.e00,*.gtt,*.lrc)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt;*.grd;*.asc;*.raw;*.adf;*.idr;*.sid;*.e00;*.gtt;*.lrc"
                                    + "|地形数据(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt"
                                    + "|在线地形(*.lrc)|*.lrc"
                                    + "|其他格式(*.*)|*.*";
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        open.Filter = filter + "|" + open.Filter;
                    }
                }
                if (open.ShowDialog() == DialogResult.OK)
                {
                    frm = new FormProgressBar();
                    frm.Show();
                    // Progress starts at 0 of N; the loop then reports i+1 before loading file i,
                    // so it reads 1 through N as files are processed.
                    frm.Updata("添加地形中...", "", 0, open.FileNames.Length);
                    (Main as Form).Enabled = false;
                    List<string> existFile = new List<string>();
                    for (int i = 0; i < open.FileNames.Length; i++)
                    {
                        string path = open.FileNames[i];
                        frm.Updata("添加地形中...", Path.GetFileName(path), i + 1, open.FileNames.Length);
                        // The already-loaded check comes first, so such files are reported as
                        // existing even if their extension would also fail the filter check.
                        if (Globe.IsDataExist(path))
                        {
                            existFile.Add(Path.GetFileName(path));
                            continue;
                        }

                        if (isStrict)
                        {
                            string ext = "*" + Path.GetExtension(path).ToLower();
                            // Files with other extensions are skipped without a message, unlike in
                            // the single-file routine.
                            if (!filter.Contains(ext))
                            {
                                continue;
                            }
                        }

                        Globe.AddData(path, null, true, true);
                    }
                    frm.Close();
                    frm.Dispose();
                    (Main as Form).Enabled = true;
                    string existMessage = string.Empty;
                    // At most seven names are listed. With ten existing files, indexes 0–6 are
                    // added, index 7 appends "..." and the loop stops; with exactly seven, no
                    // "..." appears.
                    if (existFile.Count > 0)
                    {
                        for (int i = 0; i < existFile.Count; i++)
                        {
                            if (i < 7)
                            {
                                existMessage += existFile[i] + "\n";
                            }
                            else
                            {
                                existMessage += "...";
                                break;
                            }
                        }
                        string msg = "部分地形已经加载！\n" + existMessage;
                        XtraMessageBox.Show(Main as Form, msg, "地形已经加载", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Also reached on an exception, so in that case the progress window is closed too
                // and the main form is re-enabled.
                frm?.Close();
                frm?.Dispose();
                (Main as Form).Enabled = true;
            }
        }

        /// <summary>
        /// Single-file terrain load under parentNode, with the same dialog setup as addTerrain. The
        /// extension check is always applied, so an empty filter rejects every file.
        /// </summary>
        public void addTerrainSingle(string filter, string title = "", ITree parentNode = null)
        {
            Form form = Main as Form;
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Multiselect = false;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    open.Title = title;
                }

                if (isStrict)
                {
                    open.Filter = filter;
                }
                else
                {
                    open.Filter = "全部格式(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt,*.grd,*.asc,*.raw,*.adf,*.idr,*.sid,*.e00,*.gtt,*.lrc)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt;*.grd;*.asc;*.raw;*.adf;*.idr;*.sid;*.e00;*.gtt;*.lrc"
                                    + "|地形数据(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt"
                                    + "|在线地形(*.lrc)|*.lrc"
                                    + "|其他格式(*.*)|*.*";
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        open.Filter = filter + "|" + open.Filter;
                    }
                }
                if (open.ShowDialog() == DialogResult.OK)
                {
                    string path = open.FileName;
                    if (string.IsNullOrWhiteSpace(path))
                    {
                        XtraMessageBox.Show("数据路径不能为空！", "提示");
                        return;
                    }

                    string ext = "*" + Path.GetExtension(path).ToLower();
                    if (!filter.Contains(ext))
                    {
                        XtraMessageBox.Show("选择的数据格式不支持！", "提示");
                        return;
                    }
                    form.Enabled = false;//不可用
                    form.Cursor = Cursors.WaitCursor;

                    Globe.AddData(path, parentNode, true, true);

                    form.Enabled = true;
                    form.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // As in AddLayer, failures are logged with the filter as the message and are not
                // rethrown.
                GarneVex.Instance.LogManager.Logger.Error(filter, ex);
            }
            finally
            {
                form.Enabled = true;
                form.Cursor = Cursors.Default;
            }
        }
    }

    /// <summary>
    /// 添加地形数据（其他）
    /// </summary>
    [ActionAttr("加载其他地形", "直接加载其他地形格式的地形数据，不做格式处理")]
    public class OnAddLayerTerrainOtherCtrlAction : OnAddLayerTerrainCtrlAction
    {
        public override void Run(params object[] data)
        {
            string filter = "支持格式(*.grd,*.hgt)|*.grd;*.hgt";
            // Uses the multi-file routine, so several grd or hgt files can be picked at once, and
            // none of them gets a parent node.
            addTerrain(filter, this.ControlCall.itemCaption);
        }
    }

}
