// Program D's coordinate system chooser of the CAD save (missing from the tree): written from its callers,
// OnFeatureSaveAsCtrlAction and OnFeatureFloderSaveAsCtrlAction, over program D's SRID list (DataProcessingBuilder).
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Lists the known coordinate systems (filtered by id or name); 确定 with one chosen sets <see cref="_selectedWKT"/>.
    /// </summary>
    public class FrmCreatePrjFile : XtraFormBase
    {
        /// <summary>The coordinate system chosen.</summary>
        public WKTstring _selectedWKT;

        private readonly TextEdit txtFilter = new TextEdit();
        private readonly ListBoxControl listSystems = new ListBoxControl();
        private List<WKTstring> systems = new List<WKTstring>();

        public FrmCreatePrjFile()
        {
            SuspendLayout();
            Text = "选择坐标系";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            var rows = new FormRows(this, 96, 320);
            rows.Add("查找：", txtFilter);
            rows.AddWide(listSystems, 300);
            rows.Buttons(this, BtnOk_Click);
            ResumeLayout(false);
            txtFilter.EditValueChanged += (s, e) => ShowSystems();
            listSystems.DoubleClick += BtnOk_Click;
            Load += FrmCreatePrjFile_Load;
        }

        private void FrmCreatePrjFile_Load(object sender, EventArgs e)
        {
            try
            {
                systems = SRIDReader.GetSRIDs().ToList();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager?.Logger?.Error(ex);
            }
            ShowSystems();
        }

        private void ShowSystems()
        {
            string filter = txtFilter.Text?.Trim() ?? string.Empty;
            listSystems.Items.Clear();
            foreach (var wkt in systems.Where(o => filter.Length == 0 || o.WKID.ToString().Contains(filter) ||
                (o.PROJCS ?? string.Empty).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                listSystems.Items.Add(new SystemItem(wkt));
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (!(listSystems.SelectedItem is SystemItem item))
            {
                XtraMessageBox.Show(this, "请选择坐标系！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _selectedWKT = item.Wkt;
            DialogResult = DialogResult.OK;
            Close();
        }

        private class SystemItem
        {
            public SystemItem(WKTstring wkt)
            {
                Wkt = wkt;
            }

            public WKTstring Wkt { get; }

            public override string ToString()
            {
                return Wkt.WKID + "  " + Wkt.PROJCS;
            }
        }
    }
}
