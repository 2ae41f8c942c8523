/*
 * Runs a dialog that converts one LAS point cloud file into a JSON tileset placed next to it, and
 * can then add the result to the scene. When the form is shown, or when another file is picked,
 * the shared lasInfo reader inspects the file. The code then picks one placement: the file's own
 * projection, a recommended 3-degree zone taken from the camera, or the screen center. The memo
 * box explains which one will be used, and the user may override it with a system chosen in
 * FormCoordinateSetting, which disables this dialog until its callback returns. OK hands the
 * chosen system, the camera point and the flags to DataProcessing on a worker task. Progress,
 * error and success come back through its events; after the layer is added, the first fly-over
 * checks the terrain under the layer's corners and may turn on terrain transparency.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 点云数据发布
    /// </summary>
    public partial class FormImportLASto3DTiles : XtraFormBase
    {
        /// <summary> 坐标转换目标系 </summary>
        private CoordinateEntity convertCoordinateEntity = null;
        /// <summary> 转换系信息窗口 </summary>
        private Builder.FormCoordinateSetting formCoordinateSettingAll;

        /// <summary> 读取的投影信息 </summary>
        private CoordinateEntity originalCoordinateEntity = null;
        ///<summary>推荐坐标信息</summary>
        private CoordinateEntity recommendCoordinateEntity = null;
        ///<summary>是否使用经纬度转换</summary>
        private bool sourceFileIsLonLat = false;

        /// <summary>
        /// 数据处理组件
        /// </summary>
        private DataProcessing dataProcessing = null;
        /// <summary>
        /// 三维场景控件
        /// </summary>
        private DalnoLin.Core.SceneControl _globeControl;
        /// <summary>
        /// Path passed in by the caller; it only fills the text boxes on Load, after which
        /// textEditXml holds the file actually processed.
        /// </summary>
        private string  _filePath;

        /// <summary>
        /// One reader is reused for every file: GetLASFileEPSG points it at a path and runs
        /// startCheck, and the range helpers read whatever file it last opened, so they must run
        /// after that call.
        /// </summary>
        private GSOLasFileInfo lasInfo = new GSOLasFileInfo();
        /// <summary> 点云图层 </summary>
        private GSOLayer pointCloudLayer = null;

        /// <summary> 处理状态 </summary>
        private bool IsProcess = false;


        /// <summary>
        /// Only stores the scene control and the path; event subscriptions and the DataProcessing
        /// instance are set up in Load.
        /// </summary>
        public FormImportLASto3DTiles(DalnoLin.Core.SceneControl globeControl, string filePath)
        {
            _globeControl = globeControl;
            _filePath = filePath;
            InitializeComponent();
        }

        private void FormImportLASto3DTiles_Load(object sender, EventArgs e)
        {
            progressBarLoadOsgb.Visible = false;
            SetTextInfo(_filePath);
            // Removing before adding keeps the render handler attached only once; it stays
            // attached until OK is clicked or the form closes.
            _globeControl.AfterSceneRenderEvent -= _globeControl_AfterSceneRenderEvent;
            _globeControl.AfterSceneRenderEvent += _globeControl_AfterSceneRenderEvent;
            // A new processor per dialog; its three events are detached in FormClosed.
            dataProcessing = new DataProcessing();
            dataProcessing.successEventHandler += DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;

            // The ?. skips the call when BuriedMgr is null, and CatchBuriedException wraps the
            // record call itself.
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5034, true);//进入点云数据Las文件加载窗口
            });
        }

        private void FormImportLASto3DTiles_Shown(object sender, EventArgs e)
        {
            // The check runs once the form is visible; it may show message boxes owned by this
            // form and may open the settings dialog.
            CheckcoordinateEntity();
        }

        private void simpleButtonXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "*.las|*.las";
            f.Multiselect = false;
            // Cancelling the file dialog leaves the current file and coordinate choice untouched.
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                SetTextInfo(f.FileName);
                CheckcoordinateEntity();
            }
        }

        private void SetTextInfo(string lasPath)
        {
            // The path is set before the name, so txtLfpName_TextChanged, fired by the name
            // assignment, builds the output path from the new directory.
            textEditXml.Text = lasPath;
            txtLfpName.Text = System.IO.Path.GetFileNameWithoutExtension(lasPath);
        }

        private void txtLfpName_TextChanged(object sender, EventArgs e)
        {
            // Output goes next to the source: for D:\pc\site.las with the name site, the path
            // becomes D:\pc\site.json. The warning shows when that file already exists, and
            // buttonOk_Click will not start while it is visible.
            string _outPath = System.IO.Path.GetDirectoryName(textEditXml.Text);
            string _lfpPath = System.IO.Path.Combine(_outPath, txtLfpName.Text.Trim() + ".json");
            textEditLfp.Text = _lfpPath;
            labelWarning.Visible = System.IO.File.Exists(textEditLfp.Text);
        }

        private void Init()
        {
            // Clears all three coordinate choices before a file is examined; unticking the box
            // also disables the coordinate button, and fires CheckedChanged if the box was ticked.
            convertCoordinateEntity = null;
            originalCoordinateEntity = null;
            recommendCoordinateEntity = null;
            checkEditUseProject.Checked = false;
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
        }

        /// <summary>
        /// 检查。
        /// </summary>
        private void CheckcoordinateEntity()
        {
            Init();
            // Must come before GetSourceFileIsLonLat, because it points lasInfo at the file and
            // runs startCheck. The tuple holds whether projection data was found, the EPSG code
            // and the WKT text.
            var lfpresult = GetLASFileEPSG(textEditXml.Text);
            long epsgid = lfpresult.Item2;
            // A file whose X extent is under 0.1 is treated as longitude/latitude. In that case no
            // projection is looked up, and the else branch disables the override option and both
            // buttons.
            sourceFileIsLonLat = GetSourceFileIsLonLat();
            if (!sourceFileIsLonLat)
            {
                checkEditUseProject.Enabled = true;
                btnCenter.Enabled = true;
                if (lfpresult.Item1)
                {
                    // Codes above 10 are looked up by EPSG in the known-coordinate list, and the
                    // match is cloned so later edits do not touch the list entry; otherwise the
                    // WKT text is parsed.
                    if (lfpresult.Item2 > 10)
                    {
                        originalCoordinateEntity = CoordinateHelper.coordinates.Where(o => o.epsg == epsgid).FirstOrDefault()?.Clone();
                    }
                    else
                    {
                        originalCoordinateEntity = CoordinateHelper.decodeWKTstr(lfpresult.Item3);
                    }
                    // Projection data was present but matched no entry or could not be parsed.
                    if (originalCoordinateEntity == null)
                    {
                        SetErrCoordinate();
                    }
                    else
                    {
                        // With a valid projection of its own, the screen-center button is disabled
                        // and the memo shows that projection.
                        btnCenter.Enabled = false;
                        RefreshInfo();
                    }
                }
                else
                {
                    // No WKT text at all means the file carries no projection, so a recommendation
                    // is offered. Non-empty WKT of five characters or fewer is reported as bad
                    // projection data.
                    if (lfpresult.Item3.Length == 0)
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
                checkEditUseProject.Enabled = false;
                btnCenter.Enabled = false;
                simpleButtonCoordinate.Enabled = false;
            }
        }
        private void SetErrCoordinate()
        {
            // All coordinate fields are null at this point, so unless the user configures a
            // system, OK will process with the screen center.
            memoEdit1.Text = "该数据投影信息不正确，无法正常加载数据；\r\n可勾选“工程坐标系转换”配置正确投影信息，或使用“屏幕中心点”导入数据。";
            DevExpress.XtraEditors.XtraMessageBox.Show(this, "该数据投影信息不正确，可使用坐标系配置或屏幕中心点导入", "提示", MessageBoxButtons.OK);
        }
        private void SetRecommend()
        {
            btnCenter.Enabled = true;
            // The recommendation is computed from the camera before asking, so the settings dialog
            // can start from it if the user answers Yes.
            SetRecommendCoordinate();
            DialogResult r_dialog = DevExpress.XtraEditors.XtraMessageBox.Show(this, "该数据不包含投影信息，是否开启“工程坐标系转换”？", "点云数据导入", MessageBoxButtons.YesNo);
            if (r_dialog == System.Windows.Forms.DialogResult.Yes)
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
        private void ShowFormCoordinateSetting()
        {
            // The settings form is reused while it is alive and recreated after it has been
            // disposed; AllColse is its close callback.
            if (formCoordinateSettingAll == null || formCoordinateSettingAll.IsDisposed)
            {
                formCoordinateSettingAll = new Builder.FormCoordinateSetting(AllColse);
            }
            if (!formCoordinateSettingAll.Visible)
            {
                // Seeds the editor with the override as is, or else with a clone of the file's own
                // or the recommended system, so edits in the dialog cannot change those fields
                // directly.
                formCoordinateSettingAll.CurrentCoordinateEntity = convertCoordinateEntity ?? originalCoordinateEntity?.Clone() ?? recommendCoordinateEntity?.Clone();
                formCoordinateSettingAll.Show(this);
                // This dialog stays disabled until AllColse runs, so processing cannot start while
                // the settings form is open.
                this.Enabled = false;
            }
        }
        private void AllColse(CoordinateEntity obj)
        {
            // A returned system becomes the override and ticks the box. A null result keeps an
            // earlier override if there is one, and unticks the box only when none exists.
            if (obj != null)
            {
                checkEditUseProject.CheckState = CheckState.Checked;
                convertCoordinateEntity = obj.Clone();
            }
            else if (convertCoordinateEntity == null)
            {
                checkEditUseProject.CheckState = CheckState.Unchecked;
            }
            RefreshInfo();
            // Re-enables the form that ShowFormCoordinateSetting disabled.
            this.Enabled = true;
        }
        /// <summary>
        /// btn屏幕中心点 点击。
        /// </summary>
        private void btnCenter_Click(object sender, EventArgs e)
        {
            // With the file's system, the recommendation and the override (cleared by unticking)
            // all gone, OK passes a null system with isScreenCenter true, and the camera center
            // becomes the anchor point.
            originalCoordinateEntity = null;
            recommendCoordinateEntity = null;
            checkEditUseProject.CheckState = CheckState.Unchecked;
            RefreshInfo();
        }
        private void _globeControl_AfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            // While the data has neither its own system nor an override, each render refreshes the
            // memo so the recommendation or center coordinates follow the camera. The
            // recommendation is recomputed only if one already exists, so the screen-center case
            // stays without one.
            if (convertCoordinateEntity == null && originalCoordinateEntity == null)
            {
                if (recommendCoordinateEntity != null)
                {
                    SetRecommendCoordinate();
                }
                RefreshInfo();
            }
        }

        private void SetRecommendCoordinate()
        {
            double dlat = _globeControl.Globe.CameraState.Latitude;
            double dlon = _globeControl.Globe.CameraState.Longitude;
            // The result is null when no matching zone exists in the coordinate list.
            recommendCoordinateEntity = GetCoordinateInfoByPointLoc(new GSOPoint3d(dlon, dlat, 0))?.toCoordinateEntity();
        }

        private void RefreshInfo()
        {
            // The messages follow the same priority that OK uses: longitude/latitude data, then
            // the override, then the file's own system, then the recommendation, and finally the
            // camera center.
            if (sourceFileIsLonLat)
            {
                memoEdit1.Text = "该数据为经纬度信息，将按照经纬度信息进行加载，不支持自定义工程坐标系。";
            }
            else
            {
                if (convertCoordinateEntity != null)
                {
                    memoEdit1.Text = convertCoordinateEntity.ToSimpleString();
                }
                else
                {
                    if (originalCoordinateEntity == null)
                    {
                        if (recommendCoordinateEntity != null)
                        {
                            memoEdit1.Text = "未读取到模型的投影信息\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当推荐的投影信息加载模型。\r\n" + recommendCoordinateEntity.ToSimpleString();
                        }
                        else
                        {
                            // With no recommendation, the camera longitude and latitude are shown
                            // with height 0, the same point OK passes on.
                            double dlat = _globeControl.Globe.CameraState.Latitude;
                            double dlon = _globeControl.Globe.CameraState.Longitude;
                            memoEdit1.Text = String.Format("未读取到模型的坐标信息；\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。\r\n经度：{0}\r\n纬度：{1}\r\n高度：{2}", dlon, dlat, 0);
                        }
                    }
                    else
                    {
                        memoEdit1.Text = originalCoordinateEntity.ToSimpleString();
                    }
                }
            }
        }
        private Tuple<bool, long, string> GetLASFileEPSG(string fileName)
        {

            string wktInfo = "";
            lasInfo.FilePath = fileName;
            bool is_epsg = lasInfo.startCheck();
            int epsgid = lasInfo.getEPSGCode();
            // An EPSG code above 10 is enough on its own and the WKT is not read; the returned
            // string stays empty in that case.
            if (epsgid > 10)
            {
                return new Tuple<bool, long, string>(true, epsgid, wktInfo);
            }
            else
            {
                wktInfo = lasInfo.getWKTGeoInfo();
                // Count() here counts the characters of the WKT text; more than five counts as
                // projection data even if parsing later fails.
                if (wktInfo.Count() > 5)
                {
                    return new Tuple<bool, long, string>(true, epsgid, wktInfo);
                }
                else
                {
                    return new Tuple<bool, long, string>(false, epsgid, wktInfo);
                }
            }
        }
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking discards the override and refreshes the memo; ticking opens the settings
            // form only when there is no override yet.
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            if (checkEditUseProject.Checked == false)
            {
                convertCoordinateEntity = null;
                RefreshInfo();
            }
            else
            {
                if (convertCoordinateEntity == null)
                    ShowFormCoordinateSetting();
            }
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {

            // The existence check is repeated because the file may have appeared since the name
            // was last edited.
            labelWarning.Visible = System.IO.File.Exists(textEditLfp.Text);

            if (string.IsNullOrEmpty(txtLfpName.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "图层名称不能为空！", "提示");
            }
            else if (!labelWarning.Visible)
            {
                _globeControl.AfterSceneRenderEvent -= _globeControl_AfterSceneRenderEvent;//只需要执行一次
                SetControlEnableFalse();
                // Priority is the override, then the file's own system, then the recommendation;
                // null means the screen center is used.
                var coordinate = convertCoordinateEntity?.toCoordinateInfo()
                    ?? originalCoordinateEntity?.toCoordinateInfo()
                    ?? recommendCoordinateEntity?.toCoordinateInfo();
                // The camera center is always passed, X as longitude and Y as latitude with Z 0,
                // even when a coordinate system is chosen.
                GSOPoint3d point = GSOPoint3d.Zero;
                point.Y = _globeControl.Globe.CameraState.Latitude;
                point.X = _globeControl.Globe.CameraState.Longitude;

                bool isPart = false;
                // Without an own or override system, isPart comes from the largest X: a max X of
                // 116.5 gives true, 500000.0 gives false.
                if (originalCoordinateEntity == null && convertCoordinateEntity == null)
                {//无投影，自动判断单位是否是度
                    double x = GetMaxX();
                    isPart = x < 100000;
                }
                bool isScreenCenter = coordinate == null;
                // Processing runs on a worker task; the form learns the outcome only through the
                // DataProcessing events, and the calls before and after it record the start and
                // the end.
                System.Threading.Tasks.Task.Run(() =>
                {
                    GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5036, true);//开始处理点云数据Las文件加载
                    });

                    dataProcessing.ProcessingLASto3DTiles(new List<string>() { textEditXml.Text },
                        textEditLfp.Text, coordinate, point, isScreenCenter, isPart, sourceFileIsLonLat);

                    GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5037, true);//结束处理点云数据Las文件加载
                    });
                });
            }
            else
            {
                // When the target JSON already exists, the name is selected so the user can change
                // it.
                this.txtLfpName.Focus();
                this.txtLfpName.SelectAll();
            }
        }

        /// <summary>
        /// 根据.las文件原始投影信息判断其坐标类型
        /// </summary>
        /// <returns></returns>
        private bool GetSourceFileIsLonLat()
        {
            double min_x, max_x, min_y, max_y, min_z, max_z;
            // Reads the extent of the file lasInfo last opened: an X span from 116.30 to 116.35 is
            // under 0.1 and taken as longitude/latitude, while a projected span of hundreds of
            // units is not.
            lasInfo.getDataRange(out min_x, out max_x, out min_y, out max_y, out min_z, out max_z);
            double range = (max_x - min_x);
            return (max_x - min_x) < 0.1;//经纬度数据范围的设定
        }

        /// <summary>
        /// 获取.las文件最大经度值
        /// </summary>
        /// <returns></returns>
        private double GetMaxX()
        {
            double min_x, max_x, min_y, max_y, min_z, max_z;
            // Same range read as GetSourceFileIsLonLat; only the largest X is returned.
            lasInfo.getDataRange(out min_x, out max_x, out min_y, out max_y, out min_z, out max_z);
            return max_x;
        }

        /// <summary>
        /// 通过投影坐标系位置获取推荐坐标系
        /// </summary>
        /// <param name="point3D"></param>
        /// <returns>高斯投影信息</returns>
        private DataProcessingBuilder.CoordinateSystem.CoordinateInfo GetCoordinateInfoByPointLoc(GSOPoint3d point3D)
        {
            double centerLong;
            double dLon = point3D.X;
            var baseWidth = 3;
            // The multiple of 3 nearest the longitude becomes the central meridian. For 116.4:
            // integer part 116, 116 / 3 = 38, candidates 114 (distance 2.4) and 117 (distance
            // 0.6), so 117 is chosen; on an exact tie the lower meridian wins.
            int j3Dbaselon = (int)(dLon) / baseWidth; //公式分母为中央子午线所在投影带3度投影带的整数倍
            double dis_0 = Math.Abs(j3Dbaselon * baseWidth - dLon);
            double dis_1 = Math.Abs((j3Dbaselon + 1) * baseWidth - dLon);
            centerLong = dis_0 > dis_1 ? (j3Dbaselon + 1) * baseWidth : j3Dbaselon * baseWidth;
            // Only entries with type 0, that meridian and a datum name containing 2000 qualify;
            // the first match is cloned, and no match gives null.
            var _proj = CoordinateHelper.coordinates.Find(item => { return item.type == 0 && item.meridian == centerLong && item.datum_cn_name.Contains("2000");/*默认采用cgcs2000*/ })?.Clone();


            CoordinateInfo coordinate = _proj?.toCoordinateInfo();
            return coordinate;
        }

        private void SetControlEnableFalse()
        {
            // IsProcess makes FormClosing ask before closing; the name box becomes read-only
            // rather than disabled.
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
            // The coordinate button comes back only when the box is ticked, as in
            // checkEditUseProject_CheckedChanged; the progress bar stays visible.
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

        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // ProcessingLASto3DTiles is called from a worker task, so each handler here moves its
            // work to the UI thread with BeginInvoke.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // CurrentSingleStep becomes the bar position, which the display text treats as a
                // percentage.
                this.progressBarLoadOsgb.EditValue = e.CurrentSingleStep;
            }));
        }

        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                string strfilename = System.IO.Path.GetFileName(textEditXml.Text);
                XtraMessageBox.Show(this, strfilename + "数据异常，未处理成功，" + e.ErrorInfo + "如有问题，可联系官方客服。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The controls come back so the user can change the input and retry; the dialog
                // stays open.
                this.SetControlEnableTrue();

            }));
        }

        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // Forcing the bar to 100 makes its text read as complete before the controls are
                // restored and the user is asked.
                this.progressBarLoadOsgb.EditValue = 100;

                SetControlEnableTrue();
                DialogResult message = DevExpress.XtraEditors.XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel);
                if (message == DialogResult.OK)
                {
                    // Subscribed before AddData so that the first fly-over after the layer is
                    // added runs the terrain check; the handler then detaches itself.
                    _globeControl.FlyOverEvent += _globeControl_FlyOverEvent;
                    var addResult = _globeControl.AddData(textEditLfp.Text);
                    if (addResult != null)
                    {
                        // pointCloudLayer is kept for SetTerrainPellucidity, which runs on that
                        // fly-over.
                        pointCloudLayer = addResult?.Data as GeoScene.Globe.GSOLayer;
                        pointCloudLayer.Visible = true;
                    }
                    // Both answers close the form, and IsProcess is already false, so FormClosing
                    // does not ask.
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }));
        }
        private void _globeControl_FlyOverEvent(object sender, FlyOverEventArgs e)
        {
            _globeControl.FlyOverEvent -= _globeControl_FlyOverEvent;//只需要执行当获取场景状态飞行事件的时候执行一次
            SetTerrainPellucidity();
        }
        /// <summary>
        /// 设置地形透明度
        /// </summary>
        private void SetTerrainPellucidity()
        {
            if (pointCloudLayer != null)
            {
                double DataBottom = GetLastZ(textEditLfp.Text);
                double DataBottom1 = (pointCloudLayer as GeoScene.Globe.GSO3DTilesLayer).Position.Z;
                //依次获取左上角、右上角、左下角、右下角坐标；
                double dz = _globeControl.Globe.GetTerrainZ(pointCloudLayer.LatLonBounds.Left, pointCloudLayer.LatLonBounds.Bottom);
                double dz1 = _globeControl.Globe.GetTerrainZ(pointCloudLayer.LatLonBounds.Left, pointCloudLayer.LatLonBounds.Top);
                double dz2 = _globeControl.Globe.GetTerrainZ(pointCloudLayer.LatLonBounds.Right, pointCloudLayer.LatLonBounds.Bottom);
                double dz3 = _globeControl.Globe.GetTerrainZ(pointCloudLayer.LatLonBounds.Right, pointCloudLayer.LatLonBounds.Top);

                //当数据底部刚好等于地形带高度时，也设置地表透明度
                if (dz >= DataBottom1 && dz1 >= DataBottom1 && dz2 >= DataBottom1 && dz3 >= DataBottom1)
                {
                    // All four corner terrain heights must reach the layer's position Z. With Z 10
                    // and corners 12, 15, 11 and 10, transparency is turned on; a single corner at
                    // 9 leaves it off. The action gets 50, the value named in the output message.
                    GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnTerrainPellucidityCtrlAction", 50);
                    //刷新一下三维场景
                    _globeControl.Globe.Refresh();
                    GarneVex.Instance.MainForm.Output("点云数据在地形以下，已自动开启50%地表透明度", InfoType.Info);

                }
            }
        }

        /// <summary>
        /// 读取json文件获取DataBottom的值
        /// </summary>
        /// <param name="jsonFilePath"></param>
        /// <returns></returns>
        private double GetLastZ(string jsonFilePath)
        {
            try
            {
                // Takes the last number of root.boundingVolume.box from the tileset JSON; a
                // missing value gives 0.0, and any read or shape error is caught and also gives
                // 0.0.
                dynamic jsonObject = JsonHelp.Readjson<dynamic>(jsonFilePath);
                dynamic lastValue = jsonObject.root.boundingVolume.box.Last;
                if (lastValue != null)
                {
                    return (double)lastValue;
                }
                else
                {
                    return 0.0;
                }
            }
            catch (Exception)
            {
                return 0.0;
            }
        }
        private void FormImportLASto3DTiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during processing asks first: OK calls Escape on the processor and lets the
            // form close, Cancel keeps it open.
            if (IsProcess)
            {
                var message = DevExpress.XtraEditors.XtraMessageBox.Show(this, "数据正在处理中，是否确定关闭处理窗口？", "提示", MessageBoxButtons.OKCancel);
                if (message == DialogResult.OK)
                {
                    dataProcessing.Escape();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        private void progressBarLoadOsgb_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            //单位是%
            if (this.progressBarLoadOsgb.Position > 0)
            {
                // Position 0 shows no text, so the bar stays blank until the first progress event.
                // Positions 1 to 99 show the converting text with the value, and exactly 100 shows
                // the completed text.
                e.DisplayText = String.Format("转换中，请稍候...({0})", e.Value);
                if (this.progressBarLoadOsgb.Position == 100)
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
            // Detaching here stops the scene control and the processor from calling into the
            // closed form; the fly-over handler detaches itself.
            _globeControl.AfterSceneRenderEvent -= _globeControl_AfterSceneRenderEvent;
            dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
            dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
            dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
        }

        /// <summary>
        /// 图层名称仅允许输入合法的文件名字符。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLfpName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace, which is always let through so the user can delete.
            if (e.KeyChar == 8)
            {
                return;
            }
            // 当输入的字符是非法文件名字符时阻止输入
            char inputChar = e.KeyChar;
            bool isLegalInput = IsValidFileNameChar(inputChar);
            if (!isLegalInput)
            {
                e.Handled = true; // 阻止非法字符输入  
            }
        }
        /// <summary>
        /// 校验键值合法
        /// </summary>
        /// <param name="inputChar"></param>
        /// <returns></returns>
        bool IsValidFileNameChar(char inputChar)
        {
            // 获取非法文件名字符 
            char[] inValidChars = System.IO.Path.GetInvalidFileNameChars();
            // 查找非法字符数组中是否包含用户的输入字符 
            int index = Array.IndexOf(inValidChars, inputChar);
            // -1 未找到 表示用户输入的字符不是非法字符 
            return index < 0;
        }
    }
}
