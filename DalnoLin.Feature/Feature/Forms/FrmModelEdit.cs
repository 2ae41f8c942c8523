// Program D's model editor (missing from the tree): written from its callers (the model-edit action, double-clicking a
// model, dropping a model file, the add-feature flow), after its twin FrmFeatureGroundOverlayEdit.
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Edits a model feature in place: its name, model file, position, rotation and scale. 确定 keeps the changes and
    /// saves the model's layer, any other close puts the model back as it was.
    /// </summary>
    public class FrmModelEdit : XtraFormBase
    {
        private static readonly object instanceLock = new object();
        private static FrmModelEdit instance;

        private GSOFeature _feature;
        private GSOLayer _layer;
        private GSOGlobeControl _globe;
        private GSOFeature _featureOld;
        private bool loading;
        private bool accepted;

        private TextEdit txtName;
        private ButtonEdit txtModelPath;
        private SpinEdit spinLon, spinLat, spinAlt, spinRotateX, spinRotateY, spinRotateZ, spinScale;

        /// <summary>
        /// The one model editor, showing the feature given; an open editor is reused and loaded with it.
        /// </summary>
        public static FrmModelEdit GetFrmModelEdit(GSOFeature feature, GSOLayer layer, GSOGlobeControl globe)
        {
            lock (instanceLock)
            {
                if (instance != null && !instance.IsDisposed)
                {
                    instance.Init(feature, layer, globe);
                }
                else
                {
                    instance = new FrmModelEdit();
                    instance.Init(feature, layer, globe);
                }
                return instance;
            }
        }

        private FrmModelEdit()
        {
            InitializeComponent();
            FormClosing += FrmModelEdit_FormClosing;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "模型编辑";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            var rows = new FormRows(this);
            txtName = rows.Text("名称：", "");
            txtModelPath = rows.File("模型文件：", "模型(*.obj;*.3ds;*.gcm;*.glb;*.fbx)|*.obj;*.3ds;*.gcm;*.glb;*.fbx");
            spinLon = rows.Spin("经度：", -180, 180, 0, 0.0001m);
            spinLat = rows.Spin("纬度：", -90, 90, 0, 0.0001m);
            spinAlt = rows.Spin("高度(米)：", -10000, 100000, 0, 1);
            spinRotateX = rows.Spin("绕X轴旋转(°)：", -360, 360, 0, 1);
            spinRotateY = rows.Spin("绕Y轴旋转(°)：", -360, 360, 0, 1);
            spinRotateZ = rows.Spin("绕Z轴旋转(°)：", -360, 360, 0, 1);
            spinScale = rows.Spin("缩放比例：", 0.001m, 1000, 1, 0.1m);
            foreach (var spin in new[] { spinLon, spinLat, spinAlt, spinRotateX, spinRotateY, spinRotateZ, spinScale })
            {
                spin.Properties.IsFloatValue = true;
                spin.EditValueChanged += (s, e) => Apply();
            }
            txtName.EditValueChanged += (s, e) => Apply();
            txtModelPath.EditValueChanged += (s, e) => Apply();
            rows.Buttons(this, (s, e) =>
            {
                _feature.Layer?.Save();
                _layer?.Save();
                accepted = true;
                DialogResult = DialogResult.OK;
                Close();
            });
            ResumeLayout(false);
        }

        private GSOGeoModel Model => _feature?.Geometry as GSOGeoModel;

        /// <summary>Loads a model feature; the one being edited before is put back unless it was accepted.</summary>
        public void Init(GSOFeature feature, GSOLayer layer, GSOGlobeControl globe)
        {
            if (_feature != null && !accepted && !ReferenceEquals(_feature, feature))
                Restore();
            _feature = feature;
            _layer = layer;
            _globe = globe;
            accepted = false;
            _featureOld = feature.Clone();
            loading = true;
            try
            {
                txtName.Text = feature.Name;
                GSOGeoModel model = Model;
                txtModelPath.Enabled = model != null;
                if (model != null)
                {
                    txtModelPath.Text = model.FilePath;
                    spinLon.Value = (decimal)model.Position.X;
                    spinLat.Value = (decimal)model.Position.Y;
                    spinAlt.Value = (decimal)model.Position.Z;
                    spinRotateX.Value = (decimal)model.RotateX;
                    spinRotateY.Value = (decimal)model.RotateY;
                    spinRotateZ.Value = (decimal)model.RotateZ;
                    spinScale.Value = (decimal)Math.Max(0.001, model.ScaleX);
                }
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>Writes the editors into the model and redraws.</summary>
        private void Apply()
        {
            if (loading || _feature == null) return;
            _feature.Name = txtName.Text;
            GSOGeoModel model = Model;
            if (model != null)
            {
                if (File.Exists(txtModelPath.Text) && txtModelPath.Text != model.FilePath)
                {
                    model.FilePath = txtModelPath.Text;
                    model.Load();
                }
                model.Position = new GSOPoint3d((double)spinLon.Value, (double)spinLat.Value, (double)spinAlt.Value);
                model.RotateX = (double)spinRotateX.Value;
                model.RotateY = (double)spinRotateY.Value;
                model.RotateZ = (double)spinRotateZ.Value;
                double scale = (double)spinScale.Value;
                model.SetScale(scale, scale, scale);
            }
            _globe?.Refresh();
        }

        private void Restore()
        {
            if (_feature == null || _featureOld == null) return;
            _feature.Copy(_featureOld);
            _globe?.Refresh();
        }

        private void FrmModelEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!accepted)
                Restore();
        }
    }
}
