// Missing from the tree: the model editor window of program G, written from its callers (the add-model and model-edit
// actions of the feature plug-in), after its twin FrmBIMLayerEdit: it edits the placement held by the globe's model editor.
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;

namespace GarneVex.BasePlugin.Forms
{
    /// <summary>
    /// Edits the position, heading and scale of the model the model editor is editing. 确定 runs
    /// <see cref="SureOkAction"/> (the caller saves the layer); any other close puts the model back as it was.
    /// Closing always stops the editing.
    /// </summary>
    public class FrmLayerModelEdit : XtraFormBase
    {
        private readonly ModelEditor editor;
        private readonly GeoPoint oldPosition;
        private readonly Point3d oldRotation;
        private readonly double oldScale;
        private bool loading;

        private SpinEdit spinLongitude;
        private SpinEdit spinLatitude;
        private SpinEdit spinHeight;
        private SpinEdit spinRotate;
        private SpinEdit spinScale;
        private SimpleButton btnPosition;
        private SimpleButton btnSure;
        private SimpleButton btnCancel;

        /// <summary>Flies the camera to the model (定位).</summary>
        public Action PositionAction { get; set; }

        /// <summary>Runs when 确定 is pressed, before the window closes.</summary>
        public Action SureOkAction { get; set; }

        public FrmLayerModelEdit(ModelEditor editor)
        {
            this.editor = editor;
            InitializeComponent();
            oldPosition = editor.Position;
            oldRotation = editor.Rotation;
            oldScale = editor.GetScale();
            ShowPlacement(oldPosition, oldRotation, oldScale);
            editor.ChangedEvent += Editor_ChangedEvent;
            FormClosing += FrmLayerModelEdit_FormClosing;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "模型编辑";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            int y = 12;
            spinLongitude = AddSpin("经度：", -180, 180, 0.000001m, ref y);
            spinLatitude = AddSpin("纬度：", -90, 90, 0.000001m, ref y);
            spinHeight = AddSpin("高度(米)：", -10000, 100000, 0.1m, ref y);
            spinRotate = AddSpin("旋转角度(°)：", -360, 360, 1, ref y);
            spinScale = AddSpin("缩放比例：", 0.001m, 10000, 0.1m, ref y);
            btnPosition = new SimpleButton { Text = "定位", Size = new Size(80, 26), Location = new Point(12, y + 4) };
            btnSure = new SimpleButton { Text = "确定", Size = new Size(80, 26), Location = new Point(164, y + 4) };
            btnCancel = new SimpleButton { Text = "取消", Size = new Size(80, 26), Location = new Point(252, y + 4) };
            btnPosition.Click += (s, e) => PositionAction?.Invoke();
            btnSure.Click += BtnSure_Click;
            btnCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
            Controls.Add(btnPosition);
            Controls.Add(btnSure);
            Controls.Add(btnCancel);
            AcceptButton = btnSure;
            CancelButton = btnCancel;
            ClientSize = new Size(344, y + 44);
            ResumeLayout(false);
        }

        private SpinEdit AddSpin(string caption, decimal min, decimal max, decimal increment, ref int y)
        {
            var label = new LabelControl { Text = caption, Location = new Point(12, y + 3), AutoSizeMode = LabelAutoSizeMode.None, Size = new Size(100, 18) };
            var spin = new SpinEdit { Location = new Point(116, y), Size = new Size(216, 22) };
            spin.Properties.MinValue = min;
            spin.Properties.MaxValue = max;
            spin.Properties.Increment = increment;
            spin.Properties.IsFloatValue = true;
            spin.EditValueChanged += Spin_EditValueChanged;
            Controls.Add(label);
            Controls.Add(spin);
            y += 32;
            return spin;
        }

        /// <summary>Fills the editors without writing them back to the model editor.</summary>
        private void ShowPlacement(GeoPoint position, Point3d rotation, double scale)
        {
            loading = true;
            try
            {
                spinLongitude.Value = Clamp(position.Longitude, spinLongitude, 6);
                spinLatitude.Value = Clamp(position.Latitude, spinLatitude, 6);
                spinHeight.Value = Clamp(position.Height, spinHeight, 2);
                spinRotate.Value = Clamp(rotation.Z % 360, spinRotate, 2);
                spinScale.Value = Clamp(scale, spinScale, 3);
            }
            finally
            {
                loading = false;
            }
        }

        private static decimal Clamp(double value, SpinEdit spin, int decimals)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                value = 0;
            decimal d = (decimal)Math.Round(value, decimals);
            return Math.Max(spin.Properties.MinValue, Math.Min(spin.Properties.MaxValue, d));
        }

        /// <summary>The model was moved on the globe: the editors follow it.</summary>
        private void Editor_ChangedEvent(ModelChangedEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            // The event may come off the UI thread.
            BeginInvoke(new Action(() => ShowPlacement(e.Position, e.Rotation, e.Scale.Z)));
        }

        private void Spin_EditValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            if (sender == spinRotate)
            {
                // Only the heading is edited here; the X and Y rotations stay as they are.
                Point3d rotation = editor.Rotation;
                rotation.Z = (double)spinRotate.Value % 360;
                editor.Rotation = rotation;
            }
            else if (sender == spinScale)
            {
                editor.SetScale((double)spinScale.Value);
            }
            else
            {
                editor.Position = new GeoPoint((double)spinLongitude.Value, (double)spinLatitude.Value, (double)spinHeight.Value);
            }
        }

        private void BtnSure_Click(object sender, EventArgs e)
        {
            SureOkAction?.Invoke();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmLayerModelEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 取消 or the title bar's close: the model goes back to where it was.
            if (DialogResult != DialogResult.OK)
            {
                editor.Position = oldPosition;
                editor.Rotation = oldRotation;
                editor.SetScale(oldScale);
            }
            editor.ChangedEvent -= Editor_ChangedEvent;
            editor.StopEditing();
        }
    }
}
