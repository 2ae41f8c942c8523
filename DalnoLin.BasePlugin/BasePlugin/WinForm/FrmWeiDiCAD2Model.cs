/*
 * Converts 3D surface features from a DXF, DWG or SHP file into triangulated, textured models,
 * packs them into .gcmb bag files, and writes a feature data file that points at those bags.
 * Opening a source file fills m_SrcFeatures, and every later step reads it, so a file must be read
 * before listing or converting. Listing a field's values fills the texture list view, which can
 * also be edited row by row or saved to and loaded from an XML scheme. On convert, the list view
 * becomes a RoadFieldTexture array, and each top-level surface is optionally converted with the
 * workspace coordinate info, raised, textured by its Layer value and buffered into bags.
 * GenDataFile then scans the model folder to build the output data file.
 */
using GeoScene;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Classes;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using System.Xml;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.WinForm
{
    /// <summary>
    /// Keeps the source features between button clicks, and keeps the texture settings only in the
    /// list view until conversion reads them.
    /// </summary>
    public class FrmWeiDiCAD2Model : XtraFormBase
    {
        private TextEdit textBox_CADPath;
        private SimpleButton button_CAdPath;
        private ProgressBarControl progressBar1;
        private TextEdit textBox_DestPath;
        private SimpleButton button_DestPath;
        private GroupControl groupBox1;
        private SimpleButton button5;
        private SimpleButton button4;
        private LabelControl label1;
        /// <summary>
        /// Holds the field names of the first feature found, and its text picks the field whose
        /// distinct values buttonListFileds_Click lists.
        /// </summary>
        private ComboBox cbBox_Fields;
        private SimpleButton buttonExit;
        private SimpleButton buttonConvert;
        private SimpleButton button_TexPath;
        private SimpleButton buttonListFileds;
        private SimpleButton button_Commit;
        private LabelControl label3;
        private TextEdit textBox_FieldVal;
        /// <summary>
        /// Five-column texture table. GetRoadFieldTextures reads it at convert time, and
        /// SaveTexConfig writes it out.
        /// </summary>
        private ListView listView_Texture;
        private TextEdit textBox_TexPath;
        private GroupControl groupBox2;
        private LabelControl label7;
        private TextEdit textBox_TexRot;
        private LabelControl label6;
        private TextEdit textBox_TexH;
        private LabelControl label5;
        private LabelControl label4;
        private TextEdit textBox_TexW;
        private LabelControl label2;
        /// <summary>
        /// When checked, every vertex goes through Local2LonLat with the workspace CoordinateInfo
        /// before triangulation.
        /// </summary>
        private CheckBox checkBox_Use4or7Param;
        /// <summary>
        /// Metres added to every vertex Z. Blank or unparsable text gives 0.
        /// </summary>
        private TextEdit textBox_ElevZ;
        /// <summary>
        /// Models per bag. Blank, unparsable or below 1 falls back to 1000.
        /// </summary>
        private TextEdit textBox_BagNum;
        private LabelControl label8;
        private LabelControl label9;
        private LabelControl label10;
        private LabelControl label11;
        private LabelControl label12;
        private IContainer components = null;

        /// <summary>
        /// Used to read the source file and to save the output data file.
        /// </summary>
        private GSOGlobeControl ctl = null;
        public FrmWeiDiCAD2Model(GSOGlobeControl _ctl)
        {
            ctl = _ctl;
            InitializeComponent();
        }
        /// <summary>
        /// Set only when a source file is read, and null until then. A later successful read
        /// replaces it.
        /// </summary>
        GSOFeatures m_SrcFeatures = null;
        private RoadFieldTexture[] m_arrRoadFieldTexture = null;
        private void FrmLocalCAD2Model_Load(object sender, EventArgs e)
        {
            listView_Texture.View = View.Details;
            listView_Texture.Columns.Add("字段值", 80, HorizontalAlignment.Left);
            listView_Texture.Columns.Add("纹理宽(米)", 90, HorizontalAlignment.Left);
            listView_Texture.Columns.Add("纹理高(米)", 90, HorizontalAlignment.Left);
            listView_Texture.Columns.Add("纹理旋转(度)", 100, HorizontalAlignment.Left);
            listView_Texture.Columns.Add("纹理路径", 300, HorizontalAlignment.Left);

            // Defaults: no 4/7 conversion, bags of 1000 models, no raise, 1×1 metre texture tiles,
            // no rotation.
            checkBox_Use4or7Param.Checked = false;
            textBox_BagNum.Text = "1000";
            textBox_ElevZ.Text = "0";
            textBox_TexW.Text = "1";
            textBox_TexH.Text = "1";
            textBox_TexRot.Text = "0";
        }
       

        /// <summary>
        /// Depth-first search for the first non-null, non-folder feature. Folders with nothing
        /// usable are passed over, and null is returned when none is found.
        /// </summary>
        private GSOFeature FindFirstFeature(GSOFeatures features)
        {
            for (int i = 0; i < features.Length; i++)
            {
                if (features[i] == null) continue;
                if (features[i].Type == EnumFeatureType.FEATURE_FOLDER)
                {
                    // The cast relies on every FEATURE_FOLDER feature being a GSOFeatureFolder.
                    GSOFeatureFolder folder = features[i] as GSOFeatureFolder;
                    GSOFeature f = FindFirstFeature(folder.Features);
                    if (f != null)
                        return f;
                    continue;
                }
                return features[i];
            }
            return null;
        }

        /// <summary>
        /// Picks a source file, makes sure a same-named .prj sits beside it, reads the features,
        /// fills the field combo box and proposes a destination path.
        /// </summary>
        private void button_CAdPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "支持格式(*.dxf,*.dwg,*.shp)|*.dxf;*.dwg;*.shp||";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                textBox_CADPath.Text = ofd.FileName;

                string strPath = textBox_CADPath.Text;
                //在数据文件夹中添加prj文件
                int nIndex = strPath.LastIndexOf('.');
                // The .prj path swaps the text after the last dot. For example, C:\data\road.dxf
                // gives C:\data\road.prj.
                if (nIndex > 0)
                {
                    string strPrjPath = strPath.Substring(0, nIndex) + ".prj";
                    // An existing .prj is left as it is, and only a missing one is written from
                    // the configured target WKT.
                    if (!File.Exists(strPrjPath))
                    {
                        // With no WKT configured, the click ends before the read, so m_SrcFeatures
                        // keeps whatever it held before.
                        if (string.IsNullOrWhiteSpace(WeiDiHelper.CoordConfigData.TargetWKT))
                        {
                            XtraMessageBox.Show(this, "数据缺少同名的投影文件，请先设置坐标投影文件！");
                            return;
                        }
                        // The WKT is written as UTF-8 without a byte order mark, so the file
                        // starts directly with the WKT text.
                        UTF8Encoding CodeType = new UTF8Encoding(false);//防止产生前面的字节顺序标记
                        FileStream fs = new FileStream(strPrjPath, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs, CodeType);
                        sw.WriteLine(WeiDiHelper.CoordConfigData.TargetWKT);
                        sw.Close();
                        fs.Close();
                    }
                }

                m_SrcFeatures = ctl.Globe.DataManager.ReadFeatureData(textBox_CADPath.Text);
           
                // A failed read or an empty result stops here, before the combo box or the
                // destination box is touched.
                if (m_SrcFeatures == null || m_SrcFeatures.Length == 0)
                {
                    XtraMessageBox.Show(this, "未读取到数据包含的要素信息！");
                    return;
                }
                //枚举源数据中的字段信息
                GSOFeature f = FindFirstFeature(m_SrcFeatures);
                int nFieldCount = f.GetFieldCount();
                // Field names come from that one feature only, in field order.
                for (int k = 0; k < nFieldCount; k++)
                {
                    GSOFieldDefn fd = f.GetFieldDefn(k);
                    cbBox_Fields.Items.Add(fd.Name);
                }               
                // The first field is preselected, so listing values works without a choice by the
                // user.
                if (nFieldCount > 0) cbBox_Fields.Text=cbBox_Fields.Items[0].ToString();

                //设置目标路径
                textBox_DestPath.Text = strPath.Substring(0,strPath.LastIndexOf('.')) + "-" + TimeHelper.getCurrentDateTime() + ".kml";
                //设置输出工程目录
                if (!string.IsNullOrWhiteSpace(WeiDiHelper.CoordConfigData.PRJ_Path))
                {
                    string strSrcFilePath = textBox_CADPath.Text;
                    FileInfo srcFileInfo = new FileInfo(strSrcFilePath);
                    // Strips the extension, so a Name of road.dxf minus an Extension of .dxf gives
                    // road.
                    string strSrcShortName = srcFileInfo.Name.Substring(0, srcFileInfo.Name.Length - srcFileInfo.Extension.Length);
                    textBox_DestPath.Text = WeiDiHelper.CoordConfigData.PRJ_Path + "\\" + strSrcShortName + ".kml";
                }
            }
        }

        private void button_DestPath_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // The filter offers .kml and .lgd. Only the text box is set, and buttonConvert_Click
            // reads it from there.
            sfd.Filter = "*.kml|*.kml|*.lgd|*.lgd||";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                textBox_DestPath.Text = sfd.FileName;
            }
        }
        /// <summary>
        /// Column order is fixed: value, width, height, rotation in degrees, path.
        /// GetRoadFieldTextures, SaveTexConfig and the selection handler all index by it.
        /// </summary>
        private void AddListItem(string strFieldVal, string strTexW, string strTexH, string strLineDirNo, string strTexPath)
        {
            ListViewItem item = new ListViewItem();
            item.Text = strFieldVal;
            item.SubItems.Add(strTexW);
            item.SubItems.Add(strTexH);
            // strLineDirNo carries the rotation in degrees, the same column LoadTexConfig reads
            // from the LineDirNo attribute.
            item.SubItems.Add(strLineDirNo);
            item.SubItems.Add(strTexPath);
            listView_Texture.Items.Add(item);
        }
        /// <summary>
        /// Overwrites row nItem in place, so nItem must be a valid index into the list.
        /// </summary>
        private void UpdateListItem(int nItem, string strFieldVal, string strTexW, string strTexH, string strLineDirNo, string strTexPath)
        {
            listView_Texture.Items[nItem].Text = strFieldVal;
            // Rows with fewer than five columns keep their old cells, and only the value text
            // changes.
            if (listView_Texture.Items[nItem].SubItems.Count > 4)
            {
                listView_Texture.Items[nItem].SubItems[1].Text = strTexW;
                listView_Texture.Items[nItem].SubItems[2].Text = strTexH;
                listView_Texture.Items[nItem].SubItems[3].Text = strLineDirNo;
                listView_Texture.Items[nItem].SubItems[4].Text = strTexPath;
            }
        }
        /// <summary>
        /// Rebuilds the texture list from the values of the field chosen in cbBox_Fields.
        /// </summary>
        private void buttonListFileds_Click(object sender, EventArgs e)
        {
            if (m_SrcFeatures == null)
            {
                MessageBox.Show("源数据打开失败!");
                return;
            }
            string strField = cbBox_Fields.Text;
            int nCount = (int)m_SrcFeatures.Length;
            if (nCount < 1)
            {
                MessageBox.Show("源数据没有几何要素!");
                return;
            }
            // Clearing first drops any rows edited by hand or loaded from a scheme.
            listView_Texture.Items.Clear();
            // Used only as a set of values already seen, with key and value the same string.
            Dictionary<string, string> dicValuePaths = new Dictionary<string, string>();
            // Only top-level features are scanned here, unlike FindFirstFeature. Empty values are
            // skipped, and each distinct value is listed once, compared case-sensitively.
            for (int k = 0; k < nCount; k++)
            {
                GSOFeature feature1 = m_SrcFeatures[k];
                if (feature1 == null) continue;
                string strFieldVal = feature1.GetFieldAsString(strField);
                if (strFieldVal != "")
                {
                    if (!dicValuePaths.ContainsKey(strFieldVal))
                    {
                        dicValuePaths.Add(strFieldVal, strFieldVal);
                        // Each new value starts at 1×1 metre with no rotation and an image picked
                        // from its name. For example, lumian_1 gets Pic\路面.jpg.
                        AddListItem(strFieldVal, "1", "1", "0", GetTexturePathByLayerName(strFieldVal));
                    }
                }
            }
        }
        /// <summary>
        /// The first matching substring wins, in this order, and matching is case-sensitive. For
        /// example, a name containing both "bp" and "bg" gets the 边坡 image. Images are looked up
        /// under Pic beside the assembly.
        /// </summary>
        private string GetTexturePathByLayerName(string layername)
        {
            string strAssemblyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The path is built with backslashes, and the image file is not checked for existence
            // here.
            string strPath = strAssemblyPath + "\\Pic\\";
            if (layername.Contains("bp")) { strPath += "边坡.jpg"; }
            else if (layername.Contains("lumian")) { strPath += "路面.jpg"; }
            else if (layername.Contains("bg")) { strPath += "边沟.jpg"; }
            else if (layername.Contains("biaoxian")) { strPath += "标线.jpg"; }
            else if (layername.Contains("hulan")) { strPath += "护栏.jpg"; }
            else if (layername.Contains("fengexian")) { strPath += "中分带.jpg"; }
            else if (layername.Contains("qiaobian")) { strPath += "桥边.jpg"; }
            else if (layername.Contains("qiaodun")) { strPath += "桥边.jpg"; }
            else if (layername.Contains("tlujian")) { strPath += "土路肩.jpg"; }
            else { strPath += "默认.jpg"; }
            return strPath;
        }
        /// <summary>
        /// Copies the selected row into the edit boxes, so that Commit then updates that same row.
        /// </summary>
        private void listView_Texture_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_Texture.SelectedItems.Count > 0)
            {
                ListViewItem row = listView_Texture.SelectedItems[0];
                // The value is set before the length check, so a short row still fills the value
                // box and leaves the other boxes unchanged.
                textBox_FieldVal.Text = row.Text;
                if (row.SubItems.Count > 4)
                {
                    textBox_FieldVal.Text = row.SubItems[0].Text;
                    textBox_TexW.Text = row.SubItems[1].Text;
                    textBox_TexH.Text = row.SubItems[2].Text;
                    textBox_TexRot.Text = row.SubItems[3].Text;
                    textBox_TexPath.Text = row.SubItems[4].Text;
                }
            }
        }
        /// <summary>
        /// Matching ignores case through ToLower. When the array is null or nothing matches, a
        /// default-constructed RoadFieldTexture is returned.
        /// </summary>
        private RoadFieldTexture FindFieldTexture(string strFieldVal, RoadFieldTexture[] arryFieldTextures)
        {
            if (arryFieldTextures != null)
            {
                // ToLower uses the current culture for both sides of the comparison.
                string strT = strFieldVal.ToLower();
                for (int k = 0; k < arryFieldTextures.Length; k++)
                {
                    if (arryFieldTextures[k].m_strFieldVal.ToLower() == strT)
                    {
                        // When two rows differ only in case, such as Road and road, the earlier
                        // row always wins.
                        return arryFieldTextures[k];
                    }
                }
            }
            return new RoadFieldTexture();
        }
        /// <summary>
        /// Names the model and applies the matching texture settings. Called once for each
        /// triangulated surface during conversion.
        /// </summary>
        private void CreteModelTexture(GSOGeoModel model, GSOFeature feature, RoadFieldTexture[] arryFieldTextures)
        {
            // The texture lookup always keys on the Layer field, whatever field was chosen in the
            // combo box for listing. The same value becomes the model name.
            string strField = feature.GetFieldAsString("Layer");
            model.Name = strField;
            RoadFieldTexture fieldTexture = FindFieldTexture(strField, arryFieldTextures);
            // Only material 0 and mesh 0 are set. The angle is used both as the material rotation
            // and for computing texture coordinates.
            if (model.getMaterialCount() > 0)
            {
                GSOMaterial mater = model.getMaterial(0);
                mater.TexturePath = fieldTexture.m_strTexPath;
                mater.TexRotation = fieldTexture.m_fAngle;
            }
            if (model.SimpleMeshes.Count > 0)
            {
                GSOSimpleMesh mesh = model.SimpleMeshes[0];
                mesh.ComputeTexCoord(fieldTexture.m_fTexWidth, fieldTexture.m_fTexHeight, fieldTexture.m_fAngle);
            }
        }
        /// <summary>
        /// Builds one feature per .gcmb file in strModelDir, each clamped to ground and named after
        /// its file, and saves them all to strDestDataPath. An empty folder writes no data file.
        /// </summary>
        private void GenDataFile(string strModelDir, string strDestDataPath)
        {
            DirectoryInfo diroot = new DirectoryInfo(strModelDir);
            // GetFiles does not recurse, so only files directly in the model folder are used.
            FileInfo[] fifiles = diroot.GetFiles();
            int dCount = fifiles.Length;
            if (dCount < 1)
                return;
            progressBar1.EditValue= 0;
            progressBar1.Refresh();
            GSOFeatures features = new GSOFeatures();
            int i = 0;
            foreach (FileInfo fi in fifiles)
            {
                string strPath = fi.FullName;
                string strExt = Path.GetExtension(strPath).ToLower();
                if (strExt == ".gcmb")
                {
                    string strFileName = Path.GetFileName(strPath);
                    int nExtensionIndex = strFileName.LastIndexOf('.');
                    // Only the last extension is dropped, so 999.gcmb gives the feature name 999.
                    string strShortName = strFileName.Substring(0, nExtensionIndex);
                    GSOFeature feature = new GSOFeature();
                    GSOGeoModelBag model = new GSOGeoModelBag();
                    model.FilePath = strPath;
                    model.LoadGCMCoordInfo();
                    model.AltitudeMode = EnumAltitudeMode.ClampToGround;
                    feature.Geometry = model;
                    feature.Name = strShortName;
                    features.Add(feature);
                }
                // Progress counts every file in the folder, not only .gcmb files. For example,
                // file 1 of 3 gives 33.
                float fProgress = ((float)(i + 1) / (float)dCount);
                int nProValue = (int)(fProgress * 100);
                if (nProValue > (int)progressBar1.EditValue)
                {
                    progressBar1.EditValue=nProValue;
                    progressBar1.Refresh();
                }
                i++;
            }
            // Features are saved in the order GetFiles returned the files, and that order is not
            // guaranteed to be sorted.
            ctl.Globe.DataManager.SaveFeatureData(features, strDestDataPath, "", 0);
        }

        /// <summary>
        /// Runs the whole conversion. It checks inputs, creates the model folder, triangulates and
        /// textures each top-level 3D surface into bags, writes the data file from that folder,
        /// offers to load it, and closes the form.
        /// </summary>
        private void buttonConvert_Click(object sender, EventArgs e)
        {
            if (m_SrcFeatures == null)
            {
                MessageBox.Show("源数据打开失败!");
                return;
            }
            int nCount = (int)m_SrcFeatures.Length;
            if (nCount < 1)
            {
                MessageBox.Show("源数据没有几何要素!");
                return;
            }
            // Only an empty path is rejected, and text made of spaces passes this check.
            if (textBox_DestPath.Text == "")
            {
                MessageBox.Show("没有选择目标路径！");
                return;
            }

            //坐标转换参数
            CoordinateInfo cif = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
            // cif is needed only when the 4/7 checkbox is on, and then its Project must be set.
            if (checkBox_Use4or7Param.Checked && cif?.Project == null)
            {
                MessageBox.Show(this, "要使用4/7参，请先设置默认工程坐标系！");
                return;
            }
            string strDestPath = textBox_DestPath.Text;

            //创建CAD文件夹
            string strDestFileName = System.IO.Path.GetFileName(strDestPath);
            int nExtensionIndex = strDestFileName.LastIndexOf('.');
            // The destination file name must contain a dot, or Substring gets -1. The model folder
            // sits beside the data file and takes its short name.
            string strDestShortName = strDestFileName.Substring(0, nExtensionIndex);
            string strDestDir = System.IO.Path.GetDirectoryName(strDestPath);
            string strDestModelDir = strDestDir + "/" + strDestShortName;
            // CreateDirectory does not empty an existing folder, and GenDataFile lists whatever
            // .gcmb files the folder holds.
            Directory.CreateDirectory(strDestModelDir);

            bool bUse3Param = checkBox_Use4or7Param.Checked;
            int nMaxBagNum=1000;
            // Blank text keeps 1000. Text like abc, 0 or -5 resets to 1000, while 250 gives bags
            // of 250 models.
            if(textBox_BagNum.Text!="" && (!int.TryParse(textBox_BagNum.Text, out nMaxBagNum) || nMaxBagNum < 1))
                nMaxBagNum = 1000;
            // A blank box or a failed parse leaves 0. For example, 2 raises every vertex by 2
            // metres.
            double dbElevZ = 0;
            if (textBox_ElevZ.Text != "")
                double.TryParse(textBox_ElevZ.Text, out dbElevZ);
            //解析字段与纹理设置
            RoadFieldTexture[] arryFieldTextures = GetRoadFieldTextures();
            float fProgress = 0;
            
            //还是要用一个矢量图层来装载
            GSOFeatures features = new GSOFeatures();
            GSOFeature feature1 = null;
            GSOGeometry geo = null;
            // Bag buffer. nMaxBagNum must be at least 1, because the first surface is stored at
            // index 0. After a full bag is written, the slots are reused from index 0.
            GSOGeoModel[] arryOfGeoModels = new GSOGeoModel[nMaxBagNum];
            int nBagIndex = 0;
            int geoType;
            // Only top-level features are visited, so surfaces inside folders are not converted
            // here.
            for (int k = 0; k < nCount; k++)
            {
                feature1 = m_SrcFeatures[k];
                if (feature1 == null) continue;
                geo = feature1.Geometry;
                if (geo == null) continue;
                geoType = (int)geo.Type;
                // Other geometry types make no model but still count toward progress.
                if (geoType == (int)EnumGeoType.GB_Surface3D)
                {
                    //如果地物本身是模型类型，会被跳过，XML中必须是空对象TriangularMesh
                    GSOGeoPolygon3D g3 = geo as GSOGeoPolygon3D;
                    // A polygon with no parts makes no model.
                    if (g3.PartCount == 0)
                        continue;
                    // Only the first part of the polygon is triangulated. Vertices are changed in
                    // place before BuildTriangulate reads them.
                    GSOPoint3ds Verts = g3[0];
                    if (bUse3Param)
                    {
                        for (int i = 0; i < Verts.Count; i++)
                        {
                            // The raise is added after Local2LonLat, so dbElevZ shifts the
                            // converted Z, not the local one.
                            Verts[i] = CLS_PrjInfo_Config.Local2LonLat(Verts[i], cif);
                            if(dbElevZ!=0)//统一抬高
                                Verts[i] = new GSOPoint3d(Verts[i].X, Verts[i].Y, Verts[i].Z + dbElevZ);
                        }
                    }
                    else
                    {
                        if (dbElevZ != 0)//统一抬高
                        {
                            for (int i = 0; i < Verts.Count; i++)
                                Verts[i] = new GSOPoint3d(Verts[i].X, Verts[i].Y, Verts[i].Z + dbElevZ);
                        }
                    }
                    // Triangulation always passes the BJ54 reference type, whether or not the 4/7
                    // conversion ran.
                    GSOGeoModel model1 = GSO3DAnalysis.BuildTriangulate(Verts, EnumGeoReferenceType.BJ54);
                    CreteModelTexture(model1, feature1, arryFieldTextures);     
                    // The slot is filled and then the index advanced, so reaching nMaxBagNum means
                    // the bag is full.
                    arryOfGeoModels[nBagIndex++] = model1;
                    if (nBagIndex >= nMaxBagNum)
                    {                        
                        // A full bag is named after k, the index of the feature that filled it.
                        // Since k only grows, names do not clash. For example, 2500 surfaces with
                        // a bag size of 1000 give 999.gcmb, 1999.gcmb and, from the remainder,
                        // 2500.gcmb.
                        GSOGeoModelBag.MergeToGCMB(arryOfGeoModels, strDestModelDir + "/" + k.ToString() + ".gcmb", "./Texture");
                        nBagIndex = 0;
                    }
                }
                // Progress is per top-level feature. For example, feature 50 of 200 gives 25.
                fProgress = ((float)(k + 1) / (float)nCount);
                int nProValue = (int)(fProgress * 100);
                // The bar only moves forward, and only when the whole percent changes, so Refresh
                // runs at most about 100 times.
                if (nProValue > (int)progressBar1.EditValue)
                {
                    progressBar1.EditValue=nProValue;
                    progressBar1.Refresh();
                }
            }
            //剩余不足一包的模型
            if (nBagIndex > 0)
            {
                // Only the first nBagIndex slots belong to this bag. Later slots still hold models
                // from the previous full bag, so they must not be merged.
                GSOGeoModel[] arryRestModels = new GSOGeoModel[nBagIndex];
                Array.Copy(arryOfGeoModels, arryRestModels, nBagIndex);
                // The remainder is named after nCount, which is larger than any k used above, so
                // it cannot overwrite a full bag.
                GSOGeoModelBag.MergeToGCMB(arryRestModels, strDestModelDir + "/" + nCount.ToString() + ".gcmb", "./Texture");
                nBagIndex = 0;
            }
            //输出数据文件           
            GenDataFile(strDestModelDir, strDestPath);
            // Forces the bar to full, since the scan's last step can stop it short when the folder
            // holds no .gcmb files.
            progressBar1.EditValue= 100;
            DialogResult rs= MessageBox.Show("转换完成,是否加载到当前地图中？", "提示", MessageBoxButtons.YesNo);
            if (rs == DialogResult.Yes)
            {
                // The layer is added to the main form's globe control, not to ctl.
                GarneVex.Instance.MainForm.GlobeControl.AddLayer(textBox_DestPath.Text);
            }
            // The form closes whether or not the layer was loaded.
            this.Close();
        }

        /// <summary>
        /// An exact, case-sensitive match on the value updates the first such row. Otherwise a new
        /// row is added.
        /// </summary>
        private void button_Commit_Click(object sender, EventArgs e)
        {
            string strFieldVal= textBox_FieldVal.Text;
            for (int k = 0; k < listView_Texture.Items.Count; k++)
            {
                if (listView_Texture.Items[k].Text == strFieldVal)
                {
                    // Texts are stored as typed, and numbers are only parsed later by
                    // GetRoadFieldTextures.
                    UpdateListItem(k, textBox_FieldVal.Text, textBox_TexW.Text, textBox_TexH.Text, textBox_TexRot.Text
                        , textBox_TexPath.Text);
                    return;
                }
            }
            // A new value goes to the end of the list.
            AddListItem(textBox_FieldVal.Text, textBox_TexW.Text, textBox_TexH.Text, textBox_TexRot.Text
                , textBox_TexPath.Text);
        }
        /// <summary>
        /// 获取纹理图片路径
        /// </summary>
        private void button_TexPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "支持格式(*.jpg,*.jpeg,*.png,*.bmp,*.gif,*.tif,*.ico)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.ico|*.*|*.*||";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Only the path box changes, and the row takes the path when Commit is pressed.
                textBox_TexPath.Text = ofd.FileName;
            }
        }
        /// <summary>
        /// 将控件数据转成数组数据
        /// </summary>
        private RoadFieldTexture[] GetRoadFieldTextures()
        {
            // An empty list gives null rather than an empty array, and FindFieldTexture treats
            // both the same way.
            if (listView_Texture.Items.Count < 1)
                return null;
            // Every row must have five cells, because SubItems[4] is read without a check.
            RoadFieldTexture[] rft = new RoadFieldTexture[listView_Texture.Items.Count];
            for (int k = 0; k < listView_Texture.Items.Count; k++)
            {
                RoadFieldTexture temp = new RoadFieldTexture();
                temp.m_strFieldVal= listView_Texture.Items[k].SubItems[0].Text;
                temp.m_fTexWidth = 1;
                // float.TryParse here uses the current culture, so the decimal separator follows
                // the system settings.
                float.TryParse(listView_Texture.Items[k].SubItems[1].Text,out temp.m_fTexWidth);
                temp.m_fTexHeight = 1;
                float.TryParse(listView_Texture.Items[k].SubItems[2].Text, out temp.m_fTexHeight);
                temp.m_fAngle = 0;
                float.TryParse(listView_Texture.Items[k].SubItems[3].Text, out temp.m_fAngle);
                temp.m_strTexPath= listView_Texture.Items[k].SubItems[4].Text;
                rft[k] = temp;
            }
            return rft;
        }
        /// <summary>
        /// //加载纹理配置文件
        /// </summary>
        private void LoadTexConfig(string strCfgPath)
        {
            // The list is cleared even when the file does not exist.
            listView_Texture.Items.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, no external DTDs or entities are fetched while loading.
            xmlDoc.XmlResolver = null;
            if (System.IO.File.Exists(strCfgPath))
            {
                xmlDoc.Load(strCfgPath);
                // Only Item elements directly under a Textures root are read, and rows are added
                // in document order.
                XmlNodeList itemList = xmlDoc.SelectNodes("/Textures/Item");
                if (itemList.Count > 0)
                {
                    foreach (XmlNode item in itemList)
                    {
                        // Every Item must carry all five attributes, or Value is read from a null
                        // attribute. The rotation column is stored under the name LineDirNo.
                        AddListItem(item.Attributes["FieldVal"].Value, item.Attributes["Width"].Value,
                               item.Attributes["Height"].Value, item.Attributes["LineDirNo"].Value,
                               item.Attributes["TexturePath"].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one Item per list row, in list order, under a Textures root, and replaces any
        /// existing file at the path.
        /// </summary>
        private void SaveTexConfig(string strCfgPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration dec;
            // XmlDocument.Save uses the encoding named in the declaration, so the file is written
            // as gb2312.
            dec = xmlDoc.CreateXmlDeclaration("1.0", "gb2312", null);
            xmlDoc.AppendChild(dec);
            XmlElement root = xmlDoc.CreateElement("Textures");
            xmlDoc.AppendChild(root);
            for (int k = 0; k < listView_Texture.Items.Count; k++)
            {
                XmlElement temp = xmlDoc.CreateElement("Item");
                // These attribute names must stay the same as the ones LoadTexConfig reads.
                temp.SetAttribute("FieldVal", listView_Texture.Items[k].SubItems[0].Text);
                temp.SetAttribute("Width", listView_Texture.Items[k].SubItems[1].Text);
                temp.SetAttribute("Height", listView_Texture.Items[k].SubItems[2].Text);
                temp.SetAttribute("LineDirNo", listView_Texture.Items[k].SubItems[3].Text);
                temp.SetAttribute("TexturePath", listView_Texture.Items[k].SubItems[4].Text);
                root.AppendChild(temp);
            }
            xmlDoc.Save(strCfgPath);
        }
        /// <summary>
        /// Saves the current texture list as an XML scheme.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "*.xml|*.xml||";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                SaveTexConfig(sfd.FileName);
            }
        }
        /// <summary>
        /// Loads an XML scheme and replaces the whole texture list with its items.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.xml|*.xml|*.*|*.*||";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                LoadTexConfig(ofd.FileName);
            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <param name="path1">基点路径</param>
        /// <param name="path2">目标点路径</param>
        public string GetRelativePath(string path1, string path2)
        {
            string[] path1x = path1.Split(new char[] { '/' });
            string[] path2x = path2.Split(new char[] { '/' });
            int mMin = path1x.Length >= path2x.Length ? path2x.Length : path1x.Length;
            // sameNo stays -1 when the first parts differ. In that case every path1 part after the
            // first adds a level.
            int sameNo = -1;
            for (int i = 0; i < mMin; i++)
            {
                if (path1x[i] == path2x[i])
                {
                    sameNo = i;
                }
                else break;
            }

            string upLevels = "";
            for (int i = 0; i < path1x.Length; i++)
            {
                // One "../" for each path1 element after the first element past the shared prefix.
                if (i > sameNo + 1)
                {
                    upLevels += "../";
                }
            }
            string downPath = "";
            for (int i = sameNo + 1; i < path2x.Length; i++)
            {
                downPath += "/" + path2x[i];
            }
            // Removes the leading slash that the loop puts before the first part.
            downPath = downPath.Substring(1);
            return upLevels + downPath;
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides sizes and positions, it connects the Load handler, the click
        /// handlers and the list selection handler defined above to their controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_CADPath = new TextEdit();
            this.button_CAdPath = new SimpleButton();
            this.progressBar1 = new ProgressBarControl();
            this.textBox_DestPath = new TextEdit();
            this.button_DestPath = new SimpleButton();
            this.groupBox1 = new GroupControl();
            this.buttonListFileds = new SimpleButton();
            this.label3 = new LabelControl();
            this.textBox_FieldVal = new TextEdit();
            this.listView_Texture = new ListView();
            this.button5 = new SimpleButton();
            this.label1 = new LabelControl();
            this.cbBox_Fields = new ComboBox();
            this.button4 = new SimpleButton();
            this.groupBox2 = new GroupControl();
            this.label12 = new LabelControl();
            this.label7 = new LabelControl();
            this.button_Commit = new SimpleButton();
            this.textBox_TexRot = new TextEdit();
            this.label6 = new LabelControl();
            this.textBox_TexH = new TextEdit();
            this.label5 = new LabelControl();
            this.label4 = new LabelControl();
            this.textBox_TexPath = new TextEdit();
            this.textBox_TexW = new TextEdit();
            this.button_TexPath = new SimpleButton();
            this.label2 = new LabelControl();
            this.buttonExit = new SimpleButton();
            this.buttonConvert = new SimpleButton();
            this.checkBox_Use4or7Param = new CheckBox();
            this.textBox_ElevZ = new TextEdit();
            this.textBox_BagNum = new TextEdit();
            this.label8 = new LabelControl();
            this.label9 = new LabelControl();
            this.label10 = new LabelControl();
            this.label11 = new LabelControl();
            ((ISupportInitialize)(this.textBox_CADPath.Properties)).BeginInit();
            ((ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((ISupportInitialize)(this.textBox_DestPath.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.textBox_FieldVal.Properties)).BeginInit();
            ((ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.textBox_TexRot.Properties)).BeginInit();
            ((ISupportInitialize)(this.textBox_TexH.Properties)).BeginInit();
            ((ISupportInitialize)(this.textBox_TexPath.Properties)).BeginInit();
            ((ISupportInitialize)(this.textBox_TexW.Properties)).BeginInit();
            ((ISupportInitialize)(this.textBox_ElevZ.Properties)).BeginInit();
            ((ISupportInitialize)(this.textBox_BagNum.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_CADPath
            // 
            this.textBox_CADPath.Location = new Point(170, 11);
            this.textBox_CADPath.Name = "textBox_CADPath";
            this.textBox_CADPath.Size = new Size(538, 20);
            this.textBox_CADPath.TabIndex = 3;
            // 
            // button_CAdPath
            // 
            this.button_CAdPath.Location = new Point(10, 8);
            this.button_CAdPath.Name = "button_CAdPath";
            this.button_CAdPath.Size = new Size(134, 24);
            this.button_CAdPath.TabIndex = 2;
            this.button_CAdPath.Text = "CAD数据路径...";
            this.button_CAdPath.Click += new EventHandler(this.button_CAdPath_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(10, 522);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(698, 11);
            this.progressBar1.TabIndex = 9;
            // 
            // textBox_DestPath
            // 
            this.textBox_DestPath.Location = new Point(170, 41);
            this.textBox_DestPath.Name = "textBox_DestPath";
            this.textBox_DestPath.Size = new Size(538, 20);
            this.textBox_DestPath.TabIndex = 8;
            // 
            // button_DestPath
            // 
            this.button_DestPath.Location = new Point(10, 38);
            this.button_DestPath.Name = "button_DestPath";
            this.button_DestPath.Size = new Size(134, 24);
            this.button_DestPath.TabIndex = 7;
            this.button_DestPath.Text = "目标数据路径...";
            this.button_DestPath.Click += new EventHandler(this.button_DestPath_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonListFileds);
            this.groupBox1.Controls.Add(this.listView_Texture);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbBox_Fields);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new Point(10, 99);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(698, 420);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.Text = "纹理设置";
            // 
            // buttonListFileds
            // 
            this.buttonListFileds.Location = new Point(254, 26);
            this.buttonListFileds.Name = "buttonListFileds";
            this.buttonListFileds.Size = new Size(152, 24);
            this.buttonListFileds.TabIndex = 20;
            this.buttonListFileds.Text = "列出该字段的所有值";
            this.buttonListFileds.Click += new EventHandler(this.buttonListFileds_Click);
            // 
            // label3
            // 
            this.label3.Location = new Point(16, 37);
            this.label3.Name = "label3";
            this.label3.Size = new Size(48, 14);
            this.label3.TabIndex = 18;
            this.label3.Text = "字段值：";
            // 
            // textBox_FieldVal
            // 
            this.textBox_FieldVal.Location = new Point(81, 31);
            this.textBox_FieldVal.Name = "textBox_FieldVal";
            this.textBox_FieldVal.Size = new Size(122, 20);
            this.textBox_FieldVal.TabIndex = 17;
            // 
            // listView_Texture
            // 
            this.listView_Texture.FullRowSelect = true;
            this.listView_Texture.GridLines = true;
            this.listView_Texture.HideSelection = false;
            this.listView_Texture.Location = new Point(11, 56);
            this.listView_Texture.Name = "listView_Texture";
            this.listView_Texture.Size = new Size(552, 220);
            this.listView_Texture.TabIndex = 16;
            this.listView_Texture.UseCompatibleStateImageBehavior = false;
            this.listView_Texture.View = View.Details;
            this.listView_Texture.SelectedIndexChanged += new EventHandler(this.listView_Texture_SelectedIndexChanged);
            // 
            // button5
            // 
            this.button5.Location = new Point(579, 96);
            this.button5.Name = "button5";
            this.button5.Size = new Size(108, 24);
            this.button5.TabIndex = 11;
            this.button5.Text = "加载方案";
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // label1
            // 
            this.label1.Location = new Point(11, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "选择字段";
            // 
            // cbBox_Fields
            // 
            this.cbBox_Fields.FormattingEnabled = true;
            this.cbBox_Fields.Location = new Point(89, 28);
            this.cbBox_Fields.Name = "cbBox_Fields";
            this.cbBox_Fields.Size = new Size(140, 22);
            this.cbBox_Fields.TabIndex = 7;
            // 
            // button4
            // 
            this.button4.Location = new Point(579, 56);
            this.button4.Name = "button4";
            this.button4.Size = new Size(108, 24);
            this.button4.TabIndex = 10;
            this.button4.Text = "保存方案";
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.textBox_FieldVal);
            this.groupBox2.Controls.Add(this.button_Commit);
            this.groupBox2.Controls.Add(this.textBox_TexRot);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBox_TexH);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBox_TexPath);
            this.groupBox2.Controls.Add(this.textBox_TexW);
            this.groupBox2.Controls.Add(this.button_TexPath);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new Point(11, 282);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(676, 127);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.Text = "添加或修改条目";
            // 
            // label12
            // 
            this.label12.Location = new Point(632, 63);
            this.label12.Name = "label12";
            this.label12.Size = new Size(12, 14);
            this.label12.TabIndex = 23;
            this.label12.Text = "度";
            // 
            // label7
            // 
            this.label7.Location = new Point(484, 63);
            this.label7.Name = "label7";
            this.label7.Size = new Size(60, 14);
            this.label7.TabIndex = 22;
            this.label7.Text = "纹理旋转：";
            // 
            // button_Commit
            // 
            this.button_Commit.Location = new Point(582, 92);
            this.button_Commit.Name = "button_Commit";
            this.button_Commit.Size = new Size(82, 24);
            this.button_Commit.TabIndex = 19;
            this.button_Commit.Text = "提交";
            this.button_Commit.Click += new EventHandler(this.button_Commit_Click);
            // 
            // textBox_TexRot
            // 
            this.textBox_TexRot.Location = new Point(556, 60);
            this.textBox_TexRot.Name = "textBox_TexRot";
            this.textBox_TexRot.Size = new Size(69, 20);
            this.textBox_TexRot.TabIndex = 21;
            // 
            // label6
            // 
            this.label6.Location = new Point(447, 63);
            this.label6.Name = "label6";
            this.label6.Size = new Size(12, 14);
            this.label6.TabIndex = 20;
            this.label6.Text = "米";
            // 
            // textBox_TexH
            // 
            this.textBox_TexH.Location = new Point(316, 60);
            this.textBox_TexH.Name = "textBox_TexH";
            this.textBox_TexH.Size = new Size(122, 20);
            this.textBox_TexH.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.Location = new Point(249, 63);
            this.label5.Name = "label5";
            this.label5.Size = new Size(48, 14);
            this.label5.TabIndex = 18;
            this.label5.Text = "纹理高：";
            // 
            // label4
            // 
            this.label4.Location = new Point(213, 63);
            this.label4.Name = "label4";
            this.label4.Size = new Size(12, 14);
            this.label4.TabIndex = 17;
            this.label4.Text = "米";
            // 
            // textBox_TexPath
            // 
            this.textBox_TexPath.Location = new Point(359, 31);
            this.textBox_TexPath.Name = "textBox_TexPath";
            this.textBox_TexPath.Size = new Size(294, 20);
            this.textBox_TexPath.TabIndex = 15;
            // 
            // textBox_TexW
            // 
            this.textBox_TexW.Location = new Point(81, 60);
            this.textBox_TexW.Name = "textBox_TexW";
            this.textBox_TexW.Size = new Size(122, 20);
            this.textBox_TexW.TabIndex = 16;
            // 
            // button_TexPath
            // 
            this.button_TexPath.Location = new Point(248, 29);
            this.button_TexPath.Name = "button_TexPath";
            this.button_TexPath.Size = new Size(104, 24);
            this.button_TexPath.TabIndex = 14;
            this.button_TexPath.Text = "纹理路径...";
            this.button_TexPath.Click += new EventHandler(this.button_TexPath_Click);
            // 
            // label2
            // 
            this.label2.Location = new Point(16, 63);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "纹理宽：";
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = DialogResult.Cancel;
            this.buttonExit.Location = new Point(621, 539);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new Size(87, 27);
            this.buttonExit.TabIndex = 13;
            this.buttonExit.Text = "退出";
            this.buttonExit.Click += new EventHandler(this.buttonExit_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new Point(516, 539);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new Size(87, 27);
            this.buttonConvert.TabIndex = 12;
            this.buttonConvert.Text = "转换";
            this.buttonConvert.Click += new EventHandler(this.buttonConvert_Click);
            // 
            // checkBox_Use4or7Param
            // 
            this.checkBox_Use4or7Param.AutoSize = true;
            this.checkBox_Use4or7Param.Location = new Point(10, 78);
            this.checkBox_Use4or7Param.Name = "checkBox_Use4or7Param";
            this.checkBox_Use4or7Param.Size = new Size(141, 18);
            this.checkBox_Use4or7Param.TabIndex = 14;
            this.checkBox_Use4or7Param.Text = "使用4/7参数转换坐标";
            this.checkBox_Use4or7Param.UseVisualStyleBackColor = true;
            // 
            // textBox_ElevZ
            // 
            this.textBox_ElevZ.Location = new Point(276, 73);
            this.textBox_ElevZ.Name = "textBox_ElevZ";
            this.textBox_ElevZ.Size = new Size(117, 20);
            this.textBox_ElevZ.TabIndex = 15;
            // 
            // textBox_BagNum
            // 
            this.textBox_BagNum.Location = new Point(541, 73);
            this.textBox_BagNum.Name = "textBox_BagNum";
            this.textBox_BagNum.Size = new Size(117, 20);
            this.textBox_BagNum.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.Location = new Point(199, 76);
            this.label8.Name = "label8";
            this.label8.Size = new Size(60, 14);
            this.label8.TabIndex = 17;
            this.label8.Text = "统一抬高：";
            // 
            // label9
            // 
            this.label9.Location = new Point(401, 76);
            this.label9.Name = "label9";
            this.label9.Size = new Size(12, 14);
            this.label9.TabIndex = 18;
            this.label9.Text = "米";
            // 
            // label10
            // 
            this.label10.Location = new Point(450, 76);
            this.label10.Name = "label10";
            this.label10.Size = new Size(72, 14);
            this.label10.TabIndex = 19;
            this.label10.Text = "每个模型打包";
            // 
            // label11
            // 
            this.label11.Location = new Point(667, 76);
            this.label11.Name = "label11";
            this.label11.Size = new Size(36, 14);
            this.label11.TabIndex = 20;
            this.label11.Text = "个对象";
            // 
            // FrmWeiDiCAD2Model
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(718, 576);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox_BagNum);
            this.Controls.Add(this.textBox_ElevZ);
            this.Controls.Add(this.checkBox_Use4or7Param);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.textBox_DestPath);
            this.Controls.Add(this.button_DestPath);
            this.Controls.Add(this.textBox_CADPath);
            this.Controls.Add(this.button_CAdPath);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmLocalCAD2Model";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "纬地模型转换";
            this.Load += new EventHandler(this.FrmLocalCAD2Model_Load);
            ((ISupportInitialize)(this.textBox_CADPath.Properties)).EndInit();
            ((ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((ISupportInitialize)(this.textBox_DestPath.Properties)).EndInit();
            ((ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.textBox_FieldVal.Properties)).EndInit();
            ((ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.textBox_TexRot.Properties)).EndInit();
            ((ISupportInitialize)(this.textBox_TexH.Properties)).EndInit();
            ((ISupportInitialize)(this.textBox_TexPath.Properties)).EndInit();
            ((ISupportInitialize)(this.textBox_TexW.Properties)).EndInit();
            ((ISupportInitialize)(this.textBox_ElevZ.Properties)).EndInit();
            ((ISupportInitialize)(this.textBox_BagNum.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
