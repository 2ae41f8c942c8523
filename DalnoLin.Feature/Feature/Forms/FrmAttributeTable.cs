// Program D's attribute table (missing from the tree): written from its caller, OnAttributeTableCtrlAction; its export
// goes through the part's FrmExportExcel.
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// One row per feature of a layer with its name and attribute fields. Choosing a row flies to the feature and
    /// highlights it; 导出Excel opens the export of the fields.
    /// </summary>
    public class FrmAttributeTable : XtraFormBase
    {
        private static readonly Dictionary<GSOLayer, FrmAttributeTable> openTables = new Dictionary<GSOLayer, FrmAttributeTable>();

        private readonly GSOLayer layer;
        private readonly GSOGlobeControl globe;
        private readonly DataGridView grid = new DataGridView();
        private readonly List<GSOFeature> rowFeatures = new List<GSOFeature>();
        private GSOFeature highlighted;

        /// <summary>Shows the table of the layer (one window per layer).</summary>
        public static FrmAttributeTable Show(GSOLayer layer, GSOGlobeControl globe)
        {
            if (!openTables.TryGetValue(layer, out FrmAttributeTable table) || table.IsDisposed)
            {
                table = new FrmAttributeTable(layer, globe);
                openTables[layer] = table;
                table.FormClosed += (s, e) => openTables.Remove(layer);
            }
            table.FrmShow(globe, EnumLocation.None);
            table.BringToFront();
            return table;
        }

        private FrmAttributeTable(GSOLayer layer, GSOGlobeControl globe)
        {
            this.layer = layer;
            this.globe = globe;
            SuspendLayout();
            Text = "属性表 - " + Path.GetFileName(layer.Name);
            ClientSize = new Size(640, 400);
            ShowInTaskbar = false;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            var panel = new PanelControl { Dock = DockStyle.Top, Height = 34 };
            var btnExport = new SimpleButton { Text = "导出Excel", Location = new Point(6, 5), Size = new Size(90, 24) };
            btnExport.Click += BtnExport_Click;
            panel.Controls.Add(btnExport);
            Controls.Add(grid);
            Controls.Add(panel);
            ResumeLayout(false);
            grid.SelectionChanged += Grid_SelectionChanged;
            FormClosing += (s, e) => SetHighlight(null);
            grid.DataSource = BuildTable();
        }

        /// <summary>The features of the layer as a table: 名称 and one column per attribute field.</summary>
        public DataTable BuildTable()
        {
            var table = new DataTable();
            table.Columns.Add("名称");
            var names = new List<string>();
            if (layer.Dataset is GSOFeatureDataset dataset)
            {
                for (int i = 0; i < dataset.FieldCount; i++)
                {
                    string name = dataset.GetField(i).Name;
                    if (table.Columns.Contains(name)) continue;
                    names.Add(name);
                    table.Columns.Add(name);
                }
            }
            rowFeatures.Clear();
            GSOFeatures features = Class.Utility.getRealFeaturesByLayer(layer, false);
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature feature = features[i];
                DataRow row = table.NewRow();
                row[0] = feature.Name;
                for (int j = 0; j < names.Count; j++)
                    row[j + 1] = feature.GetFieldAsString(names[j]);
                table.Rows.Add(row);
                rowFeatures.Add(feature);
            }
            return table;
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            int index = grid.CurrentRow?.Index ?? -1;
            if (index < 0 || index >= rowFeatures.Count) return;
            GSOFeature feature = rowFeatures[index];
            SetHighlight(feature);
            if (feature.Geometry != null)
                globe?.Globe.FlyToBounds(feature.Geometry.Bounds);
        }

        private void SetHighlight(GSOFeature feature)
        {
            if (highlighted != null) highlighted.HighLight = false;
            highlighted = feature;
            if (highlighted != null) highlighted.HighLight = true;
            globe?.Refresh();
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            var export = new FrmExportExcel(layer.Dataset as GSOFeatureDataset);
            export.ShowDialog(this);
        }
    }
}
