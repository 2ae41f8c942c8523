// Program D's vector-to-LCAD conversion window, missing from DalnoLin.BasePlugin: written from its callers (the KML import sets
// FilePath and shows it; Kml2LcadDataHandle shows it converting at once) after program G's window of the same name
// (GarneVex.DataImport Forms/Builder/FormLCADConverter) on program D's DataProcessing.ProcessingVectorToLcad.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    /// <summary>
    /// Converts a vector file (KML, SHP, DWG, DXF) to an .lcad file (beside it unless another target is chosen) and
    /// loads the result under the parent node. With autoTransfer the conversion starts as soon as the window opens.
    /// </summary>
    public class FormLCADConverter : XtraFormBase
    {
        private readonly TextEdit textEditSrcPath = new TextEdit();
        private readonly TextEdit textEditDestPath = new TextEdit();
        private readonly SimpleButton button_AddData = new SimpleButton();
        private readonly SimpleButton button_SaveData = new SimpleButton();
        private readonly SimpleButton button_OK = new SimpleButton();
        private readonly SimpleButton button_Cancel = new SimpleButton();
        private readonly ProgressBarControl progressBarControl1 = new ProgressBarControl();
        private readonly bool autoTransfer;
        private readonly ITree parentNode;
        private DataProcessing dataProcessing;

        /// <summary>
        /// The file to convert (the first item is used).
        /// </summary>
        public List<string> FilePath { get; set; } = new List<string>();

        public FormLCADConverter(bool autoTrans = false, ITree _parentNode = null)
        {
            autoTransfer = autoTrans;
            parentNode = _parentNode;
            BuildLayout();
            Load += FormLCADConverter_Load;
            FormClosing += (s, e) =>
            {
                if (dataProcessing != null)
                {
                    dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                    dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                    dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                    dataProcessing.Escape();
                    dataProcessing = null;
                }
            };
            button_AddData.Click += button_AddData_Click;
            button_SaveData.Click += button_SaveData_Click;
            button_OK.Click += (s, e) => StartConvert();
            button_Cancel.Click += (s, e) => Close();
        }

        private void FormLCADConverter_Load(object sender, EventArgs e)
        {
            if (FilePath != null && FilePath.Count > 0)
            {
                textEditSrcPath.Text = FilePath[0];
                textEditDestPath.Text = Path.ChangeExtension(FilePath[0], ".lcad");
            }
            if (autoTransfer)
                StartConvert();
        }

        private void button_AddData_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog { Filter = "*.dwg,*.dxf,*.shp,*.kml|*.dwg;*.dxf;*.shp;*.kml" };
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                textEditSrcPath.Text = ofd.FileName;
                textEditDestPath.Text = Path.ChangeExtension(ofd.FileName, ".lcad");
            }
        }

        private void button_SaveData_Click(object sender, EventArgs e)
        {
            var sfd = new SaveFileDialog { Filter = "*.lcad|*.lcad" };
            if (sfd.ShowDialog(this) == DialogResult.OK)
                textEditDestPath.Text = sfd.FileName;
        }

        private void StartConvert()
        {
            string src = textEditSrcPath.Text;
            string dest = textEditDestPath.Text;
            if (!File.Exists(src))
            {
                XtraMessageBox.Show(this, "要转换的矢量文件不存在！", "提示");
                return;
            }
            if (string.IsNullOrWhiteSpace(dest))
            {
                XtraMessageBox.Show(this, "请设置转换结果的保存路径！", "提示");
                return;
            }
            button_OK.Enabled = false;
            progressBarControl1.Visible = true;
            progressBarControl1.Position = 0;
            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
            DataProcessing processing = dataProcessing;
            Task.Run(() => processing.ProcessingVectorToLcad(src, dest, ""));
        }

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            BeginInvoke(new Action(() => progressBarControl1.EditValue = e.CurrentSingleStep));
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            BeginInvoke(new Action(() =>
            {
                dataProcessing = null;
                button_OK.Enabled = true;
                progressBarControl1.Visible = false;
                XtraMessageBox.Show(this, string.IsNullOrEmpty(e.ErrorInfo) ? "数据转换失败" : e.ErrorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            BeginInvoke(new Action(() =>
            {
                dataProcessing = null;
                Close();
                SceneControl globe = GarneVex.Instance.MainForm.GlobeControl;
                foreach (string path in e.FilePath)
                {
                    if (globe.IsLayerExist(path))
                    {
                        XtraMessageBox.Show(path + "图层已加载", "提示");
                        continue;
                    }
                    globe.AddData(path, parentNode);
                }
            }));
        }

        private void BuildLayout()
        {
            SuspendLayout();
            Controls.Add(new LabelControl { Text = "矢量文件：", Location = new Point(16, 22) });
            Controls.Add(new LabelControl { Text = "保存路径：", Location = new Point(16, 61) });
            textEditSrcPath.SetBounds(86, 18, 440, 20);
            textEditDestPath.SetBounds(86, 57, 440, 20);
            button_AddData.Text = "...";
            button_AddData.SetBounds(535, 16, 35, 24);
            button_SaveData.Text = "...";
            button_SaveData.SetBounds(535, 55, 35, 24);
            progressBarControl1.SetBounds(16, 99, 420, 18);
            progressBarControl1.Properties.ShowTitle = true;
            progressBarControl1.Properties.PercentView = true;
            progressBarControl1.Visible = false;
            button_OK.Text = "执行";
            button_OK.SetBounds(450, 96, 56, 24);
            button_Cancel.Text = "退出";
            button_Cancel.SetBounds(514, 96, 56, 24);
            Controls.Add(textEditSrcPath);
            Controls.Add(textEditDestPath);
            Controls.Add(button_AddData);
            Controls.Add(button_SaveData);
            Controls.Add(progressBarControl1);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            ClientSize = new Size(586, 134);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "矢量数据转换";
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Data handling that converts a vector file to LCAD before it is loaded: it opens FormLCADConverter converting at
    /// once, which loads the result when done, so nothing is loaded here (Excute gives false).
    /// </summary>
    public class Kml2LcadDataHandle : BaseLayerDataHandle
    {
        public override DataHandLevel HandLevel => DataHandLevel.Two;

        public override string SupportDataExt => ".kml,.shp";

        public override bool Excute()
        {
            var form = new FormLCADConverter(true, ParentNode) { FilePath = new List<string> { FilePath } };
            form.FrmShow(GlobeControl, Controls.FormBase.EnumLocation.Centre);
            return false;
        }
    }
}
