/*
 * Converts an SKP or FBX model into 3D Tiles on a background task and can then load the result
 * onto the globe. When a file is chosen, readOffset fills the X/Y/Z offset boxes from a sidecar
 * file and ticks the project-coordinate box. When that box is checked, Ok sends the typed offsets
 * together with a CoordinateEntity confirmed in FormCoordinateSetting; when it is unchecked, Ok
 * sends the camera's centre longitude, latitude and terrain height instead. Progress, success and
 * error events from DataProcessing are marshalled back to the UI with BeginInvoke. While the form
 * is open it listens to the globe's after-render event to keep the memo showing the screen centre,
 * and on closing it unsubscribes and calls Escape on any job still referenced.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms.Builder;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.Builder.WinForm
{
    public partial class FrmImportFbxSkpTo3Dtiles5 : XtraFormBase
    {
        /// <summary>
        /// Resolved from the main form on every access rather than cached, which is why later code
        /// checks it for null.
        /// </summary>
        private GSOGlobeControl globeControl1 => GarneVex.Instance.MainForm.GlobeControl;
        public string FilePath { get; set; }

        /// <summary>
        /// Set when a conversion starts and cleared on success or on closing; while it is non-null,
        /// FormClosing treats the job as possibly running and calls Escape on it.
        /// </summary>
        private DataProcessing dataProcessing = null;
        /// <summary>
        /// Stays null until the user confirms a coordinate system, and Ok refuses to run in project
        /// mode while it is null.
        /// </summary>
        private CoordinateEntity coordEntity = null;
        /// <summary>
        /// Last 3D Tiles layer added after a successful run, read by the fly-over handler for its
        /// terrain check.
        /// </summary>
        private GSO3DTilesLayer layer = null;

        /// <summary>
        /// Camera longitude and latitude with Z fixed at 0, refreshed after each render and shown
        /// in the memo when project mode is off.
        /// </summary>
        private GSOPoint3d screenPostion = GSOPoint3d.Zero;
        public FrmImportFbxSkpTo3Dtiles5()
        {
            InitializeComponent();
        }

        private void FrmImportFBX_Load(object sender, EventArgs e)
        {
            progressBarControl1.Visible = false;
            // The designer default is checked, so clearing it here raises CheckedChanged, which
            // disables the offset group and coordinate button and writes the camera-based note
            // into the memo.
            checkEditUseProject.Checked = false;
            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                textEditSkpPath.Text = FilePath;
                if (string.IsNullOrWhiteSpace(textEditSavePath.Text))
                {
                    // Defaults the output folder to the input path without its extension, e.g.
                    // D:\m\a.skp gives D:\m\a.
                    this.textEditSavePath.Text = FilePath.Replace(Path.GetExtension(FilePath), "");
                }
                readOffset(FilePath);
            }
            globeControl1.AfterSceneRenderEvent += GlobeControl1_AfterSceneRenderEvent;
            // Called once directly so the memo shows the current centre before the first render
            // event arrives.
            GlobeControl1_AfterSceneRenderEvent(null, null);
        }
        private void GlobeControl1_AfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            if (globeControl1 != null)
            {
                screenPostion = new GSOPoint3d(globeControl1.Globe.CameraState.Longitude, globeControl1.Globe.CameraState.Latitude, 0);
                SetMemoEditText();
            }
        }
        private void readOffset(string skpPath)
        {
            // The extension comparison is case-sensitive, so ".SKP" or ".FBX" match neither branch
            // and no offset is read.
            if (".skp".Equals(Path.GetExtension(skpPath)))
            {
                // For D:\m\a.skp this looks for D:\m\a.Offset.txt beside the model.
                string offsetFile = Path.ChangeExtension(skpPath, ".Offset.txt");
                if (File.Exists(offsetFile))
                {
                    // Checking raises CheckedChanged; if no coordinate system is set yet, that
                    // opens the coordinate settings window.
                    checkEditUseProject.Checked = true;
                    // Read as GB2312 so the Chinese marker prefix compares correctly.
                    using (StreamReader sr = new StreamReader(offsetFile, Encoding.GetEncoding("gb2312")))
                    {
                        string line = sr.ReadLine();
                        // Stops at the first line carrying the marker, or with line null when the
                        // file has none.
                        while (line != null)
                        {
                            if (line.StartsWith("导出偏移量"))
                            {
                                break;
                            }
                            else
                            {
                                line = sr.ReadLine();
                            }
                        }
                        if (line != null && line.StartsWith("导出偏移量"))
                        {
                            // Strips the marker, '=' and both parentheses, so a line like
                            // marker=(100.5,200,3) becomes "100.5,200,3".
                            string offsetAll = line.Replace("导出偏移量", "").Replace("=", "").Replace("(", "").Replace(")", "");
                            string[] offsetAlls = offsetAll.Split(',');
                            // Only exactly three parts are used; each is parsed on its own, so an
                            // unparseable part leaves that box unchanged.
                            if (offsetAlls.Length == 3)
                            {
                                if (double.TryParse(offsetAlls[0], out double x))
                                {
                                    // The stored value is negated, e.g. 100.5 in the file becomes
                                    // -100.5 in the X box.
                                    spinEditX.Text = (-x).ToString();
                                }
                                if (double.TryParse(offsetAlls[1], out double y))
                                {
                                    spinEditY.Text = (-y).ToString();
                                }
                                if (double.TryParse(offsetAlls[2], out double z))
                                {
                                    spinEditZ.Text = (-z).ToString();
                                }
                            }
                        }
                    }
                }
            }
            else if (".fbx".Equals(Path.GetExtension(skpPath)))
            {
                // FBX offsets come from a fixed-name file in the model's folder, shared by every
                // FBX there.
                string offsetFile = Path.Combine(Path.GetDirectoryName(skpPath), "routeOriginPt.txt");
                if (File.Exists(offsetFile))
                {
                    checkEditUseProject.Checked = true;
                    using (StreamReader sr = new StreamReader(offsetFile))
                    {
                        string line = sr.ReadLine();
                        while (line != null)
                        {
                            // Values are copied as text, without parsing or negation, and a later
                            // line for the same axis overwrites an earlier one.
                            if (line.StartsWith("X="))
                            {
                                spinEditX.Text = line.Replace("X=", "");
                            }
                            else if (line.StartsWith("Y="))
                            {
                                spinEditY.Text = line.Replace("Y=", "");
                            }
                            else if (line.StartsWith("Z="))
                            {
                                spinEditZ.Text = line.Replace("Z=", "");
                            }
                            line = sr.ReadLine();
                        }
                    }
                }
            }
        }
        private void simpleButtonSkpPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Filter = "大场景人工模型(*.fbx,*.skp)|*.fbx;*.skp";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // The output path is only defaulted when empty, so a folder picked earlier is
                // kept.
                textEditSkpPath.Text = fileDialog.FileName;
                if (string.IsNullOrWhiteSpace(textEditSavePath.Text))
                {
                    this.textEditSavePath.Text = fileDialog.FileName.Replace(Path.GetExtension(fileDialog.FileName), "");
                }
                readOffset(fileDialog.FileName);
            }
        }
        private void simpleButtonKmlPath_Click(object sender, EventArgs e)
        {

            Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog commonOpenFileDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
            commonOpenFileDialog.IsFolderPicker = true;
            if (commonOpenFileDialog.ShowDialog(this.Handle) == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
            {

                this.textEditSavePath.Text = commonOpenFileDialog.FileName;

            }
        }
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            string skpPath = textEditSkpPath.Text;
            if (string.IsNullOrWhiteSpace(skpPath))
            {
                XtraMessageBox.Show("数据路径不能为空！", "提示");
                return;
            }
            string savePath = textEditSavePath.Text;
            if (string.IsNullOrWhiteSpace(savePath))
            {
                XtraMessageBox.Show("目标文件夹不能为空！", "提示");
                return;
            }
            // Creates the output folder if missing; this runs on the UI thread before any job
            // starts.
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }

            // Taken as a local so the background task keeps this value even if coordEntity changes
            // later.
            CoordinateEntity coordinateInfo = coordEntity;
            GSOPoint3d position = new GSOPoint3d();
            if (checkEditUseProject.Checked)
            {
                // Offsets are validated only in project mode, using the current culture's number
                // format.
                if (!double.TryParse(spinEditX.Text, out double validX))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                if (!double.TryParse(spinEditY.Text, out double validY))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                if (!double.TryParse(spinEditZ.Text, out double validZ))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                if (coordinateInfo == null)
                {
                    XtraMessageBox.Show("工程坐标系不能为空，请设置工程坐标系！", "提示");
                    return;
                }
                position.X = validX; position.Y = validY; position.Z = validZ;
            }
            else
            {
                // Without project mode no coordinate system is sent and the model is placed at the
                // screen centre.
                coordinateInfo = null;
                GSOCameraState cameraState = GarneVex.Instance.MainForm.GlobeControl.Globe.CameraState;
                position.X = cameraState.Longitude;
                position.Y = cameraState.Latitude;
                double terrainZ = GarneVex.Instance.MainForm.GlobeControl.Globe.GetZ(cameraState.Longitude, cameraState.Latitude);
                // Negative terrain height is clamped, e.g. -3.2 becomes 0.1 while 12.0 stays 12.0.
                position.Z = terrainZ < 0 ? 0.1 : terrainZ;
            }

            this.Cursor = Cursors.WaitCursor;
            // Blocks a second run; only OnProcessFinished or the error handler enables Ok again.
            simpleButtonOk.Enabled = false;
            progressBarControl1.Visible = true;
            // The paths, coordinate info and position are captured beforehand, but SelectedIndex
            // is read from the control inside the task; index 0 and 1 follow the unit list set in
            // the designer.
            Task.Run(() =>
            {
                // Each run creates a fresh instance with its own handlers, replacing the field.
                dataProcessing = new DataProcessing();
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.ProcessingSkpto3DTiles(skpPath,
                                              savePath,
                                              coordinateInfo?.toCoordinateInfo(),
                                              position,
                                              position,
                                              18,
                                              18,
                                              "",
                                              this.comboBoxEditUnit.SelectedIndex);
            });
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs on the UI thread from the success handler: restores the controls, queues a final
        /// 100, then deletes the temp subfolder of the output folder, swallowing any exception so
        /// cleanup cannot block the load prompt.
        /// </summary>
        private void OnProcessFinished()
        {
            try
            {
                this.Cursor = Cursors.Default;
                simpleButtonOk.Enabled = true;
                progressBarControl1.Visible = false;
                this.BeginInvoke(new Action<int, string>(setProgress), 100, "");
                FileHelper.DeleteFiles(Path.Combine(this.textEditSavePath.Text, "temp"));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        /// Restores the controls but leaves dataProcessing set, so closing the form still calls
        /// Escape on it.
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                this.Cursor = Cursors.Default;
                simpleButtonOk.Enabled = true;
                progressBarControl1.Visible = false;
                XtraMessageBox.Show(this, e.ErrorInfo,
                "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                // Cleared first so the Close calls below do not call Escape on a finished job.
                dataProcessing = null;
                OnProcessFinished();
                if (XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？",
              "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Subscribed before the layers are added so the fly-over that follows loading
                    // triggers the terrain check and closes the form.
                    globeControl1.FlyOverEvent += GlobeControl_FlyOverEvent;
                    for (int i = 0; i < e.FilePath.Count; i++)
                    {
                        // Paths already on the globe are reported and skipped.
                        if (GarneVex.Instance.MainForm.GlobeControl.IsDataExist(e.FilePath[i]))
                        {
                            XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "图层已加载");
                        }
                        else
                        {
                            ILayerHandle layerHandle = GarneVex.Instance.MainForm.GlobeControl.AddLayer(e.FilePath[i]);
                            if (layerHandle != null && layerHandle.Data is GSO3DTilesLayer)
                            {
                                // With several outputs only the last 3D Tiles layer added is kept
                                // for the terrain check.
                                layer = layerHandle.Data as GSO3DTilesLayer;
                            }
                        }
                    }
                    // Without a new layer the form closes here; otherwise it stays open until the
                    // fly-over handler closes it.
                    if (layer == null)
                    {
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }));
        }
        /// <summary>
        /// Compares terrain height at the four corners of the layer's bounds with its base height;
        /// if terrain is at or above it at all four, 50% terrain transparency is enabled. It
        /// unsubscribes and closes after the first fly-over.
        /// </summary>
        private void GlobeControl_FlyOverEvent(object sender, FlyOverEventArgs e)
        {
            if (layer != null && layer.Valid)
            {
                double layerZ = layer.Position.Z;
                double mindx = globeControl1.Globe.GetTerrainZ(layer.LatLonBounds.Left, layer.LatLonBounds.Bottom);
                double maxdx = globeControl1.Globe.GetTerrainZ(layer.LatLonBounds.Left, layer.LatLonBounds.Top);
                double mindy = globeControl1.Globe.GetTerrainZ(layer.LatLonBounds.Right, layer.LatLonBounds.Bottom);
                double maxdy = globeControl1.Globe.GetTerrainZ(layer.LatLonBounds.Right, layer.LatLonBounds.Top);
                //简单判断区域是否完全在地面之下
                if (mindx >= layerZ && maxdx >= layerZ && mindy >= layerZ && maxdy >= layerZ)
                {
                    GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnTerrainPellucidityCtrlAction", 50);//开启透明度
                    globeControl1.Globe.Refresh();
                    GarneVex.Instance.MainForm.Output("fbx模型数据在地形以下，已自动开启50%地表透明度", DalnoLin.Core.InfoType.Info);
                }
            }
            globeControl1.FlyOverEvent -= GlobeControl_FlyOverEvent;
            Close();
        }
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // Marshals only once the handle exists, since BeginInvoke needs a created handle.
            if (this.IsHandleCreated)
                this.BeginInvoke(new Action<int, string>(setProgress), e.CurrentSingleStep, "");
        }
        /// <summary>
        /// msg is accepted but not used; only the bar position changes.
        /// </summary>
        private void setProgress(int progress, string msg)
        {
            progressBarControl1.Position = progress;
        }

        private void FrmImportFbxSkpTo3Dtiles3_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (globeControl1 != null)
            {
                // Without this the globe would keep invoking the render handler on a closed form.
                globeControl1.AfterSceneRenderEvent -= GlobeControl1_AfterSceneRenderEvent;
            }
            if (dataProcessing != null)
            {
                dataProcessing.Escape();
                dataProcessing = null;
            }
        }

        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // The offset group, coordinate button and memo are all enabled only in project mode.
            groupControlDelta.Enabled = checkEditUseProject.Checked;
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            memoEdit1.Enabled = checkEditUseProject.Checked;
            if (checkEditUseProject.Checked && coordEntity == null)
            {
                //弹出输入窗口
                simpleButtonCoordinate_Click(null, null);
            }
            else
            {
                SetMemoEditText();
            }
        }

        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            // Disables this form while the settings window is shown modelessly; the closing
            // handler re-enables it.
            this.Enabled = false;
            FormCoordinateSetting frm = new FormCoordinateSetting();
            // Reopens with the last confirmed entity, kept in the memo's Tag.
            if (memoEdit1.Tag is CoordinateEntity)
                frm.CurrentCoordinateEntity = memoEdit1.Tag as CoordinateEntity;
            frm.Show(this);
            // Attached after Show; it runs when the settings window closes.
            frm.FormClosing += (s, ex) =>
            {
                this.Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    memoEdit1.Text = frm.CurrentCoordinateEntity.ToSimpleString();
                    memoEdit1.Tag = frm.CurrentCoordinateEntity;
                    coordEntity = frm.CurrentCoordinateEntity;
                }
                else if (coordEntity == null)
                {
                    // Cancelling with nothing confirmed unchecks the box, which raises
                    // CheckedChanged and restores the camera note; if an entity exists, cancelling
                    // keeps it.
                    checkEditUseProject.Checked = false;
                }
            };
        }
        /// <summary>
        /// Project mode shows the coordinate summary or nothing; otherwise it shows a note with the
        /// screen-centre longitude, latitude and height in degree format, padded.
        /// </summary>
        private void SetMemoEditText()
        {
            if (memoEdit1 == null) return;
            if (checkEditUseProject.Checked)
            {
                if (coordEntity != null)
                {
                    memoEdit1.Text = coordEntity.ToSimpleString();
                }
                else
                {
                    memoEdit1.Text = "";
                }
            }
            else
            {
                memoEdit1.Text = "未读取到模型坐标信息\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。" +
                    "\r\n经度：" + StringHelper.ToFormatDegree(this.screenPostion.X).PadRight(9) +
                    "\r\n纬度：" + StringHelper.ToFormatDegree(this.screenPostion.Y).PadRight(9) +
                    "\r\n高度：" + StringHelper.ToFormatDegree(this.screenPostion.Z).PadRight(3);
            }
        }
    }
}
