// Program D's pit window of the dig panel, missing from DalnoLin.BasePlugin: written from its caller (Control_Dig's 编辑开挖面 button:
// new FrmDigPit(node, globe) on the pit's tree node, then FrmShow(globe)), after program G's twin
// (GarneVex.BasePlugin.Forms.FrmDigPit): it renames the pit and lets its outline be edited on the globe, with the cut
// lifted (DigPit.ClearPit) while editing and built again (DigPit.AddPit) when the window closes.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 开挖面: 确定 keeps the new name and the edited outline and saves the dig layer; any other close puts the outline
    /// back as it was. The cut is shown again after either when the pit is checked.
    /// </summary>
    public class FrmDigPit : XtraFormBase
    {
        private readonly TreeListNode node;
        private readonly DigPit dig;
        private readonly GSOGlobeControl _globeCtl;
        private GSOGeometry oldGeometry;
        private TextEdit textEdit;
        private LabelControl labelControl;
        private SimpleButton btnSure;
        private SimpleButton btnCancel;

        public FrmDigPit(TreeListNode node, GSOGlobeControl globeCtl)
        {
            this.node = node;
            dig = node?.Tag as DigPit;
            _globeCtl = globeCtl;
            InitializeComponent();
            Load += FrmDigPit_Load;
            FormClosing += FrmDigPit_FormClosing;
        }

        private void FrmDigPit_Load(object sender, EventArgs e)
        {
            if (dig == null)
            {
                Close();
                return;
            }
            textEdit.Text = dig.Name;
            oldGeometry = dig.Feature.Geometry.Clone();
            dig.ClearPit();
            dig.Feature.Visible = true;
            dig.Feature.HighLight = true;
            _globeCtl.Globe.Action = EnumAction3D.ActionEditFeature;
            _globeCtl.Globe.AddFeatureToSelection(dig.Feature, true);
            _globeCtl.Refresh();
        }

        private void BtnSure_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEdit.Text))
            {
                textEdit.Focus();
                labelControl.Visible = true;
                return;
            }
            dig.SetName(textEdit.Text);
            node.SetValue(0, textEdit.Text.Length > 30 ? textEdit.Text.Substring(0, 30) : textEdit.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmDigPit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dig == null)
                return;
            _globeCtl.Globe.ClearSelection();
            _globeCtl.Globe.Action = EnumAction3D.ActionNone;
            if (DialogResult != DialogResult.OK)
                dig.Feature.Geometry = oldGeometry;
            dig.Feature.HighLight = false;
            dig.Feature.Visible = false;
            dig.Pit = null;
            if (dig.DigSet.Checked)
                dig.AddPit();
            dig.UpdateDesc();
            DigManager.SaveLayer();
        }

        private void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and Ctrl+A/C/V/X pass; other characters must be valid in a file name, the pit's default
            // file name when it is saved as KML.
            if (e.KeyChar == '\b' || e.KeyChar == 1 || e.KeyChar == 3 || e.KeyChar == 22 || e.KeyChar == 24)
                return;
            if (Array.IndexOf(Path.GetInvalidFileNameChars(), e.KeyChar) >= 0)
                e.Handled = true;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "开挖面";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            Controls.Add(new LabelControl { Text = "名称：", Location = new Point(25, 21) });
            textEdit = new TextEdit { Location = new Point(67, 18), Size = new Size(257, 20) };
            textEdit.Properties.MaxLength = 30;
            textEdit.KeyPress += TextEdit_KeyPress;
            textEdit.EditValueChanged += (s, e) => labelControl.Visible = string.IsNullOrEmpty(textEdit.Text);
            labelControl = new LabelControl { Text = "请输入名称", Location = new Point(69, 42), ForeColor = Color.FromArgb(245, 34, 45), Visible = false };
            btnSure = new SimpleButton { Text = "确定", Location = new Point(168, 58), Size = new Size(75, 23) };
            btnSure.Click += BtnSure_Click;
            btnCancel = new SimpleButton { Text = "取消", Location = new Point(249, 58), Size = new Size(75, 23) };
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { textEdit, labelControl, btnSure, btnCancel });
            ClientSize = new Size(350, 92);
            ResumeLayout(false);
        }
    }
}
