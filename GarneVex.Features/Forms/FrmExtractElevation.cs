// Missing from program G's feature plug-in: the dialog that gives the vertices of a drawn feature the height of a
// terrain or 3D-tiles layer, written from OnDrawFeatureCtrlAction.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DalnoLin.Scene;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Features.Class;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Lists the layers of <see cref="ExtractElevationLayers"/>; 确定 samples the chosen layer under every point and
    /// hands the points, raised to those heights, to the callback (in the same order).
    /// </summary>
    public class FrmExtractElevation : XtraFormBase
    {
        private readonly Action<List<GeoPoint>> applyPoints;
        private readonly List<GeoPoint> points;
        private readonly ComboBox cbxLayer = new ComboBox();

        public FrmExtractElevation(Action<List<GeoPoint>> apply, List<GeoPoint> sourcePoints)
        {
            applyPoints = apply;
            points = sourcePoints ?? new List<GeoPoint>();
            Text = "赋予高程";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 110);
            Controls.Add(new LabelControl { Text = "高程数据：", Location = new System.Drawing.Point(16, 20) });
            cbxLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxLayer.Location = new System.Drawing.Point(96, 16);
            cbxLayer.Size = new Size(228, 21);
            cbxLayer.DisplayMember = nameof(AnalysisLayerInfo.LayerCaption);
            var btnOk = new SimpleButton { Text = "确定", Location = new System.Drawing.Point(172, 70), Size = new Size(72, 24) };
            var btnCancel = new SimpleButton { Text = "取消", Location = new System.Drawing.Point(252, 70), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { cbxLayer, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Load += (s, e) =>
            {
                cbxLayer.DataSource = ExtractElevationLayers.layerDataSource.Select(l => new AnalysisLayerInfo { LayerObj = l, Show = l.Show }).ToList();
            };
            btnOk.Click += BtnOk_Click;
        }

        /// <summary>The points raised to the heights sampled from <paramref name="layer"/>; null when sampling failed.</summary>
        public static List<GeoPoint> Extract(Layer layer, List<GeoPoint> source)
        {
            var input = source.Select(p => new Point2d(p.Longitude, p.Latitude)).ToArray();
            using (var extractor = new ExtractElevationFromFile(layer.GetLayerPath()))
            {
                if (!extractor.StartExtract(input, out double[] heights) || heights == null || heights.Length != source.Count)
                    return null;
                return source.Select((p, i) => new GeoPoint(p.Longitude, p.Latitude, heights[i])).ToList();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var info = cbxLayer.SelectedItem as AnalysisLayerInfo;
            if (info?.LayerObj == null || points.Count == 0)
            {
                Close();
                return;
            }
            List<GeoPoint> elevated = null;
            try
            {
                elevated = Extract(info.LayerObj, points);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
            if (elevated == null)
            {
                XtraMessageBox.Show(this, "高程提取失败，请检查所选数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            applyPoints?.Invoke(elevated);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
