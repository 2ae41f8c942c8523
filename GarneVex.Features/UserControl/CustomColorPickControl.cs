// Missing from program G's feature plug-in: its colour-and-opacity editor, written from the style pages that use it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// A colour picker with an opacity box (0..100 %) beside it. <see cref="EditValue"/> is the colour with its alpha;
    /// changing either part raises <see cref="EditValueChanged"/>.
    /// </summary>
    public class CustomColorPickControl : XtraUserControl
    {
        private readonly CustomColorPickEdit colorPickEdit = new CustomColorPickEdit();
        private readonly SpinEdit spinOpacity = new SpinEdit();
        private readonly LabelControl labelOpacity = new LabelControl();
        private readonly LabelControl labelPercent = new LabelControl();
        private Color editValue = Color.Black;
        private bool updating;
        private bool enabled = true;

        public event EventHandler EditValueChanged;

        public CustomColorPickControl()
        {
            SuspendLayout();
            colorPickEdit.Location = new System.Drawing.Point(0, 0);
            colorPickEdit.Size = new Size(52, 20);
            colorPickEdit.EditValue = editValue;
            labelOpacity.Location = new System.Drawing.Point(56, 3);
            labelOpacity.Text = "不透明度:";
            spinOpacity.Location = new System.Drawing.Point(110, 0);
            spinOpacity.Size = new Size(44, 20);
            spinOpacity.Properties.MinValue = 0;
            spinOpacity.Properties.MaxValue = 100;
            spinOpacity.EditValue = 100m;
            labelPercent.Location = new System.Drawing.Point(156, 3);
            labelPercent.Text = "%";
            Controls.Add(colorPickEdit);
            Controls.Add(labelOpacity);
            Controls.Add(spinOpacity);
            Controls.Add(labelPercent);
            Size = new Size(172, 24);
            ResumeLayout(false);

            colorPickEdit.EditValueChanged += ColorPickEdit_EditValueChanged;
            spinOpacity.EditValueChanged += SpinOpacity_EditValueChanged;
        }

        /// <summary>
        /// Enables or disables the picker and the opacity box.
        /// </summary>
        public new bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (Control control in Controls)
                {
                    control.Enabled = value;
                }
            }
        }

        /// <summary>
        /// The colour with its opacity as alpha; the opacity box shows the alpha as a percentage rounded up.
        /// </summary>
        public Color EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                updating = true;
                try
                {
                    colorPickEdit.EditValue = Color.FromArgb(255, value);
                    spinOpacity.EditValue = (decimal)Math.Ceiling(value.A / 255.0 * 100);
                }
                finally
                {
                    updating = false;
                }
            }
        }

        private void ColorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (updating) return;
            Color picked = colorPickEdit.Color;
            editValue = Color.FromArgb(editValue.A, picked.R, picked.G, picked.B);
            EditValueChanged?.Invoke(this, e);
        }

        private void SpinOpacity_EditValueChanged(object sender, EventArgs e)
        {
            if (updating) return;
            decimal percent = Math.Max(0m, Math.Min(100m, spinOpacity.Value));
            editValue = Color.FromArgb((int)Math.Floor((double)percent / 100 * 255), editValue);
            EditValueChanged?.Invoke(this, e);
        }
    }
}
