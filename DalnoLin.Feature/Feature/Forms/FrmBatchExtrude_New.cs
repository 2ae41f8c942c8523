// Program D's batch extrusion window (missing from the tree): written from its caller, OnBatchExtrudeCtrlAction.
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Raises every line (into a wall) and polygon (into a volume) of the layer or folder chosen in the tree to the
    /// given height, with the given side colour; 取消拉伸 takes the extrusion away again.
    /// </summary>
    public class FrmBatchExtrude_New : XtraFormBase
    {
        private static FrmBatchExtrude_New instance;
        private readonly GSOGlobeControl globe;
        private readonly SpinEdit spinHeight;
        private readonly ColorPickEdit colorBody;
        private readonly TextEdit txtSource;

        /// <summary>Shows the one batch extrusion window.</summary>
        public static void ShowForm(GSOGlobeControl globe)
        {
            if (instance == null || instance.IsDisposed)
                instance = new FrmBatchExtrude_New(globe);
            instance.RefreshSource();
            instance.FrmShow(globe, EnumLocation.None);
            instance.BringToFront();
        }

        private FrmBatchExtrude_New(GSOGlobeControl globe)
        {
            this.globe = globe;
            SuspendLayout();
            Text = "批量拉伸";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            var rows = new FormRows(this);
            txtSource = rows.Text("拉伸对象：", "", true);
            spinHeight = rows.Spin("拉伸高度(米)：", 0.01m, 100000, 10, 1);
            spinHeight.Properties.IsFloatValue = true;
            colorBody = rows.Add("侧面颜色：", new ColorPickEdit { EditValue = Color.FromArgb(200, 180, 180, 180) });
            var btnRemove = new SimpleButton { Text = "取消拉伸", Size = new Size(80, 26), Location = new Point(rows.Right - 256, rows.Y + 4) };
            btnRemove.Click += (s, e) => Extrude(null);
            Controls.Add(btnRemove);
            rows.Buttons(this, (s, e) => Extrude(CreateExtrudeStyle()), "拉伸");
            ResumeLayout(false);
        }

        private GSOFeatures Source()
        {
            object data = GarneVex.Instance.MainForm?.TreeView?.FocusNode?.LayerHandle?.Data;
            if (data is GSOLayer layer)
                return Utility.getRealFeaturesByLayer(layer, false);
            if (data is GSOFeatureFolder folder)
                return Utility.getRealFeaturesByFolder(folder, false, true);
            return new GSOFeatures();
        }

        private void RefreshSource()
        {
            object data = GarneVex.Instance.MainForm?.TreeView?.FocusNode?.LayerHandle?.Data;
            txtSource.Text = (data as GSOLayer)?.Name ?? (data as GSOFeature)?.Name ?? "请在图层树中选择图层或文件夹";
        }

        /// <summary>The extrusion of the values shown: to the height above the feature, sides of the colour.</summary>
        public GSOExtrudeStyle CreateExtrudeStyle()
        {
            Color body = colorBody.EditValue is Color c ? c : Color.LightGray;
            var side = new GSOSimplePolygonStyle3D { Fill = true, FillColor = body };
            return new GSOExtrudeStyle
            {
                ExtrudeType = EnumExtrudeType.ExtrudeToValue,
                ExtrudeValue = (double)spinHeight.Value,
                BodyStyle = side,
                TailStyle = side,
                BodyPartVisible = true,
                TailPartVisible = true,
            };
        }

        /// <summary>Gives every line and polygon of the source the extrusion (null takes it away); the count changed.</summary>
        public static int ExtrudeFeatures(GSOFeatures features, GSOExtrudeStyle extrude)
        {
            int count = 0;
            for (int i = 0; i < features.Length; i++)
            {
                GSOGeometry geometry = features[i].Geometry;
                if (geometry is GSOGeoPolyline3D || geometry is GSOGeoPolygon3D)
                {
                    geometry.ExtrudeStyle = extrude;
                    count++;
                }
            }
            return count;
        }

        private void Extrude(GSOExtrudeStyle extrude)
        {
            int count = ExtrudeFeatures(Source(), extrude);
            if (count == 0)
            {
                XtraMessageBox.Show(this, "所选图层或文件夹中没有线、面要素！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            globe?.Refresh();
        }
    }
}
