/*
 * Lets the user pick a folder of JPEG photos, reads each photo's EXIF time, GPS position and
 * altitude into a grid, then turns the grid rows into globe markers (optionally joined by a
 * polyline) and packages them as a KMZ. Folder selection fills the grid synchronously on the UI
 * thread. The generate button runs the marker loop in a Task and sends every UI change back
 * through BeginInvoke. Each row's Tag holds either a DJIMakerNote or the file path, and AddMarker
 * reads it to set camera state. The zip helper's start, progress and finish events drive the
 * progress bar and the final prompt that can load the result onto the globe.
 */
using DevExpress.XtraEditors;
using ExifLib;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes.DataExtraction;
using System.Drawing.Imaging;

using GarneVex.CommonTools;
using DalnoLin.Core;
using System.Runtime.InteropServices;
namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmPhotoTrackCreate : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Dataset opened on the temporary KML file at each generate click. The background task
        /// fills it with markers and the optional polyline, then saves it.
        /// </summary>
        private GSOFeatureDataset layerTemp;

        /// <summary>
        /// Globe passed in by the constructor. It is refreshed after the result is loaded, and
        /// Distance reads terrain heights from it.
        /// </summary>
        private GSOGlobeControl globeControl1 = null;

        /// <summary>
        /// Earth equatorial radius in metres.
        /// </summary>
        private double EARTH_RADIUS = 6378137.0;

        /// <summary>
        /// Degrees-to-radians factor (π/180), used by SphericalToCartesianD.
        /// </summary>
        private double DTOR = 0.017453292519943295;

        public FrmPhotoTrackCreate(GSOGlobeControl _globeControl1)
        {
            InitializeComponent();
            globeControl1 = _globeControl1;
        }

        /// <summary>
        /// Clears the designer's "{0}" placeholder text and hides the progress bar until a folder
        /// load or a generation starts.
        /// </summary>
        private void FrmPhotoTrackCreate_Load(object sender, EventArgs e)
        {
            labInfo.Text = "";
            this.progressBar1.Visible = false;
        }

        /// <summary>
        /// Replaces the grid with one row per readable photo and proposes a default KMZ path of
        /// folder\photos plus a 14-digit timestamp, so repeated picks don't collide. Files are
        /// found with "*.jpg" across all subfolders. Each file that makes addFileToDataGrid return
        /// false is counted as a failure and shown in the summary label.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog opnDlg = new CommonOpenFileDialog();
            opnDlg.IsFolderPicker = true;
            if (opnDlg.ShowDialog(this.Handle) == CommonFileDialogResult.Ok)
            {
                #region 文件夹下的图像文件处理

                this.Cursor = Cursors.WaitCursor;

                //文件总数
                int iCount = 0;
                //识别失败的文件个数
                int iFailCount = 0;

                // Clearing first means a second folder pick replaces the earlier rows instead of
                // appending to them.
                this.dataGridView1.Rows.Clear();

                this.progressBar1.Visible = true;
                this.txtFolderPath.Text = opnDlg.FileName;
                this.txtSaveFolder.Text = opnDlg.FileName + "\\photos" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".kmz";

                //获取文件下所有的图像文件
                string[] filePaths = Directory.GetFiles(opnDlg.FileName, "*.jpg", SearchOption.AllDirectories);
                iCount = filePaths.Length;
                progressBar1.Properties.Maximum = iCount;

                foreach (string filePath in filePaths)
                {
                    if (!addFileToDataGrid(filePath))
                    {
                        iFailCount++;
                    }
                }
                labInfo.Text = string.Format("文件夹下有{0}张照片，其中{1}张未能成功识别", iCount, iFailCount);
                this.progressBar1.Visible = false;

                this.Cursor = Cursors.Default;

                #endregion

            }
        }

        /// <summary>
        /// Builds one grid row whose six cells follow the column order: name, time, longitude,
        /// latitude, altitude, path. The generator reads cells by index 0, 2, 3, 4 and 5, so this
        /// order must stay in step with it. Any exception is logged and returns false, and no row
        /// is added.
        /// </summary>
        private bool addFileToDataGrid(string fileName)
        {
            try
            {
                #region 提取照片数据

                using (ExifReader reader = new ExifReader(fileName))
                {
                    DataGridViewRow rowDetail = new DataGridViewRow();

                    DataGridViewTextBoxCell imageNameCell = new DataGridViewTextBoxCell();
                    imageNameCell.Value = Path.GetFileName(fileName);

                    DataGridViewTextBoxCell timeCell = new DataGridViewTextBoxCell();
                    // The boolean result of GetTagValue is not checked, so the time cell shows
                    // whatever value the out variable holds.
                    reader.GetTagValue(ExifTags.DateTimeOriginal, out DateTime datetime);
                    timeCell.Value = datetime.ToString("yyyy/MM/dd HH:mm:ss");

                    DataGridViewTextBoxCell logCell = new DataGridViewTextBoxCell();
                    DataGridViewTextBoxCell latCell = new DataGridViewTextBoxCell();
                    // GPS values come as degree/minute/second arrays. ConvertGPSToString returns 0
                    // for a missing or malformed array, so a photo without GPS still gets a row at
                    // 0,0.
                    reader.GetTagValue(ExifTags.GPSLongitude, out double[] GPSLongitude);
                    reader.GetTagValue(ExifTags.GPSLatitude, out double[] GPSLatitude);

                    //获取经度
                    double logValue = ConvertGPSToString(GPSLongitude);
                    logCell.Value = logValue;

                    //获取纬度
                    double latValue = ConvertGPSToString(GPSLatitude);
                    latCell.Value = latValue;

                    DataGridViewTextBoxCell altitudeCell = new DataGridViewTextBoxCell();
                    reader.GetTagValue(ExifTags.GPSAltitude, out double doAltitude);
                    // Altitude is stored as text while longitude and latitude are stored as
                    // doubles. The generator converts all three with ToString and then TryParse.
                    altitudeCell.Value = doAltitude.ToString();

                    DataGridViewTextBoxCell pathCell = new DataGridViewTextBoxCell();
                    pathCell.Value = fileName;

                    rowDetail.Cells.AddRange(imageNameCell, timeCell, logCell, latCell, altitudeCell, pathCell);

                    // The attitude checkbox is read here at load time and again in AddMarker. If
                    // it is switched in between, AddMarker's type test skips rows whose Tag is a
                    // plain path.
                    if (ckyawandpitch.Checked)
                    {
                        byte[] makerNodeBytes = new byte[256];
                        try
                        {
                            reader.GetTagValue(ExifTags.MakerNote, out makerNodeBytes);
                        }
                        catch (Exception ex)
                        {
                            GarneVex.Instance.LogManager.Logger.Info(fileName + "Exif读取失败进行xmp解析" + ex.Message);
                        }
                        // A null maker note, or one longer than 256 bytes, is replaced by a new
                        // 256-byte buffer. DJIMakerNote therefore always gets a buffer of at most
                        // 256 bytes: a 120-byte note is passed through, a 300-byte one is not.
                        if (makerNodeBytes == null || makerNodeBytes.Length > 256)
                        {
                            makerNodeBytes = new byte[256];
                        }
                        // The camera state is seeded with the photo's own position and altitude
                        // and a distance of 10. Init runs before the object is stored in the row
                        // Tag for AddMarker.
                        DalnoLin.BasePlugin.Classes.DataExtraction.DJIMakerNote djiMakerNote = new DalnoLin.BasePlugin.Classes.DataExtraction.DJIMakerNote(makerNodeBytes, fileName, new GSOCameraState()
                        {
                            Altitude = doAltitude,
                            Distance = 10,
                            Latitude = latValue,
                            Longitude = logValue,
                        });
                        djiMakerNote.Init();
                        rowDetail.Tag = djiMakerNote;
                    }
                    else
                    {
                        rowDetail.Tag = fileName;
                    }

                    this.dataGridView1.Rows.Add(rowDetail);
                }
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                //创建失败，提示
                GarneVex.Instance.LogManager.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns decimal degrees as a double, despite its name. Example: [30, 15, 36] gives 36/60
        /// = 0.6, then (15 + 0.6)/60 = 0.26, then 30 + 0.26 = 30.26. A null array or one without
        /// exactly three parts gives 0.0.
        /// </summary>
        private double ConvertGPSToString(double[] dString)
        {
            if (dString == null || dString.Length != 3)
            {
                return 0.0;
            }
            double h = dString[2] / 60;
            double m = (dString[1] + h) / 60;
            return (dString[0] + m);
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCacel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateTrack_Click(object sender, EventArgs e)
        {
            // The row count is read once on the UI thread and sets the loop bound inside the task.
            int iCount = this.dataGridView1.Rows.Count;

            if (iCount == 0)
            {
                XtraMessageBox.Show("请先选择照片文件夹 ！");
            }
            else if (string.IsNullOrEmpty(this.txtSaveFolder.Text))
            {
                XtraMessageBox.Show("请选择图层文件保存路径 ！");
            }
            else
            {
                // The button stays disabled until the task's finally block re-enables it, so one
                // click can't start a second run while the first is in progress.
                this.btnCreateTrack.Enabled = false;
                //保存路径
                string kmzLayerPath = this.txtSaveFolder.Text;

                //创建临时文件
                string sFileName = Path.GetFileNameWithoutExtension(kmzLayerPath);
                // The temporary folder sits beside the KMZ. For example, D:\out\track.kmz gives
                // D:\out\track_<timestamp>_Temp containing track.kml. A leftover folder with that
                // name is deleted recursively first.
                string dirTempPath = Path.Combine(Path.GetDirectoryName(this.txtSaveFolder.Text), sFileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_Temp");
                string kmlLayerTempPath = Path.Combine(dirTempPath, sFileName + ".kml");
                if (Directory.Exists(dirTempPath))
                {
                    Directory.Delete(dirTempPath, true);
                }
                Directory.CreateDirectory(dirTempPath);

                GSODataManager dataManager = new GSODataManager();
                layerTemp = dataManager.AddFileDataset(kmlLayerTempPath) as GSOFeatureDataset;

                if (layerTemp == null)
                {
                    XtraMessageBox.Show("图层文件创建失败，请重新执行该操作！");
                    return;
                }

                // The file is saved once with a blank feature and then emptied in memory, so the
                // markers added later start from an empty dataset.
                layerTemp.AddFeature(new GSOFeature());
                layerTemp.Save();

                layerTemp.RemoveAllFeature();
                this.Cursor = Cursors.WaitCursor;
                // Disabling the panel locks the path boxes and checkboxes during the run. The
                // finish handler reads txtSaveFolder again, so this keeps that value the same as
                // the path used here.
                this.panelControl1.Enabled = false;
                this.progressBar1.Visible = true;
                //初始化进度条
                progressBar1.EditValue = 0;
                this.progressBar1.Properties.Maximum = iCount;
                this.labInfo.Text = "开始生成照片...";

                //开启线程处理
                Task.Run(() =>
                {

                    // An exception anywhere in the loop or in packaging restores the cursor, panel
                    // and progress bar on the UI thread, logs the error and shows its message. The
                    // finally block always re-enables the button.
                    try
                    {
                        //赋值点的位置，即照片Exif 信息读取点的坐标，由于下面循环是需要引用
                        GSOPoint3ds point3Ds = new GSOPoint3ds();


                        //保存所有文件，最后打包kmz出来
                        List<string> iconList = new List<string>();
                        //根据点信息添加点图层
                        for (int i = 0; i < iCount; i++)
                        {
                            //更新进度条
                            this.BeginInvoke(new MethodInvoker(() =>
                            {
                                labInfo.Text = string.Format("正在生成照片 {0}/{1}", i + 1, iCount);
                                progressBar1.EditValue = i + 1;
                            }));

                            //处理照片
                            DataGridViewRow seldRow = this.dataGridView1.Rows[i];
                            // Index 1, the time cell, is not read. Position and name come from the
                            // cells filled by addFileToDataGrid.
                            string imageName = seldRow.Cells[0].Value.ToString();
                            string log = seldRow.Cells[2].Value.ToString();
                            string lat = seldRow.Cells[3].Value.ToString();
                            string altitude = seldRow.Cells[4].Value.ToString();
                            string scource = seldRow.Cells[5].Value.ToString();

                            double dx = 0;
                            double dy = 0;
                            double dalt = 0;
                            // When parsing fails, TryParse leaves the value at 0, so that
                            // coordinate becomes 0.
                            double.TryParse(log, out dx);
                            double.TryParse(lat, out dy);
                            double.TryParse(altitude, out dalt);

                            // Content is always built in packaged form, giving for example
                            // "[Picture]files\IMG_1.jpg" or "[Panorama]files\IMG_1.jpg".
                            string content = createBallonContent(scource, true, chkIsPanoramaImg.Checked);

                            string icon = createReducedImage(scource, dirTempPath, chkIsThumbnailImage.Checked);

                            AddMarker(imageName,
                                dx, dy,
                                dalt,
                                icon,
                                content,
                                layerTemp,
                                seldRow);

                            // Every source photo joins the zip list. An icon is added only once,
                            // so three photos without thumbnails give three photos plus one shared
                            // default icon.
                            iconList.Add(scource);

                            if (!iconList.Contains(icon))
                            {
                                iconList.Add(icon);
                            }

                            // Vertices follow the grid's current row order, which becomes the
                            // polyline order.
                            point3Ds.Add(new GSOPoint3d(dx, dy, dalt));
                        }

                        //根据点图层添加线图层
                        if (chkIsCreatePolyline.Checked)
                        {
                            // The line uses the same altitude mode choice as the markers, so both
                            // sit either at absolute heights or on the ground.
                            GSOGeoPolyline3D newPolyline = new GSOGeoPolyline3D();
                            newPolyline.AddPart(point3Ds);
                            GSOFeature linFes = new GSOFeature();

                            if (chkAbsoluteAltitude.Checked)
                            {
                                newPolyline.AltitudeMode = EnumAltitudeMode.Absolute;
                            }
                            else
                            {
                                newPolyline.AltitudeMode = EnumAltitudeMode.ClampToGround;
                            }

                            linFes.Geometry = newPolyline;
                            layerTemp.AddFeature(linFes);
                        }

                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.labInfo.Text = "正在打包照片...";
                            this.progressBar1.Visible = false;
                        }));

                        // The KML is saved, a copy is written to the KMZ path, and then
                        // ZipPhotoFilesAndLayer builds the package from the collected files. Wait
                        // blocks the task until packaging ends, so the temporary folder is deleted
                        // only afterwards.
                        layerTemp.Save();
                        layerTemp.SaveAs(kmzLayerPath);
                        dataManager.Dispose();

                        ZipHelper zipHelper = new ZipHelper();
                        zipHelper.ZipStart += ZipHelper_ZipStart;
                        zipHelper.ZipProcess += ZipHelper_Stepped;
                        zipHelper.ZipFinish += ZipHelper_AfterOver;
                        zipHelper.ZipPhotoFilesAndLayer(iconList.ToArray(), kmlLayerTempPath, kmzLayerPath).Wait();
                        Directory.Delete(dirTempPath, true);
                    }
                    catch (Exception ex)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.Cursor = Cursors.Default;
                            this.panelControl1.Enabled = true;
                            this.progressBar1.Visible = false;
                            GarneVex.Instance.LogManager.Logger.Error(ex);
                            XtraMessageBox.Show(ex.Message, "软件标题", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    finally
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.btnCreateTrack.Enabled = true;

                        }));
                    }

                });
            }
        }

        //文件压缩开始
        private void ZipHelper_ZipStart(object sender, ZipStatrtArgs e)
        {
            // Resets the bar and sets its maximum to the zip helper's total count. Later progress
            // events set the value against that maximum.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                progressBar1.EditValue = 0;
                this.progressBar1.Visible = true;
                this.progressBar1.Properties.Maximum = e.TotalCount;
            }));
        }

        /// <summary>
        /// 创建气泡内容html
        /// </summary>
        /// <param name="photoPath"></param>
        /// <param name="isPackage"></param>
        /// <returns></returns>
        private string createBallonContent(string photoPath, bool isPackage, bool isPanorama)
        {
            // Both branches replace the initial template, so the result is a "[Panorama]" or
            // "[Picture]" prefix followed by a path. With isPackage true, C:\a\IMG_1.jpg becomes
            // "files\IMG_1.jpg". Otherwise the full path is kept.
            string balloonStr = "<img src=\"{0}\" width=\"100%\"/>";
            if (isPanorama)
            {
                balloonStr = "[Panorama]";
                if (!isPackage)
                {
                    balloonStr += photoPath;
                }
                else
                {
                    string fileName = Path.GetFileName(photoPath);
                    balloonStr = balloonStr + @"files\" + fileName;
                }
            }
            else
            {
                balloonStr = "[Picture]";
                if (!isPackage)
                {
                    balloonStr += photoPath;
                }
                else
                {
                    string fileName = Path.GetFileName(photoPath);
                    balloonStr = balloonStr + @"files\" + fileName;
                }
            }
            return balloonStr;
        }

        /// <summary>
        /// Returns the default icon path from the resource folder unless thumbnails are requested
        /// and GetReducedImage(300, 300, …) returns an image. In that case the thumbnail is saved
        /// as a PNG at temp\files\&lt;name&gt;_icon.png, e.g. files\IMG_1_icon.png. Photos with the
        /// same base name in different subfolders map to the same icon path, and the later one
        /// overwrites the earlier.
        /// </summary>
        private string createReducedImage(string photoPath, string tempDirPath, bool isCreated)
        {
            string iconPath = ConfigPath.CurrentResourceImageDirPath + @"\DefaultIcon.png";

            if (isCreated)
            {
                Image reduceImage = ImgHelper.GetReducedImage(300, 300, (Bitmap)Image.FromFile(photoPath));
                if (reduceImage != null)
                {
                    //照片图片处理
                    string imgPath = Path.Combine(tempDirPath, @"files");
                    if (!Directory.Exists(imgPath))
                    {
                        Directory.CreateDirectory(imgPath);
                    }
                    iconPath = Path.Combine(imgPath, Path.GetFileNameWithoutExtension(photoPath) + "_icon.png");

                    reduceImage.Save(iconPath, ImageFormat.Png);
                }
            }
            return iconPath;
        }

        /// <summary>
        /// Runs on the UI thread and restores the form's controls. OK adds the KMZ to the main
        /// form's globe, refreshes the constructor's globe and closes the form. Cancel only closes
        /// it. Errors are logged.
        /// </summary>
        private void showOpenLayerTip(string layerPath)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.Cursor = Cursors.Default;
                this.labInfo.Text = "照片处理成功 !";
                this.panelControl1.Enabled = true;
                this.progressBar1.Visible = false;

                #region 提示加载

                try
                {
                    DialogResult dialogResult = XtraMessageBox.Show("GPS照片轨迹生成成功，是否预览生成结果？", "GPS照片生成轨迹", MessageBoxButtons.OKCancel);

                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        GarneVex.Instance.MainForm.GlobeControl.AddData(layerPath, null, true, true);
                        globeControl1.Refresh();
                        this.Close();
                    }
                    else if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }

                #endregion
            }));
        }

        //压缩完毕
        private void ZipHelper_AfterOver(object sender, ZipFinishArgs e)
        {
            // Uses the path box's current text, which the disabled panel has kept unchanged since
            // generation started.
            showOpenLayerTip(this.txtSaveFolder.Text);
        }

        //压缩中
        private void ZipHelper_Stepped(object sender, ZipProcessArgs e)
        {
            // Sets the bar to the helper's finished count. Any error from setting the value is
            // logged, and packaging continues.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    progressBar1.EditValue = e.FinishCount;
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            }));

        }

        /// <summary>
        /// 球坐标及笛卡尔子坐标的X,Y系数变换
        /// </summary>
        /// <param name="dDlon"></param>
        /// <param name="dDlat"></param>
        /// <param name="dRaius"></param>
        /// <returns></returns>
        private DalnoLin.BasePlugin.Classes.GSVec3d SphericalToCartesianD(double dDlon, double dDlat, double dRaius)
        {
            // Converts degrees to radians. Returns x = r·cosφ·sinλ, y = r·sinφ, z = r·cosφ·cosλ,
            // with y along the polar axis. Example: lon 0, lat 0 gives (0, 0, r), and lon 90, lat
            // 0 gives about (r, 0, 0).
            double dLonR = dDlon * DTOR;
            double dLatR = dDlat * DTOR;

            double dXTemp = dRaius * Math.Cos(dLatR);
            return new DalnoLin.BasePlugin.Classes.GSVec3d(dXTemp * Math.Sin(dLonR), dRaius * Math.Sin(dLatR), dXTemp * Math.Cos(dLonR));
        }

        /// <summary>
        /// 添加标记点及图片
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="alt"></param>
        /// <param name="iconPath"></param>
        /// <param name="description"></param>
        /// <param name="layer"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool AddMarker(string name, double lon, double lat, double alt, string iconPath, string description, GSOFeatureDataset layer, DataGridViewRow item)
        {
            // Builds one marker feature with the icon, label and altitude mode taken from the
            // absolute-altitude checkbox. A trailing space is appended to the description. Camera
            // state is copied from a DJIMakerNote Tag only when the attitude box is checked.
            // Exceptions return false, and the loop continues with the next row.
            try
            {
                GSOFeature newFeature = new GSOFeature();

                GSOGeoMarker marker = new GSOGeoMarker();

                GSOMarkerStyle3D markerStyle = new GSOMarkerStyle3D
                {
                    IconPath = iconPath
                };

                marker.Style = markerStyle;
                marker.X = lon;
                marker.Y = lat;
                marker.Z = alt;
                marker.Text = name;

                if (chkAbsoluteAltitude.Checked)
                {
                    marker.AltitudeMode = EnumAltitudeMode.Absolute;
                }
                else
                {
                    marker.AltitudeMode = EnumAltitudeMode.ClampToGround;
                }
                newFeature.Geometry = marker;
                newFeature.Name = name;

                //描述信息和气泡信息（图片路径为相对路径）
                newFeature.Description = description + @" ";

                if (ckyawandpitch.Checked)
                {
                    //处理拍摄角度参数
                    if (item.Tag is DJIMakerNote)
                    {
                        DJIMakerNote djiMakerNote = item.Tag as DJIMakerNote;

                        newFeature.Geometry.CameraState = djiMakerNote.CameraState;
                    }
                }
                layer.AddFeature(newFeature);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void btnSaveFolder_Click(object sender, EventArgs e)
        {
            // Only the dialog's chosen file name is used. The filter limits choices to .kmz files.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "*.kmz|*.kmz";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                this.txtSaveFolder.Text = sf.FileName;
            }
        }

        /// <summary>
        /// Euclidean distance over the x and y differences plus the difference of globe heights
        /// from GetZ at each point. The result uses whatever units those inputs carry.
        /// </summary>
        private double Distance(double bottomLeftx, double bottomLefty, double topRightx, double topRighy)
        {
            //得出两个点的坐标
            //两点的坐标依次为左下方坐标(bottomLeftx,bottomLefty),
            //右上方坐标(topRightx,topRighy)

            //计算两点距离的公式
            double sqrt = Math.Sqrt(Math.Pow(bottomLeftx - topRightx, 2) +
                Math.Pow(bottomLefty - topRighy, 2) + Math.Pow(globeControl1.Globe.GetZ(bottomLeftx, bottomLefty) - globeControl1.Globe.GetZ(topRightx, topRighy), 2));
            //返回double类型的距离值
            return sqrt;

        }
    }
}
