/*
 * Pairs a color picker with a percentage box for opacity, keeping one Color in editValue that
 * either editor can change. Each editor's change handler updates the other editor with that
 * editor's handler detached, stores the new color, then raises EditValueChanged. The EditValue
 * setter pushes a color into both editors.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Feature.UserControl
{
    public partial class CustomColorPickControl : XtraUserControl
    {
        public event EventHandler EditValueChanged;

        public CustomColorPickControl()
        {
            InitializeComponent();
        }

        private bool enable = true;
        /// <summary>
        /// The setter stores the flag and copies it to every direct child control, so the picker,
        /// the text box and both labels enable or disable together.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
                foreach (Control c in this.Controls)
                {
                    c.Enabled = enable;
                }
            }
        }


        private Color editValue;

        public Color EditValue
        {
            get { return this.editValue; }
            set
            {
                this.editValue = value;

                this.colorFillPickEdit.EditValue = this.editValue;

                // Alpha 0–255 is shown as a percentage rounded up: alpha 128 gives 128/255*100 =
                // 50.2, shown as 51.
                this.txtTransparency.Text = (Math.Ceiling(this.editValue.A / 255.0 * 100)).ToString();
            }
        }

        private void txtTransparency_EditValueChanged(object sender, EventArgs e)
        {
            int percent;
            // Text that isn't an integer, such as an empty box, leaves the color unchanged and
            // raises no event.
            if (!int.TryParse(this.txtTransparency.Text, out percent))
            {
                return;
            }
            // Values above 100 or below 0 are clamped before being turned into alpha.
            if (Convert.ToInt32(this.txtTransparency.Text) > 100)
            {
                this.txtTransparency.EditValue = 100;
                this.txtTransparency.Refresh();
            }
            if (Convert.ToInt32(this.txtTransparency.Text) < 0)
            {
                this.txtTransparency.EditValue = 0;
                this.txtTransparency.Refresh();
            }
            // Detached so that setting the picker doesn't run its handler and write a recomputed
            // percentage back into the box being typed in.
            this.colorFillPickEdit.EditValueChanged -= new EventHandler(colorFillPickEdit_EditValueChanged);
            // Percent back to alpha rounds down: 51 gives 130.05, so alpha 130, and 50 gives 127.
            // FromArgb with a base color keeps editValue's red, green and blue.
            this.editValue = Color.FromArgb((int)Math.Floor((Convert.ToDouble(this.txtTransparency.Text) / 100) * 255), this.editValue);
            this.colorFillPickEdit.EditValue = this.editValue;
            this.colorFillPickEdit.EditValueChanged += new EventHandler(colorFillPickEdit_EditValueChanged);
            if (EditValueChanged != null)
            {
                EditValueChanged(this, e);
            }
        }

        private void colorFillPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Detached so that writing the percentage text doesn't run the text handler and
            // rebuild the color from a rounded alpha.
            this.txtTransparency.EditValueChanged -= new EventHandler(txtTransparency_EditValueChanged);
            double value_transparent = (((int)this.colorFillPickEdit.Color.A) / 255.0) * 100;
            this.txtTransparency.Text = (Math.Ceiling(value_transparent)).ToString();
            this.editValue = this.colorFillPickEdit.Color;
            this.txtTransparency.EditValueChanged += new EventHandler(txtTransparency_EditValueChanged);
            if (EditValueChanged != null)
            {
                EditValueChanged(this, e);
            }
        }

        private void txtTransparency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocking the minus key stops negative percentages from being typed.
            if (e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }
    }
}
