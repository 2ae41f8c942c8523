/*
 * Shows a 16-bit dash pattern as a row of 16 toggle buttons and keeps the two in step in both
 * directions. Clicking any button rebuilds the whole value from every button's checked state,
 * restyles all buttons and raises DashPatternChanged. Setting DashPattern writes the value back
 * bit by bit into the buttons. Index 0 of the button list holds the most significant bit. Setting
 * Checked on a button whose state changes runs the same click handler, so the setter can raise
 * DashPatternChanged several times with intermediate values; a listener should detach before
 * assigning.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Properties;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
    public class DashTrueFalse : XtraUserControl
    {
        /// <summary>
        /// Buttons in bit order: the first one added is the most significant bit and the last one
        /// the least significant.
        /// </summary>
        private List<CheckButton> checkButtons = new List<CheckButton>();
        private ushort _dashPattern;
        /// <summary>
        /// Raised on every button state change, including the changes made by the DashPattern
        /// setter.
        /// </summary>
        public event EventHandler DashPatternChanged;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public DashTrueFalse()
        {
            InitializeComponent();

            // Sixteen buttons give one per bit of the ushort pattern, and all start unchecked and
            // white.
            for (int i = 0; i < 16; i++)
            {
                CheckButton btn = new CheckButton();
                btn.Dock = DockStyle.Right;
                btn.Size = new System.Drawing.Size(10, 10);
                btn.AllowFocus = false;
                btn.Appearance.BackColor = Color.White;
                btn.CheckedChanged += Btn_CheckedChanged;
                this.Controls.Add(btn);
                checkButtons.Add(btn);
            }
        }

        /// <summary>
        /// Reads the buttons in list order into a string of '0' and '1'. For example, checking only
        /// the first and last button gives "1000000000000001", which is 32769.
        /// </summary>
        private void Btn_CheckedChanged(object sender, EventArgs e)
        {
            string str = "";
            foreach (var btn in checkButtons)
            {
                if (btn.Checked)
                {
                    str += "1";
                    btn.Appearance.BackColor = Color.Gray;
                    btn.ImageOptions.Image = Resources.selected;
                    btn.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
                }
                else
                {
                    str += "0";
                    btn.Appearance.BackColor = Color.White;
                    btn.ImageOptions.Image = null;
                }
            }
            // Sixteen binary digits can be at most 65535, so the ushort conversion cannot
            // overflow.
            int value = Convert.ToInt32(str, 2);
            _dashPattern = Convert.ToUInt16(value);
            DashPatternChanged?.Invoke(this, EventArgs.Empty);
        }

        public ushort DashPattern
        {
            get { return _dashPattern; }

            set
            {
                _dashPattern = value;
                // Padding to 16 digits lines each character up with one button. For example, 255
                // becomes "0000000011111111", which leaves the first eight buttons unchecked and
                // the last eight checked.
                string strDashPattern = Convert.ToString(value, 2).PadLeft(16, '0');

                if (!string.IsNullOrEmpty(strDashPattern) && checkButtons.Count > 0)
                {
                    for (int i = 0; i < strDashPattern.Length; i++)
                    {
                        var bit = strDashPattern[i];
                        CheckButton btn = checkButtons[i];
                        if (bit.Equals('1'))
                        {
                            btn.Appearance.BackColor = Color.Gray;
                            btn.ImageOptions.Image = Resources.selected;
                            btn.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
                            btn.Checked = true;
                        }
                        else
                        {
                            btn.Appearance.BackColor = Color.White;
                            btn.ImageOptions.Image = null;
                            btn.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DashTrueFalse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DashTrueFalse";
            this.Size = new System.Drawing.Size(160, 10);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
