// Program D's plotting settings window (missing from the tree): written from its caller, OnPlotSettingsCtrlAction, over
// the part's PlotSettings and LineDisplaySetting.
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// How a line being drawn is shown (plain, arrow, two-way arrow) and what it snaps to; 确定 saves the settings to
    /// the plotting settings file and applies them to the globe.
    /// </summary>
    public class FrmPlotSettings : XtraFormBase
    {
        private readonly ComboBoxEdit cbxDisplayType;
        private readonly CheckEdit chkSnapObject;
        private readonly CheckEdit chkClampVector;
        private readonly CheckEdit chkClampObject;

        public FrmPlotSettings()
        {
            SuspendLayout();
            Text = "标绘设置";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            var rows = new FormRows(this);
            cbxDisplayType = rows.Combo("线显示方式：", "实线", "箭头", "双向箭头");
            chkSnapObject = rows.AddWide(new CheckEdit { Text = "绘制时捕捉模型" });
            chkClampVector = rows.AddWide(new CheckEdit { Text = "绘制时捕捉矢量" });
            chkClampObject = rows.AddWide(new CheckEdit { Text = "绘制时线紧贴物体" });
            rows.Buttons(this, BtnOk_Click);
            ResumeLayout(false);
            Load += FrmPlotSettings_Load;
        }

        private void FrmPlotSettings_Load(object sender, EventArgs e)
        {
            if (LineDisplaySetting.Settings == null)
                LineDisplaySetting.ReadLineDisplaySetting();
            PlotSettings settings = LineDisplaySetting.Settings ?? new PlotSettings { DisplayType = "0" };
            int.TryParse(settings.DisplayType, out int type);
            cbxDisplayType.SelectedIndex = type >= 0 && type <= 2 ? type : 0;
            chkSnapObject.Checked = settings.EditSnapObject;
            chkClampVector.Checked = settings.EditClampVector;
            chkClampObject.Checked = settings.EditClampObject;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            PlotSettings settings = LineDisplaySetting.Settings ?? new PlotSettings();
            settings.DisplayType = Math.Max(0, cbxDisplayType.SelectedIndex).ToString();
            settings.EditSnapObject = chkSnapObject.Checked;
            settings.EditClampVector = chkClampVector.Checked;
            settings.EditClampObject = chkClampObject.Checked;
            LineDisplaySetting.Settings = settings;
            string path = ConfigPathCommon.PlotSettingsConfigPath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            XmlHelper.WriteXml(settings, path);
            LineDisplaySetting.SetGlobe();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
