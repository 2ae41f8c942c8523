// Missing from program G's feature plug-in: the dialog that adds or renames an attribute field, written from the
// attribute table (FormTpkgLayerAttribute).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// Asks for a field name (and, for a new field, its type). The name must be valid and not one of the layer's
    /// other fields; the type list offers text, integer and decimal. When a field is renamed its type is shown but not
    /// changed.
    /// </summary>
    public class FormLayerAttributeFiledEdit : XtraFormBase
    {
        private static readonly AttributeType[] Types = { AttributeType.String, AttributeType.Int, AttributeType.Double };
        private static readonly string[] TypeNames = { "文本", "整数", "小数" };

        private readonly List<string> existingNames;
        private readonly TextEdit txtName = new TextEdit();
        private readonly ComboBoxEdit cbxType = new ComboBoxEdit();
        private readonly LabelControl labelWarning = new LabelControl();
        private readonly SimpleButton btnOk = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        /// <param name="fieldNames">The other fields of the layer (a new name must differ from them).</param>
        /// <param name="fieldName">The current name (empty for a new field).</param>
        /// <param name="valueType">The current type (Unspecified for a new field: text).</param>
        /// <param name="isAdd">True to add a field (the type can be chosen), false to rename one.</param>
        public FormLayerAttributeFiledEdit(List<string> fieldNames, string fieldName, AttributeType valueType, bool isAdd)
        {
            existingNames = fieldNames ?? new List<string>();
            Text = isAdd ? "添加字段" : "编辑字段";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 150);

            Controls.Add(new LabelControl { Text = "字段名称：", Location = new System.Drawing.Point(16, 18) });
            txtName.Location = new System.Drawing.Point(96, 15);
            txtName.Size = new Size(226, 20);
            txtName.Text = fieldName ?? string.Empty;
            labelWarning.Location = new System.Drawing.Point(96, 40);
            labelWarning.ForeColor = Color.Red;
            Controls.Add(new LabelControl { Text = "字段类型：", Location = new System.Drawing.Point(16, 66) });
            cbxType.Location = new System.Drawing.Point(96, 63);
            cbxType.Size = new Size(226, 20);
            cbxType.Properties.Items.AddRange(TypeNames);
            cbxType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            int index = Array.IndexOf(Types, valueType);
            cbxType.SelectedIndex = index < 0 ? 0 : index;
            cbxType.Enabled = isAdd;
            btnOk.Text = "确定";
            btnOk.Location = new System.Drawing.Point(168, 110);
            btnOk.Size = new Size(72, 24);
            btnCancel.Text = "取消";
            btnCancel.Location = new System.Drawing.Point(250, 110);
            btnCancel.Size = new Size(72, 24);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtName, labelWarning, cbxType, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            fieldValueType = cbxType.SelectedIndex < 0 ? AttributeType.String : Types[cbxType.SelectedIndex];
            btnOk.Click += BtnOk_Click;
        }

        /// <summary>The name entered (set when the dialog closes with OK).</summary>
        public string fieldName { get; private set; }

        /// <summary>The type chosen.</summary>
        public AttributeType fieldValueType { get; private set; }

        /// <summary>Why the name cannot be used, or null when it can.</summary>
        public string CheckName(string name)
        {
            if (!AttributeFieldNameValidator.TryValidate(name, out string warning))
                return warning;
            if (existingNames.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
                return "字段名已存在";
            return null;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text ?? string.Empty;
            string warning = CheckName(name);
            if (warning != null)
            {
                labelWarning.Text = warning;
                return;
            }
            fieldName = name;
            fieldValueType = Types[Math.Max(0, cbxType.SelectedIndex)];
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Asks before a field that holds values is deleted.
    /// </summary>
    public class FormDeleteField : XtraFormBase
    {
        public FormDeleteField(string fieldName, int valueCount)
        {
            Text = "删除字段";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 120);
            var label = new LabelControl
            {
                Text = $"字段“{fieldName}”中有 {valueCount} 个要素有值，删除后无法恢复，是否删除？",
                Location = new System.Drawing.Point(16, 20),
                AutoSizeMode = LabelAutoSizeMode.Vertical,
                Width = 308
            };
            var btnOk = new SimpleButton { Text = "删除", Location = new System.Drawing.Point(168, 80), Size = new Size(72, 24), DialogResult = DialogResult.OK };
            var btnCancel = new SimpleButton { Text = "取消", Location = new System.Drawing.Point(250, 80), Size = new Size(72, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { label, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }

    /// <summary>
    /// Runs the deletion of a field once it is shown, with a busy marker, and closes when the work is done.
    /// </summary>
    public class FormDeleteFieldProgress : XtraFormBase
    {
        private readonly Action work;

        public FormDeleteFieldProgress(Action work)
        {
            this.work = work;
            Text = "删除字段";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ClientSize = new Size(300, 80);
            var bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new System.Drawing.Point(16, 40), Size = new Size(268, 16) };
            Controls.Add(new LabelControl { Text = "正在删除字段，请稍候...", Location = new System.Drawing.Point(16, 14) });
            Controls.Add(bar);
            Shown += FormDeleteFieldProgress_Shown;
        }

        private void FormDeleteFieldProgress_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            try
            {
                work?.Invoke();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                GarneVex.Core.VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                DialogResult = DialogResult.Abort;
            }
            Close();
        }
    }
}
