/*
 * Edits contour-line display settings. There are four line kinds: index, standard, half-interval
 * and extra. Each has a visibility check box, a color held as the back color of its button, and a
 * width text box. A contour interval is picked from a fixed list. On load, the shared static
 * setting is read from ContourLineConfig.xml beside the assembly, or created, and copied into the
 * controls. OK validates the widths, copies the controls back into the setting and writes the XML
 * file. Only when the globe is showing contours does it also push the same values to the globe and
 * refresh it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormContourLinesSetting : XtraFormBase
    {
        public FormContourLinesSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared Click handler of the four color buttons. The chosen color is kept only as the
        /// button's back color, which btnOk_Click later reads as the line color. The dialog opens
        /// on the current color, and cancelling it leaves the button unchanged.
        /// </summary>
        private void ButtonSelectColorClick(object sender, EventArgs e)
        {
            ColorDialog cDlg = new ColorDialog();
            if (sender is SimpleButton) cDlg.Color = (sender as SimpleButton).Appearance.BackColor;
            if (cDlg.ShowDialog() == DialogResult.OK)
            {
                (sender as SimpleButton).Appearance.BackColor = cDlg.Color;
            }
        }

        /// <summary>
        /// Static, so it outlives the form and is shared by every instance of it. InitControls
        /// replaces it with the file contents whenever the file exists.
        /// </summary>
        public static ContourSetting contourSetting;
        /// <summary>
        /// Set by TextEdit_KeyDown and read by TextEdit_KeyPress, which fires after it for the same
        /// keystroke, to let Ctrl+C and Ctrl+V through the character filter.
        /// </summary>
        private bool isPaste = false;
        /// <summary>
        /// Choices for the interval lookup, held as strings. btnOk_Click turns the selected text
        /// into an int with int.Parse, so each entry must be an integer text, e.g. "25" becomes 25.
        /// </summary>
        private List<string> intervalList = new List<string>() { "1","2", "5", "10", "20", "25", "50", "100" };
        private void FormContourLinesSetting_Load(object sender, EventArgs e)
        {
            // Makes sure a setting object exists before InitControls runs; InitControls may still
            // replace it with what the file holds.
            if (contourSetting==null)
            {
                contourSetting = new ContourSetting();
            }
            InitControls();
        }

        private void InitControls()
        {
            lookupInterval.Properties.DataSource = intervalList;
            // The lookup opens on 10 here regardless of the interval stored in the setting.
            lookupInterval.EditValue = "10";
            string controlfile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "FuncConfig", "ContourLineConfig.xml");
            if (File.Exists(controlfile))
            {
                contourSetting = XmlHelper.ReadXml<ContourSetting>(controlfile);
            }
            // Covers a file read that yields null. ContourLines is created explicitly because
            // every block below dereferences it.
            if (contourSetting == null)
            {
                contourSetting = new ContourSetting();
                contourSetting.ContourLines = new ContourLines();
            }


            // Colors are stored as space-separated "R G B" text with alpha forced to 255. For
            // example, "176 243 143" splits into three parts and becomes Color.FromArgb(255, 176,
            // 243, 143). Fewer than three parts, or non-numeric parts, make the indexing or
            // int.Parse throw.
            string[] rgbIndexContour = contourSetting.ContourLines.IndexContour.Color.ToString().Split(' ');
            int alphaIndexContour =255;
            chkIndexContourVisible.Checked = contourSetting.ContourLines.IndexContour.Visible;
            Color colorIndexContour = Color.FromArgb(alphaIndexContour, int.Parse(rgbIndexContour[0]), int.Parse(rgbIndexContour[1]), int.Parse(rgbIndexContour[2]));
            btnIndexContourColor.Appearance.BackColor = colorIndexContour;
            // Widths are stored as text and shown as is; they are only parsed when OK is pressed.
            txtIndexContourWidth.Text = contourSetting.ContourLines.IndexContour.Width;


            string[] rgbHalfIntervalContour = contourSetting.ContourLines.HalfIntervalContour.Color.ToString().Split(' ');
            int alphaHalfIntervalContour = 255;
            chkHalfIntervalContourVisible.Checked = contourSetting.ContourLines.HalfIntervalContour.Visible;
            Color colorHalfIntervalContour = Color.FromArgb(alphaHalfIntervalContour, int.Parse(rgbHalfIntervalContour[0]), int.Parse(rgbHalfIntervalContour[1]), int.Parse(rgbHalfIntervalContour[2]));
            btnHalfIntervalContourColor.Appearance.BackColor = colorHalfIntervalContour;
            txtHalfIntervalContourWidth.Text = contourSetting.ContourLines.HalfIntervalContour.Width;

            string[] rgbExtraContour = contourSetting.ContourLines.ExtraContour.Color.ToString().Split(' ');
            int alphaExtraContour = 255;
            chkExtraContourVisible.Checked = contourSetting.ContourLines.ExtraContour.Visible;
            Color colorExtraContour = Color.FromArgb(alphaExtraContour, int.Parse(rgbExtraContour[0]), int.Parse(rgbExtraContour[1]), int.Parse(rgbExtraContour[2]));
            btnExtraContourColor.Appearance.BackColor = colorExtraContour;
            txtExtraContourWidth.Text = contourSetting.ContourLines.ExtraContour.Width;


            string[] rgbStandardContour = contourSetting.ContourLines.StandardContour.Color.ToString().Split(' ');
            int alphaStandardContour = 255;
            chkStandardContourVisible.Checked = contourSetting.ContourLines.StandardContour.Visible;
            Color colorStandardContour = Color.FromArgb(alphaStandardContour, int.Parse(rgbStandardContour[0]), int.Parse(rgbStandardContour[1]), int.Parse(rgbStandardContour[2]));
            btnStandardContourColor.Appearance.BackColor = colorStandardContour;
            txtStandardContourWidth.Text = contourSetting.ContourLines.StandardContour.Width;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            float width;
            // Every width must parse as a float before anything is saved. The || chain stops at
            // the first failure, shows the message and returns with the form still open. The
            // parsed number in width is discarded and the raw text is what gets stored.
            if (!float.TryParse(txtIndexContourWidth.Text, out width) || !float.TryParse(txtStandardContourWidth.Text, out width) || !float.TryParse(txtHalfIntervalContourWidth.Text, out width) || !float.TryParse(txtExtraContourWidth.Text, out width))
            {
                XtraMessageBox.Show("请输入有效的线宽！", "提示");
                return;
            }
            // Lookup text such as "50" becomes 50. The static setting is changed in place, so
            // later instances of the form see these values even before the file is read again.
            contourSetting.ContourInterval= int.Parse(lookupInterval.Text);
            // Writes the color back in the same "R G B" form that InitControls splits, dropping
            // alpha. For example, a back color of (243, 210, 143) is stored as "243 210 143".
            contourSetting.ContourLines.IndexContour.Color = string.Format("{0} {1} {2}",btnIndexContourColor.Appearance.BackColor.R, btnIndexContourColor.Appearance.BackColor.G, btnIndexContourColor.Appearance.BackColor.B);
            contourSetting.ContourLines.IndexContour.Visible = chkIndexContourVisible.Checked;
            contourSetting.ContourLines.StandardContour.Color = string.Format("{0} {1} {2}", btnStandardContourColor.Appearance.BackColor.R, btnStandardContourColor.Appearance.BackColor.G, btnStandardContourColor.Appearance.BackColor.B);
            contourSetting.ContourLines.StandardContour.Visible = chkStandardContourVisible.Checked;
            contourSetting.ContourLines.HalfIntervalContour.Color = string.Format("{0} {1} {2}", btnHalfIntervalContourColor.Appearance.BackColor.R, btnHalfIntervalContourColor.Appearance.BackColor.G, btnHalfIntervalContourColor.Appearance.BackColor.B);
            contourSetting.ContourLines.HalfIntervalContour.Visible = chkHalfIntervalContourVisible.Checked;
            contourSetting.ContourLines.ExtraContour.Color = string.Format("{0} {1} {2}", btnExtraContourColor.Appearance.BackColor.R, btnExtraContourColor.Appearance.BackColor.G, btnExtraContourColor.Appearance.BackColor.B);
            contourSetting.ContourLines.ExtraContour.Visible = chkExtraContourVisible.Checked;
            contourSetting.ContourLines.IndexContour.Width = txtIndexContourWidth.Text;
            contourSetting.ContourLines.HalfIntervalContour.Width = txtHalfIntervalContourWidth.Text;
            contourSetting.ContourLines.StandardContour.Width = txtStandardContourWidth.Text;
            contourSetting.ContourLines.ExtraContour.Width = txtExtraContourWidth.Text;
            string controlFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "FuncConfig", "ContourLineConfig.xml");
            // The file is written before the globe is updated. Widths were checked above, so
            // float.Parse below accepts them.
            XmlHelper.WriteXml(contourSetting, controlFile);



            // The globe is only updated while contours are shown. Otherwise the new values live
            // only in the setting and the file.
            if (GarneVex.Instance.MainForm.GlobeControl.Globe.ContourVisible)
            {
                GarneVex.Instance.MainForm.GlobeControl.Globe.ContourInterval = int.Parse(lookupInterval.Text);
                if (!contourSetting.ContourLines.IndexContour.Visible)
                {
                    // A hidden line kind is given a fully transparent color (alpha 0) rather than
                    // being switched off, and its width is still applied below.
                    GarneVex.Instance.MainForm.GlobeControl.Globe.IndexContourColor = Color.FromArgb(0, 255, 255, 255);
                }
                else
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.IndexContourColor = btnIndexContourColor.Appearance.BackColor;
                }
                GarneVex.Instance.MainForm.GlobeControl.Globe.IndexContourWidth = float.Parse(txtIndexContourWidth.Text);


                if (!contourSetting.ContourLines.StandardContour.Visible)
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.IntermediateContourColor = Color.FromArgb(0, 255, 255, 255);
                }
                else
                {
                    // The standard contour values are applied to the globe's Intermediate
                    // properties.
                    GarneVex.Instance.MainForm.GlobeControl.Globe.IntermediateContourColor = btnStandardContourColor.Appearance.BackColor;
                }
                GarneVex.Instance.MainForm.GlobeControl.Globe.IntermediateContourWidth = float.Parse(txtStandardContourWidth.Text);

                if (!contourSetting.ContourLines.HalfIntervalContour.Visible)
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.HalfIntervalContourColor = Color.FromArgb(0, 255, 255, 255);
                }
                else
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.HalfIntervalContourColor = btnHalfIntervalContourColor.Appearance.BackColor;
                }
                GarneVex.Instance.MainForm.GlobeControl.Globe.HalfIntervalContourWidth = float.Parse(txtHalfIntervalContourWidth.Text);

                if (!contourSetting.ContourLines.ExtraContour.Visible)
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.ExtraContourColor = Color.FromArgb(0, 255, 255, 255);
                }
                else
                {
                    GarneVex.Instance.MainForm.GlobeControl.Globe.ExtraContourColor = btnExtraContourColor.Appearance.BackColor;
                }
                GarneVex.Instance.MainForm.GlobeControl.Globe.ExtraContourWidth = float.Parse(txtExtraContourWidth.Text);

                // A single refresh after all interval, color and width properties have been set.
                GarneVex.Instance.MainForm.GlobeControl.Globe.Refresh();
            }
            Close();
        }

        /// <summary>
        /// KeyPress filter for the four width boxes. Only backspace (8), '-' (45), '.' (46) and
        /// digits 48 to 57 pass. Any other character is swallowed unless the key down just before
        /// it was Ctrl+C or Ctrl+V. It checks single characters only, so text like "1.2.3" can
        /// still be typed and is then rejected by btnOk_Click.
        /// </summary>
        private void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            //限制只能输入数字 小数点
            if (!(e.KeyChar == 8 || e.KeyChar == 46 || e.KeyChar == 45 || (e.KeyChar >= 48 && e.KeyChar <= 57)))
            {
                if (!isPaste)
                {
                    e.Handled = true;
                }
            }
        }

        private void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Any other key down clears the flag, so it only covers the keystroke of the copy or
            // paste shortcut itself.
            if (e.Control && (e.KeyCode == Keys.V || e.KeyCode == Keys.C))
            {
                isPaste = true;
            }
            else
            {
                isPaste = false;
            }
        }

        /// <summary>
        /// Closes without saving. The static setting and the file keep their earlier values, and
        /// the globe is not touched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
