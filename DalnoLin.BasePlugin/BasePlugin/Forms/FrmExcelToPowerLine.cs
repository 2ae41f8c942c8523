/*
 * Imports an Excel sheet of tower rows into 3D power-line layers on the globe. The form restores
 * the saved template folder on load, and checks and previews the chosen workbook in the grid. On
 * generate it saves the folder setting, then turns grid rows into PowerNode objects. ExcelPower
 * groups them into lines, and each line becomes a GSOGeoPowerLine plus one marker feature per
 * tower in a layer file named after the line. columnList, filled in Load, is the header list that
 * CheckExcel needs before any workbook can be previewed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;
using GarneVex.CommonTools;
using DalnoLin.CommonTools.Excel;
using GarneVex.CommonTools.Xml;
using Microsoft.WindowsAPICodePack.Dialogs;


using DevExpress.XtraEditors;
using GeoScene.Data;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmExcelToPowerLine : XtraFormBase
    {
        #region 成员变量
        //基本要素存储的路径
        private string templatePath;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmExcelToPowerLine()
        {
            // Designer setup must run first so that dataGridView1 exists before its row headers
            // are hidden.
            InitializeComponent();
            dataGridView1.RowHeadersVisible = false;
            this.CenterToParent();
        }

        #endregion

        #region 事件

        /// <summary>
        /// 窗口加载时加载默认设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmExcelToPowerLine_Load(object sender, EventArgs e)
        {
            //初始化EXCEL表格列
            columnList = new List<string>() {
                    "杆塔号", "杆塔名称", "线路名称",
                    "地市局", "运行部门", "维护班组",
                    "经度", "纬度", "海拔高度",
                    "运行状态", "电压等级",
                    "旋转角度"
            };
            //设置旋转类型 默认2
            cobRotateType.SelectedIndex = 1;

            //获取基本属性存储的地址
            templatePath = PathWrap.GetFullPathName(PowerLineExcelColumns.String_PowerLineDirectory);
            // The settings file sits in the power-line directory, and btnYes_Click writes back to
            // this same path, so load and save stay paired.
            templatePath = Path.Combine(templatePath, PowerLineExcelColumns.String_TemplatesName);
            //读取基本要素
            if (File.Exists(templatePath))
            {
                // The file is read with Encoding.Default. The template folder is stored as a
                // relative path and expanded back to a full path for display.
                PowerInfo powerInfo = XmlHelper.ReadXml<PowerInfo>(templatePath, System.Text.Encoding.Default);
                txtTemplate.Text = PathWrap.GetFullPathName(powerInfo.TemplateFolder.Path);
            }
        }

        /// <summary>
        /// EXCEL文件地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExcelPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Only the .xls extension is offered, so the file handed to ExcelHelper.ImportExcel
            // has that extension unless the user types another name.
            openFileDialog.Filter = "支持格式(*.xls)|*.xls";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtExcelPath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 杆塔路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTemplate_Click(object sender, EventArgs e)
        {
            // This is a folder picker, not a file picker: the chosen folder must hold one
            // subfolder per tower kind plus Tower.png, as GetTemplatePath and CreatePowerLine
            // expect.
            CommonOpenFileDialog openFileDialog = new CommonOpenFileDialog("选择杆塔模板");
            // An empty template box falls back to an empty default directory instead of passing
            // null.
            openFileDialog.DefaultDirectory = string.IsNullOrEmpty(txtTemplate.Text) ? "" : txtTemplate.Text;
            openFileDialog.IsFolderPicker = true;
            CommonOpenFileDialog dialog = openFileDialog;
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                txtTemplate.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// excel文件地址变化，显示表格内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtExcelPath_EditValueChanged(object sender, EventArgs e)
        {
            // An empty path, including the null written by the failure branches below, clears the
            // preview grid.
            if (string.IsNullOrEmpty(txtExcelPath.Text))
            {
                dataGridView1.DataSource = null;
                return;
            }
            if (!File.Exists(txtExcelPath.Text))
            {
                // A missing file warns the user and blanks the path rather than attempting an
                // import.
                XtraMessageBox.Show(PowerLineExcelColumns.String_ErrorPath, PowerLineExcelColumns.String_ErrorTile, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtExcelPath.Text = null;
                return;
            }
            try
            {
                // A null table is silently ignored and leaves any previous preview in the grid.
                DataTable dt = ExcelHelper.ImportExcel(txtExcelPath.Text, 0);
                if (dt != null)
                {
                    try
                    {
                        //检查Excel文件的表头是否正确
                        CheckExcel(dt);
                    }
                    catch (FormatErrorException ex)
                    {
                        // FormatErrorException is caught by its own type, so ex.Message here
                        // resolves to the hiding property that carries the formatted
                        // missing-column text, not the base Exception message.
                        XtraMessageBox.Show(ex.Message, PowerLineExcelColumns.String_ErrorTile, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtExcelPath.Text = null;
                        return;
                    }
                    // The grid's DataSource becomes the only hand-off to CreatePowerLine, which
                    // reads the rows back from it.
                    dataGridView1.DataSource = dt;
                }
            }
            catch (IOException ex)
            {
                // I/O failures while reading the workbook are reported and the path is blanked.
                // Any other exception escapes the handler unchanged through the rethrow below.
                XtraMessageBox.Show(ex.Message, PowerLineExcelColumns.String_ErrorTile, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtExcelPath.Text = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 生成电力线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnYes_Click(object sender, EventArgs e)
        {
            //存储默认值
            PowerInfo info = new PowerInfo();
            // The template folder is stored relative so the settings file survives moving the
            // install directory, and Load converts it back with GetFullPathName.
            TemplateFolder fld = new TemplateFolder();
            fld.Path = PathWrap.GetRelativePath(txtTemplate.Text);
            info.TemplateFolder = fld;
            // Serializing to a string and loading it into an XmlDocument lets the document's Save
            // write it out to the stream.
            string str = XmlHelper.Serialize<PowerInfo>(info, false, false);
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.LoadXml(str);
            // The parent directory is created on first use so that xmlFile.Create cannot fail for
            // a missing folder.
            DirectoryInfo templateFolder = new DirectoryInfo(Path.GetDirectoryName(templatePath));
            if (!templateFolder.Exists)
            {
                templateFolder.Create();
            }
            FileStream fileStream;
            FileInfo xmlFile = new FileInfo(templatePath);
            if (!xmlFile.Exists)
            {
                fileStream = xmlFile.Create();
            }
            else
            {
                // An existing file is deleted and recreated, so the new XML fully replaces the old
                // content instead of overwriting only its prefix.
                xmlFile.Delete();
                fileStream = xmlFile.Create();
            }
            xmldoc.Save(fileStream);
            // The stream is released before generation starts. The settings are therefore saved
            // even when CreatePowerLine later fails.
            fileStream.Dispose();

            // CreatePowerLine reports its own errors, so only success needs a message here.
            if (CreatePowerLine())
            {
                XtraMessageBox.Show(this, "生成成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        //创建电力线数据
        private bool CreatePowerLine()
        {
            if (dataGridView1.DataSource == null)
            {
                // No previewed workbook means nothing to generate, and the method returns false
                // without any message.
                return false;
            }
            // DataSource is only ever assigned a DataTable by the preview handler, so this cast
            // yields the imported sheet.
            DataTable dt = dataGridView1.DataSource as DataTable;
            try
            {
                //图标路径
                String IconPath = Path.Combine(txtTemplate.Text, "Tower.png");
                //读取表格行
                ExcelPower excelPower = new ExcelPower(GetPowerNodes(dt));
                // Layer and pPoleFeatureSet are recreated per line, so each line gets its own
                // layer containing only its own towers.
                ILayerHandle Layer = null;
                GSOFeatures pPoleFeatureSet = null;
                //创建电力线
                GSOGeoPowerLine pGeoPowerLine = null;
                // Any exception in this loop, such as a missing tower template or a bad coordinate
                // from GetPowerNodes, ends generation. Layers already saved for earlier lines stay
                // saved.
                foreach (PowerLine powerLine in excelPower.Lines)
                {
                    pGeoPowerLine = new GSOGeoPowerLine();
                    pPoleFeatureSet = new GSOFeatures();
                    for (int i = 0; i < powerLine.Nodes.Length; i++)
                    {
                        //创建杆塔点要素 添加到图层中
                        GSOFeature pPoleFeature = addPole(powerLine.Nodes[i], IconPath);
                        //创建杆塔节点
                        GSOGeoPowerLineNode PowerLineNode = new GSOGeoPowerLineNode();
                        // Each tower's kind picks its model file. A blank kind or absent file
                        // gives null, which aborts generation with the kind named in the message.
                        PowerLineNode.NodeTemplatePath = GetTemplatePath(powerLine.Nodes[i].TowerKind);
                        if (string.IsNullOrEmpty(PowerLineNode.NodeTemplatePath))
                        {
                            throw new Exception(string.Format("没有找到{0}对应的模板！", powerLine.Nodes[i].TowerKind));
                        }
                        // Coordinates are absolute altitudes taken straight from the Excel
                        // longitude, latitude and altitude columns.
                        PowerLineNode.Position = powerLine.Nodes[i].TowerPoint;
                        PowerLineNode.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;
                        //旋转角 0根据Excel中旋转角值赋予旋转角  1根据电力线走向自动计算旋转角
                        PowerLineNode.RotateZ = cobRotateType.SelectedIndex == 0 ? powerLine.Nodes[i].Rotate : Rotate.ComputeRotate(powerLine.Points, i);
                        //添加到节点
                        pGeoPowerLine.AddNode(PowerLineNode);
                        //添加到节点要素中
                        pPoleFeatureSet.Add(pPoleFeature);
                    }

                    // The layer file is named after the line, so for a line named L1 it is L1.lgd
                    // inside the template folder.
                    Layer = GarneVex.Instance.MainForm.GlobeControl.AddLayer(Path.Combine(txtTemplate.Text, powerLine.LineName + ".lgd"));

                    //电力线要素
                    GSOFeature pLinePointFeature = new GSOFeature();
                    //设置要素线样式

                    pGeoPowerLine.LinkLineStyle = new GSOElecLineStyle3D()
                    {
                        LineColor = System.Drawing.Color.Gray,
                        Radius = 0.03,
                        Slice = 5,
                        CurveFactor = 0.00001,
                    };
                    // Absolute altitude mode matches the nodes and markers, keeping the conductors
                    // attached to the tower positions.
                    pGeoPowerLine.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;
                    pLinePointFeature.Geometry = pGeoPowerLine;
                    //添加到图层中
                    Layer.AddFeature(pLinePointFeature);
                    // Tower markers are added after the line feature, in sheet order, and then the
                    // whole layer is written once by SaveLayer.
                    for (int i = 0; i < pPoleFeatureSet.Length; i++)
                    {
                        Layer.AddFeature(pPoleFeatureSet[i]);
                    }
                    Layer.SaveLayer();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, PowerLineExcelColumns.String_ErrorTile, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        //获取模板路径
        private string GetTemplatePath(string towerName)
        {
            // A blank tower kind yields null, which the caller treats as a missing template.
            if (string.IsNullOrEmpty(towerName))
            {
                return null;
            }

            // The model path is <template folder>\<kind>\<kind>.len. For kind J1 that is J1\J1.len
            // under the chosen folder.
            string templatePath = Path.Combine(txtTemplate.Text, towerName, (towerName + ".len"));
            if (!File.Exists(templatePath))
            {
                return null;
            }
            return templatePath;
        }

        //获取电力节点
        private PowerNode[] GetPowerNodes(DataTable dt)
        {
            List<PowerNode> list = new List<PowerNode>();
            // index counts data rows from 1, so a bad value in the third data row reports row 3 in
            // the error message.
            int index = 0;
            foreach (DataRow dr in dt.Rows)
            {
                index++;
                PowerNode pn = new PowerNode();
                //杆塔号为空终止读取
                if (string.IsNullOrEmpty(dr[PowerLineExcelColumns.String_TowerNum].ToString()))
                {
                    // The first row with an empty tower number ends reading, so any rows below it
                    // are ignored even if they hold data.
                    break;
                }
                pn.TowerNo = dr[PowerLineExcelColumns.String_TowerNum].ToString();
                pn.TowerKind = dr[PowerLineExcelColumns.String_TowerName].ToString();
                pn.PowerSupplyBureauName = dr[PowerLineExcelColumns.String_PowerSupplyBureauName].ToString();
                pn.OperationDepartment = dr[PowerLineExcelColumns.String_OperationDepartment].ToString();
                pn.OperationState = dr[PowerLineExcelColumns.String_OperationState].ToString();
                pn.MaintenanceTeam = dr[PowerLineExcelColumns.String_MaintenanceTeam].ToString();
                pn.VoltageGrade = dr[PowerLineExcelColumns.String_VoltageGrade].ToString();
                pn.LineName = dr[PowerLineExcelColumns.String_LineName].ToString();


                // angle stays 0 when the rotation mode is automatic, because the rotation column
                // is only parsed in Excel mode.
                double x = 0, y = 0, z = 0, angle = 0;
                string latitudeStr = dr[PowerLineExcelColumns.String_Latitude].ToString();
                string longitudeStr = dr[PowerLineExcelColumns.String_Longitude].ToString();
                string altitudeStr = dr[PowerLineExcelColumns.String_Altitude].ToString();
                string rotateStr = dr[PowerLineExcelColumns.String_Rotate].ToString();

                //经纬度
                if (string.IsNullOrEmpty(longitudeStr) || string.IsNullOrEmpty(latitudeStr) || string.IsNullOrEmpty(altitudeStr))
                {
                    // Empty coordinates abort the whole import. Unlike the parse errors below,
                    // this message does not name the row.
                    throw new Exception("经纬度数值为空");
                }
                //经度
                if (!double.TryParse(longitudeStr, out x))
                {
                    throw new Exception(string.Format("第{0}行的经度数值不正确！", index));
                }
                //纬度
                if (!double.TryParse(latitudeStr, out y))
                {
                    throw new Exception(string.Format("第{0}行的纬度数值不正确！", index));
                }
                //高程
                if (!double.TryParse(altitudeStr, out z))
                {
                    throw new Exception(string.Format("第{0}行的高程数值不正确！", index));
                }
                //是否赋予旋转角
                if (cobRotateType.SelectedIndex == 0 && !double.TryParse(rotateStr, out angle))
                {
                    throw new Exception(string.Format("第{0}行的旋转角数值不正确！", index));
                }
                // X is longitude, Y is latitude and Z is altitude, the order in which addPole
                // later prints them.
                pn.TowerPoint = new GSOPoint3d(x, y, z);
                pn.Rotate = angle;


                list.Add(pn);
            }
            return list.ToArray();
        }

        //通用方法
        //添加电力线杆塔点
        private GSOFeature addPole(PowerNode node, string iconPath)
        {
            // Builds one tower marker: an icon at the tower position, labelled with the tower
            // number, with an HTML pop-up of its attributes.
            GSOFeature pFeature = new GSOFeature();
            //几何图形
            GSOGeoMarker pGeoMarker = new GSOGeoMarker();
            //点的位置
            pGeoMarker.Position = node.TowerPoint;
            pGeoMarker.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;
            //这里设值图片上面文本的值
            pGeoMarker.Text = node.TowerNo;
            //图片样式
            GSOMarkerStyle3D pMarkerStyle3D = new GSOMarkerStyle3D();
            // The same Tower.png from the template folder is used for every tower.
            pMarkerStyle3D.IconPath = iconPath;
            pMarkerStyle3D.IconScale = 1;
            pMarkerStyle3D.TextStyle = new GSOTextStyle();
            //这里设置杆塔上面显示属性字段的大小
            pMarkerStyle3D.TextStyle.FontSize = 4;
            pGeoMarker.Style = pMarkerStyle3D;
            //赋值给要素
            pFeature.Geometry = pGeoMarker;
            // The feature name and the marker text are both the tower number.
            pFeature.Name = node.TowerNo;
            //添加属性对话框
            string description = "";
            // The pop-up is a two-level table: a bold header row with the tower number, then one
            // name/value row per attribute, with every second row shaded.
            description = "<html xmlns:fo=\"http://www.w3.org/1999/XSL/Format\" xmlns:msxsl=\"urn:schemas-microsoft-com:xslt\">";
            description += "<head>";
            description += "<META http-equiv=\"Content-Type\" content=\"text/html\">";
            description += "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">";
            description += "</head>";
            description += "<body style=\"margin:0px 0px 0px 0px;overflow:auto;background:#FFFFFF;\">";
            description += "<table style=\"font-family:Arial,Verdana,Times;font-size:12px;text-align:left;width:100%;border-collapse:collapse;padding:3px 3px 3px 3px\">";
            description += "<tr style=\"text-align:center;font-weight:bold;background:#9CBCE2\">";
            description += "<td>" + node.TowerNo + "</td>";
            description += "</tr>";
            description += "<tr>";
            description += "<td>";
            description += "<table style=\"font-family:Arial,Verdana,Times;font-size:12px;text-align:left;width:100%;border-spacing:0px; padding:3px 3px 3px 3px\">";
            description += "<tr>";
            description += "<td>地市局</td>";
            description += "<td>" + node.PowerSupplyBureauName + "</td>";
            description += "</tr>";
            description += "<tr  bgcolor=\"#D4E4F3\">";
            description += "<td>线路名称</td>";
            description += "<td>" + node.LineName + "</td>";
            description += "</tr>";
            description += "<tr >";
            description += "<td>运行部门</td>";
            description += "<td>" + node.OperationDepartment + "</td>";
            description += "</tr>";
            description += "<tr  bgcolor=\"#D4E4F3\">";
            description += "<td>维护班组</td>";
            description += "<td>" + node.MaintenanceTeam + "</td>";
            description += "</tr>";
            description += "<tr>";
            description += "<td>杆塔类型</td>";
            description += "<td>" + node.TowerKind + "</td>";
            description += "</tr>";
            description += "<tr  bgcolor=\"#D4E4F3\">";
            description += "<td>经度</td>";
            // Coordinates are printed with the default double ToString in the current culture.
            description += "<td>" + node.TowerPoint.X.ToString() + "</td>";
            description += "</tr>";
            description += "<tr>";
            description += "<td>纬度</td>";
            description += "<td>" + node.TowerPoint.Y.ToString() + "</td>";
            description += "</tr>";
            string altitudeText = node.TowerPoint.Z.ToString();
            description += "<tr  bgcolor=\"#D4E4F3\">";
            description += "<td>高程</td>";
            description += "<td>" + altitudeText + "</td>";
            description += "</tr>";
            description += "<tr>";
            description += "<td>电压等级</td>";
            description += "<td>" + node.VoltageGrade + "</td>";
            description += "</tr>";
            description += " </table>";
            description += "</td>";
            description += "</tr>";
            description += "</table>";
            description += "</body>";
            description += "</html>";
            pFeature.Description = description;
            return pFeature;
        }

        #endregion

        #region 方法

        //检查Excel
        private List<string> columnList = null;
        /// <summary>
        /// Throws on the first expected header missing from the sheet rather than collecting all
        /// missing ones. The return value is always true when no exception is thrown. columnList
        /// must already be filled by the Load handler.
        /// </summary>
        private bool CheckExcel(DataTable dt)
        {
            foreach (string col in columnList)
            {
                // DataColumnCollection's string indexer returns null for an absent column name,
                // which is the test used here.
                DataColumn id = dt.Columns[col];
                if (id == null)
                {
                    throw new FormatErrorException(col);
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Closes the form without saving settings or generating anything.
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    //自定义异常
    public class FormatErrorException : Exception
    {
        /// <summary>
        /// Declared with new, this property hides Exception.Message. Callers see the formatted text
        /// only when the variable is typed as FormatErrorException.
        /// </summary>
        public new string Message
        {
            get { return this.m_Message; }
        }
        private string m_Message = null;
        public FormatErrorException(string message)
        {
            // The missing column name is inserted into the String_ErrorFormat template from
            // PowerLineExcelColumns.
            this.m_Message = string.Format(PowerLineExcelColumns.String_ErrorFormat, message);
        }
    }
}
