/*
 * Imports File Geodatabase vector layers. It resolves a chosen or dropped path to its .gdb
 * directory and validates it. It then either reloads .tpkg files from an existing output directory
 * or opens FrmImportGdbToTpkg. Drops reach Excute through the OpenDroppedGdb hook that the
 * constructor sets on GdbFileDropBridge, always with no parent node; Run reaches it from a file
 * dialog, taking the parent from its first argument. GdbToTpkgConverter is used here only to
 * compute the default output directory.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms;
using FormBase = GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.CtrlActions
{
    /// <summary>
    /// 导入 File Geodatabase (*.gdb) 矢量图层，转换为 *.tpkg 后加载。
    /// 若输出目录已存在则弹窗询问「加载已有」或「覆盖重新导入」。
    /// </summary>
    [ActionAttr("导入GDB矢量", "将 File Geodatabase(*.gdb) 矢量图层转换为 *.tpkg 后加载")]
    class OnImportGdbToTpkgCtrlAction : OnAddLayerCtrlAction
    {

        /// <summary>
        /// 加载拖入的gdb数据
        /// </summary>
        /// <param name="gdbPath"></param>
        private void OpenGdb(string gdbPath)
        {
            // Dropped data carries no tree node, so the loaded layers get no parent.
            Excute(gdbPath, null);
        }
        public OnImportGdbToTpkgCtrlAction()
        {
            // The bridge holds a single delegate, so constructing this action replaces whatever
            // handler was set before.
            GdbFileDropBridge.OpenDroppedGdb = OpenGdb;
        }

        /// <summary>
        /// 校验 gdb 目录，输出目录已存在时询问直接加载或覆盖，否则打开转换窗口
        /// </summary>
        /// <param name="gdbPath"></param>
        /// <param name="parentNode"></param>
        private void Excute(string gdbPath, ITxNode parentNode)
        {
            // Resolving again here lets Excute accept either the marker file or the directory
            // itself, whichever the caller passes.
            gdbPath = GdbFileDropBridge.ResolveGdbDirectory(gdbPath);
            if (string.IsNullOrWhiteSpace(gdbPath) || !GdbFileDropBridge.IsGdbDirectory(gdbPath))
            {
                XtraMessageBox.Show("请选择 *.gdb 目录内的 gdb 标记文件，或有效的 *.gdb 目录。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 输出目录已存在则弹窗：直接加载 / 覆盖重新导入 / 取消
            var converter = new Classes.DataBuilder.Gdb.GdbToTpkgConverter();
            string outputDir = converter.BuildDefaultOutputDir(gdbPath);
            // An empty output path or a missing directory skips the question and goes straight to
            // the import form.
            if (!string.IsNullOrWhiteSpace(outputDir) && System.IO.Directory.Exists(outputDir))
            {
                var message = MessageArgs.GetYesNoCancel(Main as Form, "提示",
                    "输出目录已存在：\r\n" + outputDir + "\r\n是否直接加载其中的 tpkg，或覆盖后重新导入？",
                    MessageBoxIcon.None, "直接加载", "覆盖", "取消");
                var dr = XtraMessageBox.Show(message);
                // Any result other than Cancel or Yes, such as the overwrite choice, falls through
                // to the form below.
                if (dr == DialogResult.Cancel) return;
                if (dr == DialogResult.Yes)
                {
                    LoadTpkgsInDirectory(outputDir, parentNode);
                    return;
                }
                //覆盖：打开转换表单
            }

            FrmImportGdbToTpkg form = new FrmImportGdbToTpkg(gdbPath, parentNode);
            form.FrmShow(Globe);
        }
        /// <summary>
        /// 加载目录下全部 tpkg，并定位最后一个成功加载的图层。
        /// </summary>
        private void LoadTpkgsInDirectory(string dir, ITxNode parentNode)
        {
            // Only the directory's top level is searched; tpkg files in subfolders are not loaded.
            string[] tpkgs = System.IO.Directory.GetFiles(dir, "*.tpkg");
            if (tpkgs == null || tpkgs.Length == 0)
            {
                XtraMessageBox.Show("该目录下没有可加载的 tpkg 文件。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ITxNode last = null;
            // Failed loads are skipped rather than stopping the loop; with a.tpkg, b.tpkg and
            // c.tpkg where c fails, b is the one located.
            for (int i = 0; i < tpkgs.Length; i++)
            {
                var node = Globe.AddData(tpkgs[i], parentNode);
                if (node != null) last = node;
            }
            if (last == null) return;            // 目录里 tpkg 虽在但都打开失败
            last.Location();                     // 定位最后一个已打开的图层
        }

        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data != null && data.Length > 0)
            {
                node = data[0] as ITxNode;
            }

            // 选择 *.gdb 目录内的 gdb 标记文件
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "导入GDB矢量";
                ofd.Multiselect = false;
                // The pattern has no wildcard, so the dialog lists only files named exactly gdb,
                // the marker inside a .gdb folder.
                ofd.Filter = "File Geodatabase|gdb";
                ofd.CheckFileExists = true;
                if (ofd.ShowDialog() != DialogResult.OK) return;

                string gdbPath = GdbFileDropBridge.ResolveGdbDirectory(ofd.FileName);
                // A null here gets its own message before Excute runs its fuller directory check.
                if (gdbPath == null)
                {
                    XtraMessageBox.Show("请选择 *.gdb 目录内的 gdb 标记文件。", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Excute(gdbPath, node);
            }
        }
    }
}
