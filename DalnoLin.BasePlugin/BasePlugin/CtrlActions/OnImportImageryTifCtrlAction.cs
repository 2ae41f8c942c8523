/*
 * Imports raster imagery and terrain files onto the globe, choosing by extension whether to load a
 * file directly or hand a .tif or .img file to a data handle. Tif2LrpDataHandle, registered with
 * HandleManager by the imagery action's constructor, picks the imagery or terrain handle by asking
 * GlobeControl whether the file is terrain. Both concrete handles load files of up to 524288000
 * bytes directly. Above that size they ask whether to build a tiled hierarchy through an import
 * form, load the file as is, or cancel. Each import that is not cancelled records the project ID,
 * layer type, file size and conversion choice through BuriedMgr.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.BasePlugin.Forms.Builder;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("导入影像", "根据*.tif，*.img格式的影像数据大小判断直接加载还是转换为*.lrp格式的数据，然后加载")]
    public class OnImportImageryTIFCtrlAction : _CtrlAction
    {
        /// <summary>
        /// These patterns are joined into the open-dialog filter, and each one is handled by a
        /// branch in Run.
        /// </summary>
        private List<string> ImageryExtension { get; set; } = new List<string>() { "*.mbtiles", "*.lrp", "*.tif", "*.img","*.lrc" };
        public OnImportImageryTIFCtrlAction()
        {
            // Registering here makes the handle known to HandleManager as soon as this action is
            // constructed, before Run is ever called.
            HandleManager.RegisterDataHandle<Tif2LrpDataHandle>();
        }
        public override void Run(params object[] data)
        {
            string filter = String.Join(";", ImageryExtension);
            // With the list above the filter becomes
            // "影像数据(*.mbtiles,*.lrp,*.tif,*.img,*.lrc)|*.mbtiles;*.lrp;*.tif;*.img;*.lrc": commas
            // in the caption, semicolons in the pattern part.
            filter = "影像数据(" + filter.Replace(";", ",") + ")|" + filter;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = filter;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Lower-casing makes the checks below case-insensitive, so FILE.TIF takes the .tif
                // branch.
                string ext = System.IO.Path.GetExtension(ofd.FileName).ToLower();
                if (ext.Equals(".lrp") || ext.Equals(".mbtiles"))
                {
                    Globe.AddData(ofd.FileName);
                }
                else if (ext.Equals(".tif") || ext.Equals(".img"))
                {
                    // The imagery handle is used directly, so a .tif or .img picked from this
                    // imagery dialog skips the terrain test made by Tif2LrpDataHandle.
                    ImageryTif2LrpDataHandle handle = new ImageryTif2LrpDataHandle();
                    handle.AutoTransfer = false;
                    handle.FilePath = ofd.FileName;
                    handle.Excute();
                }
                else if(ext.Equals(".lrc"))
                {
                    Globe.AddData(ofd.FileName, null, true, false);
                }
                else
                {
                    XtraMessageBox.Show(Main as Form, "选择的数据格式不支持！", "提示");
                }
            }
        }
    }

    /// <summary>
    /// Dispatching handle for .tif and .img files: it decides at run time whether the file is
    /// imagery or terrain and passes the same FilePath to a new instance of the matching subclass,
    /// returning that instance's result.
    /// </summary>
    public class Tif2LrpDataHandle : BaseLayerDataHandle, IDataHandle
    {
        public override DataHandLevel HandLevel => DataHandLevel.Two;
        public bool AutoTransfer = true;

        public override string SupportDataExt => ".tif,.img";

        public override bool IsTerrain()
        {
            return GlobeControl.IsTifTerrain(FilePath);
        }

        public override bool Excute()
        {
            if (IsTerrain())
            {
                return new TerrainTif2LrpDataHandle() { FilePath = FilePath }.Excute();
            }
            else
            {
                return new ImageryTif2LrpDataHandle() { FilePath = FilePath }.Excute();
            }
        }
    }

    /// <summary>
    /// Imagery variant whose IsTerrain always reports false.
    /// </summary>
    public class ImageryTif2LrpDataHandle : Tif2LrpDataHandle
    {
        public override bool IsTerrain()
        {
            return false;
        }

        public override bool Excute()
        {
            //记录数据导入情况
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // The dictionary is the usage record; layerType is "0" for imagery and fileSize is the
            // file's byte length as text.
            dict.Add("projectId", GarneVex.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
            dict.Add("layerType", "0");
            dict.Add("fileSize", new System.IO.FileInfo(FilePath)?.Length.ToString());

            // 524288000 bytes is 500 MiB. For example, a 600 MiB file prompts the user, while a
            // 100 MiB file is loaded directly without a prompt.
            if (new System.IO.FileInfo(FilePath).Length > 524288000)
            {
                string message = "数据为单文件无层级结构，构建层级结构可以让数据加载更流畅。\r\n是否进行层级结构转换？";
                DialogResult result = XtraMessageBox.Show(GarneVex.Instance.MainForm as Form, message, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                switch (result)
                {
                    // Yes records isTrans "1" and opens FormRasterImport centred on the globe with
                    // this file; this method does not add the file itself in that case.
                    case DialogResult.Yes:
                        dict.Add("isTrans", "1");
                        FormRasterImport frm = new FormRasterImport();
                        frm.FilePath = new List<string>() { FilePath };
                        frm.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.Centre);
                        break;
                    case DialogResult.No:
                        dict.Add("isTrans", "0");
                        GlobeControl.AddData<DefaultDataHandle>(FilePath);
                        break;
                    // Cancel, including closing the message box, returns before the usage record
                    // is sent, so nothing is recorded.
                    case DialogResult.Cancel:
                    default:
                        return false;
                }
            }
            else
            {
                dict.Add("isTrans", "0");
                GlobeControl.AddData<DefaultDataHandle>(FilePath);
            }
            //埋点操作
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5004, false, dict);
            });
            return false;
        }
    }

    /// <summary>
    /// Terrain variant, matching the imagery one except for layerType "1", FormTerrainImport and
    /// AddTerrainToGlobe.
    /// </summary>
    public class TerrainTif2LrpDataHandle : Tif2LrpDataHandle
    {
        public override bool IsTerrain()
        {
            return true;
        }

        public override bool Excute()
        {
            //记录数据导入情况
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("projectId", GarneVex.Instance.MainForm.WorkSpaceMgr.WorkSpaceConfig.ProjectID);
            dict.Add("layerType", "1");
            dict.Add("fileSize", new System.IO.FileInfo(FilePath)?.Length.ToString());
            if (new System.IO.FileInfo(FilePath).Length > 524288000)
            {
                string message = "数据为单文件无层级结构，构建层级结构可以让数据加载更流畅。\r\n是否进行层级结构转换？";
                DialogResult result = XtraMessageBox.Show(GarneVex.Instance.MainForm as Form, message, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                switch (result)
                {
                    case DialogResult.Yes:
                        dict.Add("isTrans", "1");
                        FormTerrainImport frm = new FormTerrainImport();
                        frm.FilePath = new List<string>() { FilePath };
                        frm.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.Centre);
                        break;
                    case DialogResult.No:
                        dict.Add("isTrans", "0");
                        // A direct load puts the terrain under the root layer node and moves its
                        // tree node to index 0; the null-conditionals skip the move when no handle
                        // or node comes back.
                        ILayerHandle item = GlobeControl.AddTerrainToGlobe<TerrainHandle>(FilePath, true, GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree, true);
                        item?.TreeListNode?.SetNodeIndex(0);
                        break;
                    case DialogResult.Cancel:
                    default:
                        return false;
                }
            }
            else
            {
                dict.Add("isTrans", "0");
                ILayerHandle item = GlobeControl.AddTerrainToGlobe<TerrainHandle>(FilePath, true, GarneVex.Instance.MainForm.TreeView.RootLayerNode as ITree, true);
                item?.TreeListNode?.SetNodeIndex(0);
            }
            //埋点操作
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5004, false, dict);
            });
            return false;
        }
    }

    /// <summary>
    /// Terrain counterpart of the imagery action; unlike that action it registers no handle, and it
    /// sends .tif and .img straight to TerrainTif2LrpDataHandle.
    /// </summary>
    [ActionAttr("导入TIF地形", "根据*.tif格式的地形数据的大小判断直接加载还是转换为*.lrp格式的数据，然后加载")]
    class OnImportTerrainTIFCtrlAction : _CtrlAction
    {
        private List<string> TerrainExtension { get; set; } = new List<string>() { "*.lrp", "*.tif", "*.lrc" };
        public override void Run(params object[] data)
        {
            string filter = String.Join(";", TerrainExtension);
            filter = "地形数据(" + filter.Replace(";", ",") + ")|" + filter;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = filter;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string ext = System.IO.Path.GetExtension(ofd.FileName).ToLower();
                // Only .lrp uses the one-argument AddData; .lrc goes through the overload with a
                // null parent and the true/false flags, as in the imagery action.
                if (ext.Equals(".lrp"))
                {
                    Globe.AddData(ofd.FileName);
                }
                else if (ext.Equals(".tif") || ext.Equals(".img"))
                {
                    TerrainTif2LrpDataHandle handle = new TerrainTif2LrpDataHandle();
                    handle.AutoTransfer = false;
                    handle.FilePath = ofd.FileName;
                    handle.Excute();
                }
                else if (ext.Equals(".lrc"))
                {
                    ILayerHandle item = Globe.AddData(ofd.FileName, null, true, false);
                }
                else
                {
                    XtraMessageBox.Show(Main as Form, "选择的数据格式不支持！", "提示");
                }
            }
        }
    }
}
