/*
 * Picks an SKP or FBX model and an output folder, then runs DataProcessing on a background task to
 * build 3D Tiles from them. A check box chooses how the model is placed. In coordinate-system mode
 * it uses the X/Y/Z offsets and the coordinate system from the embedded picker, and writes a .prj
 * file. Otherwise it uses the camera's position on the globe. readOffset fills the offsets from a
 * sidecar text file beside the model, when one exists. Worker events are marshalled back to the UI
 * thread, and the dataProcessing field is shared by the OK click, the success handler and
 * FormClosing, which calls Escape on a conversion still referenced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using Microsoft.WindowsAPICodePack.Dialogs;
using DalnoLin.BasePlugin.UserControl;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.Builder.WinForm
{
    /// <summary>
    /// 将SKP数据转为3Dtiles数据、直接加载模型数据2025-7-24
    /// </summary>
    public class FrmImportFbxSkpTo3Dtiles4 : XtraFormBase
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Read-only in the designer, so it is filled only from FilePath on load or from the model
        /// dialog. Its text is the conversion input on OK.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditSkpPath;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSkpPath;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKmlPath;
        /// <summary>
        /// Also read-only. It is filled by the folder picker, or defaulted from the model path when
        /// it is empty.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditSavePath;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEditUseProject;
        private DevExpress.XtraEditors.GroupControl groupControlDelta;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.PanelControl panelControlProject;
        /// <summary>
        /// The designer sets EditValue to the first item. SelectedIndex, not the text, is what
        /// reaches the conversion.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUnit;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// These three are TextEdit controls with a regex mask and MaxLength 13. Their text is
        /// parsed with double.TryParse on OK.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit spinEditY;
        private DevExpress.XtraEditors.TextEdit spinEditX;
        private DevExpress.XtraEditors.TextEdit spinEditZ;
        private System.ComponentModel.IContainer components = null;

        public FrmImportFbxSkpTo3Dtiles4()
        {
            InitializeComponent();
            // The coordinate-system picker is created here rather than in InitializeComponent. It
            // fills the panel that checkEditUseProject enables and disables.
            coordinateSystem = new Control_CoordinatePrjInfo();
            coordinateSystem.Dock = DockStyle.Fill;
            panelControlProject.Controls.Add(coordinateSystem);
             coordinateSystem.InitControls(null, false);
        }

        /// <summary>
        /// An optional model path that the caller sets before the form loads. Load copies it into
        /// the path box and reads its sidecar offsets.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Holds the running conversion. It is assigned inside the worker task on OK, and cleared
        /// by the success handler or by FormClosing. The error handler leaves it set.
        /// </summary>
        private DataProcessing dataProcessing = null;
        /// <summary>
        /// Supplies CurrentCoordinateEntity. Its epsg and wkt are read on OK in coordinate-system
        /// mode only.
        /// </summary>
        private Control_CoordinatePrjInfo coordinateSystem = null;
		
		/// <summary>
		/// When FilePath is not set, every field keeps its designer default except the check box,
		/// which is unchecked, and the progress bar, which is hidden.
		/// </summary>
		private void FrmImportFBX_Load(object sender, EventArgs e)
        {
            progressBarControl1.Visible = false;
            // This overrides the designer default of checked before the sidecar is read. The box
            // therefore ends up checked only when a sidecar file is found.
            checkEditUseProject.Checked = false;
            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                textEditSkpPath.Text = FilePath;

                if (string.IsNullOrWhiteSpace(textEditSavePath.Text))
                {
                    // The default output folder is the model path without its extension, e.g.
                    // "D:\m\a.skp" becomes "D:\m\a".
                    textEditSavePath.Text = FilePath.Replace(Path.GetExtension(FilePath), "");
                }
                readOffset(FilePath);
            }
        }
        /// <summary>
        /// 读取导出的偏移量
        /// </summary>
        /// <param name="skpPath"></param>
        private void readOffset(string skpPath)
        {
            // The extension comparison is case-sensitive, so a path ending in ".SKP" or ".FBX"
            // matches neither branch and no sidecar file is read.
            if (".skp".Equals(Path.GetExtension(skpPath)))
            {
                // ChangeExtension replaces only the last extension, so "D:\m\a.skp" gives the
                // sidecar "D:\m\a.Offset.txt".
                string offsetPath = Path.ChangeExtension(skpPath, ".Offset.txt");
                if (File.Exists(offsetPath))
                {
                    // The box is checked as soon as the sidecar file exists, before any parsing. A
                    // file with no usable offset line still switches the dialog to
                    // coordinate-system mode.
                    checkEditUseProject.Checked = true;
                    // The file is decoded as GB2312 so that the Chinese key on the offset line can
                    // match the literal below.
                    using (StreamReader sr = new StreamReader(offsetPath, Encoding.GetEncoding("gb2312")))
                    {
                        string line = sr.ReadLine();
                        // Lines are skipped up to the first one starting with the key, and only
                        // that line is used. If no line has the key, line ends as null and the
                        // fields are left untouched.
                        while (line != null && !line.StartsWith("导出偏移量"))
                        {
                            line = sr.ReadLine();
                        }
                        if (line != null && line.StartsWith("导出偏移量"))
                        {
                            // Every occurrence of the key, "=" and both brackets is removed, so
                            // "导出偏移量=(1,2,3)" becomes "1,2,3" before the split.
                            string linecontent = line.Replace("导出偏移量", "").Replace("=", "").Replace("(", "").Replace(")", "");
                            string[] delta = linecontent.Split(',');
                            // The offsets are applied only when the bracketed text splits into
                            // exactly three comma-separated parts. Otherwise the X/Y/Z fields keep
                            // their previous values.
                            if (delta.Length == 3)
                            {
                                double value;
                                // TryParse uses the current culture, so the decimal separator in
                                // the file has to match the system settings for a part to parse.
                                if (double.TryParse(delta[0], out value))
                                {
                                    // The sign of each exported offset is reversed, so
                                    // "导出偏移量=(100.5,-20,3)" fills X with -100.5, Y with 20 and Z
                                    // with -3. A part that fails to parse leaves its field as it
                                    // was.
                                    spinEditX.Text = (-value).ToString();
                                }
                                if (double.TryParse(delta[1], out value))
                                {
                                    spinEditY.Text = (-value).ToString();
                                }
                                if (double.TryParse(delta[2], out value))
                                {
                                    spinEditZ.Text = (-value).ToString();
                                }
                            }
                        }
                    }
                }
            }
            else if (".fbx".Equals(Path.GetExtension(skpPath)))
            {
                // The FBX sidecar has a fixed name in the model's folder, so every FBX in that
                // folder picks up the same offsets.
                string offsetPath = Path.Combine(Path.GetDirectoryName(skpPath), "routeOriginPt.txt");
                if (File.Exists(offsetPath))
                {
                    checkEditUseProject.Checked = true;
                    // This reader uses StreamReader's default UTF-8 decoding, unlike the GB2312
                    // reader used for SKP. Only lines starting with X=, Y= or Z= are used.
                    using (StreamReader sr = new StreamReader(offsetPath))
                    {
                        string line = sr.ReadLine();
                        while (line != null)
                        {
                            // Values from the FBX sidecar are copied as raw text without parsing.
                            // They are checked as numbers only when OK is clicked. A repeated X=,
                            // Y= or Z= line overwrites the earlier one.
                            if (line.StartsWith("X="))
                            {
                                // Replace removes every "X=" in the line, so "X=123.4" gives
                                // "123.4".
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

        //选择模型数据
        private void simpleButtonSkpPath_Click(object sender, EventArgs e)
        {
            // Only one file can be picked. Cancelling the dialog changes nothing.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Multiselect = false;
            openDialog.Filter = "大场景人工模型(*.fbx,*.skp)|*.fbx;*.skp";
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                textEditSkpPath.Text = openDialog.FileName;

                // The output folder is defaulted only when it is empty, so a second model picked
                // later keeps the first model's folder.
                if (string.IsNullOrWhiteSpace(textEditSavePath.Text))
                {
                    textEditSavePath.Text = openDialog.FileName.Replace(Path.GetExtension(openDialog.FileName), "");
                }
                // readOffset does not reset anything first. If the new model has no sidecar, the
                // previous offsets and check state stay as they were.
                readOffset(openDialog.FileName);
            }
        }
        //选择3dtiles保存目录
        private void simpleButtonKmlPath_Click(object sender, EventArgs e)
        {
            // IsFolderPicker makes this dialog return a folder. The choice overwrites any output
            // path that was defaulted from the model.
            CommonOpenFileDialog openDialog = new CommonOpenFileDialog();
            openDialog.IsFolderPicker = true;
            if (openDialog.ShowDialog(this.Handle) == CommonFileDialogResult.Ok)
            {
                textEditSavePath.Text = openDialog.FileName;
            }
        }

        //执行转换
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Both paths are read from the text boxes when OK is clicked, and the task below
            // captures them as local copies.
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
            // The output folder is created before the offsets are validated, so it exists even if
            // validation fails below.
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }


            // When the box is unchecked this stays null. The conversion then receives EPSG 0 and
            // an empty .prj path.
            CoordinateEntity coordinateInfo = null;
            // In coordinate-system mode this point holds the typed offsets. Otherwise it holds
            // longitude, latitude and ground height. The same point is passed twice to the
            // conversion.
            GSOPoint3d position = new GSOPoint3d();
            if (checkEditUseProject.Checked)
            {
                double dx;
                // The offsets are checked in order X, Y, Z. The first bad one shows a message and
                // returns before any .prj is written or the controls change.
                if (!double.TryParse(spinEditX.Text, out dx))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                double dy;
                if (!double.TryParse(spinEditY.Text, out dy))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                double dz;
                if (!double.TryParse(spinEditZ.Text, out dz))
                {
                    XtraMessageBox.Show("偏移量值不符合要求，请输入数字！", "提示");
                    return;
                }
                position.X = dx;
                position.Y = dy;
                position.Z = dz;

                // The entity is taken from the picker at click time. Its epsg names the .prj file
                // and its wkt becomes the file's content.
                coordinateInfo = coordinateSystem.CurrentCoordinateEntity;
                // The .prj file is named "<epsg>.prj" in the output folder. The same path is
                // rebuilt and passed to the conversion below, so both must stay in step.
                File.WriteAllText(savePath + "\\" + coordinateInfo.epsg.ToString() + ".prj", coordinateInfo.wkt);
            }
            else
            {
                // Without a coordinate system, the model is placed at the camera's longitude and
                // latitude. A ground height below zero is raised to 0.1.
                var sceneCameraState = GarneVex.Instance.MainForm.GlobeControl.Globe.CameraState;
                position.X = sceneCameraState.Longitude;
                position.Y = sceneCameraState.Latitude;
                // For example, a globe height of -3.2 at the camera point becomes 0.1, while a
                // height of 12 is used as it is.
                double dz = GarneVex.Instance.MainForm.GlobeControl.Globe.GetZ(sceneCameraState.Longitude, sceneCameraState.Latitude);
                position.Z = dz < 0 ? 0.1 : dz;
            }
            this.Cursor = Cursors.WaitCursor;
            // OK stays disabled while a conversion runs. Only the error handler and
            // OnProcessFinished enable it again.
            simpleButtonOk.Enabled = false;
            progressBarControl1.Visible = true;


            // The conversion runs on a thread-pool thread, so every handler it raises must marshal
            // to the UI thread with BeginInvoke.
            Task.Run(() =>
            {
                // A new DataProcessing is created for each run and stored so that FormClosing can
                // stop it. All three handlers are attached before ProcessingSkpto3DTiles is
                // called, so events raised during the call reach the form.
                dataProcessing = new DataProcessing();
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                // The unit is sent as the combo index, in item order: 0 inches, 1 metres, 2
                // centimetres, 3 millimetres. Reordering the items changes the unit sent.
                dataProcessing.ProcessingSkpto3DTiles(skpPath, savePath, coordinateInfo == null ? 0 : (int)coordinateInfo.epsg, position, position, 18, 18, coordinateInfo == null ? "" : savePath + "\\" + coordinateInfo.epsg.ToString() + ".prj", this.comboBoxEditUnit.SelectedIndex);

            });

        }
        /// <summary>
        /// Close raises FormClosing, which calls Escape on any conversion still referenced.
        /// </summary>
        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //数据处理结束
        private void OnProcessFinished()
        {
            // Called on the UI thread by the success handler. It restores the cursor, the OK
            // button and the bar, then deletes the temp folder. Any exception, including one from
            // the deletion, is caught and discarded, so the load prompt still follows.
            try
            {
                Cursor = Cursors.Default;
                simpleButtonOk.Enabled = true;
                progressBarControl1.Visible = false;
                // The bar is already hidden, so this queued 100 only sets its position. The bar
                // shows that value when the next run makes it visible, until the first progress
                // event arrives.
                this.BeginInvoke(new Action<int, string>(setProgress), new object[] { 100, "" });
                //获取要删除的路径
                string deletePath = Path.Combine(textEditSavePath.Text, "temp");
                // The "temp" folder under the output path is removed once processing has finished.
                FileHelper.DeleteFiles(deletePath);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// 返回处理错误信息
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // Restores the same controls as OnProcessFinished, but leaves dataProcessing and the
            // temp folder as they are. It then shows the worker's error text.
            BeginInvoke(new Action(delegate ()
            {
                Cursor = Cursors.Default;
                simpleButtonOk.Enabled = true;
                progressBarControl1.Visible = false;
                XtraMessageBox.Show(this, e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        /// <summary>
        /// 返回处理完成信息
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            this.BeginInvoke(new Action(delegate ()
            {
                // Clearing the reference first keeps FormClosing from calling Escape on a job that
                // has already finished.
                this.dataProcessing = null;
                OnProcessFinished();
                // OK adds the produced paths and then closes the form. Cancel only closes it.
                // Either way the form closes after a successful run.
                if (XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Each produced path is handled on its own. Paths the globe already holds are
                    // reported and skipped, and the rest are added.
                    for (int i = 0; i < e.FilePath.Count; i++)
                    {
                        if (GarneVex.Instance.MainForm.GlobeControl.IsDataExist(e.FilePath[i]))
                        {
                            XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "图层已加载");
                            continue;
                        }
                        else
                            GarneVex.Instance.MainForm.GlobeControl.AddLayer(e.FilePath[i]);
                    }

                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }));
        }

        /// <summary>
        /// Raised on the worker thread. The IsHandleCreated check skips BeginInvoke when the form
        /// has no window handle. CurrentSingleStep is used directly as the bar position.
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            //获取跨线程的数据
            if (this.IsHandleCreated) this.BeginInvoke(new Action<int, string>(setProgress), new object[] { e.CurrentSingleStep, "" });
        }
        private void setProgress(int progress, string msg)
        {
            this.progressBarControl1.Position = progress;
        }

        private void FrmImportFbxSkpTo3Dtiles3_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the dialog while a conversion is still referenced stops it through Escape.
            if (dataProcessing != null)
            {
                dataProcessing.Escape();
                dataProcessing = null;
            }

        }

        private void labelControl4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also runs when Load or readOffset set Checked in code. The group and the panel therefore
        /// follow the sidecar result without any user action.
        /// </summary>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // The offsets and the coordinate system are enabled together, since both are used only
            // in coordinate-system mode.
            groupControlDelta.Enabled = checkEditUseProject.Checked;
            panelControlProject.Enabled = checkEditUseProject.Checked;
        }

        private void spinEditX_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer starts checkEditUseProject as checked, the unit combo on its first item and
        /// each offset field at "0". It also wires Load, FormClosing, CheckedChanged and the button
        /// clicks to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSkpPath = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonKmlPath = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.comboBoxEditUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            this.textEditSkpPath = new DevExpress.XtraEditors.TextEdit();
            this.textEditSavePath = new DevExpress.XtraEditors.TextEdit();
            this.groupControlDelta = new DevExpress.XtraEditors.GroupControl();
            this.spinEditZ = new DevExpress.XtraEditors.TextEdit();
            this.spinEditY = new DevExpress.XtraEditors.TextEdit();
            this.spinEditX = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControlProject = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSkpPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSavePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDelta)).BeginInit();
            this.groupControlDelta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProject)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "数据路径：";
            // 
            // simpleButtonSkpPath
            // 
            this.simpleButtonSkpPath.Location = new System.Drawing.Point(448, 26);
            this.simpleButtonSkpPath.Name = "simpleButtonSkpPath";
            this.simpleButtonSkpPath.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonSkpPath.TabIndex = 2;
            this.simpleButtonSkpPath.Text = "选择";
            this.simpleButtonSkpPath.Click += new System.EventHandler(this.simpleButtonSkpPath_Click);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(478, 441);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonOk.TabIndex = 12;
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(402, 441);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonClose.TabIndex = 13;
            this.simpleButtonClose.Text = "取消";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // simpleButtonKmlPath
            // 
            this.simpleButtonKmlPath.Location = new System.Drawing.Point(448, 57);
            this.simpleButtonKmlPath.Name = "simpleButtonKmlPath";
            this.simpleButtonKmlPath.Size = new System.Drawing.Size(56, 24);
            this.simpleButtonKmlPath.TabIndex = 16;
            this.simpleButtonKmlPath.Text = "选择";
            this.simpleButtonKmlPath.Click += new System.EventHandler(this.simpleButtonKmlPath_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(10, 62);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(72, 14);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "目标文件夹：";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.comboBoxEditUnit);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.pictureEdit1);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.checkEditUseProject);
            this.groupControl1.Controls.Add(this.simpleButtonKmlPath);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.textEditSkpPath);
            this.groupControl1.Controls.Add(this.textEditSavePath);
            this.groupControl1.Controls.Add(this.simpleButtonSkpPath);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(11, 3);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(523, 152);
            this.groupControl1.TabIndex = 21;
            this.groupControl1.Text = "转换设置";
            // 
            // comboBoxEditUnit
            // 
            this.comboBoxEditUnit.EditValue = "英寸";
            this.comboBoxEditUnit.Location = new System.Drawing.Point(89, 92);
            this.comboBoxEditUnit.Name = "comboBoxEditUnit";
            this.comboBoxEditUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditUnit.Properties.Items.AddRange(new object[] {
            "英寸",
            "米",
            "厘米",
            "毫米"});
            this.comboBoxEditUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditUnit.Size = new System.Drawing.Size(86, 20);
            this.comboBoxEditUnit.TabIndex = 56;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(41, 95);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(36, 14);
            this.labelControl7.TabIndex = 54;
            this.labelControl7.Text = "单位：";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = DalnoLin.BasePlugin.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(212, 125);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 19;
            this.pictureEdit1.ToolTip = "例如采用同豪、路易等建模软件导出的通用成果模型";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(22, 125);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 14);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "建模方式：";
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.EditValue = true;
            this.checkEditUseProject.Location = new System.Drawing.Point(89, 123);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "模型按坐标系建模";
            this.checkEditUseProject.Size = new System.Drawing.Size(119, 20);
            this.checkEditUseProject.TabIndex = 17;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // textEditSkpPath
            // 
            this.textEditSkpPath.Location = new System.Drawing.Point(89, 28);
            this.textEditSkpPath.Name = "textEditSkpPath";
            this.textEditSkpPath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEditSkpPath.Properties.ReadOnly = true;
            this.textEditSkpPath.Size = new System.Drawing.Size(343, 18);
            this.textEditSkpPath.TabIndex = 1;
            // 
            // textEditSavePath
            // 
            this.textEditSavePath.Location = new System.Drawing.Point(89, 59);
            this.textEditSavePath.Name = "textEditSavePath";
            this.textEditSavePath.Properties.ReadOnly = true;
            this.textEditSavePath.Size = new System.Drawing.Size(343, 20);
            this.textEditSavePath.TabIndex = 15;
            // 
            // groupControlDelta
            // 
            this.groupControlDelta.Controls.Add(this.spinEditZ);
            this.groupControlDelta.Controls.Add(this.spinEditY);
            this.groupControlDelta.Controls.Add(this.spinEditX);
            this.groupControlDelta.Controls.Add(this.labelControl4);
            this.groupControlDelta.Controls.Add(this.labelControl3);
            this.groupControlDelta.Controls.Add(this.labelControl9);
            this.groupControlDelta.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControlDelta.Location = new System.Drawing.Point(11, 159);
            this.groupControlDelta.Name = "groupControlDelta";
            this.groupControlDelta.Size = new System.Drawing.Size(523, 68);
            this.groupControlDelta.TabIndex = 22;
            this.groupControlDelta.Text = "偏移量";
            // 
            // spinEditZ
            // 
            this.spinEditZ.EditValue = "0";
            this.spinEditZ.Location = new System.Drawing.Point(420, 33);
            this.spinEditZ.Name = "spinEditZ";
            this.spinEditZ.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditZ.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.spinEditZ.Properties.MaskSettings.Set("allowBlankInput", true);
            this.spinEditZ.Properties.MaskSettings.Set("mask", "-?[0-9]{0,10}+(.[0-9]{0,2})");
            this.spinEditZ.Properties.MaxLength = 13;
            this.spinEditZ.Properties.ValidateOnEnterKey = true;
            this.spinEditZ.Size = new System.Drawing.Size(84, 20);
            this.spinEditZ.TabIndex = 63;
            // 
            // spinEditY
            // 
            this.spinEditY.EditValue = "0";
            this.spinEditY.Location = new System.Drawing.Point(239, 33);
            this.spinEditY.Name = "spinEditY";
            this.spinEditY.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditY.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.spinEditY.Properties.MaskSettings.Set("allowBlankInput", true);
            this.spinEditY.Properties.MaskSettings.Set("mask", "-?[0-9]{0,10}+(.[0-9]{0,2})");
            this.spinEditY.Properties.MaxLength = 13;
            this.spinEditY.Properties.ValidateOnEnterKey = true;
            this.spinEditY.Size = new System.Drawing.Size(110, 20);
            this.spinEditY.TabIndex = 62;
            this.spinEditY.EditValueChanged += new System.EventHandler(this.textEdit1_EditValueChanged);
            // 
            // spinEditX
            // 
            this.spinEditX.EditValue = "0";
            this.spinEditX.Location = new System.Drawing.Point(62, 33);
            this.spinEditX.Name = "spinEditX";
            this.spinEditX.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditX.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.spinEditX.Properties.MaskSettings.Set("allowBlankInput", true);
            this.spinEditX.Properties.MaskSettings.Set("mask", "-?[0-9]{0,10}+(.[0-9]{0,2})");
            this.spinEditX.Properties.MaxLength = 13;
            this.spinEditX.Properties.ValidateOnEnterKey = true;
            this.spinEditX.Size = new System.Drawing.Size(110, 20);
            this.spinEditX.TabIndex = 61;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(371, 36);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(43, 14);
            this.labelControl4.TabIndex = 58;
            this.labelControl4.Text = "Z偏移：";
            this.labelControl4.Click += new System.EventHandler(this.labelControl4_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(191, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(44, 14);
            this.labelControl3.TabIndex = 56;
            this.labelControl3.Text = "Y偏移：";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(13, 36);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(43, 14);
            this.labelControl9.TabIndex = 54;
            this.labelControl9.Text = "X偏移：";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(22, 444);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(338, 18);
            this.progressBarControl1.TabIndex = 20;
            // 
            // panelControlProject
            // 
            this.panelControlProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlProject.Location = new System.Drawing.Point(11, 236);
            this.panelControlProject.Name = "panelControlProject";
            this.panelControlProject.Size = new System.Drawing.Size(523, 189);
            this.panelControlProject.TabIndex = 23;
            // 
            // FrmImportFbxSkpTo3Dtiles4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(544, 478);
            this.Controls.Add(this.panelControlProject);
            this.Controls.Add(this.groupControlDelta);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.simpleButtonClose);
            this.Controls.Add(this.simpleButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmImportFbxSkpTo3Dtiles4";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SKP/FBX数据导入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportFbxSkpTo3Dtiles3_FormClosing);
            this.Load += new System.EventHandler(this.FrmImportFBX_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSkpPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSavePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDelta)).EndInit();
            this.groupControlDelta.ResumeLayout(false);
            this.groupControlDelta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlProject)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
