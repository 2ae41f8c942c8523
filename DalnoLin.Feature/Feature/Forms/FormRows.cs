// Program D's feature plug-in: layout of the settings rows of the windows and pages written for this part (those
// missing from the tree), each row a caption and an editor.
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Lays out captioned editors one below the other, and the 确定/取消 buttons of a dialog.
    /// </summary>
    internal class FormRows
    {
        private readonly Control parent;
        private readonly int captionWidth;
        private readonly int editorWidth;

        public FormRows(Control parent, int captionWidth = 96, int editorWidth = 220, int top = 12)
        {
            this.parent = parent;
            this.captionWidth = captionWidth;
            this.editorWidth = editorWidth;
            Y = top;
        }

        /// <summary>Where the next row goes.</summary>
        public int Y { get; set; }

        public int Right => 12 + captionWidth + editorWidth;

        /// <summary>Adds a caption and its editor on one row.</summary>
        public T Add<T>(string caption, T editor, int height = 22) where T : Control
        {
            var label = new LabelControl { Text = caption, Location = new Point(12, Y + 3), AutoSizeMode = LabelAutoSizeMode.None, Size = new Size(captionWidth - 4, 18) };
            editor.Location = new Point(12 + captionWidth, Y);
            editor.Size = new Size(editorWidth, height);
            parent.Controls.Add(label);
            parent.Controls.Add(editor);
            Y += height + 10;
            return editor;
        }

        /// <summary>Adds a control across the whole row.</summary>
        public T AddWide<T>(T control, int height = 22) where T : Control
        {
            control.Location = new Point(12, Y);
            control.Size = new Size(captionWidth + editorWidth, height);
            parent.Controls.Add(control);
            Y += height + 10;
            return control;
        }

        public SpinEdit Spin(string caption, decimal min, decimal max, decimal value, decimal increment = 1)
        {
            var spin = new SpinEdit();
            spin.Properties.MinValue = min;
            spin.Properties.MaxValue = max;
            spin.Properties.Increment = increment;
            spin.Value = Math.Max(min, Math.Min(max, value));
            return Add(caption, spin);
        }

        public TextEdit Text(string caption, string value, bool readOnly = false)
        {
            var txt = new TextEdit { Text = value };
            txt.Properties.ReadOnly = readOnly;
            return Add(caption, txt);
        }

        public ComboBoxEdit Combo(string caption, params object[] items)
        {
            var combo = new ComboBoxEdit();
            combo.Properties.Items.AddRange(items);
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return Add(caption, combo);
        }

        /// <summary>A path box with a browse button that fills it from an open-file dialog.</summary>
        public ButtonEdit File(string caption, string filter, string value = "")
        {
            var edit = new ButtonEdit { Text = value };
            edit.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis) });
            edit.ButtonClick += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = filter })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        edit.Text = dialog.FileName;
                }
            };
            return Add(caption, edit);
        }

        /// <summary>Adds 确定 and 取消 at the bottom right and sizes the form to the rows.</summary>
        public void Buttons(Form form, EventHandler ok, string okText = "确定")
        {
            var btnOk = new SimpleButton { Text = okText, Size = new Size(80, 26), Location = new Point(Right - 168, Y + 4) };
            var btnCancel = new SimpleButton { Text = "取消", Size = new Size(80, 26), Location = new Point(Right - 80, Y + 4) };
            btnOk.Click += ok;
            btnCancel.Click += (s, e) =>
            {
                form.DialogResult = DialogResult.Cancel;
                form.Close();
            };
            form.Controls.Add(btnOk);
            form.Controls.Add(btnCancel);
            form.AcceptButton = btnOk;
            form.CancelButton = btnCancel;
            form.ClientSize = new Size(Right + 12, Y + 44);
        }
    }
}
