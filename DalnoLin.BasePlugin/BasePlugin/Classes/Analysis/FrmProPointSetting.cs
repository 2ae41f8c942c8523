// Program D's point-cloud cut settings window, missing from DalnoLin.BasePlugin: written from its caller (the cut-settings action
// shows it over the globe, in the namespace that action uses) and from what the cut reads: ProPointCloudSetting's
// buffer width and chart margins, kept in ConfigPathAnalysis.PlotSettingsConfigPath.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Classes.Analysis
{
    /// <summary>
    /// 点云剖切设置: the width of the band around the cut line whose points are taken, and the space added above and
    /// below the points on the section chart (0 below means the chart starts at the lowest point). OK writes the
    /// settings; the next cut reads them when it starts.
    /// </summary>
    public class FrmProPointSetting : XtraFormBase
    {
        private readonly SpinEdit spinEditBuffer = new SpinEdit();
        private readonly SpinEdit spinEditTop = new SpinEdit();
        private readonly SpinEdit spinEditBottom = new SpinEdit();
        private readonly SimpleButton simpleButtonOk = new SimpleButton();
        private readonly SimpleButton simpleButtonCancel = new SimpleButton();

        public FrmProPointSetting()
        {
            BuildLayout();
            ProPointCloudSetting setting = ProPointCloudSetting.GetProPointCloudSetting();
            spinEditBuffer.Value = setting.LineBuffer;
            spinEditTop.Value = setting.YTop;
            spinEditBottom.Value = setting.YBottom;
            simpleButtonOk.Click += (s, e) =>
            {
                if (spinEditBuffer.Value <= 0)
                {
                    XtraMessageBox.Show(this, "剖切宽度须大于0！", "提示");
                    return;
                }
                setting.LineBuffer = spinEditBuffer.Value;
                setting.YTop = (int)spinEditTop.Value;
                setting.YBottom = (int)spinEditBottom.Value;
                XmlHelper.WriteXml(setting, ConfigPathAnalysis.PlotSettingsConfigPath);
                DialogResult = DialogResult.OK;
                Close();
            };
            simpleButtonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }

        private void BuildLayout()
        {
            SuspendLayout();
            AddRow("剖切宽度(米)", spinEditBuffer, 14, true);
            AddRow("图表上边距(米)", spinEditTop, 46, false);
            AddRow("图表下边距(米)", spinEditBottom, 78, false);
            simpleButtonOk.Text = "确定";
            simpleButtonOk.Location = new Point(110, 116);
            simpleButtonOk.Size = new Size(80, 26);
            simpleButtonCancel.Text = "取消";
            simpleButtonCancel.Location = new Point(200, 116);
            simpleButtonCancel.Size = new Size(80, 26);
            Controls.Add(simpleButtonOk);
            Controls.Add(simpleButtonCancel);
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(300, 156);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "点云剖切设置";
            ResumeLayout(false);
        }

        private void AddRow(string caption, SpinEdit edit, int y, bool isFloat)
        {
            edit.Properties.MinValue = 0;
            edit.Properties.MaxValue = 100000;
            edit.Properties.IsFloatValue = isFloat;
            edit.Location = new Point(110, y);
            edit.Size = new Size(170, 22);
            Controls.Add(new LabelControl { Text = caption, Location = new Point(16, y + 4) });
            Controls.Add(edit);
        }
    }
}
