using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmExcelToKmlBallon : XtraForm
    {
        private GeoScene.Globe.GSOGlobeControl globeControl1;
        private int rowNum;
        private int columnNum;
        private ListView listView;
        private SimpleButton btnOpen;
        private SimpleButton btnToKML;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton btn_exportPolyline;
        private DevExpress.XtraEditors.SimpleButton btn_exportPolygon;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private DevExpress.XtraEditors.SimpleButton btnNoSelect;
        private DevExpress.XtraEditors.SimpleButton btnAllSelect;
        private ListView lViewMarkerName;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraEditors.CheckEdit checkEditCameraPolygon;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDistance;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAngleYaw;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAngleHorizen;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxHeight;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxLat;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxLon;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxFormat;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxRow;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraEditors.PanelControl panelControlCameraPolygon;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.PictureEdit pictureBoxIcon;
        private DevExpress.XtraEditors.SimpleButton btnSelectStyle;
        private DevExpress.XtraEditors.PictureEdit pictureBoxIconColor;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.SpinEdit numericUpDownIconOpaque;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.PictureEdit pictureBoxTextColor;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxFont;
        private DevExpress.XtraEditors.ComboBoxEdit comBoxAlign;
        private DevExpress.XtraEditors.TextEdit txtFontSize;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.SpinEdit numericUpDown3;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.GroupControl groupBox1;

        #region 附加
        /// <summary>
        /// 用户选择的图片文件
        /// </summary>
        private string imageFilePath = null;
        #endregion

        private System.ComponentModel.IContainer components = null;

        public FrmExcelToKmlBallon(GeoScene.Globe.GSOGlobeControl _globeControl1)
        {
            InitializeComponent();
            globeControl1 = _globeControl1;

            btn_exportPolygon.Enabled = false;
            btn_exportPolyline.Enabled = false;
        }

        private void FrmExcelToKml_Load(object sender, EventArgs e)
        {
            btnToKML.Enabled = false;

            comBoxFormat.Properties.Items.Add("小数点");
            comBoxHeight.Properties.Items.Add("无");

            #region 附加
            this.pictureBoxIcon.Image = Image.FromFile(Core.ConfigPath.CurrentResourceDefaultIconPath);
            this.imageFilePath = global::GarneVex.CommonTools.PathWrap.GetFullPathName(Core.ConfigPath.CurrentResourceDefaultIconPath);
            this.comBoxAlign.SelectedIndex = 2;
            this.comBoxFont.SelectedIndex = 2;
            this.pictureBoxTextColor.BackColor = Color.White;
            this.pictureBoxIconColor.BackColor = Color.White;

            this.checkEditCameraPolygon.Checked = false;
            this.panelControlCameraPolygon.Enabled = false;
            #endregion
        }

        #region 点击事件
        //打开文件
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "文档(*.xls,*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //显示
                try
                {
                    DataTable dt = CommonTools.Excel.ExcelHelper.ImportExcel(openFileDialog.FileName, 0);
                    if (dt != null)
                    {
                        rowNum = dt.Rows.Count + 1;
                        columnNum = dt.Columns.Count;

                        listView.View = View.Details;
                        listView.GridLines = true;
                        listView.Items.Clear();
                        listView.Columns.Clear();
                        lViewMarkerName.Items.Clear();

                        for (int i = 0; i <= dt.Columns.Count; i++)
                        {
                            listView.Columns.Add("第" + i + "列");

                            if (i != 0)
                            {
                                ListViewItem item = new ListViewItem("第" + i + "列");
                                item.Checked = true;
                                lViewMarkerName.Items.Add(item);
                            }
                        }

                        lViewMarkerName.CheckBoxes = true;

                        ListViewItem item0 = new ListViewItem("1");
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            if (dt.Columns[i].Caption.ToString().Contains("Column"))
                                item0.SubItems.Add("");
                            else
                                item0.SubItems.Add(dt.Columns[i].Caption.ToString());
                        }
                        listView.Items.Add(item0);

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            ListViewItem item = new ListViewItem((i + 2).ToString());
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                item.SubItems.Add(dt.Rows[i][j].ToString());
                            }
                            listView.Items.Add(item);
                        }

                        listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                        //生成经纬度开始行下拉框选项
                        loadRowColumDropdown();

                        btnToKML.Enabled = true;
                        btn_exportPolygon.Enabled = true;
                        btn_exportPolyline.Enabled = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        //检查输入
        private bool CheckState()
        {
            if (comBoxRow.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请选择开始行");
                return false;
            }

            if (comBoxLon.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请选择经度字段");
                return false;
            }

            if (comBoxLat.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请选择纬度字段");
                return false;
            }

            double fontsize=0;
            if (!double.TryParse(this.txtFontSize.Text, out fontsize))
            {
                XtraMessageBox.Show("字体大小不合法");
                return false;
            }

            if (checkEditCameraPolygon.Checked)
            {
                if (comboBoxEditAngleHorizen.SelectedIndex == -1)
                {
                    XtraMessageBox.Show(this, "请选择水平视角字段！", "提示");
                    return false;
                }
                if (comboBoxEditAngleYaw.SelectedIndex == -1)
                {
                    XtraMessageBox.Show(this, "请选择偏航角字段！", "提示");
                    return false;
                }
                if (comboBoxEditDistance.SelectedIndex == -1)
                {
                    XtraMessageBox.Show(this, "请选择焦距字段！", "提示");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 转换数据坐标值
        /// </summary>
        /// <param name="locationText"></param>
        /// <returns></returns>
        private double ConvertLonLat(string locationText)
        {
            locationText = locationText.Replace("′", "'").Replace("″", "\"");

            double degree, minute, second;
            string[] strLon = locationText.Split('°');
            if (!double.TryParse(strLon[0], out degree))
            {
                throw new Exception();
            }

            string[] strDu = strLon[1].Split('\'');
            if (!double.TryParse(strDu[0], out minute))
            {
                throw new Exception();
            }

            string[] strFen = strDu[1].Split('"');
            if (!double.TryParse(strFen[0], out second))
            {
                throw new Exception();
            }
            return degree + minute / 60 + second / 3600;
        }

        //构建经纬度开始行下拉列表数据
        private void loadRowColumDropdown()
        {
            comBoxRow.Properties.Items.Clear();
            for (int i = 1; i <= rowNum; i++)
            {
                comBoxRow.Properties.Items.Add("第" + i + "行");//生成开始行下拉列表内容
            }

            comBoxLon.Properties.Items.Clear();
            comBoxLat.Properties.Items.Clear();
            comBoxHeight.Properties.Items.Clear();
            comboBoxEditName.Properties.Items.Clear();
            comboBoxEditAngleHorizen.Properties.Items.Clear();
            comboBoxEditAngleYaw.Properties.Items.Clear();
            comboBoxEditDistance.Properties.Items.Clear();

            for (int i = 1; i <= columnNum; i++)
            {
                var text = "第" + i + "列";

                comBoxLon.Properties.Items.Add(text);//生成列下拉列表内容
                comBoxLat.Properties.Items.Add(text);//生成列下拉列表内容
                comBoxHeight.Properties.Items.Add(text);//生成列下拉列表内容
                comboBoxEditName.Properties.Items.Add(text);
                comboBoxEditAngleHorizen.Properties.Items.Add(text);
                comboBoxEditAngleYaw.Properties.Items.Add(text);
                comboBoxEditDistance.Properties.Items.Add(text);

            }

            comBoxRow.SelectedIndex = -1;
            comBoxRow.SelectedIndex = 1;//程序执行完成后，开始行下拉列表自动选中第二行

        }

        private void pictureBoxIconColor_Click(object sender, EventArgs e)
        {
            //颜色选择对话框
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pictureBoxIconColor.BackColor = Color.FromArgb(255, colorDialog.Color); ;
            }

        }

        private void pictureBoxTextColor_Click(object sender, EventArgs e)
        {
            //颜色选择对话框
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pictureBoxTextColor.BackColor = Color.FromArgb(255, colorDialog.Color); ;
            }

        }

        private void btnSelectStyle_Click(object sender, EventArgs e)
        {
            global::DalnoLin.Feature.Forms.FrmIconSelect frmIconSelect = new global::DalnoLin.Feature.Forms.FrmIconSelect(this.imageFilePath);
            if (frmIconSelect.ShowDialog() == DialogResult.OK)
            {
                this.pictureBoxIcon.Image = string.IsNullOrEmpty(frmIconSelect.PictureUrl) ? null : Image.FromFile(frmIconSelect.PictureUrl);
                this.imageFilePath = frmIconSelect.PictureUrl;
            }
        }

        #endregion

        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lViewMarkerName.Items.Count; i++)
            {
                ListViewItem item = lViewMarkerName.Items[i];
                item.Checked = true;
            }
        }

        private void btnNoSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lViewMarkerName.Items.Count; i++)
            {
                ListViewItem item = lViewMarkerName.Items[i];
                item.Checked = false;
            }
        }

        #region 封装


        /// <summary>
        /// kml内容生成标注
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="height"></param>
        /// <param name="path"></param>
        /// <param name="description"></param>
        /// <param name="layer"></param>
        /// <returns></returns>
        private bool AddMarker(string name, double lon, double lat, double height, string path, string description, GeoScene.Engine.GSOFeatureDataset layer)
        {
            try
            {
                GeoScene.Data.GSOFeature feature = new GeoScene.Data.GSOFeature();
                GeoScene.Data.GSOGeoMarker geoMarker = new GeoScene.Data.GSOGeoMarker();
                GeoScene.Data.GSOMarkerStyle3D style3D = new GeoScene.Data.GSOMarkerStyle3D();
                GeoScene.Data.GSOTextStyle textStyle = new GeoScene.Data.GSOTextStyle();
                textStyle.FontName = this.comBoxFont.SelectedItem.ToString();
                textStyle.FontSize = double.Parse(this.txtFontSize.Text);
                textStyle.ForeColor = Color.FromArgb(Convert.ToByte((255 * this.numericUpDown3.Value) / 100), pictureBoxTextColor.BackColor);
                textStyle.Alignment = (GeoScene.Data.EnumAlign)this.comBoxAlign.SelectedIndex;
                style3D.TextStyle = textStyle;
                style3D.IconColor = Color.FromArgb(Convert.ToByte((255 * this.numericUpDownIconOpaque.Value) / 100), this.pictureBoxIconColor.BackColor);
                style3D.IconPath = path;
                geoMarker.Style = style3D;
                geoMarker.X = lon;
                geoMarker.Y = lat;
                geoMarker.Z = height;
                geoMarker.Text = name;
                feature.Geometry = geoMarker;
                feature.Name = name;
                feature.Description = description;
                layer.AddFeature(feature);

                return true;
            }
            catch (Exception e)
            {
                e.GetType();
                return false;
            }
        }

        private string getBalloonContent(ListViewItem item, ListViewItem itemColumn)
        {
            string balloon = "<!-- <BALLOON><CONTENT_CX>" + 300 + "</CONTENT_CX><CONTENT_CY>" + 400 + "</CONTENT_CY><CONTENT_TYPE>text</CONTENT_TYPE><SHOW_MODE>balloonex</SHOW_MODE>-->";
            balloon += "<html><head><style>html,body{background-color:#E2E2E1;width: 100%;height:auto;margin:0px;overflow:hidden;}td{border-bottom:1px solid #E2E2E1;border-right:1px solid #E2E2E1;padding-left:5px}tr{height:25px} .trblue{background-color:#ddebf7} .trwhite{background-color:#ffffff}</style></head><body>";
            balloon += "<div style=\"width:100%;height:auto;margin:0 auto;border:0px solid #254AD1;border-radius:5px;background-color:#E2E2E1;padding-top:10px\">";
            balloon += "<table style=\"width: 98%;font-family:微软雅黑 ; font-size:13px ;color:#000000;margin:0 auto;background-color:#F1F1F0;\" cellspacing=\"0\" cellpadding=\"0\"  >";
            for (int i = 0; i < lViewMarkerName.Items.Count; i++)
            {
                ListViewItem box = lViewMarkerName.Items[i];
                if (box.Checked == true)
                {
                    var color = i % 2 == 0 ? "trblue" : "trwhite";
                    balloon += "<tr class='" + color + "'><td style='width:100px;font-weight:bold'>" + (itemColumn == null ? "" : itemColumn.SubItems[box.Index + 1].Text) + "</td><td>" + item.SubItems[box.Index + 1].Text + "</td></tr>";
                }
            }
            balloon += "</table></div></body></html>";
            return balloon;
        }

        /// <summary>
        /// 添加监控范围展示内容
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="radius"></param>
        /// <param name="angleYaw"></param>
        /// <param name="angleHorizen"></param>
        /// <param name="layer"></param>
        private void addCameraPolygon(string name, double lon, double lat, double radius, double angleYaw, double angleHorizen, GeoScene.Engine.GSOFeatureDataset layer)
        {
            radius = Math.Abs(radius);
            var point = DataProcessingBuilder.UtilityBuilder.Latlon_2_XYZ(lon, lat);
            var num = 24;
            GeoScene.Data.GSOPoint3ds points = new GeoScene.Data.GSOPoint3ds();
            points.Add(new GeoScene.Data.GSOPoint3d(lon, lat, 0));
            for (int i = 0; i <= num; i++)
            {
                var angle = angleYaw - angleHorizen / 2.0 + i * angleHorizen / num;
                var yi = radius * Math.Sin(angle * Math.PI / 180);
                var xi = radius * Math.Cos(angle * Math.PI / 180);
                var the_point = DataProcessingBuilder.UtilityBuilder.XYZ_2_Latlon(point.X + yi, point.Y + xi, string.Empty);
                points.Add(new GeoScene.Data.GSOPoint3d(the_point.X, the_point.Y, 0));
            }

            GeoScene.Data.GSOGeoPolygon3D polygon = new GeoScene.Data.GSOGeoPolygon3D();
            polygon.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
            polygon.AddPart(points);
            GeoScene.Data.GSOFeature feature = new GeoScene.Data.GSOFeature();
            feature.Name = name;
            feature.Description = "camera_"
                + radius.ToString() + "_"
                + angleYaw.ToString() + "_"
                + angleHorizen.ToString() + "_"
                + num.ToString();
            feature.Geometry = polygon;
            layer.AddFeature(feature);
        }

        /// <summary>
        /// 点类型KML文档生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToKML_Click(object sender, EventArgs e)
        {
            GeoScene.Engine.GSODataManager dataManager = new GeoScene.Engine.GSODataManager();
            try
            {
                if (!CheckState()) return;

                SaveFileDialog saveFileDailog = new SaveFileDialog();
                saveFileDailog.Filter = "*.kml|*.kml"; //保存文件格式过滤器 
                saveFileDailog.FileName = "Excel2Kml" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                if (saveFileDailog.ShowDialog() == DialogResult.OK)
                {
                    var dataset = dataManager.AddFileDataset(saveFileDailog.FileName) as GeoScene.Engine.GSOFeatureDataset;
                    //每一行
                    for (int i = comBoxRow.SelectedIndex; i < listView.Items.Count; i++)
                    {
                        ListViewItem item = listView.Items[i];

                        string lonstr = item.SubItems[comBoxLon.SelectedIndex + 1].Text;
                        string latstr = item.SubItems[comBoxLat.SelectedIndex + 1].Text;
                        string altitudestr = comBoxHeight.SelectedIndex > -1 ? item.SubItems[comBoxHeight.SelectedIndex + 1].Text : "0";

                        double lon, lat;
                        double altitude = 0;
                        if (comBoxFormat.SelectedItem.ToString() == "小数点")
                        {
                            if (!double.TryParse(lonstr, out lon) || !double.TryParse(latstr, out lat))
                            {
                                XtraMessageBox.Show("第" + (i + 1) + "行数据中的经纬度参数不符合要求！");
                                continue;
                            }
                        }
                        else
                        {
                            try
                            {
                                //把数据库读取的坐标值字符串转成double类型
                                lon = ConvertLonLat(lonstr);
                                lat = ConvertLonLat(latstr);
                            }
                            catch (Exception)
                            {
                                XtraMessageBox.Show("第" + (i + 1) + "行数据中的经纬度参数不符合要求！");
                                continue;
                            }
                        }

                        if (!double.TryParse(altitudestr, out altitude))
                        {
                            XtraMessageBox.Show("第" + (i + 1) + "行数据中的高度参数不符合要求！");
                            altitude = 0;
                        }

                        //kml内容
                        var nameCol = item.SubItems[comboBoxEditName.SelectedIndex + 1].Text;
                        ListViewItem previousItem = null;
                        if (comBoxRow.SelectedIndex > 0)
                            previousItem = listView.Items[comBoxRow.SelectedIndex - 1];
                        var path = string.IsNullOrEmpty(imageFilePath) ? Core.ConfigPath.CurrentResourceDefaultIconPath : imageFilePath;
                        var balloon = getBalloonContent(item, previousItem);
                        AddMarker(nameCol, lon, lat, altitude, path, balloon, dataset);

                        if (checkEditCameraPolygon.Checked)
                        {
                            //获取“水平视角”“偏航角”“焦距”列
                            string angleHorizen = item.SubItems[comboBoxEditAngleHorizen.SelectedIndex + 1].Text;
                            string angleYaw = item.SubItems[comboBoxEditAngleYaw.SelectedIndex + 1].Text;
                            string distance = item.SubItems[comboBoxEditDistance.SelectedIndex + 1].Text;
                            double dHorizen;
                            if (!double.TryParse(angleHorizen, out dHorizen))
                            {
                                XtraMessageBox.Show("第" + (i + 1) + "行数据中的水平视角参数不符合要求！");
                                continue;
                            }
                            double dYaw;
                            if (!double.TryParse(angleYaw, out dYaw))
                            {
                                XtraMessageBox.Show("第" + (i + 1) + "行数据中的偏航角参数不符合要求！");
                                continue;
                            }
                            double dDistance;
                            if (!double.TryParse(distance, out dDistance))
                            {
                                XtraMessageBox.Show("第" + (i + 1) + "行数据中的焦距参数不符合要求！");
                                continue;
                            }

                            nameCol = nameCol + "_相机采集范围";
                            addCameraPolygon(nameCol, lon, lat, dDistance, dYaw, dHorizen, dataset);
                        }
                    }

                    dataset.Save();

                    var layerHandle = Core.GarneVex.Instance.MainForm.GlobeControl.AddLayer(saveFileDailog.FileName);
                    if (layerHandle.Data is GeoScene.Globe.GSOLayer)
                        BasePlugin.Classes.Utility.flyToLayerOrTerrain(globeControl1, (layerHandle.Data as GeoScene.Globe.GSOLayer).LatLonBounds);

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Core.GarneVex.Instance.LogManager.Logger.Error(ex);
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                dataManager.Dispose();
            }
        }

        /// <summary>
        /// 到处线类型KML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_exportPolyline_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckState())
                {
                    return;
                }

                SaveFileDialog saveFileDailog = new SaveFileDialog();
                saveFileDailog.Filter = "*.kml|*.kml"; //保存文件格式过滤器 
                saveFileDailog.FileName = "Excel2Kml" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                if (saveFileDailog.ShowDialog() == DialogResult.OK)
                {
                    GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.Add(saveFileDailog.FileName);
                    GeoScene.Data.GSOPoint3ds points = new GeoScene.Data.GSOPoint3ds();//定义并实例化点续集的对象
                    //每一行
                    for (int i = comBoxRow.SelectedIndex; i < listView.Items.Count; i++)
                    {
                        ListViewItem item = listView.Items[i];

                        string strText1 = item.SubItems[comBoxLon.SelectedIndex + 1].Text.Trim().Replace(",", "");//经度
                        string strText2 = item.SubItems[comBoxLat.SelectedIndex + 1].Text.Trim().Replace(",", "");//纬度

                        //经度和纬度全为空不添加,中间为空则报错
                        if (string.IsNullOrEmpty(strText1) && string.IsNullOrEmpty(strText2))
                        {
                            continue;
                        }

                        double dLon = 0.0, dLat = 0.0, dHeight = 0.0;
                        if (comBoxFormat.SelectedItem.ToString() == "小数点")
                        {
                            if (!(double.TryParse(strText1, out dLon)))
                            {
                                MessageBox.Show("经度参数不合法:" + strText1);
                                return;
                            }
                            if (!(double.TryParse(strText2, out dLat)))
                            {
                                MessageBox.Show("纬度参数不合法:" + strText2);
                                return;
                            }
                        }
                        else
                        {
                            try
                            {
                                dLon = ConvertLonLat(strText1);
                                dLat = ConvertLonLat(strText2);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("经纬度参数不合法");
                                return;
                            }
                        }

                        //如果高度选中
                        if (comBoxHeight.SelectedIndex > -1)
                        {
                            string heightText = item.SubItems[comBoxHeight.SelectedIndex + 1].Text.Trim();
                            if (!(double.TryParse((heightText == "" ? "0" : heightText), out dHeight)))
                            {
                                MessageBox.Show("高度参数不合法");
                                return;
                            }
                        }

                        GeoScene.Data.GSOPoint3d point3d = new GeoScene.Data.GSOPoint3d(dLon, dLat, dHeight);//这一行的一系列属性
                        points.Add(point3d);
                    }
                    GeoScene.Data.GSOGeoPolyline3D polyline = new GeoScene.Data.GSOGeoPolyline3D(points);
                    polyline.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
                    GeoScene.Data.GSOFeature feature = new GeoScene.Data.GSOFeature();
                    feature.Geometry = polyline;
                    feature.Name = "线";
                    layer.AddFeature(feature);
                    layer.SaveAs(saveFileDailog.FileName);
                    globeControl1.Globe.Layers.Remove(layer);

                    var layerHandle = Core.GarneVex.Instance.MainForm.GlobeControl.AddLayer(saveFileDailog.FileName);
                    if (layerHandle.Data is GeoScene.Globe.GSOLayer)
                        BasePlugin.Classes.Utility.flyToLayerOrTerrain(globeControl1, (layerHandle.Data as GeoScene.Globe.GSOLayer).LatLonBounds);

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Core.GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 导出面类型的数据到kml中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_exportPolygon_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckState())
                {
                    return;
                }

                SaveFileDialog saveFileDailog = new SaveFileDialog();
                saveFileDailog.Filter = "*.kml|*.kml"; //保存文件格式过滤器 
                saveFileDailog.FileName = "Excel2Kml" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                if (saveFileDailog.ShowDialog() == DialogResult.OK)
                {
                    GeoScene.Globe.GSOLayer layer = globeControl1.Globe.Layers.Add(saveFileDailog.FileName);
                    GeoScene.Data.GSOPoint3ds points = new GeoScene.Data.GSOPoint3ds();//定义并实例化点续集的对象
                    //每一行
                    for (int i = comBoxRow.SelectedIndex; i < listView.Items.Count; i++)
                    {
                        ListViewItem item = listView.Items[i];

                        string strText1 = item.SubItems[comBoxLon.SelectedIndex + 1].Text.Trim().Replace(",", "");//经度
                        string strText2 = item.SubItems[comBoxLat.SelectedIndex + 1].Text.Trim().Replace(",", "");//纬度

                        //经度和纬度全为空不添加,中间为空则报错
                        if (string.IsNullOrEmpty(strText1) && string.IsNullOrEmpty(strText2))
                        {
                            continue;
                        }

                        double dLon = 0.0, dLat = 0.0, dHeight = 0.0;
                        if (comBoxFormat.SelectedItem.ToString() == "小数点")
                        {
                            if (!(double.TryParse(strText1, out dLon)))
                            {
                                MessageBox.Show("经度参数不合法");
                                return;
                            }
                            if (!(double.TryParse(strText2, out dLat)))
                            {
                                MessageBox.Show("纬度参数不合法");
                                return;
                            }

                        }
                        else
                        {
                            try
                            {
                                dLon = ConvertLonLat(strText1);
                                dLat = ConvertLonLat(strText2);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("经纬度参数不合法");
                                return;
                            }
                        }
                        //如果高度选中
                        if (comBoxHeight.SelectedIndex > -1)
                        {
                            string heightText = item.SubItems[comBoxHeight.SelectedIndex + 1].Text.Trim();
                            if (!(double.TryParse((heightText == "" ? "0" : heightText), out dHeight)))
                            {
                                MessageBox.Show("高度参数不合法");
                                return;
                            }
                        }
                        GeoScene.Data.GSOPoint3d point3d = new GeoScene.Data.GSOPoint3d(dLon, dLat, dHeight);//这一行的一系列属性
                        points.Add(point3d);
                    }
                    GeoScene.Data.GSOGeoPolygon3D polygon = new GeoScene.Data.GSOGeoPolygon3D(points);
                    polygon.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
                    GeoScene.Data.GSOFeature feature = new GeoScene.Data.GSOFeature();
                    feature.Geometry = polygon;
                    feature.Name = "面";
                    layer.AddFeature(feature);
                    layer.SaveAs(saveFileDailog.FileName);
                    globeControl1.Globe.Layers.Remove(layer);

                    var layerHandle = Core.GarneVex.Instance.MainForm.GlobeControl.AddLayer(saveFileDailog.FileName);
                    if (layerHandle.Data is GeoScene.Globe.GSOLayer)
                        BasePlugin.Classes.Utility.flyToLayerOrTerrain(globeControl1, (layerHandle.Data as GeoScene.Globe.GSOLayer).LatLonBounds);

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Core.GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        #endregion


        private void checkEditCameraPolygon_CheckedChanged(object sender, EventArgs e)
        {
            this.panelControlCameraPolygon.Enabled = checkEditCameraPolygon.Checked;
        }

        private void comBoxRow_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.comBoxRow.SelectedIndex;
            if (index > 0 && listView.Items.Count > index)
            {
                ListViewItem header = listView.Items[index - 1];
                for (int i = 0; i < header.SubItems.Count; i++)
                {
                    var text = header.SubItems[i].Text;
                    var colIdx = i - 1;

                    if (text.Contains("经度"))
                        comBoxLon.SelectedIndex = colIdx;
                    else if (text.Contains("纬度"))
                        comBoxLat.SelectedIndex = colIdx;
                    else if (text.Contains("高度"))
                        comBoxHeight.SelectedIndex = colIdx;
                    else if (text.Contains("名称"))
                        comboBoxEditName.SelectedIndex = colIdx;
                    else if (text.Contains("水平视角"))
                    {
                        comboBoxEditAngleHorizen.SelectedIndex = colIdx;
                        checkEditCameraPolygon.Checked = true;
                    }
                    else if (text.Contains("偏航角"))
                    {
                        comboBoxEditAngleYaw.SelectedIndex = colIdx;
                        checkEditCameraPolygon.Checked = true;
                    }
                    else if (text.Contains("焦距"))
                    {
                        comboBoxEditDistance.SelectedIndex = colIdx;
                        checkEditCameraPolygon.Checked = true;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnToKML = new DevExpress.XtraEditors.SimpleButton();
            this.btn_exportPolyline = new DevExpress.XtraEditors.SimpleButton();
            this.btn_exportPolygon = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.btnNoSelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnAllSelect = new DevExpress.XtraEditors.SimpleButton();
            this.lViewMarkerName = new System.Windows.Forms.ListView();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControlCameraPolygon = new DevExpress.XtraEditors.PanelControl();
            this.comboBoxEditAngleHorizen = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditDistance = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditAngleYaw = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditCameraPolygon = new DevExpress.XtraEditors.CheckEdit();
            this.comBoxHeight = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comBoxLat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comBoxLon = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comBoxFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comBoxRow = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.pictureBoxIcon = new DevExpress.XtraEditors.PictureEdit();
            this.btnSelectStyle = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBoxIconColor = new DevExpress.XtraEditors.PictureEdit();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDownIconOpaque = new DevExpress.XtraEditors.SpinEdit();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.pictureBoxTextColor = new DevExpress.XtraEditors.PictureEdit();
            this.comBoxFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comBoxAlign = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtFontSize = new DevExpress.XtraEditors.TextEdit();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.numericUpDown3 = new DevExpress.XtraEditors.SpinEdit();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCameraPolygon)).BeginInit();
            this.panelControlCameraPolygon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAngleHorizen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAngleYaw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCameraPolygon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxLat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxLon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxRow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTextColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxAlign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3.Properties)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Location = new System.Drawing.Point(7, 7);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(522, 189);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(227, 303);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(535, 12);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(67, 27);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "打开";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnToKML
            // 
            this.btnToKML.Location = new System.Drawing.Point(535, 103);
            this.btnToKML.Name = "btnToKML";
            this.btnToKML.Size = new System.Drawing.Size(67, 27);
            this.btnToKML.TabIndex = 4;
            this.btnToKML.Text = "生成点";
            this.btnToKML.Click += new System.EventHandler(this.btnToKML_Click);
            // 
            // btn_exportPolyline
            // 
            this.btn_exportPolyline.Location = new System.Drawing.Point(535, 136);
            this.btn_exportPolyline.Name = "btn_exportPolyline";
            this.btn_exportPolyline.Size = new System.Drawing.Size(67, 27);
            this.btn_exportPolyline.TabIndex = 4;
            this.btn_exportPolyline.Text = "生成线";
            this.btn_exportPolyline.Click += new System.EventHandler(this.btn_exportPolyline_Click);
            // 
            // btn_exportPolygon
            // 
            this.btn_exportPolygon.Location = new System.Drawing.Point(535, 169);
            this.btn_exportPolygon.Name = "btn_exportPolygon";
            this.btn_exportPolygon.Size = new System.Drawing.Size(67, 27);
            this.btn_exportPolygon.TabIndex = 4;
            this.btn_exportPolygon.Text = "生成面";
            this.btn_exportPolygon.Click += new System.EventHandler(this.btn_exportPolygon_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnNoSelect);
            this.tabPage2.Controls.Add(this.btnAllSelect);
            this.tabPage2.Controls.Add(this.lViewMarkerName);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(227, 268);
            this.tabPage2.Text = "气泡内容";
            // 
            // btnNoSelect
            // 
            this.btnNoSelect.Location = new System.Drawing.Point(166, 235);
            this.btnNoSelect.Name = "btnNoSelect";
            this.btnNoSelect.Size = new System.Drawing.Size(50, 27);
            this.btnNoSelect.TabIndex = 2;
            this.btnNoSelect.Text = "反选";
            this.btnNoSelect.Click += new System.EventHandler(this.btnNoSelect_Click);
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.Location = new System.Drawing.Point(98, 235);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(50, 27);
            this.btnAllSelect.TabIndex = 1;
            this.btnAllSelect.Text = "全选";
            this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
            // 
            // lViewMarkerName
            // 
            this.lViewMarkerName.Location = new System.Drawing.Point(7, 7);
            this.lViewMarkerName.Name = "lViewMarkerName";
            this.lViewMarkerName.Size = new System.Drawing.Size(214, 222);
            this.lViewMarkerName.TabIndex = 0;
            this.lViewMarkerName.UseCompatibleStateImageBehavior = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelControlCameraPolygon);
            this.tabPage1.Controls.Add(this.comboBoxEditName);
            this.tabPage1.Controls.Add(this.labelControl4);
            this.tabPage1.Controls.Add(this.checkEditCameraPolygon);
            this.tabPage1.Controls.Add(this.comBoxHeight);
            this.tabPage1.Controls.Add(this.comBoxLat);
            this.tabPage1.Controls.Add(this.comBoxLon);
            this.tabPage1.Controls.Add(this.comBoxFormat);
            this.tabPage1.Controls.Add(this.comBoxRow);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(227, 268);
            this.tabPage1.Text = "经纬度";
            // 
            // panelControlCameraPolygon
            // 
            this.panelControlCameraPolygon.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControlCameraPolygon.Appearance.Options.UseBackColor = true;
            this.panelControlCameraPolygon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlCameraPolygon.Controls.Add(this.comboBoxEditAngleHorizen);
            this.panelControlCameraPolygon.Controls.Add(this.labelControl3);
            this.panelControlCameraPolygon.Controls.Add(this.labelControl2);
            this.panelControlCameraPolygon.Controls.Add(this.comboBoxEditDistance);
            this.panelControlCameraPolygon.Controls.Add(this.labelControl1);
            this.panelControlCameraPolygon.Controls.Add(this.comboBoxEditAngleYaw);
            this.panelControlCameraPolygon.Location = new System.Drawing.Point(6, 180);
            this.panelControlCameraPolygon.Name = "panelControlCameraPolygon";
            this.panelControlCameraPolygon.Size = new System.Drawing.Size(215, 81);
            this.panelControlCameraPolygon.TabIndex = 5;
            // 
            // comboBoxEditAngleHorizen
            // 
            this.comboBoxEditAngleHorizen.EditValue = "无";
            this.comboBoxEditAngleHorizen.Location = new System.Drawing.Point(110, 5);
            this.comboBoxEditAngleHorizen.Name = "comboBoxEditAngleHorizen";
            this.comboBoxEditAngleHorizen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAngleHorizen.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAngleHorizen.Size = new System.Drawing.Size(98, 20);
            this.comboBoxEditAngleHorizen.TabIndex = 13;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(8, 8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(84, 14);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "水平视角所在列";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 33);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "偏航角所在列";
            // 
            // comboBoxEditDistance
            // 
            this.comboBoxEditDistance.EditValue = "无";
            this.comboBoxEditDistance.Location = new System.Drawing.Point(110, 56);
            this.comboBoxEditDistance.Name = "comboBoxEditDistance";
            this.comboBoxEditDistance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDistance.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditDistance.Size = new System.Drawing.Size(98, 20);
            this.comboBoxEditDistance.TabIndex = 15;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 59);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "焦距所在列";
            // 
            // comboBoxEditAngleYaw
            // 
            this.comboBoxEditAngleYaw.EditValue = "无";
            this.comboBoxEditAngleYaw.Location = new System.Drawing.Point(110, 30);
            this.comboBoxEditAngleYaw.Name = "comboBoxEditAnglePitch";
            this.comboBoxEditAngleYaw.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAngleYaw.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAngleYaw.Size = new System.Drawing.Size(98, 20);
            this.comboBoxEditAngleYaw.TabIndex = 14;
            // 
            // comboBoxEditName
            // 
            this.comboBoxEditName.EditValue = "无";
            this.comboBoxEditName.Location = new System.Drawing.Point(117, 135);
            this.comboBoxEditName.Name = "comboBoxEditName";
            this.comboBoxEditName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditName.Size = new System.Drawing.Size(98, 20);
            this.comboBoxEditName.TabIndex = 18;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 138);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(84, 14);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "标注名称所在列";
            // 
            // checkEditCameraPolygon
            // 
            this.checkEditCameraPolygon.Location = new System.Drawing.Point(11, 159);
            this.checkEditCameraPolygon.Name = "checkEditCameraPolygon";
            this.checkEditCameraPolygon.Properties.Caption = "生成监控区域";
            this.checkEditCameraPolygon.Size = new System.Drawing.Size(110, 19);
            this.checkEditCameraPolygon.TabIndex = 16;
            this.checkEditCameraPolygon.CheckedChanged += new System.EventHandler(this.checkEditCameraPolygon_CheckedChanged);
            // 
            // comBoxHeight
            // 
            this.comBoxHeight.EditValue = "无";
            this.comBoxHeight.Location = new System.Drawing.Point(117, 109);
            this.comBoxHeight.Name = "comBoxHeight";
            this.comBoxHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxHeight.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxHeight.Size = new System.Drawing.Size(98, 20);
            this.comBoxHeight.TabIndex = 9;
            // 
            // comBoxLat
            // 
            this.comBoxLat.EditValue = "无";
            this.comBoxLat.Location = new System.Drawing.Point(117, 83);
            this.comBoxLat.Name = "comBoxLat";
            this.comBoxLat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxLat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxLat.Size = new System.Drawing.Size(98, 20);
            this.comBoxLat.TabIndex = 8;
            // 
            // comBoxLon
            // 
            this.comBoxLon.EditValue = "无";
            this.comBoxLon.Location = new System.Drawing.Point(117, 58);
            this.comBoxLon.Name = "comBoxLon";
            this.comBoxLon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxLon.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxLon.Size = new System.Drawing.Size(98, 20);
            this.comBoxLon.TabIndex = 7;
            // 
            // comBoxFormat
            // 
            this.comBoxFormat.EditValue = "小数点";
            this.comBoxFormat.Location = new System.Drawing.Point(117, 33);
            this.comBoxFormat.Name = "comBoxFormat";
            this.comBoxFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxFormat.Properties.Items.AddRange(new object[] {
            "度分秒"});
            this.comBoxFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxFormat.Size = new System.Drawing.Size(98, 20);
            this.comBoxFormat.TabIndex = 6;
            // 
            // comBoxRow
            // 
            this.comBoxRow.EditValue = "第2行";
            this.comBoxRow.Location = new System.Drawing.Point(117, 8);
            this.comBoxRow.Name = "comBoxRow";
            this.comBoxRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxRow.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxRow.Size = new System.Drawing.Size(98, 20);
            this.comBoxRow.TabIndex = 5;
            this.comBoxRow.SelectedIndexChanged += new System.EventHandler(this.comBoxRow_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "高度所在列";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "纬度所在列";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "经度所在列";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "经纬度显示格式";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "经纬度开始行";
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(7, 205);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.Size = new System.Drawing.Size(233, 297);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBoxIcon);
            this.groupBox2.Controls.Add(this.btnSelectStyle);
            this.groupBox2.Controls.Add(this.pictureBoxIconColor);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.numericUpDownIconOpaque);
            this.groupBox2.Controls.Add(this.numericUpDown1);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(8, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(341, 94);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.Text = "图标样式";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxIcon.Location = new System.Drawing.Point(69, 27);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Properties.NullText = " ";
            this.pictureBoxIcon.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.TabIndex = 13;
            // 
            // btnSelectStyle
            // 
            this.btnSelectStyle.Location = new System.Drawing.Point(128, 29);
            this.btnSelectStyle.Name = "btnSelectStyle";
            this.btnSelectStyle.Size = new System.Drawing.Size(31, 25);
            this.btnSelectStyle.TabIndex = 12;
            this.btnSelectStyle.Text = "...";
            this.btnSelectStyle.Click += new System.EventHandler(this.btnSelectStyle_Click);
            // 
            // pictureBoxIconColor
            // 
            this.pictureBoxIconColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxIconColor.Location = new System.Drawing.Point(246, 30);
            this.pictureBoxIconColor.Name = "pictureBoxIconColor";
            this.pictureBoxIconColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxIconColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxIconColor.Properties.NullText = " ";
            this.pictureBoxIconColor.Properties.ShowMenu = false;
            this.pictureBoxIconColor.Size = new System.Drawing.Size(74, 24);
            this.pictureBoxIconColor.TabIndex = 11;
            this.pictureBoxIconColor.Click += new System.EventHandler(this.pictureBoxIconColor_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(317, 67);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(12, 14);
            this.label15.TabIndex = 6;
            this.label15.Text = "%";
            // 
            // numericUpDownIconOpaque
            // 
            this.numericUpDownIconOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownIconOpaque.Location = new System.Drawing.Point(246, 64);
            this.numericUpDownIconOpaque.Name = "numericUpDownIconOpaque";
            this.numericUpDownIconOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDownIconOpaque.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownIconOpaque.TabIndex = 5;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(53, 65);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDown1.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Size = new System.Drawing.Size(106, 20);
            this.numericUpDown1.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(186, 67);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.TabIndex = 3;
            this.label9.Text = "不透明度";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(13, 67);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 14);
            this.label8.TabIndex = 2;
            this.label8.Text = "比例";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(186, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 14);
            this.label7.TabIndex = 1;
            this.label7.Text = "颜色";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(13, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "样式";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pictureBoxTextColor);
            this.groupBox3.Controls.Add(this.comBoxFont);
            this.groupBox3.Controls.Add(this.comBoxAlign);
            this.groupBox3.Controls.Add(this.txtFontSize);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.numericUpDown3);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(8, 133);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(341, 120);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.Text = "文字样式";
            // 
            // pictureBoxTextColor
            // 
            this.pictureBoxTextColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxTextColor.Location = new System.Drawing.Point(246, 28);
            this.pictureBoxTextColor.Name = "pictureBoxTextColor";
            this.pictureBoxTextColor.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTextColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxTextColor.Properties.NullText = " ";
            this.pictureBoxTextColor.Properties.ShowMenu = false;
            this.pictureBoxTextColor.Size = new System.Drawing.Size(74, 24);
            this.pictureBoxTextColor.TabIndex = 12;
            this.pictureBoxTextColor.Click += new System.EventHandler(this.pictureBoxTextColor_Click);
            // 
            // comBoxFont
            // 
            this.comBoxFont.Location = new System.Drawing.Point(75, 88);
            this.comBoxFont.Name = "comBoxFont";
            this.comBoxFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxFont.Properties.Items.AddRange(new object[] {
            "黑体",
            "微软雅黑",
            "宋体",
            "楷书",
            "仿宋"});
            this.comBoxFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxFont.Size = new System.Drawing.Size(84, 20);
            this.comBoxFont.TabIndex = 10;
            // 
            // comBoxAlign
            // 
            this.comBoxAlign.Location = new System.Drawing.Point(75, 59);
            this.comBoxAlign.Name = "comBoxAlign";
            this.comBoxAlign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comBoxAlign.Properties.Items.AddRange(new object[] {
            "左上",
            "中上",
            "右上",
            "左中",
            "中间",
            "右中",
            "左下",
            "中下",
            "右下"});
            this.comBoxAlign.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comBoxAlign.Size = new System.Drawing.Size(84, 20);
            this.comBoxAlign.TabIndex = 9;
            // 
            // txtFontSize
            // 
            this.txtFontSize.EditValue = "12";
            this.txtFontSize.Location = new System.Drawing.Point(76, 30);
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.Size = new System.Drawing.Size(83, 20);
            this.txtFontSize.TabIndex = 8;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(317, 61);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(12, 14);
            this.label16.TabIndex = 7;
            this.label16.Text = "%";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown3.Location = new System.Drawing.Point(246, 59);
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDown3.Size = new System.Drawing.Size(65, 20);
            this.numericUpDown3.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(13, 91);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 14);
            this.label14.TabIndex = 5;
            this.label14.Text = "字  体";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(186, 62);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 14);
            this.label13.TabIndex = 4;
            this.label13.Text = "不透明度";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(13, 62);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 14);
            this.label12.TabIndex = 3;
            this.label12.Text = "对齐方式";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(186, 33);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 14);
            this.label11.TabIndex = 2;
            this.label11.Text = "颜色";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(13, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 14);
            this.label10.TabIndex = 1;
            this.label10.Text = "文字大小";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(244, 206);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 291);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Text = "设置标注对象的风格";
            // 
            // FrmExcelToKml
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 506);
            this.Controls.Add(this.btn_exportPolygon);
            this.Controls.Add(this.btn_exportPolyline);
            this.Controls.Add(this.btnToKML);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.listView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmExcelToKmlBallon";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel转KML";
            this.Load += new System.EventHandler(this.FrmExcelToKml_Load);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlCameraPolygon)).EndInit();
            this.panelControlCameraPolygon.ResumeLayout(false);
            this.panelControlCameraPolygon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAngleHorizen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAngleYaw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCameraPolygon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxLat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxLon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxRow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIconOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTextColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comBoxAlign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
