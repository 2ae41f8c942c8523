// Program D's buffer window (missing from the tree): written from its callers, OnDrawBufferCtrlAction and
// OnCreateBufferByTreeNodeCtrlAction.
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Makes the area within a distance of a point, line or polygon and adds it to the target layer as a new polygon
    /// feature, with the chosen fill.
    /// </summary>
    public class FrmDrawBuffer : XtraFormBase
    {
        protected readonly GSOGlobeControl globe;
        protected readonly GSOFeature feature;
        protected SpinEdit spinDistance;
        protected SpinEdit spinSegments;
        protected ColorPickEdit colorFill;
        private protected readonly FormRows rows;

        public FrmDrawBuffer(GSOGlobeControl globe, GSOFeature feature)
        {
            this.globe = globe;
            this.feature = feature;
            SuspendLayout();
            Text = "缓冲区分析";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            rows = new FormRows(this);
            rows.Text("对象：", feature?.Name, true);
            spinDistance = rows.Spin("缓冲距离(米)：", 0.01m, 100000, 100, 10);
            spinDistance.Properties.IsFloatValue = true;
            spinSegments = rows.Spin("圆弧分段数：", 3, 360, 24);
            colorFill = rows.Add("填充颜色：", new ColorPickEdit { EditValue = Color.FromArgb(120, 255, 128, 0) });
            AddOptions();
            rows.Buttons(this, BtnOk_Click);
            ResumeLayout(false);
        }

        /// <summary>Lets a subclass add its own rows before the buttons.</summary>
        protected virtual void AddOptions()
        {
        }

        /// <summary>The buffer polygon of the feature for the values shown; null when the feature cannot be buffered.</summary>
        public GSOGeoPolygon3D CreateBuffer()
        {
            return Utility.CreateBuffer(feature?.Geometry, (double)spinDistance.Value, (int)spinSegments.Value);
        }

        /// <summary>The new polygon feature holding the buffer.</summary>
        protected virtual GSOFeature CreateBufferFeature(GSOGeoPolygon3D buffer)
        {
            Color fill = colorFill.EditValue is Color c ? c : Color.FromArgb(120, 255, 128, 0);
            buffer.Style = new GSOSimplePolygonStyle3D { Fill = true, FillColor = fill, OutLineVisible = true };
            return new GSOFeature { Name = (feature?.Name ?? string.Empty) + "_缓冲区", Geometry = buffer };
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            GSOGeoPolygon3D buffer = CreateBuffer();
            if (buffer == null)
            {
                XtraMessageBox.Show(this, "无法为该对象生成缓冲区！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            GarneVex.Instance.MainForm.GlobeControl.addFeature(CreateBufferFeature(buffer));
            globe?.Refresh();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
