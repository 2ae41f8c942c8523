/*
 * Converts a chosen KML or KMZ file into a .tpkg file on a background task, then offers to add the
 * result to the globe scene. The constructor or the KML picker sets the input text, the static
 * layerPath and a default output path beside the input. btnexcute_Click checks both paths, sizes
 * the progress bar from a feature count and runs FileFormatConverter.KmlToTpkg with a per-feature
 * callback. That callback calls FeatureAnaly, which gives unstyled features a default style,
 * rewrites relative attachment paths in descriptions to full paths, records the attachment list
 * and makes sure each feature has user-define info. UI updates from the task are posted back with
 * BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Features.Class.PopupContent;
using FeatureStyle = GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Features.Class.PopUpContent;
using Path = System.IO.Path;

namespace GarneVex.Features.Forms
{
    public partial class FrmKmlToTpkg : XtraFormBase
    {
        /// <summary>
        /// The output name keeps the input's directory and base name with a .tpkg extension, e.g.
        /// D:\data\roads.kmz gives D:\data\roads.tpkg; layerPath is set too so the static
        /// FeatureAnaly can find the layer without an argument.
        /// </summary>
        public FrmKmlToTpkg( string path)
        {
            InitializeComponent();
            this.txtImprot.Text = path;
            layerPath = path;
            this.txtTpkg.Text = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".tpkg");
        }
        /// <summary>
        /// Static, so it is shared by every instance and by outside callers of FeatureAnaly; the
        /// most recent constructor call or file pick overwrites it.
        /// </summary>
        static string layerPath;

        private void FrmKmlToTpkg_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the same three values as the constructor; cancelling the dialog leaves all of them
        /// unchanged.
        /// </summary>
        private void btnSelectkml_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "矢量数据(*.kml,*.kmz)|*.kml;*.kmz";
            dlg.Multiselect = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var file = dlg.FileName;
                this.txtImprot.Text = file;
                layerPath = file;
                this.txtTpkg.Text = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + ".tpkg");
            }
        }

        /// <summary>
        /// Only the file name is preset in the dialog, not its directory; cancelling keeps the
        /// current output text, and overwriting is confirmed later in btnexcute_Click.
        /// </summary>
        private void btnSelecttpkg_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(txtTpkg.Text);
            dlg.Filter = "(*.tpkg)|*.tpkg";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtTpkg.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// 地球控件
        /// </summary>
        public GarneVex.Core.Scene.TxSceneControl Globe => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 矢量转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnexcute_Click(object sender, EventArgs e)
        {
            //判断选择框是否存在tpkg
            if (File.Exists(this.txtTpkg.Text))
            {
                // Cancel returns before the form is disabled or anything is read, so the user can
                // still change the paths.
                var result = XtraMessageBox.Show(this, "该文件已存在，是否直接覆盖", "提示", MessageBoxButtons.OKCancel);
                if (result == DialogResult.Cancel) return;
            }
            //判断选择框内是否不存在kml/kmz
            if (!File.Exists(this.txtImprot.Text))
            {
                XtraMessageBox.Show(this, "文件不存在！", "提示", MessageBoxButtons.OK);
                return;
            }
            // The form is not re-enabled afterwards because the completion callback closes it
            // whether the conversion succeeds or fails.
            this.Enabled = false;

            //转换后要素数量
            FeatureLayer fe = new FeatureLayer(this.txtImprot.Text);
            // One extra step is added so the bar stops one short of full during conversion and is
            // filled only by the completion callback; with 10 features Maximum is 11, callbacks
            // reach 10 and the end sets 11. The layer is disposed here and only the count is kept.
            int totalCount = Tools.GetFeatureCount(fe.Root) + 1;
            fe.Dispose();
            progressBarControl.Properties.Maximum = totalCount;
            int currentNum = 0;

            // The conversion runs off the UI thread; the text box values it reads are the ones
            // present when the button was clicked, since the form is disabled from then on.
            Task.Run(() =>
            {
                bool dataConvertResult;
                try
                {
                // The lambda runs once for each feature the converter passes in; FeatureAnaly is
                // called without a path, so it falls back to the static layerPath.
                dataConvertResult = FileFormatConverter.KmlToTpkg(this.txtImprot.Text, this.txtTpkg.Text, f =>
                {
                    FeatureAnaly(f);

                    currentNum++;
                    // BeginInvoke queues the update without blocking the worker; the queued
                    // closure reads currentNum when it runs, so it may show a later count than the
                    // one just reached.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        progressBarControl.EditValue = currentNum;
                    }));


                });
                }
                catch (Exception)
                {
                    // An exception from the converter or from FeatureAnaly inside the callback is
                    // treated the same as a false result, leading to the failure message.
                    dataConvertResult = false;
                }

                // Runs on the UI thread after conversion; every path through it ends by closing
                // the form.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    progressBarControl.EditValue = totalCount;
                    if (dataConvertResult)
                    {
                        var dialog = MessageArgs.GetYesNo(this, "提示", "转换成功，点击确定添加到场景中。", MessageBoxIcon.None, "确定", " 取消 ");
                        var addResult = XtraMessageBox.Show(dialog);

                        if (addResult == DialogResult.Yes)
                        {
                            // Location is called only when AddData returns a node; a null node is
                            // silently ignored.
                            var node = VelviVio.Instance.MainForm.GlobeControl.AddData(this.txtTpkg.Text);
                            node?.Location();
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(this, "转换失败！请检查数据或在帮助菜单联系我们", "提示", MessageBoxButtons.OK);
                    }
                    this.Close();
                }));
            });
        }

        /// <summary>
        /// 属性解析
        /// </summary>
        /// <param name="feature"></param> 
        public static void FeatureAnaly(Feature feature, string _layerPath = "")
        {

            //设置默认样式
            if (feature.Style == null)
            {
                // Existing styles are kept; only features with no style get one, and the code
                // below relies on Style being set when it assigns the label symbol or reads the
                // extrusion symbol.
                SetDefaultStyle(feature);
            }

            // Null or empty means the caller is the conversion task, so the path of the file
            // currently chosen in the form is used.
            if (string.IsNullOrEmpty(_layerPath))
            {
                _layerPath = layerPath;
            }

            var pDesParam = PopUpContentFactory.GetDescriptionParams(feature, _layerPath);
            // With no description parameters the attachment handling is skipped entirely and only
            // the user-define step below runs.
            if (pDesParam != null)
            {
                var files = new List<string>();
                // This check is separate from the branch below, so a panoramic feature also goes
                // through one of the attachment branches.
                if (pDesParam is SinglePanoramicView)
                {
                    feature.Style.LabelSymbol = GetSingLabelStyle();
                }
                // The external-link case handles a single file: its name is resolved against the
                // layer's directory and replaced in the description only if the resolved file
                // exists; otherwise the description is unchanged and no attachment is recorded.
                if (pDesParam.DicParams.Identificatiom == "ExternalLinkFile")
                {
                    ExternalLinkFile file = pDesParam as ExternalLinkFile;
                    string fileName = file.GetFilePath();
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        string fileDir = GetDir(_layerPath);
                        string targetfile = CommonTools.PathWrap.GetFullPathName(fileDir, fileName);
                        if (File.Exists(targetfile))
                        {
                            pDesParam.Description = pDesParam.Description.Replace(fileName, targetfile);
                            feature.Description = pDesParam.Description;

                            files.Add(targetfile);
                        }
                    }
                }
                else
                {
                    // Every file referenced in the HTML description is collected; rooted paths are
                    // kept as they are, and relative paths are replaced by full ones only when the
                    // file exists, otherwise added unchanged.
                    HtmlContent content = new HtmlContent(feature);
                    content.AnalysisHtml(false);
                    var relativeFiles = content.htmlFiles;
                    foreach (var rFile in relativeFiles)
                    {
                        var item = rFile;
                        //判断是否为绝对路径
                        if (!Path.IsPathRooted(rFile))
                        {
                            //目前仅处理非绝对路径加载附件的情形
                            string fileDir = GetDir(_layerPath);
                            string targetfile = CommonTools.PathWrap.GetFullPathName(fileDir, rFile);//拼接文件全路径
                            if (File.Exists(targetfile))
                            {
                                // String Replace swaps every occurrence of the relative text, not
                                // only the one in the reference.
                                content.Description = content.Description.Replace(rFile, targetfile);
                                item = targetfile;
                            }
                        }
                        files.Add(item);
                    }
                    // Written back even when no path changed.
                    feature.Description = content.Description;
                }

                //增加附件，以方便导出时复制附件
                feature.AttachmentFiles = files.ToArray();
            }
            var userdefineInfo = feature.GetUserDefineInfo();
            if (userdefineInfo != null)
            {
                //历史数据立面
                if (userdefineInfo.FeatureKind == "线")
                {
                    // An existing line feature that carries an extrusion symbol is re-saved with
                    // the kind "立面" instead of "线"; line features without one keep their kind.
                    if ((feature.Style as PolylineStyle).ExtrusionSymbol != null)
                    {
                        userdefineInfo.FeatureKind = "立面";
                        feature.SaveUserDefineInfo(userdefineInfo);
                    }
                }
            }
            else
            {
                // Features with no user-define info get a new id (a GUID in "N" form, 32 hex
                // digits without hyphens) and a kind derived from the feature and its node type.
                UserDefineInfo info = new UserDefineInfo();
                info.Id = Guid.NewGuid().ToString("N");
                info.FeatureKind = FeatureMethEx.GetFeatureKind(feature, feature.GetUserDefineNodeType());
                feature.SaveUserDefineInfo(info);
            }
        }

        /// <summary>
        /// 设置默认符号化
        /// </summary>
        /// <param name="feature"></param>
        static void SetDefaultStyle(Feature feature)
        {
            // Point, line and polygon types and their multi forms each get the matching default
            // style.
            switch (feature.Geometry.Type)
            {
                case GeometryType.Point:
                case GeometryType.MultiPoint:
                    feature.Style = new Core.Scene.FeatureStyle.TxPointStyle();
                    break;
                case GeometryType.Polygon:
                case GeometryType.MultiPolygon:
                    feature.Style = new Core.Scene.FeatureStyle.TxPolygonStyle();
                    break;
                case GeometryType.Polyline:
                case GeometryType.MultiPolyline:
                    feature.Style = new Core.Scene.FeatureStyle.TxPolyLineStyle();
                    break;
            }
            // Every default style is set to clamp to the ground.
            feature.Style.HeightReference = HeightReference.ClampToGround;
        }
        /// <summary>
        /// 获取创建数据时图片标注样式
        /// </summary>
        /// <returns></returns>
        private static LabelSymbol GetSingLabelStyle()
        {
            // A centred 18-point white label with a 4-pixel outline and no background, drawn 50
            // pixels above its anchor with a thin dashed hint line to the ground position;
            // avoidance is off, so it is not hidden when labels overlap.
            LabelSymbol singlePanoraLabelSymbol = new LabelSymbol
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Center,
                FontSize = 18,
                FontName = "黑体",
                FillColor = Color.White,
                ShowOutline = true,
                OutlineWidth = 4,
                ShowBackGround = false,
                PixelOffset = new System.Drawing.PointF(0, -50),
                ShowHintLine = true,
                HintLineMode = HintLineMode.GroundPosition,
                HintLineSymbol = new LineSymbol()
                {
                    Material = new LineDashMaterial { Color = Color.WhiteSmoke },
                    Width = 1,
                },
                Avoidance = false
            };
            return singlePanoraLabelSymbol;
        }

        private static string GetDir(string _layerPath)
        {
            string fileDir = "";
            // The suffix check ignores case; .kmz uses the directory returned by
            // Toolkit.GetKmzFilesTempDir, .kml uses the file's own directory, and any other ending
            // returns "".
            if (_layerPath.ToLower().EndsWith("kmz"))
                fileDir = Toolkit.GetKmzFilesTempDir(_layerPath);
            else if (_layerPath.ToLower().EndsWith("kml"))
                fileDir = Path.GetDirectoryName(_layerPath);

            return fileDir;
        }

        /// <summary>
        /// Closes the form without converting.
        /// </summary>
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
