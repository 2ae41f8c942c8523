/*
 * Lets the user pick terrain files in an open-file dialog and hands each chosen path to
 * Globe.AddData. Run builds a dialog filter from TerrainExtension and always goes through
 * addTerrainSingle, which loads one file under an optional parent tree node. addTerrain is a
 * multi-select variant that shows a progress bar while it loads files one by one. Both paths
 * disable the main form during loading and re-enable it in a finally block, so the window is not
 * left locked if loading throws. isStrict decides whether the dialog offers only the passed filter
 * or a longer built-in list as well.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Controls;
using DalnoLin.Scene;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 加载地形
    /// </summary>
    [ActionAttr("加载地形", "直接加载地形数据，不做格式处理")]
    public class OnAddLayerTerrainCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 地形数据支持的格式
        /// </summary>
        List<string> TerrainExtension { get; set; } = new List<string>() {
            "*.lrp",
            "*.tif",
            "*.lrc",
            "*.hgt"
        };

        /// <summary>
        /// Starts as true. When true, the dialog shows only the caller's filter, and addTerrain
        /// skips any selected file whose extension is not in that filter.
        /// </summary>
        bool isStrict = true;

        /// <summary>
        /// The first data item, if it is an ITxNode, becomes the parent for the new terrain. An
        /// empty array or an item of another type leaves the parent null.
        /// </summary>
        public override void Run(params object[] data)
        {
            ITxNode parentNode = null
;
            if (data.Count() > 0)
            {
                parentNode = data[0] as ITxNode;
            }
            // With the four extensions this gives "*.lrp;*.tif;*.lrc;*.hgt". The next line puts a
            // description before it with the semicolons shown as commas, then a pipe, then the
            // semicolon list, because the dialog filter format is description|patterns.
            string filter = string.Join(";", TerrainExtension);
            filter = "地形数据(" + filter.Replace(";", ",") + ")|" + filter;
            // The menu item's caption becomes the dialog title.
            addTerrainSingle(filter, ControlCall.itemCaption, parentNode);
        }

        /// <summary>
        /// 添加地形
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="title"></param>
        public void addTerrain(string filter = "", string title = "")
        {
            // Kept outside the try so the finally block can close the progress bar only if it was
            // ever created.
            FormProgressBar formProgressBar = null;
            try
            {

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = true;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    ofd.Title = title;
                }
                if (isStrict)
                {
                    ofd.Filter = filter;
                }
                else
                {
                    // In non-strict mode the dialog offers a wider set of raster formats, an
                    // online-terrain entry and an all-files entry.
                    ofd.Filter = "全部格式(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt,*.grd,*.asc,*.raw,*.adf,*.idr,*.sid,*.e00,*.gtt,*.lrc)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt;*.grd;*.asc;*.raw;*.adf;*.idr;*.sid;*.e00;*.gtt;*.lrc|地形数据(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt|在线地形(*.lrc)|*.lrc|其他格式(*.*)|*.*";
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        // The caller's filter is put in front so that it is the first, default
                        // choice in the dialog.
                        ofd.Filter = filter + "|" + ofd.Filter;
                    }
                }
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    formProgressBar = new FormProgressBar();
                    formProgressBar.Show();
                    // The bar's range is the file count. Each pass sets it to i + 1, so with 3
                    // files it shows 1, 2 and then 3. The main form is disabled next so the user
                    // cannot act while files load.
                    formProgressBar.Updata("添加地形中...", "", 0, ofd.FileNames.Length);
                    (Main as Form).Enabled = false;
                    List<string> nullLayer = new List<string>();
                    for (int i = 0; i < ofd.FileNames.Length; i++)
                    {
                        string url = ofd.FileNames[i];
                        formProgressBar.Updata("添加地形中...", Path.GetFileName(url), i + 1, ofd.FileNames.Length);
                        if (isStrict)
                        {
                            // The check uses an ordinal match that ignores case. Files that fail it
                            // are skipped without a message.
                            string extention = "*" + Path.GetExtension(url);
                            // A file "a.TIF" gives "*.TIF", which matches "*.tif" when case is
                            // ignored. A file "a.tiff" gives "*.tiff", which is not in the filter,
                            // so it is skipped.
                            if (filter.IndexOf(extention, StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                continue;
                            }
                        }
                        // No parent node is passed here, unlike addTerrainSingle.
                        Globe.AddData(url);
                    }

                    formProgressBar.Close();
                    formProgressBar.Dispose();
                    (Main as Form).Enabled = true;
                    string nullLayerInfo = string.Empty;
                    if (nullLayer.Count > 0)
                    {
                        for (int i = 0; i < nullLayer.Count; i++)
                        {
                            // At most seven names are listed, one per line. With ten entries the
                            // text holds seven names followed by "...".
                            if (i < 7)
                            {
                                nullLayerInfo = nullLayerInfo + nullLayer[i] + "\n";
                            }
                            else
                            {
                                nullLayerInfo += "...";
                                break;
                            }
                        }
                        string info = "部分地形已经加载！\n" + nullLayerInfo;
                        XtraMessageBox.Show(Main as Form, info, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success as well as failure, so the form is enabled again even when
                // loading throws.
                formProgressBar?.Close();
                formProgressBar?.Dispose();
                (Main as Form).Enabled = true;
            }
        }

        /// <summary>
        /// 添加单个地形
        /// </summary>
        /// <param name="filter"></param>
        public void addTerrainSingle(string filter, string title = "", ITxNode parentNode = null)
        {
            // Taken before the try so that the finally block can restore the form whatever
            // happens.
            Form formMain = Main as Form;
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                if (!string.IsNullOrWhiteSpace(title))
                {
                    ofd.Title = title;
                }
                if (isStrict)
                {
                    ofd.Filter = filter;
                }
                else
                {
                    ofd.Filter = "全部格式(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt,*.grd,*.asc,*.raw,*.adf,*.idr,*.sid,*.e00,*.gtt,*.lrc)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt;*.grd;*.asc;*.raw;*.adf;*.idr;*.sid;*.e00;*.gtt;*.lrc|地形数据(*.lrp,*.tif,*.tiff,*.img,*.dem,*.hgt)|*.lrp;*.tif;*.tiff;*.img;*.dem;*.hgt|在线地形(*.lrc)|*.lrc|其他格式(*.*)|*.*";
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        ofd.Filter = filter + "|" + ofd.Filter;
                    }
                }
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string url = ofd.FileName;
                    // Guards against an empty selection before the extension test.
                    if (string.IsNullOrWhiteSpace(url))
                    {
                        XtraMessageBox.Show("数据路径不能为空！", "提示");
                        return;
                    }
                    //根据filter判断数据类型
                    string type = "*" + Path.GetExtension(url);
                    // Unlike addTerrain, this test runs whether or not isStrict is set. An empty
                    // filter matches no extension, so every file is then reported as unsupported.
                    if (filter.IndexOf(type, StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        XtraMessageBox.Show("选择的数据格式不支持！", "提示");
                        return;
                    }
                    // The form stays disabled with a wait cursor only while Globe.AddData runs.
                    // The finally block repeats the reset in case that call throws.
                    formMain.Enabled = false;
                    formMain.Cursor = Cursors.WaitCursor;
                    Globe.AddData(url, parentNode);
                    formMain.Enabled = true;
                    formMain.Cursor = Cursors.Default;

                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the filter as the message instead of being thrown to
                // the caller.
                VelviVio.Instance.LogManager.Logger.Error(filter, ex);
            }
            finally
            {
                formMain.Enabled = true;
                formMain.Cursor = Cursors.Default;
            }
        }
    }
}
