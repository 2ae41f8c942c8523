/*
 * Converts KML and KMZ files to tpkg and loads the result into the globe. The constructor
 * registers Excute as the globe's handler for both extensions. KMZ files and KML files up to 10
 * MiB go straight to Kml2Tpkg. Larger KML files first prompt the user to pick a hierarchical
 * conversion through another action, a plain conversion, or cancel. Kml2Tpkg converts on a worker
 * thread, tags extruded features through a callback, then loads the file or reports failure on the
 * UI thread. Run uses an interactive form instead.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using DalnoLin.Data;
using DalnoLin.Utility;
using static DalnoLin.Data.Feature;
using Path = System.IO.Path;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("导入KML,kmz矢量", "将*.kml,kmz格式的矢量数据转换为*.tpkg格式的数据，然后加载")]
    public class OnImportVectorKMLtoTpkgCtrlAction : _CtrlAction
    {
        public OnImportVectorKMLtoTpkgCtrlAction() : base()
        {
            Globe.RegisterDataExcute(".kml", Excute);
            Globe.RegisterDataExcute(".kmz", Excute);
        }

        private void Excute(string filePath, ITxNode node)
        {
            // Lower-casing lets ".KML" or ".Kmz" match. Any other extension falls through both
            // branches, and nothing happens.
            string extension = Path.GetExtension(filePath).ToLower();
            if (extension.Equals(".kmz"))
            {
                Kml2Tpkg(filePath);
            }
            else if (extension.Equals(".kml"))
            {
                // Only a KML larger than 10 * 1024 * 1024 = 10,485,760 bytes triggers the prompt.
                // A file of exactly that size converts directly.
                FileInfo fileInfo = new FileInfo(filePath);
                //10M以上认为是大数据
                if (fileInfo.Length > 10 * 1024 * 1024)
                {
                    string message = "数据为单图层数据无层级结构，构建层级结构可以让数据加载更流畅。\r\n是否进行层级结构转换？";
                    DialogResult dr = XtraMessageBox.Show(message, "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                    switch (dr)
                    {
                        case DialogResult.Yes:
                            // Yes hands the file to a separately named action by its full type
                            // name, and no tpkg conversion happens here.
                            VelviVio.Instance.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnImportVectorKMLtoLCADCtrlAction", filePath);
                            break;
                        case DialogResult.No:
                            //转换tpkg格式
                            Kml2Tpkg(filePath);
                            break;
                        case DialogResult.Cancel:
                            //取消
                            break;
                    }
                }
                else
                {
                    //转换tpkg格式
                    Kml2Tpkg(filePath);
                }
            }
        }

        private void Kml2Tpkg(string sourceFilePath)
        {
            // For "roads.kml" this yields "KML", which is used only in the success message.
            string extension = Path.GetExtension(sourceFilePath).ToUpper().Replace(".", "");
            string destPath = Path.ChangeExtension(sourceFilePath, ".tpkg");
            // A clash gets a time suffix. If "roads.tpkg" exists and the time is 14:03:07, the
            // output becomes "roads_140307.tpkg".
            if (File.Exists(destPath))
            {
                string dateTime = "_" + DateTime.Now.ToString("HHmmss");
                destPath = destPath.Replace(".tpkg", dateTime + ".tpkg");
            }
            // The conversion runs off the UI thread, so the dialog-driven UI stays responsive.
            // Results are only touched again inside BeginInvokeTask.
            Task.Run(() =>
            {
                bool result = FileFormatConverter.KmlToTpkg(sourceFilePath, destPath, f =>
                {
                    //属性解析
                    if (f.Style!=null)
                    {
                        // An enabled extrusion gives a polyline the elevation kind and a polygon
                        // the volume kind. Other geometry types and features without a style keep
                        // their user-define info.
                        switch (f.Geometry.Type)
                        {
                            case GeometryType.Polyline:
                                if ((f.Style as PolylineStyle).ExtrusionSymbol != null && (f.Style as PolylineStyle).ExtrusionSymbol.Enabled)
                                {
                                    // The info is read, its FeatureKind is changed, and it is
                                    // written back with SaveUserDefineInfo.
                                    UserDefineInfo info = f.GetUserDefineInfo();
                                    info.FeatureKind = "立面";
                                    f.SaveUserDefineInfo(info);
                                }
                                break;
                            case GeometryType.Polygon:
                                if ((f.Style as PolygonStyle)?.ExtrusionSymbol?.Enabled==true)
                                {
                                    UserDefineInfo info = f.GetUserDefineInfo();
                                    info.FeatureKind = "体";
                                    f.SaveUserDefineInfo(info);
                                }
                                break;
                        }
                    }
                    // FeatureAnaly runs for every feature the callback receives, styled or not. It
                    // runs after any kind tag has been saved.
                    FrmKmlToTpkg.FeatureAnaly(f, sourceFilePath);
                });
                // Globe and output-panel work is marshalled back to the main form's thread.
                Main.BeginInvokeTask(() =>
                {
                    // Success needs both the converter's true result and the output file on disk.
                    // If AddData returns null, Location is skipped, but the success message still
                    // prints.
                    if (result&&File.Exists(destPath))
                    {
                        Globe.AddData(destPath)?.Location();
                        VelviVio.Instance.MainForm.Output(extension + "文件已转换成tpkg格式并加载", InfoType.Info);
                    }
                    else
                    {
                        VelviVio.Instance.MainForm.Output("转换失败！请检查数据或在帮助菜单联系我们。", InfoType.Error);
                    }
                });
            });
        }

        public override void Run(params object[] data)
        {
            // Unlike Excute, Run takes one file and opens FrmKmlToTpkg non-modally instead of
            // converting at once.
            var dialog = new OpenFileDialog();
            dialog.Filter = "矢量数据(*.kml,*.kmz)|*.kml;*.kmz";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var sourceFilePath = dialog.FileName;
                var frmShow = new FrmKmlToTpkg(sourceFilePath);
                frmShow.FrmShow(Globe);
            }
        }
    }
}
