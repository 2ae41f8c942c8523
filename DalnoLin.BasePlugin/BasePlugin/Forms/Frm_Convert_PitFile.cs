/*
 * Builds a ground-clamped polygon layer from a text file of pit outlines and adds it to the scene
 * control passed to the constructor. The click handlers fill three shared path fields (pit file,
 * .prj file, output layer), and btn_convert_Click reads all three. The projection comes from a
 * chosen .prj file or from an EPSG code, which the convert step first writes out as a .prj file.
 * Convert then groups the lines into outlines, reprojects each point, saves the features and loads
 * the saved file back into the scene.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Reads a text file of pit outlines, reprojects each outline to lon/lat with a .prj file, and
    /// saves the outlines as one ground-clamped polygon layer that is then added to the scene.
    /// </summary>
    public class Frm_Convert_PitFile : XtraForm
    {
        private SimpleButton btn_dig_file;//选择开挖文件按钮
        private CheckBox chk_dig;
        private TextEdit text_dig_file;//开挖文件显示框
        private LabelControl label1;//开挖文件提示标签
        private SimpleButton btn_convert;//转换按钮
        private SimpleButton btn_cancel;//取消按钮
        private LabelControl label2;
        private TextEdit text_result_file;//保存路径
        private SimpleButton btn_open_prj_file;//选择prj文件按钮
        private TextEdit txt_prjFile_path;//prj文件显示框
        private SimpleButton btn_save_dig_layer;
        private RadioButton rdn_prj_file;
        private RadioButton rdn_epsg_code;
        private TextEdit text_epsg_code;
        private ProgressBarControl progressBar;//进度条

        /// <summary>
        /// Set by the .prj dialog or by the EPSG branch of convert, and passed to the reprojection
        /// call for every point.
        /// </summary>
        string _prj_file_path = "";//prj文件地址
        string _dig_file_path = "";//开挖文件地址
        /// <summary>
        /// Picking a pit file overwrites this with the default path beside it, so a location chosen
        /// earlier in the save dialog is replaced if a pit file is picked afterwards.
        /// </summary>
        string dig_file_layer = "";//开挖图层保存地址

        /// <summary>
        /// Used only at the end of convert, first to save the features and then to load the saved
        /// layer.
        /// </summary>
        SceneControl _globeCtl = null;
        private IContainer components = null;
        /// <summary>
        /// InitializeComponent builds the controls and wires their handlers before the scene is
        /// stored for later use by convert.
        /// </summary>
        public Frm_Convert_PitFile(SceneControl globe)
        {
            InitializeComponent();
            _globeCtl = globe;
        }

        /// <summary>
        /// 选择挖坑文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_dig_file_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "*.txt|*.txt";
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() != DialogResult.OK) return;
            text_dig_file.Text = fileDialog.FileName;
            // Convert reads this field, not the text box, and in EPSG mode writes the generated
            // .prj into this file's folder.
            _dig_file_path = fileDialog.FileName;
            // The default output sits beside the input with the same name and an .lgd extension,
            // e.g. pit.txt gives pit.lgd in the same folder.
            dig_file_layer = Path.GetDirectoryName(_dig_file_path) + "\\" + Path.GetFileNameWithoutExtension(_dig_file_path) + ".lgd";
            text_result_file.Text = dig_file_layer;

        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_convert_Click(object sender, EventArgs e)
        {
            // Each check shows a message and returns before the pit file is read, so a failed
            // check leaves the scene and the output file untouched.
            if (string.IsNullOrEmpty(_dig_file_path))
            {
                XtraMessageBox.Show("开挖文件不允许为空!", "提示");
                return;
            }
            if (rdn_epsg_code.Checked)//使用EPSG代码
            {
                if (string.IsNullOrEmpty(text_epsg_code.Text))
                {
                    XtraMessageBox.Show("请输入epsg编号!", "提示");
                    return;
                }
                string epsg = text_epsg_code.Text;
                // Non-numeric input such as "abc" and a number that SRIDReader returns no text for
                // both end with the same error message.
                if (int.TryParse(epsg, out int num))
                {
                    string cs = SRIDReader.GetCSbyID(num);
                    if (!string.IsNullOrEmpty(cs))
                    {
                        // The reprojection below takes a .prj path, so the text for the EPSG code
                        // is written as "<code>.prj" next to the pit file; an existing file of
                        // that name is overwritten.
                        var dir_path = Path.GetDirectoryName(_dig_file_path);
                        // The name uses the typed text, not the parsed number, e.g. "04326" parses
                        // as 4326 but yields the file 04326.prj.
                        _prj_file_path = Path.Combine(dir_path, epsg + ".prj");
                        File.WriteAllText(_prj_file_path, cs, Encoding.Default);
                    }
                    else
                    {
                        XtraMessageBox.Show("输入的epsg编号错误!", "提示");
                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show("输入的epsg编号错误!", "提示");
                    return;
                }
            }
            else//使用PRJ文件
            {
                // Only the text box is checked, but the .prj dialog sets it together with
                // _prj_file_path, which is the value used below.
                if (string.IsNullOrEmpty(txt_prjFile_path.Text))
                {
                    XtraMessageBox.Show("prj文件不允许为空!", "提示");
                    return;
                }
            }

            // The whole file is read at once, and the bar's maximum is its line count, one step
            // per line.
            string[] excavationPath0 = File.ReadAllLines(_dig_file_path);
            progressBar.Visible = true;
            progressBar.Properties.Minimum = 0;
            progressBar.Properties.Maximum = excavationPath0.Length;
            // Holds the raw lines of the outline being built, and is emptied after each polygon is
            // made.
            ArrayList stringArray = new ArrayList();
            GSOFeatures gsofeatures = new GSOFeatures();
            var step = 1;
            // The appended "area:" flushes the last outline, e.g. lines "area:", "1,2", "3,4",
            // "area:", "5,6" give two polygons: the first "area:" is skipped, the second closes
            // (1,2)-(3,4), and the appended one closes (5,6).
            foreach (var item in excavationPath0.Concat(new[] { "area:" }))
            {
                // An "area:" line ends the outline collected since the previous one. The points
                // become a polygon when such a following line or the end of the file is read; an
                // "area:" with nothing collected is skipped.
                if (item == "area:" && stringArray.Count > 0)//面
                {
                    //将面数组转换
                    GSOPoint3d[] polygon = new GSOPoint3d[stringArray.Count];
                    var index = 0;
                    foreach (var pt in stringArray)
                    {
                        double x = 0;
                        double y = 0;
                        double z = 0;
                        string[] xyz = ((string)pt).Split(',');
                        // A line with no comma, such as a blank line, is skipped without advancing
                        // index, so its slot stays empty.
                        if (xyz.Length < 2) continue;
                        // A field that fails to parse stays 0.
                        double.TryParse(xyz[0], out x);
                        double.TryParse(xyz[1], out y);
                        if (xyz.Length > 2) double.TryParse(xyz[2], out z);
                        // Only X and Y are reprojected. Z is taken as given from the third field,
                        // or is 0 when there is none, e.g. "x,y,12" keeps Z = 12.
                        var p = UtilityBuilder.XYZ_2_Latlon(x, y, _prj_file_path);
                        polygon[index].X = p.X;
                        polygon[index].Y = p.Y;
                        polygon[index].Z = z;
                        index++;
                    }
                    // Drops the unfilled slots left by skipped lines, e.g. four collected lines
                    // with one blank give a three-point polygon instead of one with a trailing
                    // default point.
                    if (index < polygon.Length) Array.Resize(ref polygon, index);
                    GSOPoint3ds srcPoints = new GSOPoint3ds(polygon);
                    GSOGeoPolygon3D geoPolygon = new GSOGeoPolygon3D(srcPoints);
                    // Clamped to the terrain, so the parsed Z does not set the drawn height.
                    geoPolygon.AltitudeMode = EnumAltitudeMode.clampToGround;
                    GSOFeature feature = new GSOFeature();
                    feature.Geometry = geoPolygon;
                    gsofeatures.Add(feature);
                    stringArray.Clear();
                }
                else if (item == "area:")
                {
                    // Skips the progress update, so the bar may not reach its maximum.
                    continue;
                }
                else
                {
                    stringArray.Add(item);
                }
                //更新进度条
                progressBar.EditValue = step++;
                // Lets the bar repaint during this UI-thread loop; other clicks on the form are
                // also handled here meanwhile.
                Application.DoEvents();
            }
            // The save must come first, because the layer is added to the scene by loading the
            // saved file path.
            _globeCtl.Globe.DataManager.SaveFeatureData(gsofeatures, dig_file_layer, "", 0);
            // Loads the layer from the file just written, so the format follows the extension
            // chosen for dig_file_layer.
            _globeCtl.AddData(dig_file_layer, null, true, true);
            Cursor = Cursors.Default;
            XtraMessageBox.Show("开挖图层生成完成", "提示");
            Close();
        }

        /// <summary>
        /// 选择prj投影文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_open_prj_file_Click(object sender, EventArgs e)
        {
            // Sets both the text box that convert validates and the field it passes to the
            // reprojection.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "*.prj|*.prj";
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() != DialogResult.OK) return;
            txt_prjFile_path.Text = fileDialog.FileName;
            _prj_file_path = fileDialog.FileName;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closes without converting; nothing has been written at this point, since the EPSG
            // .prj is created only inside convert.
            Close();
        }

        /// <summary>
        /// Only this radio is wired, but both share a container, so this runs when either one is
        /// picked and handles both directions.
        /// </summary>
        private void rdn_epsg_code_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the .prj box means that after switching back to PRJ mode a file must be
            // picked again before convert's check passes.
            if (rdn_epsg_code.Checked)
            {
                txt_prjFile_path.Text = "";
                btn_open_prj_file.Enabled = false;
                text_epsg_code.Enabled = true;
            }
            else
            {
                text_epsg_code.Text = "";
                text_epsg_code.Enabled = false;
                btn_open_prj_file.Enabled = true;
            }
        }

        /// <summary>
        /// 选择开挖图存储文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_save_dig_layer_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            // Either extension may be chosen, and the path is used as-is for both saving and
            // reloading the layer.
            fileDialog.Filter = "*.lgd,*.kml|*.lgd;*.kml";
            if (fileDialog.ShowDialog() != DialogResult.OK) return;
            dig_file_layer = fileDialog.FileName;
            text_result_file.Text = dig_file_layer;
        }

        /// <summary>
        /// Releases the component container, if one exists, before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts with the PRJ radio checked, the EPSG box disabled and the progress bar hidden,
        /// which matches the state the radio handler sets for PRJ mode; the path boxes are
        /// disabled, so paths can only be set through the dialogs.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_dig_file = new SimpleButton();
            this.chk_dig = new CheckBox();
            this.text_dig_file = new TextEdit();
            this.label1 = new LabelControl();
            this.btn_convert = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            this.label2 = new LabelControl();
            this.text_result_file = new TextEdit();
            this.btn_open_prj_file = new SimpleButton();
            this.txt_prjFile_path = new TextEdit();
            this.btn_save_dig_layer = new SimpleButton();
            this.rdn_prj_file = new RadioButton();
            this.rdn_epsg_code = new RadioButton();
            this.text_epsg_code = new TextEdit();
            this.progressBar = new ProgressBarControl();
            this.SuspendLayout();
            // 
            // btn_dig_file
            // 
            this.btn_dig_file.Location = new Point(562, 22);
            this.btn_dig_file.Margin = new Padding(2);
            this.btn_dig_file.Name = "btn_dig_file";
            this.btn_dig_file.Size = new Size(75, 23);
            this.btn_dig_file.TabIndex = 16;
            this.btn_dig_file.Text = "选择";
            this.btn_dig_file.Click += new EventHandler(this.btn_dig_file_Click);
            // 
            // chk_dig
            // 
            this.chk_dig.AutoSize = true;
            this.chk_dig.Location = new Point(-125, 145);
            this.chk_dig.Name = "chk_dig";
            this.chk_dig.Size = new Size(48, 16);
            this.chk_dig.TabIndex = 15;
            this.chk_dig.Text = "挖坑";
            this.chk_dig.UseVisualStyleBackColor = true;
            // 
            // text_dig_file
            // 
            this.text_dig_file.Enabled = false;
            this.text_dig_file.Location = new Point(138, 23);
            this.text_dig_file.Margin = new Padding(2);
            this.text_dig_file.Name = "text_dig_file";
            this.text_dig_file.Size = new Size(406, 21);
            this.text_dig_file.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "请选择开挖文件";
            // 
            // btn_convert
            // 
            this.btn_convert.Location = new Point(469, 159);
            this.btn_convert.Name = "btn_convert";
            this.btn_convert.Size = new Size(75, 23);
            this.btn_convert.TabIndex = 18;
            this.btn_convert.Text = "生成";
            this.btn_convert.Click += new EventHandler(this.btn_convert_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new Point(562, 159);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.TabIndex = 19;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(27, 70);
            this.label2.Name = "label2";
            this.label2.Size = new Size(101, 12);
            this.label2.TabIndex = 20;
            this.label2.Text = "开挖图层保存路径";
            // 
            // text_result_file
            // 
            this.text_result_file.Enabled = false;
            this.text_result_file.Location = new Point(138, 66);
            this.text_result_file.Name = "text_result_file";
            this.text_result_file.Size = new Size(406, 21);
            this.text_result_file.TabIndex = 21;
            // 
            // btn_open_prj_file
            // 
            this.btn_open_prj_file.Location = new Point(562, 108);
            this.btn_open_prj_file.Margin = new Padding(2);
            this.btn_open_prj_file.Name = "btn_open_prj_file";
            this.btn_open_prj_file.Size = new Size(75, 23);
            this.btn_open_prj_file.TabIndex = 24;
            this.btn_open_prj_file.Text = "选择";
            this.btn_open_prj_file.Click += new EventHandler(this.btn_open_prj_file_Click);
            // 
            // txt_prjFile_path
            // 
            this.txt_prjFile_path.Enabled = false;
            this.txt_prjFile_path.Location = new Point(379, 109);
            this.txt_prjFile_path.Margin = new Padding(2);
            this.txt_prjFile_path.Name = "txt_prjFile_path";
            this.txt_prjFile_path.Size = new Size(165, 21);
            this.txt_prjFile_path.TabIndex = 23;
            // 
            // btn_save_dig_layer
            // 
            this.btn_save_dig_layer.Location = new Point(562, 63);
            this.btn_save_dig_layer.Margin = new Padding(2);
            this.btn_save_dig_layer.Name = "btn_save_dig_layer";
            this.btn_save_dig_layer.Size = new Size(75, 26);
            this.btn_save_dig_layer.TabIndex = 16;
            this.btn_save_dig_layer.Text = "选择";
            this.btn_save_dig_layer.Click += new EventHandler(this.btn_save_dig_layer_Click);
            // 
            // rdn_prj_file
            // 
            this.rdn_prj_file.AutoSize = true;
            this.rdn_prj_file.Checked = true;
            this.rdn_prj_file.Location = new Point(287, 111);
            this.rdn_prj_file.Name = "rdn_prj_file";
            this.rdn_prj_file.Size = new Size(89, 16);
            this.rdn_prj_file.TabIndex = 25;
            this.rdn_prj_file.TabStop = true;
            this.rdn_prj_file.Text = "选择PRJ文件";
            this.rdn_prj_file.UseVisualStyleBackColor = true;
            // 
            // rdn_epsg_code
            // 
            this.rdn_epsg_code.AutoSize = true;
            this.rdn_epsg_code.Location = new Point(27, 111);
            this.rdn_epsg_code.Name = "rdn_epsg_code";
            this.rdn_epsg_code.Size = new Size(71, 16);
            this.rdn_epsg_code.TabIndex = 26;
            this.rdn_epsg_code.Text = "输入EPSG";
            this.rdn_epsg_code.UseVisualStyleBackColor = true;
            this.rdn_epsg_code.CheckedChanged += new EventHandler(this.rdn_epsg_code_CheckedChanged);
            // 
            // text_epsg_code
            // 
            this.text_epsg_code.Enabled = false;
            this.text_epsg_code.Location = new Point(138, 109);
            this.text_epsg_code.Name = "text_epsg_code";
            this.text_epsg_code.Size = new Size(57, 21);
            this.text_epsg_code.TabIndex = 27;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(27, 136);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(610, 17);
            this.progressBar.TabIndex = 28;
            this.progressBar.Visible = false;
            // 
            // Frm_Convert_PitFile
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(670, 200);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.text_epsg_code);
            this.Controls.Add(this.rdn_epsg_code);
            this.Controls.Add(this.rdn_prj_file);
            this.Controls.Add(this.btn_open_prj_file);
            this.Controls.Add(this.txt_prjFile_path);
            this.Controls.Add(this.text_result_file);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_convert);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_save_dig_layer);
            this.Controls.Add(this.btn_dig_file);
            this.Controls.Add(this.chk_dig);
            this.Controls.Add(this.text_dig_file);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Convert_PitFile";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "开挖文件转换";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
