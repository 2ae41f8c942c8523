// Stand-in for DevExpress.XtraBars.BarEditItem (DevExpress is not served): a bar item hosting an editor for its EditValue (a track bar for a track bar repository item, a text box otherwise).
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private int editWidth = 100;
        private int editHeight;
        private bool settingValue;

        /// <summary>Raised when EditValue changes, from code or from the hosted editor.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The settings of the editor shown in the item's links.</summary>
        public RepositoryItem Edit
        {
            get { return edit; }
            set
            {
                edit = value;
                RebuildViews();
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int EditWidth
        {
            get { return editWidth; }
            set { editWidth = value; UpdateViews(); }
        }

        public int EditHeight
        {
            get { return editHeight; }
            set { editHeight = value; UpdateViews(); }
        }

        public Padding EditorPadding { get; set; }

        public bool UseEditorPadding { get; set; }

        public BorderStyles Border { get; set; }

        internal override ToolStripItem CreateViewCore(BarItemLink link, BarItemViewKind kind)
        {
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = Padding.Empty };
            var caption = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Margin = new Padding(2, 6, 2, 0) };
            caption.Click += (s, e) => OnLinkClick(link);
            panel.Controls.Add(caption);
            panel.Controls.Add(CreateEditor());
            return new ToolStripControlHost(panel) { AutoSize = true };
        }

        internal override void ApplyView(ToolStripItem view, BarItemViewKind kind)
        {
            base.ApplyView(view, kind);
            view.Image = null;
            var panel = (view as ToolStripControlHost)?.Control;
            if (panel == null || panel.Controls.Count < 2) return;
            var caption = panel.Controls[0];
            caption.Text = Caption;
            caption.Visible = !string.IsNullOrEmpty(Caption);
            var editor = panel.Controls[1];
            editor.Width = editWidth > 0 ? editWidth : 100;
            if (editHeight > 0) editor.Height = editHeight;
            editor.Margin = UseEditorPadding ? EditorPadding : new Padding(2);
            editor.Enabled = Enabled;
        }

        /// <summary>Creates the Windows Forms editor for the repository item, showing EditValue and writing changes back.</summary>
        private Control CreateEditor()
        {
            var trackSettings = edit as RepositoryItemTrackBar;
            if (trackSettings != null)
            {
                var track = new TrackBar
                {
                    Minimum = trackSettings.Minimum,
                    Maximum = Math.Max(trackSettings.Minimum, trackSettings.Maximum),
                    TickStyle = trackSettings.TickStyle,
                    AutoSize = false,
                    Height = 30,
                    TabStop = trackSettings.AllowFocused
                };
                track.Value = ClampedValue(track);
                track.ValueChanged += (s, e) =>
                {
                    if (!settingValue) EditValue = track.Value;
                };
                return track;
            }
            // Every repository item other than a track bar gets this plain text box, so a combo
            // box or spin edit loses its list, buttons and masks. DevExpress shows the editor that
            // matches the repository item instead.
            var box = new TextBox { Text = Convert.ToString(editValue, CultureInfo.CurrentCulture), BorderStyle = Border == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle };
            box.TextChanged += (s, e) =>
            {
                if (!settingValue) EditValue = box.Text;
            };
            return box;
        }

        private int ClampedValue(TrackBar track)
        {
            int value;
            try
            {
                value = editValue == null ? track.Minimum : Convert.ToInt32(editValue, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                value = track.Minimum;
            }
            return Math.Min(track.Maximum, Math.Max(track.Minimum, value));
        }

        /// <summary>Shows EditValue in every editor of the item's links.</summary>
        private void ShowValue()
        {
            settingValue = true;
            try
            {
                foreach (var host in Views.OfType<ToolStripControlHost>())
                {
                    if (host.Control.Controls.Count < 2) continue;
                    var editor = host.Control.Controls[1];
                    var track = editor as TrackBar;
                    if (track != null)
                        track.Value = ClampedValue(track);
                    else if (editor.Text != Convert.ToString(editValue, CultureInfo.CurrentCulture))
                        editor.Text = Convert.ToString(editValue, CultureInfo.CurrentCulture);
                }
            }
            finally
            {
                settingValue = false;
            }
        }
    }
}
