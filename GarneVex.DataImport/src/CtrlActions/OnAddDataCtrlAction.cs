/*
 * Lets the user pick one data file in a file dialog and hands the chosen path to the main form's
 * drop handler, so a picked file takes the same route as a file dragged onto the window. Run
 * builds the dialog filter with BuildFilter and trims the path. It then tries three routes in
 * order: a geodatabase directory resolved from the path, an existing plain file, and, for the
 * first two filter entries only, a folder browser for choosing a *.gdb directory. Each accepted
 * path goes through ProcessDrop with the optional parent tree node.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;
using GarneVex.Frame;
using Ookii.Dialogs.WinForms;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("添加数据", "将新数据添加到地图的图层列表中。")]
    public class OnAddDataCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The first argument becomes the parent node for the added data when it is an ITxNode; a
        /// missing or non-node argument leaves it null.
        /// </summary>
        public override void Run(params object[] data)
        {
            ITxNode pNode = null;
            if (data != null && data.Length > 0) pNode = data[0] as ITxNode;

            using (var openFile = new OpenFileDialog())
            {
                openFile.Title = "添加图层";
                openFile.Multiselect = false;
                openFile.Filter = BuildFilter();
                openFile.CheckFileExists = true;
                if (openFile.ShowDialog() != DialogResult.OK) return;

                var rawPath = openFile.FileName;
                if (string.IsNullOrWhiteSpace(rawPath))
                {
                    XtraMessageBox.Show(Main as Form, "数据路径不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 统一成与拖拽一致的处理流程：GDB/文件/目录 三分叉 -> ProcessShellFileDrop
                rawPath = rawPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                // 1) 用户直接选中 *.gdb 包裹下的某个子文件
                var gdbDir = GdbFileDropBridge.ResolveGdbDirectory(rawPath);
                // The geodatabase check runs before the File.Exists test, so a path that resolves
                // to a *.gdb directory is added as that directory rather than as the single file
                // picked inside it.
                if (gdbDir != null)
                {
                    ProcessDrop(gdbDir, pNode);
                    return;
                }

                // 2) 正常文件
                if (File.Exists(rawPath))
                {
                    ProcessDrop(rawPath, pNode);
                    return;
                }

                // 3) 用户选了 *.gdb 但过滤器里可能被识别成文件；这里再弹目录选择兜底
                if (openFile.FilterIndex == 1 || openFile.FilterIndex == 2)
                {
                    using (var fbd = new VistaFolderBrowserDialog())
                    {
                        fbd.Description = "请选择 GDB 目录(*.gdb)";
                        fbd.ShowNewFolderButton = false;
                        // Path.GetDirectoryName can throw on a malformed path; any exception here
                        // just leaves the folder browser at its default start location.
                        try
                        {
                            var initial = Path.GetDirectoryName(rawPath);
                            if (!string.IsNullOrEmpty(initial) && Directory.Exists(initial))
                                fbd.SelectedPath = initial;
                        }
                        catch { }

                        if (fbd.ShowDialog() != DialogResult.OK) return;
                        rawPath = fbd.SelectedPath;
                        if (!GdbFileDropBridge.IsGdbDirectory(rawPath))
                        {
                            XtraMessageBox.Show(Main as Form, "所选路径不是 *.gdb 目录。", "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        ProcessDrop(rawPath, pNode);
                        return;
                    }
                }

                XtraMessageBox.Show(Main as Form, "数据路径无效或不存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Wraps the path in a one-element array for FormMain.ProcessShellFileDrop; when Main is
        /// not a FormMain nothing happens and no message is shown.
        /// </summary>
        private void ProcessDrop(string path, ITxNode parentNode)
        {
            if (!(Main is FormMain frmMain)) return;
            frmMain.ProcessShellFileDrop(new[] { path }, parentNode);
        }

        /// <summary>
        /// Each group becomes a display label and a pattern joined by '|'. The label shows the
        /// patterns with commas and the pattern keeps semicolons, so the CAD group yields
        /// 'CAD数据(*.dwg,*.dxf,*.lcad)|*.dwg;*.dxf;*.lcad'. One extension, such as *.json, can
        /// appear in several groups.
        /// </summary>
        private string BuildFilter()
        {
            var all = "*.tpkg;*.lcad;*.shp;*.kml;*.kmz;*.ovkml;*.ovkmz;*.gpx;gdb;*.dwg;*.dxf;*.csv;*.xlsx;*.xls;*.txt;*.dat;"
                     + "*.mbtiles;*.tif;*.tiff;*.lra;*.lrc;*.lrp;*.xml;*.json;*.lfp;*.las;*.ply;*.skp;*.fbx;*.gltf;*.glb;*.tbm";
            var vector = "*.tpkg;*.lcad;*.shp;*.kml;*.kmz;*.ovkml;*.ovkmz;*.gpx;gdb";
            var cad    = "*.dwg;*.dxf;*.lcad";
            var cloud  = "*.las;*.json";
            var gs3d   = "*.ply;*.xml;*.json";
            var model  = "*.skp;*.fbx;*.gltf;*.glb;*.tbm;*.json";
            var bim    = "*.skp;*.fbx;*.json";
            var imagery = "*.mbtiles;*.tif;*.tiff;*.lra;*.lrc";
            var terrain = "*.lrp;*.tif;*.tiff;*.lra;*.lrc";
            var coord   = "*.csv;*.xlsx;*.xls;*.txt;*.dat";
            var tilt    = "*.xml;*.json;*.lfp";
            return
                $"全部格式({all.Replace(";", ",")})|{all}"
            + $"|矢量数据({vector.Replace(";", ",")})|{vector}"
            + $"|CAD数据({cad.Replace(";", ",")})|{cad}"
            + $"|文本坐标({coord.Replace(";", ",")})|{coord}"
            + $"|影像数据({imagery.Replace(";", ",")})|{imagery}"
            + $"|地形数据({terrain.Replace(";", ",")})|{terrain}"
            + $"|倾斜模型({tilt.Replace(";", ",")})|{tilt}"
            + $"|点云数据({cloud.Replace(";", ",")})|{cloud}"
            + $"|3D高斯泼溅({gs3d.Replace(";", ",")})|{gs3d}"
            + $"|三维模型({model.Replace(";", ",")})|{model}"
            + $"|BIM模型({bim.Replace(";", ",")})|{bim}"
            + $"|其他(*.*)|*.*";
        }
    }
}
