using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataImport.Classes.DataBuilder;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms.DataBuilder
{
    // Missing from the tree; written from its caller (the 3D Gaussian splatting action).

    /// <summary>
    /// Converts a Gaussian-splatting point file (.ply), or the block folders that a metadata
    /// .xml describes, to 3D tiles and loads them under the given node. The placement comes from
    /// the data's own coordinate system, a coordinate system chosen here, or the screen centre
    /// when the data has neither.
    /// </summary>
    public class FrmImportPlyto3DTiles : XtraFormBase
    {
        private readonly TxSceneControl globe;
        private readonly ITxNode parentNode;
        private readonly PlyFileInfo plyInfo;
        private readonly TextBox textSource;
        private readonly TextBox textTarget;
        private readonly TextBox textCoordinate;
        private readonly CheckBox checkUseProject;
        private readonly Button buttonCoordinate;
        private readonly ProgressBar progressBar;
        private readonly Button buttonOk;
        private CoordinateInfo coordinateInfo;
        private TxPlyTo3DTilesBuilder builder;

        public FrmImportPlyto3DTiles(TxSceneControl _globe, string filePath, ITxNode _parentNode)
        {
            globe = _globe;
            parentNode = _parentNode;
            Text = "3D高斯数据处理";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(520, 330);

            var labelSource = new Label { Text = "源数据：", Location = new Point(12, 16), AutoSize = true };
            textSource = new TextBox { Location = new Point(90, 12), Size = new Size(418, 24), ReadOnly = true, Text = filePath };
            var labelTarget = new Label { Text = "输出路径：", Location = new Point(12, 50), AutoSize = true };
            textTarget = new TextBox { Location = new Point(90, 46), Size = new Size(328, 24), Text = GetTargetPath(filePath) };
            var buttonTarget = new Button { Text = "浏览", Location = new Point(428, 44), Size = new Size(80, 28) };
            buttonTarget.Click += ButtonTarget_Click;
            checkUseProject = new CheckBox { Text = "工程坐标系转换", Location = new Point(12, 84), AutoSize = true };
            buttonCoordinate = new Button { Text = "设置坐标系", Location = new Point(428, 80), Size = new Size(80, 28), Enabled = false };
            textCoordinate = new TextBox { Location = new Point(12, 114), Size = new Size(496, 130), Multiline = true, ReadOnly = true };
            progressBar = new ProgressBar { Location = new Point(12, 256), Size = new Size(496, 18), Visible = false };
            buttonOk = new Button { Text = "确定", Location = new Point(336, 290), Size = new Size(80, 28) };
            var buttonCancel = new Button { Text = "取消", Location = new Point(428, 290), Size = new Size(80, 28) };
            checkUseProject.CheckedChanged += CheckUseProject_CheckedChanged;
            buttonCoordinate.Click += ButtonCoordinate_Click;
            buttonOk.Click += ButtonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { labelSource, textSource, labelTarget, textTarget, buttonTarget, checkUseProject, buttonCoordinate, textCoordinate, progressBar, buttonOk, buttonCancel });

            plyInfo = new PlyFileInfo { SourceFilePath = filePath };
            plyInfo.InitData();
            // Without a coordinate system of its own the data is placed at the screen centre.
            if (!plyInfo.IsDataError && plyInfo.CoordinateEntity == null && !plyInfo.IsOrginCenterPoint)
            {
                plyInfo.SetCenterPoint();
            }
            plyInfo.CenterPointChanged += (s, e) => RefreshCoordinateText();
            RefreshCoordinateText();
            FormClosing += FrmImportPlyto3DTiles_FormClosing;
        }

        /// <summary>
        /// a.ply gives a.json; a metadata file gives the folder's name, as D:\scene\meta.xml gives
        /// D:\scene\scene.json.
        /// </summary>
        private static string GetTargetPath(string filePath)
        {
            if (Path.GetExtension(filePath).ToLower().Equals(".ply"))
            {
                return Path.ChangeExtension(filePath, ".json");
            }
            var dir = Path.GetDirectoryName(filePath);
            return Path.Combine(dir, Path.GetFileName(dir) + ".json");
        }

        private void RefreshCoordinateText()
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshCoordinateText));
                return;
            }
            textCoordinate.Text = checkUseProject.Checked && coordinateInfo != null
                ? coordinateInfo.ToString()
                : plyInfo.CoordinateInfoStr;
        }

        private void ButtonTarget_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "3DTiles数据(*.json)|*.json", FileName = Path.GetFileName(textTarget.Text) })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textTarget.Text = dialog.FileName;
                }
            }
        }

        private void CheckUseProject_CheckedChanged(object sender, EventArgs e)
        {
            buttonCoordinate.Enabled = checkUseProject.Checked;
            if (checkUseProject.Checked && coordinateInfo == null)
            {
                ButtonCoordinate_Click(null, null);
            }
            RefreshCoordinateText();
        }

        private void ButtonCoordinate_Click(object sender, EventArgs e)
        {
            Enabled = false;
            var frm = new FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            var current = coordinateInfo ?? plyInfo.CoordinateEntity?.ToCoordinateInfo();
            if (current != null)
            {
                frm.CurrentCoordinateInfo = current;
            }
            frm.FormClosing += (s, ex) =>
            {
                Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    coordinateInfo = frm.CurrentCoordinateInfo;
                }
                else if (coordinateInfo == null)
                {
                    checkUseProject.Checked = false;
                }
                RefreshCoordinateText();
            };
            frm.Show(this);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (plyInfo.IsDataError || plyInfo.PlyFiles.Count == 0)
            {
                XtraMessageBox.Show(this, "数据选择错误！", "提示");
                return;
            }
            if (string.IsNullOrWhiteSpace(textTarget.Text))
            {
                XtraMessageBox.Show(this, "输出路径不能为空！", "提示");
                return;
            }
            if (checkUseProject.Checked && coordinateInfo == null)
            {
                XtraMessageBox.Show(this, "请先设置工程坐标系！", "提示");
                return;
            }
            bool useChosen = checkUseProject.Checked && coordinateInfo != null;
            var coordParams = new PlyCoordParams
            {
                SrcFilePath = plyInfo.SourceFilePath,
                InputFiles = plyInfo.PlyFiles,
                OutputFileName = textTarget.Text,
                CoordInfo = useChosen ? coordinateInfo : plyInfo.CoordinateEntity?.ToCoordinateInfo(),
                IsOrginCenterPoint = !useChosen && plyInfo.IsOrginCenterPoint,
                OrginCenterPointType = plyInfo.OrginCenterPointType,
                OrginCenterPoint = plyInfo.OrginCenterPoint,
                IsScreenCenter = !useChosen && plyInfo.IsScreenCenter,
                CenterPnt = plyInfo.CenterPoint
            };

            buttonOk.Enabled = false;
            progressBar.Visible = true;
            progressBar.Value = 0;
            Cursor = Cursors.WaitCursor;
            builder = new TxPlyTo3DTilesBuilder(coordParams);
            builder.SuccessEventHandler += Builder_SuccessEventHandler;
            builder.ErrorEventHandler += Builder_ErrorEventHandler;
            builder.ProcessBarEventHandler += Builder_ProcessBarEventHandler;
            var running = builder;
            Task.Run(() => running.Start());
        }

        private void Builder_ProcessBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() => progressBar.Value = Math.Max(0, Math.Min(100, e.CurrentSingleStep))));
        }

        private void Builder_ErrorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "数据处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(msg, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(msg);
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                Cursor = Cursors.Default;
                buttonOk.Enabled = true;
                progressBar.Visible = false;
                XtraMessageBox.Show(this, msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        private void Builder_SuccessEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                Cursor = Cursors.Default;
                var path = e.FilePath?.Count > 0 ? e.FilePath[0] : textTarget.Text;
                if (File.Exists(path))
                {
                    globe.AddData(path, parentNode)?.Location();
                }
                Close();
            }));
        }

        private void FrmImportPlyto3DTiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (builder != null)
            {
                builder.Escape();
                builder.SuccessEventHandler -= Builder_SuccessEventHandler;
                builder.ErrorEventHandler -= Builder_ErrorEventHandler;
                builder.ProcessBarEventHandler -= Builder_ProcessBarEventHandler;
                builder.Dispose();
                builder = null;
            }
            plyInfo.Dispose();
        }
    }
}
