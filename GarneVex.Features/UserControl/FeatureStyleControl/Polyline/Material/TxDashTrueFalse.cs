/*
 * Shows a 16-bit dash pattern as a row of 16 toggle buttons and keeps the two in step. Clicking a
 * button rebuilds the ushort from every button's checked state and raises DashPatternChanged.
 * Assigning DashPattern writes each bit back onto the buttons and restyles them. In both
 * directions checkButtons[0] stands for the most significant bit.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
	public partial class TxDashTrueFalse : XtraUserControl
	{
		public event EventHandler DashPatternChanged;

		/// <summary>
		/// The constructor fills this list in order, and that order, not where a button appears on
		/// screen, decides which bit each button stands for.
		/// </summary>
		private List<CheckButton> checkButtons = new List<CheckButton>();
		private ushort _dashPattern;
		public TxDashTrueFalse()
		{
			InitializeComponent();
			for (int i = 0; i < 16; i++)
			{
				CheckButton checkButton = new CheckButton();
				checkButton.Dock = System.Windows.Forms.DockStyle.Right;
				checkButton.Size = new System.Drawing.Size(10, 10);
				checkButton.AllowFocus = false;
				checkButton.Appearance.BackColor = System.Drawing.Color.White;
				checkButton.CheckedChanged += Btn_CheckedChanged;
				this.Controls.Add(checkButton);
				checkButtons.Add(checkButton);
			}
		}

		private void Btn_CheckedChanged(object sender, EventArgs e)
		{
			string newStr = "";
			foreach (var item in checkButtons)
			{
				if (item.Checked)
				{
					newStr += "1";
					item.Appearance.BackColor = System.Drawing.Color.Gray;
					item.ImageOptions.Image = Properties.Resources.selected;
					item.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
				}
				else
				{
					newStr += "0";
					item.Appearance.BackColor = System.Drawing.Color.White;
					item.ImageOptions.Image = null;
				}
			}
			// Sixteen base-2 digits stay within 0 to 65535, so the cast to ushort keeps every bit;
			// for example, two checked buttons followed by fourteen unchecked give
			// "1100000000000000", which is 49152.
			int result = Convert.ToInt32(newStr, 2);
			_dashPattern = (ushort)result;
			DashPatternChanged?.Invoke(this, EventArgs.Empty);
		}

		public ushort DashPattern
		{
			get { return _dashPattern; }
			set
			{
				_dashPattern = value;
				// PadLeft makes the string exactly 16 characters so index i lines up with
				// checkButtons[i]; for example, 5 becomes "0000000000000101" and checks only
				// buttons 13 and 15.
				string updateStr = Convert.ToString(_dashPattern, 2).PadLeft(16, '0');
				if (!string.IsNullOrEmpty(updateStr) && checkButtons.Count > 0)
				{
					for (int i = 0; i < updateStr.Length; i++)
					{
						char strPattern = updateStr[i];
						var checkButton = checkButtons[i];
						if (strPattern.Equals('1'))
						{
							checkButton.Appearance.BackColor = System.Drawing.Color.Gray;
							checkButton.ImageOptions.Image = Properties.Resources.selected;
							checkButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
							// Changing Checked raises CheckedChanged, so Btn_CheckedChanged runs
							// mid-loop and raises DashPatternChanged with a partly updated
							// pattern; after the last button it again equals value.
							checkButton.Checked = true;
						}
						else
						{
							checkButton.Appearance.BackColor = System.Drawing.Color.White;
							checkButton.ImageOptions.Image = null;
							checkButton.Checked = false;
						}
					}
				}
			}
		}
	}
}
