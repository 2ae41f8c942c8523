// Missing from program G's feature plug-in: the "空间信息" page of a point feature in FrmFeatureEdit (its longitude,
// latitude and height), written from FrmFeatureEdit.
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Features.Class.AdvanceStyle;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    /// <summary>
    /// Shows and edits the position of the manager's point feature. Edits move the feature at once; 取消 puts it back
    /// where it was when the page was loaded. A point that moves along a route is shown but not editable.
    /// </summary>
    public class PointStatus : XtraUserControl, IFeaturesUc
    {
        private BaseGeometryCtrls _manager;
        private readonly SpinEdit spinLongitude = new SpinEdit();
        private readonly SpinEdit spinLatitude = new SpinEdit();
        private readonly SpinEdit spinHeight = new SpinEdit();
        private PositionProperty originalPosition;
        private bool loading;

        public PointStatus(BaseGeometryCtrls manager)
        {
            _manager = manager;
            AddRow("经度：", spinLongitude, 16, -180, 180);
            AddRow("纬度：", spinLatitude, 48, -90, 90);
            AddRow("高度(米)：", spinHeight, 80, -100000, 100000000);
            Size = new Size(320, 120);
            Load += (s, e) => LoadPosition();
            spinLongitude.EditValueChanged += Position_EditValueChanged;
            spinLatitude.EditValueChanged += Position_EditValueChanged;
            spinHeight.EditValueChanged += Position_EditValueChanged;
        }

        private void AddRow(string caption, SpinEdit spin, int top, decimal min, decimal max)
        {
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(16, top + 3) });
            spin.Location = new System.Drawing.Point(96, top);
            spin.Size = new Size(180, 20);
            spin.Properties.IsFloatValue = true;
            spin.Properties.MinValue = min;
            spin.Properties.MaxValue = max;
            Controls.Add(spin);
        }

        private PointGeometry Geometry => _manager?.TxFtureNode?.Fture?.Geometry as PointGeometry;

        private void LoadPosition()
        {
            originalPosition = Geometry?.Position;
            bool editable = originalPosition is ConstantPositionProperty;
            spinLongitude.Enabled = spinLatitude.Enabled = spinHeight.Enabled = editable;
            if (originalPosition != null)
                SetStaticPs(originalPosition.GetValue());
        }

        /// <summary>Shows <paramref name="point"/> (the feature has been moved elsewhere, e.g. by dragging it).</summary>
        public void SetStaticPs(GeoPoint point)
        {
            loading = true;
            try
            {
                spinLongitude.EditValue = (decimal)point.Longitude;
                spinLatitude.EditValue = (decimal)point.Latitude;
                spinHeight.EditValue = (decimal)point.Height;
            }
            finally
            {
                loading = false;
            }
        }

        private void Position_EditValueChanged(object sender, EventArgs e)
        {
            if (loading) return;
            var geometry = Geometry;
            if (geometry == null || !(geometry.Position is ConstantPositionProperty)) return;
            geometry.Position = new ConstantPositionProperty(new GeoPoint((double)spinLongitude.Value, (double)spinLatitude.Value, (double)spinHeight.Value));
            _manager.TxFtureNode.Fture.Geometry = geometry;
        }

        public bool GetValidate()
        {
            return true;
        }

        public void BtnCancel()
        {
            var geometry = Geometry;
            if (geometry == null || originalPosition == null) return;
            geometry.Position = originalPosition;
            _manager.TxFtureNode.Fture.Geometry = geometry;
        }

        public void BtnOk()
        {
            originalPosition = Geometry?.Position;
        }

        public void RefreshManager(BaseGeometryCtrls manager)
        {
            _manager = manager;
            LoadPosition();
        }

        public void Selected()
        {
        }

        public void UnSelected()
        {
        }
    }
}
