/*
 * Collects an SKP or FBX model path and a target folder, then converts the model to 3D Tiles by
 * calling DataProcessing.ProcessingSkpto3DTiles on a background task. The coordinate description
 * passed along comes from one of two places. With "工程坐标系转换" checked, it is the project coordinate
 * chosen in FormCoordinateSetting, with the X/Y/Z offset fields as its origin; those fields can be
 * prefilled from an offset file found beside the model. Unchecked, it is a LonLat description
 * centred on the globe's current focal point. Progress, success and error events from
 * DataProcessing are marshalled back to the UI thread with BeginInvoke, and closing the form calls
 * Escape on any running job.
 */
#region Using directives
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using Ookii.Dialogs.WinForms;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;
#endregion

namespace GarneVex.Builder.WinForm
{
    public partial class FrmImportFbxSkpTo3Dtiles : XtraFormBase
    {
        /// <summary>
        /// Created per conversion inside the background task; FormClosing uses it to cancel a job
        /// that is still running.
        /// </summary>
        private DataProcessing dataProcessing = null;
        /// <summary>
        /// Resolved on each access from the main form, so it always reflects the current scene
        /// control.
        /// </summary>
        private TxSceneControl globeControl => VelviVio.Instance.MainForm.GlobeControl;
        public string FilePath { get; set; }
        /// <summary>
        /// 坐标系
        /// </summary>
        private CoordinateInfo curCoordinateInfo = null;

        private ITxNode parentNode = null;
        private ITxNode layerNode = null;
        private Txe3DTilesLayer layer = null;
        /// <summary>
        /// Globe focal point captured once in the constructor; it is only used for the
        /// longitude/latitude/height text shown while the checkbox is off.
        /// </summary>
        private Point3d screenPostion = new Point3d(0, 0, 0);


        public FrmImportFbxSkpTo3Dtiles(string filePath,ITxNode _parentNode)
        {
            InitializeComponent();
            progressBarControl1.Visible = false;
            // The designer starts this box checked, so unchecking it here raises CheckedChanged,
            // which disables the offset group, coordinate button and memo.
            checkEditUseProject.Checked = false;
            FilePath = filePath;
            parentNode = _parentNode;
            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                textEditSkpPath.Text = FilePath;
                // The default target folder is the model path without its extension, e.g.
                // "D:\m\a.skp" becomes "D:\m\a".
                if (string.IsNullOrWhiteSpace(textEditSavePath.Text)) textEditSavePath.Text = FilePath.Replace(Path.GetExtension(FilePath), "");
            }
            screenPostion = new Point3d(globeControl.GlobeManipulator.Viewpoint.FocalPoint.Longitude, globeControl.GlobeManipulator.Viewpoint.FocalPoint.Latitude, globeControl.GlobeManipulator.Viewpoint.FocalPoint.Height);
            // Called again because the CheckedChanged raised above ran before screenPostion was
            // set and showed zero coordinates.
            SetMemoEditText();

