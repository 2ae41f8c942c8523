// Program D's layer attribute page (missing from the tree): written from its caller, OnLayerAttributeCtrlAction.
using DevExpress.XtraEditors;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl
{
    /// <summary>
    /// The layer's file, feature count and fields, and its display switches (visible, selectable, editable, opacity),
    /// which act on the layer at once.
    /// </summary>
    public class LayerAttributeUc : UCBase
    {
        private readonly GSOLayer _layer;
        private readonly GSOGlobeControl _globe;
        private int row;

        public LayerAttributeUc(GSOLayer layer, GSOGlobeControl globe)
        {
            _layer = layer;
            _globe = globe;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScroll = true;
            AddText("名称：", Path.GetFileName(_layer.Name));
            AddText("路径：", _layer.Name);
            AddText("要素个数：", _layer.GetAllFeatures().Length.ToString());
            if (_layer.Dataset is GSOFeatureDataset dataset)
            {
                var names = new string[dataset.FieldCount];
                for (int i = 0; i < dataset.FieldCount; i++)
                    names[i] = dataset.GetField(i).Name;
                AddText("属性字段：", names.Length == 0 ? "无" : string.Join("，", names));
            }
            AddCheck("可见", _layer.Visible, v => _layer.Visible = v);
            AddCheck("可选择", _layer.Selectable, v => _layer.Selectable = v);
            AddCheck("可编辑", _layer.Editable, v => _layer.Editable = v);

            var lbl = new LabelControl { Text = "不透明度(%)：", Location = new System.Drawing.Point(12, 15 + row * 30) };
            var spin = new SpinEdit { Location = new System.Drawing.Point(100, 12 + row * 30), Size = new Size(120, 20) };
            spin.Properties.MinValue = 0;
            spin.Properties.MaxValue = 100;
            spin.Value = (decimal)Math.Round(_layer.Opaque * 100);
            spin.EditValueChanged += (s, e) =>
            {
                _layer.Opaque = (double)spin.Value / 100.0;
                _globe?.Refresh();
            };
            Controls.Add(lbl);
            Controls.Add(spin);
            row++;

            Name = "LayerAttributeUc";
            Size = new Size(400, 40 + row * 30);
            ResumeLayout(false);
        }

        private void AddText(string caption, string value)
        {
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(12, 15 + row * 30) });
            var txt = new TextEdit { Location = new System.Drawing.Point(100, 12 + row * 30), Size = new Size(280, 20), Text = value };
            txt.Properties.ReadOnly = true;
            Controls.Add(txt);
            row++;
        }

        private void AddCheck(string caption, bool value, Action<bool> apply)
        {
            var check = new CheckEdit { Text = caption, Checked = value, Location = new System.Drawing.Point(100, 12 + row * 30), Size = new Size(200, 20) };
            check.CheckedChanged += (s, e) =>
            {
                apply(check.Checked);
                _globe?.Refresh();
            };
            Controls.Add(check);
            row++;
        }
    }
}
