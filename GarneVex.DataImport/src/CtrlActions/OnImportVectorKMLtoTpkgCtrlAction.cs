/*
 * Converts KML, KMZ and OVKML vector files to .tpkg and loads them. Files opened through Globe
 * with these extensions reach Excute, which converts them at once, except that a large .kml lets
 * the user hand the file to the layer-building action instead. Kml2Tpkg runs
 * FileFormatConverter.KmlToTpkg on a worker task and queues the loading and messages through
 * Main.BeginInvokeTask. Run does not use this path; it opens FrmKmlToTpkg for the chosen file.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DalnoLin.Utility;
using DalnoLin.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Forms;
using GarneVex.Frame;
using GarneVex.Controls;
using System.Windows.Forms;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入KML,kmz矢量", "将*.kml,kmz格式的矢量数据转换为*.tpkg格式的数据，然后加载")]
    public class OnImportVectorKMLtoTpkgCtrlAction : _CtrlAction
    {
        public OnImportVectorKMLtoTpkgCtrlAction()
        {
            Globe.RegisterDataExcute(".kml", Excute);
            Globe.RegisterDataExcute(".kmz", Excute);
            Globe.RegisterDataExcute(".ovkml", Excute);
        }

        private void Excute(string filePath, ITxNode node)
        {
            // The extension is lower-cased, so .KMZ and .kmz are treated alike.
            string ext = Path.GetExtension(filePath).ToLower();
            if (ext.Equals(".kmz"))
            {
                Kml2Tpkg(filePath);
            }
            else if (ext.Equals(".kml"))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                // The limit is 10*1024*1024 = 10,485,760 bytes; a file of exactly that size is
                // converted without asking.
                if (fileInfo.Length > (10*1024* 1024))
                {
                    string msg = "数据为单图层数据无层级结构，构建层级结构可以让数据加载更流畅。\r\n是否进行层级结构转换？";
                    var ret = XtraMessageBox.Show(msg, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    switch (ret)
                    {
                        case DialogResult.Yes:
                            // Yes starts the other action by its full type name, with the file
                            // path as its argument; this action does nothing further.
                            VelviVio.Instance.RunAction(null,"GarneVex.DataImport.CtrlActions.OnImportVectorKMLtoLCADCtrlAction", filePath);
                            break;
                        case DialogResult.No:
                            Kml2Tpkg(filePath);
                            break;
                        case DialogResult.Cancel: break;
                    }
                }
                else
                {
                    Kml2Tpkg(filePath);
                }
            }else if (ext.Equals(".ovkml"))
            {
                Kml2Tpkg(filePath);
            }
        }

        private void Kml2Tpkg(string sourceFilePath)
        {
            // Builds the label for the success message, e.g. "KMZ" for a .kmz file.
            var extension = Path.GetExtension(sourceFilePath).ToUpper().Replace(".","");
            var destPath = Path.ChangeExtension(sourceFilePath, ".tpkg");
            // An existing .tpkg is not overwritten; if a.tpkg exists, a conversion at 14:30:15
            // writes a_143015.tpkg instead.
            if (File.Exists(destPath))
            {
                var suffix = "_" + DateTime.Now.ToString("HHmmss");
                destPath = destPath.Replace(".tpkg", suffix + ".tpkg");
            }

            Task.Run(() =>
            {
                // The conversion runs on a pool thread, and only the queued callback below touches
                // Globe and the main form.
                bool result = FileFormatConverter.KmlToTpkg(sourceFilePath, destPath, null);
                Main.BeginInvokeTask(() =>
                {
                    // Success needs both a true result and the output file on disk; otherwise the
                    // source file name is logged and a warning is shown.
                    if (result && File.Exists(destPath))
                    {
                        Globe.AddData(destPath)?.Location();
                        VelviVio.Instance.MainForm.Output($"{extension}文件已转换成tpkg格式并加载", InfoType.Info);
                    }
                    else
                    {
                        var logMsg = $"KML导入处理失败：{Path.GetFileName(sourceFilePath)}";
                        VelviVio.Instance.LogManager.Logger.Error(logMsg);
                        VelviVio.Instance.MainForm.Output("转换失败！请检查数据或在帮助菜单联系我们。", InfoType.Warn);
                    }
                });
            });
        }

        public override void Run(params object[] data)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "矢量数据(*.kml,*.ovkml,*.kmz)|*.kml;*.ovkml;*.kmz";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string filePath = ofd.FileName;

                // Files picked here go to the form, so Excute's size prompt and direct conversion
                // are not used.
                FrmKmlToTpkg form = new FrmKmlToTpkg(filePath);
                form.FrmShow(Globe);
            }
        }
    }
}
