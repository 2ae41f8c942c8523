/*
 * Walks the user through converting a LAS point cloud into a 3D Tiles JSON next to the source
 * file, then offers to load the result into the scene. On load and on each file choice,
 * CheckcoordinateEntity reads the file's EPSG code or WKT through lasInfo and sets up to three
 * coordinate choices: converted, original and recommended. The OK button passes the first non-null
 * choice in that order, or null to fall back to the screen centre, and runs DataProcessing on a
 * background task. The processing events come back through BeginInvoke to drive the progress bar,
 * report errors or load the layer. A fly-completed handler then checks whether the loaded cloud
 * lies under the terrain.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.PluginCommon.Forms.Coordinate;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using CalreRix.Engine;
using GarneVex.DataProcessingBuilder;
using DalnoLin.Scene;
using GarneVex.Core.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms
{
    /// <summary>
    /// Modal import dialog; a new instance is expected for each import, since its state and event
    /// subscriptions live on the instance.
    /// </summary>
    public class FormImportLASto3DTiles : XtraFormBase
    {
        private TxSceneControl _globeControl;
        private string _filePath;//las文件路径  

        /// <summary>
        /// Set only in the success handler once the tiles are added to the scene; the fly-completed
        /// handler reads it.
        /// </summary>
        private ITxNode layerNode;
        /// <summary>
        /// 父节点
        /// </summary>
        private ITxNode _parentNode;        //所在图层树父节点

        /// <summary>
        /// Chosen in the coordinate settings dialog; when set it wins over originalCoordinateEntity
        /// and recommendCoordinateEntity, both in RefreshInfo and in buttonOk_Click.
        /// </summary>
        private CoordinateSQLData convertCoordinateEntity = null;//转换后的工程投影信息
        /// <summary>
        /// Read from the LAS file, either by EPSG lookup or by decoding its WKT; second in
        /// precedence.
        /// </summary>
        private CoordinateSQLData originalCoordinateEntity = null;//原始坐标信息
        /// <summary>
        /// Derived from the view's focal longitude when the file has no projection at all; used
        /// only when the other two are null.
        /// </summary>
        private CoordinateSQLData recommendCoordinateEntity = null;//推荐坐标系

        private FormCoordinateSetting formCoordinateSettingAll;//新的工程坐标系配置
        /// <summary>
        /// Recomputed from the file's X extent on every coordinate check; when true, all projection
        /// controls are disabled.
        /// </summary>
        private bool sourceFileIsLonLat = false; //源数据是否是经纬度
        /// <summary>
        /// Created in the Load handler, so buttonOk_Click and FormClosing depend on Load having
        /// run; its handlers are removed in FormClosed.
        /// </summary>
        private DataProcessing dataProcessing = null;
        /// <summary>
        /// One reader shared by every check: GetLASFileEPSG points it at the current file, and the
        /// range helpers then read from that same state.
        /// </summary>
        private PribeVikLasFileInfo lasInfo = new PribeVikLasFileInfo();
        private Txe3DTilesLayer pointCloudLayer = null;//点云数据的
        /// <summary>
        /// True between SetControlEnableFalse and SetControlEnableTrue; FormClosing uses it to ask
        /// before aborting a running conversion.
        /// </summary>
        private bool IsProcess = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCoordinate;
        private DevExpress.XtraEditors.CheckEdit checkEditUseProject;
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.TextEdit txtLfpName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditXml;
        private DevExpress.XtraEditors.SimpleButton simpleButtonXml;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditLfp;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        public DevExpress.XtraEditors.ProgressBarControl progressBarLoadOsgb;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.SimpleButton btnCenter;

        #region 三维数据加载前的编辑功能
        /// <summary>
        /// Stores the scene, the initial LAS path and the layer-tree parent that the finished layer
        /// is added under. Removing the handler before adding it keeps exactly one subscription for
        /// this instance.
        /// </summary>
        public FormImportLASto3DTiles(TxSceneControl globeControl, string filePath, ITxNode parentNode)
        {
            _globeControl = globeControl;
            _filePath = filePath;
            _parentNode = parentNode;
            InitializeComponent();

            _globeControl.GlobeManipulator.FlyCompletedEvent -= GlobeManipulator_FlyCompletedEvent;
            _globeControl.GlobeManipulator.FlyCompletedEvent += GlobeManipulator_FlyCompletedEvent;
        }
        // 飞行完成后执行的方法
        private void GlobeManipulator_FlyCompletedEvent(FlyCompletedEventArgs e)
        {
            // Detaches itself on the first fly completion, whichever fly that is, so the height
            // check runs at most once per dialog and does something only if layerNode is set by
            // then.
            _globeControl.GlobeManipulator.FlyCompletedEvent -= GlobeManipulator_FlyCompletedEvent;
            //点云在地表下的处理
            if (layerNode != null)
            {
                var layer = layerNode.TxLayer as Txe3DTilesLayer;

                var tz = layer.BoundingRegion.MaximumHeight;
                var bz = layer.BoundingRegion.MinimumHeight;
                // The vertical midpoint of the cloud's bounding region is the reference. For
                // example, heights of 10 and 30 give a centre of 20.
                var centerZ = (tz + bz) / 2;

                double wsZ = _globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.West, layer.BoundingRegion.Rectangle.South);
                double wnZ = _globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.West, layer.BoundingRegion.Rectangle.North);
                double esZ = _globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.East, layer.BoundingRegion.Rectangle.South);
                double enZ = _globeControl.Scene.Globe.GetHeight(layer.BoundingRegion.Rectangle.East, layer.BoundingRegion.Rectangle.North);

                // Terrain at all four corners of the region must be at or above that midpoint.
                // With a centre of 20, corner heights of 25, 22, 21 and 20 pass, but a single
                // corner at 19 skips the transparency step.
                if (wsZ >= centerZ && wnZ >= centerZ && esZ >= centerZ && enZ >= centerZ)
                {
                    Main.BeginInvokeTask(() =>
                    {
                        //以上层级地形设置为半透明
                        VelviVio.Instance.RunAction(null,
                "GarneVex.BasePlugin.CtrlActions.OnTerrainPellucidityCtrlAction", 50);

                        VelviVio.Instance.MainForm.Output("点云数据在地形以下，已自动开启50%地表透明度", InfoType.Information);
                    });
                }
            }
        }

        /// <summary>
        /// Order matters: SetTextInfo fills the paths first, CheckcoordinateEntity then reads that
        /// file, and only then is the processor created and its three events hooked. Failures are
        /// only logged, so the dialog still opens.
        /// </summary>
        private void FormImportLASto3DTiles_Load(object sender, EventArgs e)
        {
            try
            {
                progressBarLoadOsgb.Visible = false;
                SetTextInfo(_filePath);
                //计算屏幕中心经纬度，高程
                CheckcoordinateEntity();
                dataProcessing = new DataProcessing();
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;//设置处理完成动作
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;//设置进度条相关
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler; //设置错误相关动作

                //让操作记录可以不等待，不影响这个面板的操作
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    //添加点云数据  
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5034, true);
                });
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }
        /// <summary>
        /// Only one .las file can be picked. Choosing one replaces both paths and re-runs
        /// detection, which clears any earlier coordinate choice through Init.
        /// </summary>
        private void simpleButtonXml_Click(object sender, EventArgs e)
        {
            //打开文件对话框来得到文件名
            OpenFileDialog openFileDialogLoadOsgb = new OpenFileDialog();
            openFileDialogLoadOsgb.Filter = "*.las|*.las";
            openFileDialogLoadOsgb.Multiselect = false;
            if (openFileDialogLoadOsgb.ShowDialog(this) == DialogResult.OK)
            {
                SetTextInfo(openFileDialogLoadOsgb.FileName);
                CheckcoordinateEntity();
            }
        }
        //设置las文件信息文件
        private void SetTextInfo(string lasPath)
        {
            // Setting txtLfpName raises its TextChanged handler, which rebuilds the output path.
            // For example, C:\pc\a.las gives the name a and the output C:\pc\a.json.
            textEditXml.Text = lasPath;
            txtLfpName.Text = Path.GetFileNameWithoutExtension(lasPath);
        }
        //1.la文件名称修改后图层文件名也会自动修改，同时判断名字是否是冲突的。
        private void txtLfpName_TextChanged(object sender, EventArgs e)
        {
            // The output JSON always goes into the source file's folder, named after the trimmed
            // layer name. The red warning shows whenever a file with that name already exists, and
            // the OK button refuses to start while it shows.
            string folePath = Path.GetDirectoryName(textEditXml.Text);
            textEditLfp.Text = Path.Combine(folePath, txtLfpName.Text.Trim() + ".json");
            labelWarning.Visible = File.Exists(textEditLfp.Text);
        }

        /// <summary>
        /// Clears all three coordinate choices. Unchecking the box can raise
        /// checkEditUseProject_CheckedChanged, which also refreshes the memo text.
        /// </summary>
        private void Init()
        {
            convertCoordinateEntity = null;
            originalCoordinateEntity = null;
            recommendCoordinateEntity = null;
            checkEditUseProject.Checked = false;
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
        }


        /// <summary>
        /// 检测坐标信息
        /// </summary>
        private void CheckcoordinateEntity()
        {
            // Init must run first so that no choice from a previously selected file survives.
            Init();
            var info = GetLASFileEPSG(textEditXml.Text);
            var epsgid = info.Item2;
            //las没有源信息存储的用户窗口填充当前窗口的经纬度
            //las使用经纬度时  工程坐标系设置为灰色 使用自动填充
            sourceFileIsLonLat = GetSourceFileIsLonLat();
            if (!sourceFileIsLonLat)
            {
                checkEditUseProject.Enabled = true;
                btnCenter.Enabled = true;
                //检查文件是否有投影身份
                if (info.Item1)
                {
                    // This repeats the test inside GetLASFileEPSG: a code above 10 means the EPSG
                    // route, otherwise the usable result came from the WKT text.
                    if (info.Item2 > 10)
                    {
                        // The catalogue entry is cloned, so later edits do not touch the shared
                        // CoordinateHelper list. No matching EPSG gives null and the error path.
                        originalCoordinateEntity = CoordinateHelper.coordinates.Where(o => o.epsg == epsgid)
                            .FirstOrDefault()?.Clone();
                    }
                    else
                    {
                        originalCoordinateEntity = CoordinateHelper.decodeWKTstr(info.Item3);
                    }
                    if (originalCoordinateEntity == null)
                    {
                        SetErrCoordinate();
                    }
                    else
                    {
                        // A projection was found, so the screen-centre option is turned off.
                        btnCenter.Enabled = false;
                        RefreshInfo();
                    }
                }
                else
                {
                    //指挥他有错误码没有投影信息的 坐标织带为空 有坐标字符串时有投影表示
                    if (info.Item3.Length == 0)
                    {
                        SetRecommend();
                    }
                    else
                    {
                        SetErrCoordinate();
                    }
                }
            }
            else
            {
                // Longitude/latitude data bypasses projection entirely; RefreshInfo shows the
                // fixed lon/lat message and every projection control is disabled.
                RefreshInfo();
                checkEditUseProject.Enabled = false;
                btnCenter.Enabled = false;
                simpleButtonCoordinate.Enabled = false;
            }
        }
        //设置投影信息为错误
        private void SetErrCoordinate()
        {
            // Leaves every coordinate choice null, so unless the user configures one, OK imports
            // at the screen centre.
            memoEdit1.Text = "该数据投影信息不正确，无法正常加载数据；\r\n可勾选“工程坐标系转换”配置正确投影信息，或使用“屏幕中心点”导入数据。";
            XtraMessageBox.Show(Main as Form, "该数据投影信息不正确，可使用坐标系配置或屏幕中心点导入", "提示",
                                 MessageBoxButtons.OK);
        }

        //设置推荐坐标系
        private void SetRecommend()
        {
            // The recommendation is computed before the question is asked. Answering No keeps it
            // as the fallback and shows it; Yes opens the settings dialog.
            btnCenter.Enabled = true;
            SetRecommendCoordinate();
            XtraMessageBoxArgs args = MessageArgs.GetYesNo(Main as Form,
                                                "提示",
                                                "该数据不包含投影信息，是否开启“工程坐标系转换”？",
                                                MessageBoxIcon.Warning, "是", "否");
            var dr = XtraMessageBox.Show(args);
            if (dr == DialogResult.Yes)
            {
                ShowFormCoordinateSetting();
            }
            else
            {
                RefreshInfo();
            }
        }

        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            ShowFormCoordinateSetting();
        }

        //显示工程坐标系配置界面
        private void ShowFormCoordinateSetting()
        {
            // Keeps a single settings dialog at a time. AllColse clears the field, so the next
            // call builds a fresh one.
            if (formCoordinateSettingAll == null)
            {
                formCoordinateSettingAll = new FormCoordinateSetting(AllColse);
                formCoordinateSettingAll.ControlRibbonTreeEnable = false;
            }
            if (!formCoordinateSettingAll.Visible)
            {
                // Pre-fills the dialog with the same precedence buttonOk_Click uses: converted,
                // then original, then recommended.
                formCoordinateSettingAll.CurrentCoordinateInfo =
                    convertCoordinateEntity?.ToCoordinateInfo() ?? originalCoordinateEntity?.ToCoordinateInfo() ??
                     recommendCoordinateEntity?.ToCoordinateInfo();
                formCoordinateSettingAll.Show(this);
                // The settings dialog is modeless, so this form is disabled by hand. Only AllColse
                // enables it again.
                Enabled = false;
            }
        }

        //工程坐标配置界面关闭的回调函数
        private void AllColse(CoordinateInfo obj)
        {
            // A returned CoordinateInfo becomes the conversion and checks the box. A null result
            // (cancel) keeps any earlier conversion and unchecks the box only when none exists.
            if (obj != null)
            {
                checkEditUseProject.CheckState = CheckState.Checked;
                convertCoordinateEntity = obj.ToSQLCoordinateData().Clone();
            }
            else
            {
                if (convertCoordinateEntity == null)
                    checkEditUseProject.CheckState = CheckState.Unchecked;
            }
            RefreshInfo();
            formCoordinateSettingAll = null;
            Enabled = true;
        }
        //采用屏幕中心点
        private void btnCenter_Click(object sender, EventArgs e)
        {
            // With both file-derived choices cleared, and the conversion cleared by unchecking,
            // all three are null, so OK sends no coordinate and isScreenCenter becomes true.
            originalCoordinateEntity = null;
            recommendCoordinateEntity = null;
            checkEditUseProject.CheckState = CheckState.Unchecked;
            RefreshInfo();
        }

        //获取推荐坐标系
        private void SetRecommendCoordinate()
        {
            double latitude = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Latitude;
            double longitude = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Longitude;
            // Uses only the focal point's longitude and latitude; the height is fixed at 0 because
            // zone selection ignores it. The result is null when no catalogue entry matches.
            recommendCoordinateEntity = GetCoordinateInfoByPointLoc(new GeoPoint(longitude, latitude, 0))?.ToSQLCoordinateData();
        }

        //刷新界面
        private void RefreshInfo()
        {
            // The checks run in priority order and each one returns early: lon/lat data,
            // conversion, original projection, recommendation, and finally the live screen-centre
            // values.
            if (sourceFileIsLonLat)
            {
                memoEdit1.Text = "该数据为经纬度信息，将按照经纬度信息进行加载，不支持自定义工程坐标系。";
                return;
            }
            if (convertCoordinateEntity != null)
            {
                memoEdit1.Text = convertCoordinateEntity.ToSimpleString();
                return;
            }
            if (originalCoordinateEntity == null)
            {
                if (recommendCoordinateEntity != null)
                {
                    memoEdit1.Text = $"未读取到模型的投影信息\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当推荐的投影信息加载模型。\r\n{recommendCoordinateEntity.ToSimpleString()}";
                }
                else
                {
                    // The focal point is read at display time, so this text can differ from the
                    // point buttonOk_Click samples later if the view moves.
                    double latitude = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Latitude;
                    double longitude = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Longitude;
                    double height = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Height;
                    memoEdit1.Text =
                        $"未读取到模型的坐标信息；\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。\r\n经度：{longitude}\r\n纬度：{latitude}\r\n高度：{height}";
                }
                return;
            }
            memoEdit1.Text = originalCoordinateEntity.ToSimpleString();
        }

        /// <summary>
        /// 点云数据是否可以投影。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>可以投影，投影信息。不可以投影的时候 epsgid = 0 提示了wkt转换的字符串</returns>
        private Tuple<bool, long, string> GetLASFileEPSG(string fileName)
        {
            // Returns (usable, code, wkt). A code above 10 short-circuits with an empty WKT.
            // Otherwise the WKT is read, and more than five characters makes it usable while the
            // small code is kept. For example, code 0 with an empty WKT gives (false, 0, "").
            string wkt = "";
            lasInfo.FilePath = fileName;
            // This call also loads the file into lasInfo, which GetSourceFileIsLonLat and GetMaxX
            // rely on; its return value is not used.
            bool bvalue = lasInfo.startCheck();
            int epsgid = lasInfo.getEPSGCode();
            if (epsgid > 10)
            {
                return new Tuple<bool, long, string>(true, epsgid, wkt);
            }
            wkt = lasInfo.getWKTGeoInfo();
            if (wkt.Count() > 5)//这个判断不是官方的 2.1.0版本的勾选导入坐标系方式添加的。
            {
                return new Tuple<bool, long, string>(true, epsgid, wkt);
            }
            return new Tuple<bool, long, string>(false, epsgid, wkt);
        }

        //状态改变
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking discards the conversion. Checking opens the settings dialog only when no
            // conversion exists yet; otherwise it just re-enables the configure button.
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            if (!checkEditUseProject.Checked)
            {
                convertCoordinateEntity = null;
                RefreshInfo();
                return;
            }
            if (convertCoordinateEntity == null)
                ShowFormCoordinateSetting();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Recomputed here so that a file created after the name was typed still blocks the
            // import.
            labelWarning.Visible = File.Exists(textEditLfp.Text);
            if (string.IsNullOrEmpty(txtLfpName.Text))
            {
                XtraMessageBox.Show(this, "图层名称不能为空！", "提示");
                return;
            }
            if (!labelWarning.Visible)
            {
                //检查无文件权限的情况
                while (!FileHelper.CanWriteToFolder(Path.GetDirectoryName(textEditLfp.Text)))
                {
                    XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this,
                                                    "提示",
                                                    "<b>无写入权限</b><br><br>需在同目录生成索引，当前路径无写入\r\n权限；可联系管理员授权！",
                                                    MessageBoxIcon.None, "重试", "关闭");
                    if (System.Windows.Forms.DialogResult.Yes != XtraMessageBox.Show(args))
                        return;

                }
                // Locks the inputs and sets IsProcess before the background work starts, so
                // closing the form now prompts first.
                SetControlEnableFalse();
                CoordinateInfo coordinate = null;
                // Null when no choice exists, which the processor receives as the screen-centre
                // case below.
                coordinate = convertCoordinateEntity?.ToCoordinateInfo() ?? originalCoordinateEntity?.ToCoordinateInfo() ??
                    recommendCoordinateEntity?.ToCoordinateInfo();
                //确定新图层的经纬度范围
                GeoPoint point = new GeoPoint();
                // Only latitude and longitude are set on the point passed to the processor.
                point.Latitude = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Latitude;
                point.Longitude = _globeControl.GlobeManipulator.Viewpoint.FocalPoint.Longitude;

                //1做数据缩放
                bool isPart = false;
                // isPart is computed only when the coordinate comes from the recommendation or the
                // screen centre. It is true when the data's largest X is below 100000.
                if (originalCoordinateEntity == null && convertCoordinateEntity == null)
                {
                    double maxX = GetMaxX();
                    isPart = maxX < 100000;
                }
                bool isScreenCenter = coordinate == null;

                //让操作记录可以不等待，不影响这个面板的操作
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    //点击确定按钮  
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5036, true);
                });

                // Processing runs on a pool thread. This handler returns at once, and results
                // arrive only through the three DataProcessing events.
                Task.Run(() =>
                {
                    dataProcessing.ProcessingLASto3DTiles(textEditXml.Text, textEditLfp.Text, coordinate, point, isScreenCenter, isPart, sourceFileIsLonLat);
                });

                //让操作记录可以不等待，不影响这个面板的操作
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    //完成确认并加载  
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5037, true);
                });
            }
            else
            {
                // An output file with this name exists, so focus returns to the name box for
                // editing.
                txtLfpName.Focus();
                txtLfpName.SelectAll();
            }
        }

        private bool GetSourceFileIsLonLat()
        {
            double top, right, left, bottom, zMax, zMin;
            lasInfo.getDataRange(out left, out right, out bottom, out top, out zMin, out zMax);
            double distX = right - left;//经度（最长为360度）
            // An X span under 0.1 is taken as degrees. For example, 116.30 to 116.35 gives 0.05
            // and true, while 500000 to 500800 gives 800 and false.
            return right - left < 0.1;
        }
        private double GetMaxX()
        {
            double top, right, left, bottom, zMax, zMin;
            lasInfo.getDataRange(out left, out right, out bottom, out top, out zMin, out zMax);
            // Returns the right edge of the X range from the same lasInfo state as
            // GetSourceFileIsLonLat.
            return right;
        }

        /// <summary>
        /// 根据屏幕中心点经纬度信息 获取推荐坐标系
        /// </summary>
        /// <param name="point3D"></param>
        /// <returns></returns>
        private CoordinateInfo GetCoordinateInfoByPointLoc(GeoPoint point3D)
        {
            double longitude = point3D.Longitude;
            //根据中心点查询对应的中央子午线
            int index = (int)longitude / 3;
            // Picks the nearer multiple of 3. For 116.4, the candidates 114 and 117 are 2.4 and
            // 0.6 away, so 117 is chosen.
            double centerLong = Math.Abs(index * 3 - longitude) > Math.Abs(index * 3 + 3 - longitude) ? (index + 1) * 3 : index * 3;
            // Takes the first catalogue entry with type 0, that central meridian and a datum name
            // containing 2000, cloned from the shared list; no match gives null.
            var recommendCoordinateEntity = CoordinateHelper.coordinates.Find(item => item.type == 0 && item.meridian == centerLong && item.datum_cn_name.Contains("2000"))?.Clone();
            return recommendCoordinateEntity?.ToCoordinateInfo();
        }

        private void SetControlEnableFalse()
        {
            // IsProcess and the cursor change together with the controls, so FormClosing and the
            // UI always agree that work is running.
            IsProcess = true;
            btnCenter.Enabled = false;
            buttonOk.Enabled = false;
            progressBarLoadOsgb.Visible = true;
            simpleButtonXml.Enabled = false;
            txtLfpName.Properties.ReadOnly = true;
            checkEditUseProject.Enabled = false;
            simpleButtonCoordinate.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
        }
        private void SetControlEnableTrue()
        {
            // The configure button comes back only while the box is checked; the progress bar
            // stays visible with its last value.
            IsProcess = false;
            btnCenter.Enabled = true;
            buttonOk.Enabled = true;
            simpleButtonXml.Enabled = true;
            txtLfpName.Properties.ReadOnly = false;
            checkEditUseProject.Enabled = true;
            if (checkEditUseProject.Checked)
            {
                simpleButtonCoordinate.Enabled = true;
            }
            this.Cursor = Cursors.Default;
        }

        //1.处理ositin文件转换进度条事件
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // The event can arrive from the processing thread, so the update is posted to the UI
            // thread.
            BeginInvoke(new MethodInvoker(() =>
            {
                this.progressBarLoadOsgb.EditValue = e.CurrentSingleStep;
            }));
        }

        //osgb数据处理异常
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // The fallback text is only logged; the dialog below appends e.ErrorInfo as it is.
            var msg = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(msg, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(msg);
            BeginInvoke(new MethodInvoker(() =>
            {
                string fileName = Path.GetFileName(textEditXml.Text);
                XtraMessageBox.Show(this,fileName+"数据异常，未处理成功，"+ e.ErrorInfo + " 如有问题，可联系官方客服。", "提示",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Re-enabling clears IsProcess, so the user can change settings and retry without
                // reopening the dialog.
                SetControlEnableTrue();
            }));
        }

        //1.处理osgb完成后的操作
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                // Resetting IsProcess through SetControlEnableTrue before Close means FormClosing
                // does not ask about aborting.
                progressBarLoadOsgb.EditValue = 100;
                SetControlEnableTrue();
                //将数据加载到场景中
                var dr = XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    var path2 = textEditLfp.Text;
                    // The generated JSON is added under the parent node passed to the constructor;
                    // a null node skips the layer setup, but the form still closes.
                    var node = _globeControl.AddData(path2, _parentNode);

                    node?.Location();
                    if (node != null)
                    {
                        // Stored for the fly-completed handler, which checks this layer against
                        // the terrain.
                        layerNode = node;
                        pointCloudLayer = (Txe3DTilesLayer)node.TxLayer;

                        pointCloudLayer.Show = true;
                        node.Location();
                    }
                    this.Close();
                }
                else
                {
                    this.Close();

                }

            }));
        }

        private double GetLastZ(string jsonFilePath)
        {
            try
            {
                // Reads root.boundingVolume.box and returns its last element as a double; a
                // missing value or any read or cast failure returns 0.
                dynamic json = JsonHelp.Readjson<dynamic>(jsonFilePath);
                dynamic Lastz = json.root.boundingVolume.box.Last;
                if (Lastz != null)
                    return (double)Lastz;
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }

        }

        private void FormImportLASto3DTiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a running conversion prompts. OK calls Escape and lets the close continue,
            // while Cancel keeps the form open.
            if (IsProcess)
            {
                var dr = XtraMessageBox.Show(this, "数据正在处理中，是否确定关闭处理窗口？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    dataProcessing.Escape();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void progressBarLoadOsgb_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Position 0 shows nothing, 1 to 99 shows the progress text with the value, and
            // exactly 100 switches to the completion text.
            if (progressBarLoadOsgb.Position > 0)
            {
                e.DisplayText = string.Format("转换中，请稍候...({0})", e.Value);
                if (progressBarLoadOsgb.Position == 100)
                {
                    e.DisplayText = "转换完成(100%)";
                }
            }
            else
            {
                e.DisplayText = string.Empty;
            }
        }

        private void FormImportLASto3DTiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooking stops the processor from calling into this closed form if it raises events
            // later.
            dataProcessing.successEventHandler -= DataProcessing_successEventHandler;//设置处理完成动作
            dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;//设置进度条相关
            dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler; //设置错误相关动作
        }

        private void txtLfpName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace is code 8 and always passes, so the user can still delete text.
            if (e.KeyChar == 8)//Backspace
            {
                return;
            }

            char inputChar = e.KeyChar;
            bool isValid = IsValidFileNameChar(inputChar);
            if (!isValid)
            {
                // 阻止输入非法字符
                e.Handled = true;
            }
        }
        //限制文件名不允许非法字符
        private bool IsValidFileNameChar(char inputChar)
        {
            // Any character the platform forbids in file names is swallowed, so the typed layer
            // name stays usable as the JSON file name.
            char[] invalidChars = Path.GetInvalidFileNameChars();
            int index = Array.IndexOf(invalidChars, inputChar);
            return index < 0;
        }
        #endregion

        /// <summary>
        /// Releases designer components only when disposing explicitly, then defers to the base
        /// form.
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
        /// Builds the layout and wires every handler, including Load, FormClosing and FormClosed.
        /// The constructor calls it before subscribing to scene events.
        /// </summary>
        private void InitializeComponent()
        {
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtLfpName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditXml = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonXml = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditLfp = new DevExpress.XtraEditors.TextEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.progressBarLoadOsgb = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCenter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfpName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLfp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit1.EditValue = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            this.memoEdit1.Location = new System.Drawing.Point(17, 190);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(475, 135);
            this.memoEdit1.TabIndex = 80;
            // 
            // simpleButtonCoordinate
            // 
            this.simpleButtonCoordinate.Enabled = false;
            this.simpleButtonCoordinate.Location = new System.Drawing.Point(147, 156);
            this.simpleButtonCoordinate.Name = "simpleButtonCoordinate";
            this.simpleButtonCoordinate.Size = new System.Drawing.Size(87, 24);
            this.simpleButtonCoordinate.TabIndex = 79;
            this.simpleButtonCoordinate.Text = "坐标系配置";
            this.simpleButtonCoordinate.Click += new System.EventHandler(this.simpleButtonCoordinate_Click);
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.Location = new System.Drawing.Point(17, 157);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "工程坐标系转换";
            this.checkEditUseProject.Size = new System.Drawing.Size(107, 20);
            this.checkEditUseProject.TabIndex = 77;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWarning.Appearance.Font = new System.Drawing.Font("Yu Gothic Medium", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new System.Drawing.Point(398, 55);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 26);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLfpName
            // 
            this.txtLfpName.AllowDrop = true;
            this.txtLfpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLfpName.Location = new System.Drawing.Point(90, 57);
            this.txtLfpName.Margin = new System.Windows.Forms.Padding(4);
            this.txtLfpName.Name = "txtLfpName";
            this.txtLfpName.Size = new System.Drawing.Size(286, 20);
            this.txtLfpName.TabIndex = 69;
            this.txtLfpName.TextChanged += new System.EventHandler(this.txtLfpName_TextChanged);
            this.txtLfpName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLfpName_KeyPress);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(22, 60);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 68;
            this.labelControl4.Text = "图层名称：";
            // 
            // textEditXml
            // 
            this.textEditXml.AllowDrop = true;
            this.textEditXml.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditXml.Location = new System.Drawing.Point(90, 29);
            this.textEditXml.Margin = new System.Windows.Forms.Padding(4);
            this.textEditXml.Name = "textEditXml";
            this.textEditXml.Properties.ReadOnly = true;
            this.textEditXml.Size = new System.Drawing.Size(286, 20);
            this.textEditXml.TabIndex = 60;
            // 
            // simpleButtonXml
            // 
            this.simpleButtonXml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonXml.Location = new System.Drawing.Point(397, 28);
            this.simpleButtonXml.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonXml.Name = "simpleButtonXml";
            this.simpleButtonXml.Size = new System.Drawing.Size(60, 22);
            this.simpleButtonXml.TabIndex = 61;
            this.simpleButtonXml.Text = "选择";
            this.simpleButtonXml.Click += new System.EventHandler(this.simpleButtonXml_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtLfpName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.textEditXml);
            this.groupBox3.Controls.Add(this.simpleButtonXml);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.textEditLfp);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(17, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(475, 126);
            this.groupBox3.TabIndex = 76;
            this.groupBox3.Text = "文件信息";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "源数据路径：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 88);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "转换后路径：";
            // 
            // textEditLfp
            // 
            this.textEditLfp.AllowDrop = true;
            this.textEditLfp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditLfp.Location = new System.Drawing.Point(90, 85);
            this.textEditLfp.Margin = new System.Windows.Forms.Padding(4);
            this.textEditLfp.Name = "textEditLfp";
            this.textEditLfp.Properties.ReadOnly = true;
            this.textEditLfp.Size = new System.Drawing.Size(286, 20);
            this.textEditLfp.TabIndex = 63;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::GarneVex.DataImport.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(122, 160);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 78;
            this.pictureEdit1.ToolTip = "建议按照默认导入，如果数据匹配不上，考虑采用工程坐标系导入";
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarLoadOsgb.Location = new System.Drawing.Point(17, 343);
            this.progressBarLoadOsgb.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Properties.ShowTitle = true;
            this.progressBarLoadOsgb.Properties.Step = 1;
            this.progressBarLoadOsgb.Size = new System.Drawing.Size(326, 20);
            this.progressBarLoadOsgb.TabIndex = 73;
            this.progressBarLoadOsgb.Visible = false;
            this.progressBarLoadOsgb.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarLoadOsgb_CustomDisplayText);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(427, 342);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 75;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(354, 341);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 24);
            this.buttonOk.TabIndex = 74;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.Location = new System.Drawing.Point(245, 156);
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Size = new System.Drawing.Size(87, 24);
            this.btnCenter.TabIndex = 81;
            this.btnCenter.Text = "屏幕中心点";
            this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
            // 
            // FormImportLASto3DTiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(510, 383);
            this.Controls.Add(this.btnCenter);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.simpleButtonCoordinate);
            this.Controls.Add(this.checkEditUseProject);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBarLoadOsgb);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormImportLASto3DTiles";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "点云数据导入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImportLASto3DTiles_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormImportLASto3DTiles_FormClosed);
            this.Load += new System.EventHandler(this.FormImportLASto3DTiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfpName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLfp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
