// Program D's "edit flattening area" window of the flatten panel, missing from DalnoLin.BasePlugin: written from its caller (the
// panel's edit menu opens it with the panel, the globe, the layer, the area, the panel's highlight of the area and its
// tree node, and rebuilds its list when it closes with OK); like FrmYaPingInfoEdit, it renames an area and changes its
// height, and tells the panel the new name through Control_YaPing.UpdateNodeInfo.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 压平面编辑: the new height is previewed on the panel's highlight. 保存 replaces the area in the layer (under the
    /// new name, which must be free unless unchanged) and saves the layer; closing otherwise puts the highlight back.
    /// </summary>
    public class FrmYaPingEdit : XtraFormBase
    {
        private readonly Control_YaPing owner;
        private readonly GSOGlobeControl globeControl1;
        private readonly GSOPageLODFeatureLayer lfpLayer;
        private readonly GSOGeoPolygon3D polygon;
        private readonly GSOFeature feature;
        private readonly Frame._TreeNode treeNode;
        private readonly GSOGeometry originalHighlight;
        private readonly TextEdit textBox1 = new TextEdit();
        private readonly SpinEdit numericUpDown1 = new SpinEdit();
        private readonly SimpleButton buttonOK = new SimpleButton();
        private readonly SimpleButton buttonCancel = new SimpleButton();

        public FrmYaPingEdit(Control_YaPing owner, GSOGlobeControl globe, GSOPageLODFeatureLayer layer, GSOGeoPolygon3D polygon, GSOFeature feature, Frame._TreeNode treeNode)
        {
            this.owner = owner;
            globeControl1 = globe;
            lfpLayer = layer;
            this.polygon = polygon;
            this.feature = feature;
            this.treeNode = treeNode;
            originalHighlight = feature?.Geometry?.Clone();
            BuildLayout();
            textBox1.Text = polygon.Name;
            numericUpDown1.Value = (decimal)Math.Round(polygon.PartCount > 0 && polygon[0].Count > 0 ? polygon[0][0].Z : polygon.GeoBBox.Center.Z, 2);
            numericUpDown1.ValueChanged += (s, e) =>
            {
                (this.feature?.Geometry as GSOGeoPolygon3D)?.SetAltitude((double)numericUpDown1.Value);
                globeControl1.Refresh();
            };
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK && this.feature != null && originalHighlight != null)
                    this.feature.Geometry = originalHighlight;
                globeControl1.Refresh();
            };
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text.Trim();
            if (name.Length == 0)
            {
                XtraMessageBox.Show(this, "请输入压平面名称！", "提示");
                return;
            }
            if (name != polygon.Name && lfpLayer.IndexOfFlattenPolygon3D(name) > -1)
            {
                XtraMessageBox.Show(this, "压平面名称已存在，请重新命名！", "提示");
                return;
            }
            int index = lfpLayer.IndexOfFlattenPolygon3D(polygon.Name);
            bool enabled = index < 0 || lfpLayer.IsFlattenPolygon3DEnable(index);
            if (index > -1) lfpLayer.RemoveFlattenPolygon3D(index);
            var edited = (GSOGeoPolygon3D)polygon.Clone();
            edited.SetAltitude((double)numericUpDown1.Value);
            edited.Name = name;
            edited.AltitudeMode = EnumAltitudeMode.Absolute;
            lfpLayer.AddFlattenPolygon3D(edited, name);
            if (!enabled) lfpLayer.SetFlattenPolygon3DEnable(lfpLayer.IndexOfFlattenPolygon3D(name), false);
            lfpLayer.Save();
            treeNode.itemCaption = name;
            owner?.UpdateNodeInfo(name);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BuildLayout()
        {
            SuspendLayout();
            Controls.Add(new LabelControl { Text = "压平面名称：", Location = new Point(16, 18) });
            textBox1.Properties.MaxLength = 20;
            textBox1.SetBounds(120, 14, 170, 20);
            Controls.Add(new LabelControl { Text = "压平高程基准面：", Location = new Point(16, 52) });
            numericUpDown1.Properties.IsFloatValue = true;
            numericUpDown1.Properties.MinValue = -1000;
            numericUpDown1.Properties.MaxValue = 10000;
            numericUpDown1.SetBounds(120, 48, 150, 20);
            Controls.Add(new LabelControl { Text = "米", Location = new Point(276, 52) });
            buttonOK.Text = "保存";
            buttonOK.SetBounds(120, 86, 75, 24);
            buttonCancel.Text = "取消";
            buttonCancel.SetBounds(205, 86, 75, 24);
            Controls.AddRange(new Control[] { textBox1, numericUpDown1, buttonOK, buttonCancel });
            ClientSize = new Size(310, 124);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "压平面编辑";
            ResumeLayout(false);
        }
    }
}
