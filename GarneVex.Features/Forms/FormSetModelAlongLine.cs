// Missing from program G's feature plug-in: the "place models along a line" dialog of the model library, written
// from CtrlModelLibrary.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// Places the chosen model every <see cref="Interval"/> metres along a line (both ends included), at the line's
    /// height plus the height given, and hands them to the tree's edit layer on 确定. The line is deleted on close.
    /// </summary>
    public class FormSetModelAlongLine : XtraFormBase
    {
        /// <summary>No more models than this are placed along one line.</summary>
        public const int MaxModelCount = 200;

        private readonly Feature lineFeature;
        private readonly string modelPath;
        private readonly SpinEdit spinInterval = new SpinEdit();
        private readonly SpinEdit spinHeight = new SpinEdit();

        public FormSetModelAlongLine(Feature line, string model, double interval, double height)
        {
            lineFeature = line;
            modelPath = model;
            Text = "沿线摆放模型";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 130);
            Controls.Add(new LabelControl { Text = "间隔(米)：", Location = new System.Drawing.Point(16, 18) });
            spinInterval.Location = new System.Drawing.Point(100, 15);
            spinInterval.Size = new Size(180, 20);
            spinInterval.Properties.IsFloatValue = true;
            spinInterval.Properties.MinValue = 0.01m;
            spinInterval.Properties.MaxValue = 100000m;
            spinInterval.EditValue = (decimal)Math.Max(0.01, interval);
            Controls.Add(new LabelControl { Text = "高度(米)：", Location = new System.Drawing.Point(16, 50) });
            spinHeight.Location = new System.Drawing.Point(100, 47);
            spinHeight.Size = new Size(180, 20);
            spinHeight.Properties.IsFloatValue = true;
            spinHeight.Properties.MinValue = -100000m;
            spinHeight.Properties.MaxValue = 100000m;
            spinHeight.EditValue = (decimal)height;
            var btnOk = new SimpleButton { Text = "确定", Location = new System.Drawing.Point(128, 92), Size = new Size(72, 24) };
            var btnCancel = new SimpleButton { Text = "取消", Location = new System.Drawing.Point(208, 92), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { spinInterval, spinHeight, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnOk.Click += BtnOk_Click;
            btnCancel.Click += (s, e) => Close();
            FormClosing += (s, e) => lineFeature?.Delete();
        }

        public double Interval => (double)spinInterval.Value;

        public double Height => (double)spinHeight.Value;

        /// <summary>The positions of the models: every interval along the line and its end, raised by the height.</summary>
        public static List<GeoPoint> GetPlacePositions(PolylineGeometry line, double interval, double height)
        {
            var positions = new List<GeoPoint>();
            if (line == null || interval <= 0)
                return positions;
            double length = line.GetSpaceLength();
            for (double d = 0; d <= length + 1e-9 && positions.Count < MaxModelCount; d += interval)
            {
                var p = line.GetSpacePoint(d);
                positions.Add(new GeoPoint(p.Longitude, p.Latitude, p.Height + height));
            }
            if (positions.Count < MaxModelCount && length > 0 && (length % interval) > 1e-6)
            {
                var end = line.GetSpacePoint(length);
                positions.Add(new GeoPoint(end.Longitude, end.Latitude, end.Height + height));
            }
            return positions;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var line = lineFeature?.Geometry as PolylineGeometry;
            var positions = GetPlacePositions(line, Interval, Height);
            if (positions.Count == 0)
            {
                XtraMessageBox.Show(this, "线要素无效，无法摆放模型。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string name = System.IO.Path.GetFileNameWithoutExtension(modelPath);
            // The edit layer numbers each model after the model's name as it is added, from the line's start.
            var models = positions.Select(p => new Feature
            {
                Name = name,
                Geometry = new PointGeometry(p),
                Style = new PointStyle { ModelSymbol = new ModelSymbol { Model = modelPath }, HeightReference = HeightReference.None }
            }).ToList();
            Class.Unity.BatchAddFeaturesByTree(models, true);
            VelviVio.Instance?.MainForm?.Output($"已沿线摆放{positions.Count}个模型", InfoType.Success);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
