// The settings dialog of the fly-along-a-picked-line action, missing from the tree: it edits the action's shared
// camera and corner-smoothing settings before the line is picked; OK keeps the values, Cancel leaves them.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.BasePlugin.CtrlActions;
using GarneVex.Controls.FormBase;

namespace GarneVex.BasePlugin.Forms.View
{
    public class FormFlyAlongLineParams2 : XtraFormBase
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        private readonly NumericUpDown _pitchAngle = Number(-90, 90, 0);
        private readonly CheckBox _autoPitch = new CheckBox { Text = "自动" };
        private readonly NumericUpDown _azimuth = Number(-360, 360, 0);
        private readonly CheckBox _autoAzimuth = new CheckBox { Text = "自动" };
        private readonly NumericUpDown _height = Number(0, 100000, 0);
        private readonly NumericUpDown _speed = Number(1, 100000, 0);
        private readonly NumericUpDown _minAngle = Number(0, 180, 0);
        private readonly NumericUpDown _maxAngle = Number(0, 180, 0);
        private readonly NumericUpDown _baseDistance = Number(0, 100000, 0);
        private readonly NumericUpDown _segments = Number(1, 100, 0);
        private readonly NumericUpDown _smoothIntensity = Number(0, 1, 2);

        public FormFlyAlongLineParams2()
        {
            Text = "沿线飞行参数";
            ClientSize = new Size(340, 380);
            _table.Dock = DockStyle.Fill;
            _table.ColumnCount = 3;
            _table.Padding = new Padding(8);

            AddRow("俯仰角(度)", _pitchAngle, _autoPitch);
            AddRow("方位角(度)", _azimuth, _autoAzimuth);
            AddRow("高度(米)", _height, null);
            AddRow("速度(米/秒)", _speed, null);
            AddRow("最小角度(度)", _minAngle, null);
            AddRow("最大角度(度)", _maxAngle, null);
            AddRow("平滑距离(米)", _baseDistance, null);
            AddRow("平滑段数", _segments, null);
            AddRow("平滑强度", _smoothIntensity, null);

            _pitchAngle.Value = OnSelectLineToFlyCtrlAction2.pitchAngle;
            _autoPitch.Checked = OnSelectLineToFlyCtrlAction2.isAutotPitchAngle;
            _azimuth.Value = OnSelectLineToFlyCtrlAction2.azimuth;
            _autoAzimuth.Checked = OnSelectLineToFlyCtrlAction2.isAutotAzimuth;
            _height.Value = OnSelectLineToFlyCtrlAction2.height;
            _speed.Value = Math.Max(1, OnSelectLineToFlyCtrlAction2.speed);
            _minAngle.Value = OnSelectLineToFlyCtrlAction2.minAngle;
            _maxAngle.Value = OnSelectLineToFlyCtrlAction2.maxAngle;
            _baseDistance.Value = OnSelectLineToFlyCtrlAction2.baseDistance;
            _segments.Value = Math.Max(1, OnSelectLineToFlyCtrlAction2.segments);
            _smoothIntensity.Value = (decimal)OnSelectLineToFlyCtrlAction2.smoothIntensity;

            var ok = new SimpleButton { Size = new Size(90, 26), Text = "确定" };
            ok.Click += Ok_Click;
            var cancel = new SimpleButton { Size = new Size(90, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_table);
            Controls.Add(buttons);
        }

        private static NumericUpDown Number(decimal min, decimal max, int decimals)
        {
            return new NumericUpDown
            {
                Minimum = min,
                Maximum = max,
                DecimalPlaces = decimals,
                Increment = decimals == 0 ? 1 : 0.1m,
                Width = 120,
            };
        }

        private void AddRow(string caption, Control value, Control extra)
        {
            int row = _table.RowCount++;
            _table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            _table.Controls.Add(value, 1, row);
            if (extra != null)
            {
                _table.Controls.Add(extra, 2, row);
            }
        }

        /// <summary>The corner angles must keep the smallest below the largest.</summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            if (_minAngle.Value >= _maxAngle.Value)
            {
                XtraMessageBox.Show("最小角度须小于最大角度", "提示");
                return;
            }
            OnSelectLineToFlyCtrlAction2.pitchAngle = (int)_pitchAngle.Value;
            OnSelectLineToFlyCtrlAction2.isAutotPitchAngle = _autoPitch.Checked;
            OnSelectLineToFlyCtrlAction2.azimuth = (int)_azimuth.Value;
            OnSelectLineToFlyCtrlAction2.isAutotAzimuth = _autoAzimuth.Checked;
            OnSelectLineToFlyCtrlAction2.height = (int)_height.Value;
            OnSelectLineToFlyCtrlAction2.speed = (int)_speed.Value;
            OnSelectLineToFlyCtrlAction2.minAngle = (int)_minAngle.Value;
            OnSelectLineToFlyCtrlAction2.maxAngle = (int)_maxAngle.Value;
            OnSelectLineToFlyCtrlAction2.baseDistance = (int)_baseDistance.Value;
            OnSelectLineToFlyCtrlAction2.segments = (int)_segments.Value;
            OnSelectLineToFlyCtrlAction2.smoothIntensity = (double)_smoothIntensity.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
