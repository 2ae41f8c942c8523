// Program D's coordinate-system panel, missing from DalnoLin.BasePlugin: the projection panel (Control_CoordinatePrjInfo) above the datum
// conversion parameters (four or seven parameters, computed in FrmParamCalculate). Written after program G's twin
// (GarneVex.PluginCommon.UserControl.CoordinateControl.Control_CoordinateSystemInfo), typed on program D's
// CoordinateEntity; the layout is built in code.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.UserControl
{
    /// <summary>
    /// Shows one coordinate system: its projection and, when enabled, the datum conversion parameters kept with it.
    /// </summary>
    public class Control_CoordinateSystemInfo : XtraUserControl
    {
        private const int Param4Height = 70;
        private const int Param7Height = 132;

        private readonly Control_CoordinatePrjInfo _coordinatePrjInfo;
        private readonly PanelControl panelControlPrjInfo = new PanelControl();
        private readonly GroupControl groupControlParamConvert = new GroupControl();
        private readonly CheckEdit checkEditUseParamConvert = new CheckEdit();
        private readonly RadioGroup radioGroupParamConvertType = new RadioGroup();
        private readonly SimpleButton simpleButtonCalculateParam = new SimpleButton();
        private readonly GroupControl groupControlParam4 = new GroupControl();
        private readonly GroupControl groupControlParam7 = new GroupControl();
        private readonly TextEdit[] param4Edits = new TextEdit[4];
        private readonly TextEdit[] param7Edits = new TextEdit[7];
        private EllipsoidTransParam _transParam = new EllipsoidTransParam();
        private bool _loading;

        /// <summary>
        /// 参数类型切换后事件
        /// </summary>
        public event AfterParamConvertTypeChangedHandle AfterParamConvertTypeChanged;

        public Control_CoordinateSystemInfo()
        {
            _coordinatePrjInfo = new Control_CoordinatePrjInfo { Dock = DockStyle.Fill };
            _coordinatePrjInfo.ReInitControl += (s, e) => InitControls(s as CoordinateEntity, false);
            BuildLayout();
            checkEditUseParamConvert.CheckedChanged += checkEditUseParamConvert_CheckedChanged;
            radioGroupParamConvertType.SelectedIndexChanged += radioGroupParamConvertType_SelectedIndexChanged;
            simpleButtonCalculateParam.Click += btnCalculateParam_Click;
            UpdateParamConvertControls(null);
        }

        /// <summary>
        /// 当前选择坐标系: the projection of the panel above with the conversion parameters of this one; never null.
        /// </summary>
        public CoordinateEntity CurrentCoordinateEntity
        {
            get
            {
                CoordinateEntity entity = _coordinatePrjInfo.CurrentCoordinateEntity?.Clone() ?? new CoordinateEntity();
                entity.update(_transParam);
                return entity;
            }
        }

        /// <summary>
        /// Shows <paramref name="coordInfo"/> (null clears the panel); hideButton hides the button that takes the work
        /// space's coordinate system.
        /// </summary>
        public void InitControls(CoordinateEntity coordInfo, bool hideButton = false)
        {
            _coordinatePrjInfo.InitControls(coordInfo, hideButton);
            UpdateParamConvertControls(coordInfo?.getEllipsoidTransParam());
        }

        /// <summary>
        /// Read-only covers the projection panel as well; the calculator stays usable only while conversion is on
        /// and the panel is editable.
        /// </summary>
        public void readOnly(bool isReadOnly)
        {
            _coordinatePrjInfo.readOnly(isReadOnly);
            checkEditUseParamConvert.ReadOnly = isReadOnly;
            radioGroupParamConvertType.ReadOnly = isReadOnly;
            simpleButtonCalculateParam.Enabled = checkEditUseParamConvert.Checked && !isReadOnly;
        }

        private void checkEditUseParamConvert_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = checkEditUseParamConvert.Checked;
            radioGroupParamConvertType.Enabled = enable;
            simpleButtonCalculateParam.Enabled = enable && !checkEditUseParamConvert.ReadOnly;
            if (_loading) return;
            _transParam.Enabled = enable ? 1 : 0;
            _transParam.Type = radioGroupParamConvertType.SelectedIndex == 0 ? EllipsoidTransParamType.FourParam : EllipsoidTransParamType.SevenParam;
        }

        private void radioGroupParamConvertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool param4 = radioGroupParamConvertType.SelectedIndex == 0;
            if (groupControlParam4.Visible == param4 && groupControlParam7.Visible == !param4) return;
            groupControlParam4.Visible = param4;
            groupControlParam7.Visible = !param4;
            // The two groups share one place, so the panel grows or shrinks by the difference of their heights.
            int delta = Param7Height - Param4Height;
            groupControlParamConvert.Height += param4 ? -delta : delta;
            Height += param4 ? -delta : delta;
            if (!_loading)
            {
                _transParam.Type = param4 ? EllipsoidTransParamType.FourParam : EllipsoidTransParamType.SevenParam;
            }
            AfterParamConvertTypeChanged?.Invoke(this, new AfterParamConvertTypeChangedEventArgs(param4, delta));
        }

        private void btnCalculateParam_Click(object sender, EventArgs e)
        {
            var type = radioGroupParamConvertType.SelectedIndex == 0 ? EllipsoidTransParamType.FourParam : EllipsoidTransParamType.SevenParam;
            var frmCalcuator = new FrmParamCalculate(CurrentCoordinateEntity, type);
            if (frmCalcuator.ShowDialog(this) == DialogResult.OK && frmCalcuator.transParam != null)
            {
                UpdateParamConvertControls(frmCalcuator.transParam);
            }
        }

        /// <summary>
        /// Keeps <paramref name="transParam"/> (null: none) and shows it; all-zero parameters show as empty fields.
        /// </summary>
        private void UpdateParamConvertControls(EllipsoidTransParam transParam)
        {
            _loading = true;
            try
            {
                _transParam = transParam ?? new EllipsoidTransParam();
                checkEditUseParamConvert.Checked = _transParam.Enabled == 1;
                radioGroupParamConvertType.SelectedIndex = _transParam.Type == EllipsoidTransParamType.SevenParam ? 1 : 0;
                radioGroupParamConvertType_SelectedIndexChanged(null, EventArgs.Empty);
                checkEditUseParamConvert_CheckedChanged(null, EventArgs.Empty);
                foreach (var edit in param4Edits) edit.Text = "";
                foreach (var edit in param7Edits) edit.Text = "";
                if (_transParam.Type == EllipsoidTransParamType.FourParam && _transParam.Param4 != null)
                {
                    var p = _transParam.Param4;
                    if (p.deltaX != 0 || p.deltaY != 0 || p.rotate != 0 || p.scale != 0)
                    {
                        double[] values = { p.deltaX, p.deltaY, p.rotate, p.scale };
                        for (int i = 0; i < 4; i++) param4Edits[i].Text = values[i].ToString();
                    }
                }
                else if (_transParam.Type == EllipsoidTransParamType.SevenParam && _transParam.Param7 != null)
                {
                    var p = _transParam.Param7;
                    double[] values = { p.delta.X, p.delta.Y, p.delta.Z, p.rotate.X, p.rotate.Y, p.rotate.Z, p.scale };
                    if (values[0] != 0 || values[1] != 0 || values[2] != 0 || values[3] != 0 || values[4] != 0 || values[5] != 0 || values[6] != 1)
                    {
                        for (int i = 0; i < 7; i++) param7Edits[i].Text = values[i].ToString();
                    }
                }
            }
            finally
            {
                _loading = false;
            }
        }

        private void BuildLayout()
        {
            SuspendLayout();
            panelControlPrjInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlPrjInfo.Dock = DockStyle.Fill;
            panelControlPrjInfo.Controls.Add(_coordinatePrjInfo);

            groupControlParamConvert.Text = "椭球转换参数";
            groupControlParamConvert.Dock = DockStyle.Bottom;
            groupControlParamConvert.Height = 56 + Param4Height;
            checkEditUseParamConvert.Text = "启用";
            checkEditUseParamConvert.Location = new Point(10, 26);
            checkEditUseParamConvert.Size = new Size(70, 20);
            radioGroupParamConvertType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "四参数"));
            radioGroupParamConvertType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "七参数"));
            radioGroupParamConvertType.Location = new Point(90, 24);
            radioGroupParamConvertType.Size = new Size(180, 24);
            simpleButtonCalculateParam.Text = "计算参数";
            simpleButtonCalculateParam.Location = new Point(290, 24);
            simpleButtonCalculateParam.Size = new Size(85, 24);
            groupControlParamConvert.Controls.Add(checkEditUseParamConvert);
            groupControlParamConvert.Controls.Add(radioGroupParamConvertType);
            groupControlParamConvert.Controls.Add(simpleButtonCalculateParam);

            AddParamGroup(groupControlParam4, "四参数", Param4Height, param4Edits, new[] { "ΔX", "ΔY", "θ", "K" });
            AddParamGroup(groupControlParam7, "七参数", Param7Height, param7Edits, new[] { "ΔX", "ΔY", "ΔZ", "εX", "εY", "εZ", "K" });
            groupControlParam7.Visible = false;

            Controls.Add(panelControlPrjInfo);
            Controls.Add(groupControlParamConvert);
            Size = new Size(520, 420);
            ResumeLayout(false);
        }

        private void AddParamGroup(GroupControl group, string caption, int height, TextEdit[] edits, string[] labels)
        {
            group.Text = caption;
            group.Location = new Point(6, 52);
            group.Size = new Size(500, height);
            for (int i = 0; i < edits.Length; i++)
            {
                int column = i % 4, row = i / 4;
                var label = new LabelControl { Text = labels[i], Location = new Point(10 + column * 122, 30 + row * 34) };
                edits[i] = new TextEdit { Location = new Point(34 + column * 122, 26 + row * 34), Size = new Size(84, 22) };
                edits[i].Properties.ReadOnly = true;
                group.Controls.Add(label);
                group.Controls.Add(edits[i]);
            }
            groupControlParamConvert.Controls.Add(group);
        }
    }
}
