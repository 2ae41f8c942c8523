// Program D's shortcut settings window, missing from DalnoLin.BasePlugin: written from its caller (the shortcut action shows it
// modally) and from how program D runs shortcuts: FormMain looks a pressed key up among the controls' shortcutKey
// (GarneVex.GetControlByShortKey, "Ctrl+S" style), which the menu config's ShortcutKey fills.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 快捷键设置: every menu button of the program's menu configs (the main one and the plug-ins') with its shortcut.
    /// Pressing a key combination on a row sets its shortcut, Delete or Backspace clears it. Saving refuses a
    /// combination given to two buttons, then sets the shortcuts on the buttons and writes the menu configs back.
    /// </summary>
    public class FrmSetShortcutDev : XtraFormBase
    {
        private readonly DataGridView gridShortcuts = new DataGridView();
        private readonly SimpleButton simpleButtonSave = new SimpleButton();
        private readonly SimpleButton simpleButtonCancel = new SimpleButton();

        /// <summary>
        /// The button elements shown, row by row, with the config each belongs to.
        /// </summary>
        private readonly List<Tuple<IElement, IConfigHandle>> elements = new List<Tuple<IElement, IConfigHandle>>();

        public FrmSetShortcutDev()
        {
            BuildLayout();
            var handles = new List<IConfigHandle>();
            if (Main?.ConfigHandle != null) handles.Add(Main.ConfigHandle);
            if (Main?.ThirdConfigHandles != null) handles.AddRange(Main.ThirdConfigHandles);
            foreach (var handle in handles)
            {
                Collect((handle.FrameConfig as FrameElement)?.Ribbon, handle);
            }
            foreach (var item in elements)
            {
                gridShortcuts.Rows.Add(item.Item1.Caption, item.Item1.ShortcutKey ?? "");
            }
            gridShortcuts.KeyDown += GridShortcuts_KeyDown;
            simpleButtonSave.Click += (s, e) => Save();
            simpleButtonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }

        private void Collect(IElement element, IConfigHandle handle)
        {
            if (element == null) return;
            if (!string.IsNullOrEmpty(element.ActionKey) && element.ChildElement?.Count > 0 != true)
                elements.Add(Tuple.Create(element, handle));
            foreach (var child in element.ChildElement ?? new List<IElement>())
                Collect(child, handle);
        }

        /// <summary>
        /// The text of a key combination, modifiers first: Ctrl+Shift+F5. Null for a modifier key alone.
        /// </summary>
        private static string ShortcutText(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu || key == Keys.None)
                return null;
            var parts = new List<string>();
            if ((keyData & Keys.Control) == Keys.Control) parts.Add("Ctrl");
            if ((keyData & Keys.Shift) == Keys.Shift) parts.Add("Shift");
            if ((keyData & Keys.Alt) == Keys.Alt) parts.Add("Alt");
            parts.Add(key.ToString());
            return string.Join("+", parts);
        }

        private void GridShortcuts_KeyDown(object sender, KeyEventArgs e)
        {
            var row = gridShortcuts.CurrentRow;
            if (row == null) return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
            {
                row.Cells[1].Value = "";
                return;
            }
            string text = ShortcutText(e.KeyData);
            if (text != null)
                row.Cells[1].Value = text;
        }

        private void Save()
        {
            var keys = gridShortcuts.Rows.Cast<DataGridViewRow>().Select(r => (r.Cells[1].Value as string ?? "").Trim()).ToList();
            var twice = keys.Where(k => k.Length > 0).GroupBy(k => k.ToLower()).FirstOrDefault(g => g.Count() > 1);
            if (twice != null)
            {
                var captions = elements.Where((item, i) => keys[i].Equals(twice.Key, StringComparison.OrdinalIgnoreCase)).Select(item => item.Item1.Caption);
                XtraMessageBox.Show(this, "快捷键 " + twice.First() + " 重复：" + string.Join("、", captions), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var changed = new HashSet<IConfigHandle>();
            for (int i = 0; i < elements.Count; i++)
            {
                IElement element = elements[i].Item1;
                if ((element.ShortcutKey ?? "") == keys[i]) continue;
                element.ShortcutKey = keys[i].Length > 0 ? keys[i] : null;
                if (element.ItemControl != null)
                    element.ItemControl.shortcutKey = element.ShortcutKey;
                changed.Add(elements[i].Item2);
            }
            // The main menu config is kept encrypted (FormMain reads it decrypting); the plug-ins' menu files are plain.
            foreach (var handle in changed)
            {
                if (handle == Main.ConfigHandle)
                    handle.Save();
                else
                    handle.SaveWithoutDec();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BuildLayout()
        {
            SuspendLayout();
            gridShortcuts.Dock = DockStyle.Fill;
            gridShortcuts.AllowUserToAddRows = false;
            gridShortcuts.AllowUserToDeleteRows = false;
            gridShortcuts.ReadOnly = true;
            gridShortcuts.RowHeadersVisible = false;
            gridShortcuts.MultiSelect = false;
            gridShortcuts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridShortcuts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridShortcuts.Columns.Add("caption", "功能");
            gridShortcuts.Columns.Add("shortcut", "快捷键");
            var tip = new LabelControl { Dock = DockStyle.Top, Padding = new Padding(8, 6, 8, 6), Text = "选中一行后按下组合键设置快捷键，Delete 键清除。" };
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 42, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            simpleButtonSave.Text = "保存";
            simpleButtonSave.Size = new Size(80, 26);
            simpleButtonSave.Location = new Point(250, 8);
            simpleButtonCancel.Text = "取消";
            simpleButtonCancel.Size = new Size(80, 26);
            simpleButtonCancel.Location = new Point(340, 8);
            buttons.Controls.Add(simpleButtonSave);
            buttons.Controls.Add(simpleButtonCancel);
            Controls.Add(gridShortcuts);
            Controls.Add(tip);
            Controls.Add(buttons);
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(440, 480);
            Text = "快捷键设置";
            ResumeLayout(false);
        }
    }
}