            // Path.GetExtension returns null for a null path and string.Equals accepts null, so a
            // missing path just records nothing; the usage entry is written only when BuriedMgr
            // exists.
            var ext = Path.GetExtension(FilePath);
            if (string.Equals(ext, ".fbx", StringComparison.OrdinalIgnoreCase))
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5211, true, null);
                });
            }
            else if (string.Equals(ext, ".skp", StringComparison.OrdinalIgnoreCase))
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5212, true, null);
                });
            }
        }

        private void FrmImportFBX_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                textEditSkpPath.Text = FilePath;
                if (string.IsNullOrWhiteSpace(textEditSavePath.Text)) textEditSavePath.Text = FilePath.Replace(Path.GetExtension(FilePath), "");
                // The offset file is read on Load rather than in the constructor; checking the box
                // there can open the coordinate settings form, which needs this form as its owner.
                readOffset(FilePath);
            }
            // Removing before adding keeps one subscription even if Load runs more than once.
            globeControl.GlobeManipulator.FlyCompletedEvent -= GlobeManipulator_FlyCompletedEvent;
            globeControl.GlobeManipulator.FlyCompletedEvent += GlobeManipulator_FlyCompletedEvent;
        }
        private void GlobeManipulator_FlyCompletedEvent(FlyCompletedEventArgs e)
        {
            // Unsubscribes itself, so the check runs once per subscription.
            globeControl.GlobeManipulator.FlyCompletedEvent -= GlobeManipulator_FlyCompletedEvent;
            if (layerNode != null)
            {
                Txe3DTilesLayer layer = layerNode.TxLayer as Txe3DTilesLayer;
                double maxheight = layer.BoundingRegion.MaximumHeight;
                double minheight = layer.BoundingRegion.MinimumHeight;
                // With heights 10 and 30 the average is 20; if terrain at all four rectangle
                // corners is 20 or more, the terrain-transparency action is run at 50 on the UI
                // thread.
                double avgheight = (maxheight + minheight) / 2;
                double h1 = globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.West, layer.BoundingRegion.Rectangle.South);
                double h2 = globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.West, layer.BoundingRegion.Rectangle.North);
                double h3 = globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.East, layer.BoundingRegion.Rectangle.South);
                double h4 = globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.East, layer.BoundingRegion.Rectangle.North);
                if (h1 >= avgheight && h2 >= avgheight && h3 >= avgheight && h4 >= avgheight)//如果和地形相比，模型都在地形以下
                {
                    Main.BeginInvokeTask(() =>
                    {
                        VelviVio.Instance.RunAction(null, "GarneVex.BasePlugin.CtrlActions.OnTerrainPellucidityCtrlAction", 50);
                        VelviVio.Instance.MainForm.Output("FBX/SKP数据在地形以下，已自动开启50%地表透明度", InfoType.Information);
                    });
                }
            }
        }
        /// <summary>
        /// 读取skp文件夹下的偏移文档
        /// </summary>
        /// <param name="skpPath">skp路径</param>
        private void readOffset(string skpPath)
        {
            // Extensions are compared case-sensitively here, so ".SKP" or ".FBX" reads no offset
            // file.
            if (Path.GetExtension(skpPath).Equals(".skp"))
            {
                // For "D:\m\a.skp" this looks for "D:\m\a.Offset.txt".
                var offsetPath = Path.ChangeExtension(skpPath, ".Offset.txt");
                if (File.Exists(offsetPath))
                {
                    // Checking the box raises CheckedChanged, which opens the coordinate settings
                    // form if no coordinate has been chosen yet.
                    checkEditUseProject.Checked = true;
                    using (StreamReader sr = new StreamReader(offsetPath, System.Text.Encoding.GetEncoding("gb2312")))
                    {
                        var line = sr.ReadLine();
                        // Skips lines until the first one starting with the marker; if none
                        // matches, line ends as null and nothing is filled.
                        while (line != null && !line.StartsWith("导出偏移量"))
                        {
                            line = sr.ReadLine();
                        }
                        if (line != null && line.StartsWith("导出偏移量"))
                        {
                            // A line "导出偏移量=(100.5,200,3)" becomes "100.5,200,3"; with exactly
                            // three parts the fields get -100.5, -200 and -3. A part that fails to
                            // parse leaves its field unchanged.
                            var offsetString = line.Replace("导出偏移量", "").Replace("=", "").Replace("(", "").Replace(")", "");
                            string[] delta = offsetString.Split(new char[] { ',' });
                            if (delta.Length == 3)
                            {
                                if (double.TryParse(delta[0], out double x)) spinEditX.Text = (-x).ToString();
                                if (double.TryParse(delta[1], out double y)) spinEditY.Text = (-y).ToString();
                                if (double.TryParse(delta[2], out double z)) spinEditZ.Text = (-z).ToString();
                            }
                        }
                    }
                }
            }
            else if (Path.GetExtension(skpPath).Equals(".fbx"))
            {
                // The FBX offset file has a fixed name in the model's own folder, not one derived
                // from the model name.
                var offsetPath = Path.Combine(Path.GetDirectoryName(skpPath), "routeOriginPt.txt");
                if (File.Exists(offsetPath))
                {
                    checkEditUseProject.Checked = true;
                    using (StreamReader sr = new StreamReader(offsetPath))
                    {
                        var line = sr.ReadLine();
                        while (line != null)
                        {
                            // Values are copied as raw text without parsing; they are validated
                            // only when OK is pressed. If a key appears twice, the later line
                            // wins.
                            if (line.StartsWith("X=")) spinEditX.Text = line.Replace("X=", "");
                            else if (line.StartsWith("Y=")) spinEditY.Text = line.Replace("Y=", "");
                            else if (line.StartsWith("Z=")) spinEditZ.Text = line.Replace("Z=", "");

                            line = sr.ReadLine();
                        }
                    }
                }
            }
        }

        private void simpleButtonSkpPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "大场景人工模型(*.fbx,*.skp)|*.fbx;*.skp";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textEditSkpPath.Text = dlg.FileName;
                // An existing target folder is kept; only an empty one is derived from the new
                // file name.
                if (string.IsNullOrWhiteSpace(textEditSavePath.Text)) 
                    textEditSavePath.Text = dlg.FileName.Replace(Path.GetExtension(dlg.FileName), "");
                readOffset(dlg.FileName);
            }
        }

        private void simpleButtonKmlPath_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog folder = new VistaFolderBrowserDialog();
            if (folder.ShowDialog(this) == DialogResult.OK)
            {
                textEditSavePath.Text = folder.SelectedPath;
            }
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            var skpPath = textEditSkpPath.Text;
            if (string.IsNullOrWhiteSpace(skpPath))
            {
                XtraMessageBox.Show("数据路径不能为空！", "提示");
                return;
            }

            // For target "D:\out" and model "a.fbx" the output is "D:\out\a.json".
            var savePath = Path.Combine(textEditSavePath.Text, Path.GetFileNameWithoutExtension(skpPath) + ".json");
            if (string.IsNullOrWhiteSpace(textEditSavePath.Text))
            {
                XtraMessageBox.Show("目标文件夹不能为空！", "提示");
                return;
            }
            if (!Directory.Exists(textEditSavePath.Text))
            {
                // The target folder is created on demand so the processor can write into it.
                Directory.CreateDirectory(textEditSavePath.Text);
            }
            // This is the same instance kept from the settings form and memoEdit1.Tag, so the
            // SRSOrigin set below is stored on it and replaced on every run.
            var coordinateSys = curCoordinateInfo;
            Point3d offset = new Point3d();
            if (checkEditUseProject.Checked)//添加工程坐标系转换信息，偏移量
            {
                // Each offset must parse as a double with the current culture; the first failure
                // stops the run before any state changes.
                if (!(double.TryParse(spinEditX.Text, out double x)))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                if (!(double.TryParse(spinEditY.Text, out double y)))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                if (!(double.TryParse(spinEditZ.Text, out double z)))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                if (coordinateSys == null || coordinateSys.Project == null)
                {
                    XtraMessageBox.Show("工程坐标系不能为空，请设置工程坐标系！", "提示");
                    return;
                }
                offset.X = x;
                offset.Y = y;
                offset.Z = z;
                coordinateSys.SRSOrigin = new SRSOrigin();
                coordinateSys.SRSOrigin.OriginPostion = offset;
            }
            else
            {
                // The fallback centre is read from the globe when OK is pressed, not the position
                // captured at construction.
                coordinateSys = new CoordinateInfo();
                coordinateSys.CoordType = EnumCoordType.LonLat;
                //坐标系设定
                coordinateSys.CenterPnt = VelviVio.Instance.MainForm.GlobeControl.GlobeManipulator.Viewpoint.FocalPoint;

            }

            // The UI stays locked until the success or error handler restores it.
            this.Cursor = Cursors.WaitCursor;
            simpleButtonOk.Enabled = false;
            progressBarControl1.Visible = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                // A new processor is created per run with fresh event subscriptions; the unit
                // argument is the combo's item index, 0 for "英寸" and 1 for "米".
                dataProcessing = new DataProcessing();
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.ProcessingSkpto3DTiles(skpPath, savePath, coordinateSys, comboBoxEditUnit.SelectedIndex);
            });
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 导入成功
        /// </summary>
        private void OnProcessFinished()
        {
            try
            {
                this.Cursor = Cursors.Default;
                simpleButtonOk.Enabled = true;
                progressBarControl1.Visible = false;
                // Queued rather than called directly, so the final position is set after this
                // method returns.
                this.BeginInvoke(new Action<int, string>(setProgress), new object[] { 100, "" });
                //先清空临时文件后关闭页面
                FileHelper.DeleteFiles(Path.Combine(textEditSavePath.Text, "temp"));
                this.Close();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }


        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // An empty ErrorInfo falls back to a generic failure text; the exception is logged
            // with it when present.
            string error = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(error, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(error);
            // Raised off the UI thread, so restoring the cursor, button and progress bar is
            // marshalled back before the warning is shown.
            this.BeginInvoke(new Action(() =>
            {
                this.Cursor = Cursors.Default;
                simpleButtonOk.Enabled = true;
                progressBarControl1.Visible = false;
                XtraMessageBox.Show(this, error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));

        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            // BeginInvoke throws when the window handle has not been created, so events arriving
            // without a handle are ignored.
            if (this.IsHandleCreated)
                this.BeginInvoke(new Action(() =>
                {
                    OnProcessFinished();
                }));

        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (this.IsHandleCreated)
            this.BeginInvoke(new Action<int, string>(setProgress), new object[] { e.CurrentSingleStep, "" });
        }

        private void setProgress(int progress, string msg)
        {
            progressBarControl1.Position = progress;
        }

        private void FrmImportFbxSkpTo3Dtiles3_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataProcessing != null)
            {
                // Escape is called on the running processor, and the field is cleared so a later
                // close does not call it again.
                dataProcessing.Escape();
                dataProcessing = null;
            }
        }

        /// <summary>
        /// 配置工程坐标系转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // The offset fields, coordinate button and memo are only usable in project-coordinate
            // mode.
            groupControlDelta.Enabled = checkEditUseProject.Checked;
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            memoEdit1.Enabled = checkEditUseProject.Checked;
            if (checkEditUseProject.Checked && curCoordinateInfo == null)
            {
                // Turning the mode on with no coordinate chosen opens the settings form at once;
                // in every other case the memo text is refreshed.
                simpleButtonCoordinate_Click(null, null);
            }
            else
            {
                SetMemoEditText();
            }
        }


        /// <summary>
        /// 工程坐标系配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            // The settings form is shown modelessly, so this form is disabled until it closes to
            // keep input from reaching both.
            this.Enabled = false;
            FormCoordinateSetting frm = new FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            // The previously chosen coordinate, kept in the memo's Tag, preloads the settings
            // form.
            if (memoEdit1.Tag is CoordinateInfo)
                frm.CurrentCoordinateInfo = memoEdit1.Tag as CoordinateInfo;
            frm.Show(this);
            // Attached after Show; runs when the settings form closes and re-enables this form
            // whatever the result.
            frm.FormClosing += (s, ex) =>
            {
                this.Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    memoEdit1.Text = frm.CurrentCoordinateInfo.ToSimpleString();
                    memoEdit1.Tag = frm.CurrentCoordinateInfo;
                    // The Tag, the memo text and curCoordinateInfo are kept pointing at the same
                    // chosen object.
                    curCoordinateInfo = frm.CurrentCoordinateInfo;
                }
                else
                {
                    if (curCoordinateInfo == null)
                    {
                        // Cancelling with no prior choice unchecks the box, which raises
                        // CheckedChanged and resets the offset controls and memo.
                        checkEditUseProject.Checked = false;
                    }
                }
            };
        }
        private void SetMemoEditText()
        {
            // Guards calls made before the designer has created the memo.
            if (memoEdit1 == null) return;
            if (checkEditUseProject.Checked)
            {
                if (curCoordinateInfo != null)
                {

                    memoEdit1.Text = curCoordinateInfo.ToSimpleString();
                }
                else
                {
                    // An empty memo in project mode means no coordinate has been chosen yet.
                    memoEdit1.Text = "";
                }
            }
            else
            {
                // The longitude, latitude and height shown come from screenPostion, formatted by
                // StringHelper.ToFormatDegree and padded to fixed widths.
                memoEdit1.Text = "未读取到模型坐标信息\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。" +
                    $"\r\n经度：{StringHelper.ToFormatDegree(screenPostion.X).PadRight(9)}" +
                    $"\r\n纬度：{StringHelper.ToFormatDegree(screenPostion.Y).PadRight(9)}" +
                    $"\r\n高度：{StringHelper.ToFormatDegree(screenPostion.Z).PadRight(3)}";
            }
        }
    }
}
