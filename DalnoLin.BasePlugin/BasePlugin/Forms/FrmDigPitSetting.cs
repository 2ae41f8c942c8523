// Program D's pit parameter window, missing from DalnoLin.BasePlugin: written from its callers (the pit option action shows it, the
// pit-from-line and pit-from-polygon actions ask it modally before digging); it edits the shared PitInfo values that
// PitHelper reads when it digs.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 挖坑参数设置: depth or bottom altitude of the pit, its width along a line (top and bottom), and whether the pit
    /// walls and bottom are drawn. OK stores the values in PitInfo and closes with DialogResult.OK.
    /// </summary>
    public class FrmDigPitSetting : XtraFormBase
    {
        private readonly RadioGroup radioGroupMode = new RadioGroup();
        private readonly SpinEdit spinEditValue = new SpinEdit();
        private readonly SpinEdit spinEditWidth = new SpinEdit();
        private readonly SpinEdit spinEditBottomWidth = new SpinEdit();
        private readonly CheckEdit checkEditBody = new CheckEdit();
        private readonly CheckEdit checkEditBottom = new CheckEdit();
        private readonly SimpleButton simpleButtonOk = new SimpleButton();
        private readonly SimpleButton simpleButtonCancel = new SimpleButton();

        public FrmDigPitSetting()
        {
            BuildLayout();
            radioGroupMode.SelectedIndex = PitInfo.bDigPitByDepth ? 0 : 1;
            spinEditValue.Value = (decimal)PitInfo.dDigPitValue;
            spinEditWidth.Value = (decimal)PitInfo.dDigPitWidthAlongLine;
            spinEditBottomWidth.Value = (decimal)PitInfo.dDigPitWidthAlongLineBottom;
            checkEditBody.Checked = PitInfo.BodyVisible;
            checkEditBottom.Checked = PitInfo.BottomVisible;
            simpleButtonOk.Click += (s, e) =>
            {
                PitInfo.bDigPitByDepth = radioGroupMode.SelectedIndex == 0;
                PitInfo.dDigPitValue = (double)spinEditValue.Value;
                PitInfo.dDigPitWidthAlongLine = (double)spinEditWidth.Value;
                PitInfo.dDigPitWidthAlongLineBottom = (double)spinEditBottomWidth.Value;
                PitInfo.BodyVisible = checkEditBody.Checked;
                PitInfo.BottomVisible = checkEditBottom.Checked;
                DialogResult = DialogResult.OK;
                Close();
            };
            simpleButtonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }

        private void BuildLayout()
        {
            SuspendLayout();
            radioGroupMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "深度"));
            radioGroupMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "高程"));
            radioGroupMode.Location = new Point(100, 12);
            radioGroupMode.Size = new Size(180, 24);
            AddRow("深度/高程(m)", spinEditValue, 44, -10000, 10000);
            AddRow("宽度(m)", spinEditWidth, 76, 0, 10000);
            AddRow("底宽(m)", spinEditBottomWidth, 108, 0, 10000);
            checkEditBody.Text = "坑壁";
            checkEditBody.Location = new Point(100, 140);
            checkEditBottom.Text = "坑底";
            checkEditBottom.Location = new Point(190, 140);
            simpleButtonOk.Text = "确定";
            simpleButtonOk.Location = new Point(100, 176);
            simpleButtonOk.Size = new Size(80, 26);
            simpleButtonCancel.Text = "取消";
            simpleButtonCancel.Location = new Point(190, 176);
            simpleButtonCancel.Size = new Size(80, 26);
            Controls.Add(radioGroupMode);
            Controls.Add(checkEditBody);
            Controls.Add(checkEditBottom);
            Controls.Add(simpleButtonOk);
            Controls.Add(simpleButtonCancel);
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(300, 216);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void AddRow(string caption, SpinEdit edit, int y, int min, int max)
        {
            edit.Properties.MinValue = min;
            edit.Properties.MaxValue = max;
            edit.Properties.Increment = 0.5m;
            edit.Location = new Point(100, y);
            edit.Size = new Size(170, 22);
            Controls.Add(new LabelControl { Text = caption, Location = new Point(16, y + 4) });
            Controls.Add(edit);
        }
    }
}
