/*
 * Drives an export that visits every page, captures the globe view as a thumbnail and then saves
 * the PDF, while showing progress in a small dialog. Loading the form shows the first page. Each
 * FlyOverEvent from the globe then captures the page just shown and moves on to the next one. The
 * shared curIndex and currentPage fields carry the position between these calls. Closing the form
 * unsubscribes from the event and re-enables the globe.
 */
using DevExpress.XtraEditors;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;
using DalnoLin.Edit3DPPT.CtrlAction;

namespace DalnoLin.Edit3DPPT.WinForm
{
    public class FormExportPdfProgerss : Controls.FormBase.XtraFormBase
    {
        /// <summary>
        /// curIndex holds the index of the next page to load, so the page captured on each call is
        /// the one loaded by the previous call.
        /// </summary>
        private System.Threading.Timer timer;
        private Task autoPlayTask;
        private ProgressBarControl progressBarControl1;
        private SimpleButton btnCancel;
        private LabelControl labelProgress;
        private GSOGlobeControl globe { get { return GarneVex.Instance.MainForm.GlobeControl; } }
        bool isStop = false;
        bool isFlyOver = true;
        private bool isBrowserLoaded = false;
        PageInfo currentPage = null;

        string savePDFPath = "";
        private System.ComponentModel.IContainer components = null;

        public FormExportPdfProgerss(string savePath)
        {
            InitializeComponent();
            savePDFPath = savePath;
            // One slot per page plus one for the PDF save. For example, 3 pages gives a maximum of
            // 4.
            progressBarControl1.Properties.Maximum = PagesManagerControl.pageList.Count + 1;
            // Removing the handler before adding it means a repeated subscription still leads to
            // only one capture per flight.
            globe.FlyOverEvent -= Globe_FlyOverEvent;
            globe.FlyOverEvent += Globe_FlyOverEvent;
            this.labelProgress.Text = "0%";
            this.Load += FormExportPdfProgerss_Load;
            this.FormClosing += FormExportPdfProgerss_FormClosing;
            globe.Enabled = false;
        }

        private void FormExportPdfProgerss_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than a successful save sets isStop, so later FlyOverEvent calls
            // return at once.
            if (this.DialogResult != DialogResult.OK)
            {
                isStop = true;
            }
            globe.FlyOverEvent -= Globe_FlyOverEvent;
            globe.Enabled = true;
        }

        private void FormExportPdfProgerss_Load(object sender, EventArgs e)
        {
            // With curIndex at 0, this call skips the capture and only loads page 0.
            AutoPlayeAndSnapShot(null);

            if (PagesManagerControl.CurrentIndex == 0)
            {
                this.isFlyOver = true;
            }
        }

        private int curIndex = 0;
        private void Globe_FlyOverEvent(object sender, FlyOverEventArgs e)
        {

            if (isStop) { return; }

            // Blocks the thread raising the event for three seconds before the capture.
            Thread.Sleep(3000);

            this.AutoPlayeAndSnapShot(null);


        }
        private void AutoPlayeAndSnapShot(object value)
        {
            if (isStop) { return; }
            // Nothing has been shown before the first call, so there is nothing to capture yet.
            if (curIndex > 0)
            {
                if (!Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg")))
                {
                    Directory.CreateDirectory(Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg"));
                }

                var imgPath = System.IO.Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg", currentPage.PageID + ".jpg");
                var isSuccess = globe.Globe.OutputScreenPic(imgPath, false, true);
                // If the screen capture fails, the page's existing ImagePath is used as its
                // thumbnail.
                currentPage.ThumbnaiImgPath = isSuccess ? PathWrap.GetRelativePath(PageDataHandle.CurWorkPathDir, imgPath) : currentPage.ImagePath;

                this.BeginInvoke(new Action(() =>
                {
                    progressBarControl1.Position = PagesManagerControl.pageList.IndexOf(currentPage) + 1;
                    // For 3 pages, after page index 0 the position is 1 of 4, which gives 25%.
                    var scale = (double)progressBarControl1.Position / progressBarControl1.Properties.Maximum * 100;
                    this.labelProgress.Text = ((int)scale).ToString() + "%";
                }));
            }
            


            if (curIndex < PagesManagerControl.pageList.Count)
            {
                currentPage = PagesManagerControl.pageList[curIndex];

                LayerVisibleManager.RefreshLayerVisible(globe, curIndex, GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath);

                string[] strPageRoute = Regex.Split(currentPage.PageRoute, "/");
                // Takes the segment after the first "/". For example, "/p2" splits into "" and
                // "p2", giving "p2". PageRoute must contain a "/".
                string pagePath = strPageRoute[1];
                // Escaping "#" stops a "#" in the directory name from being read as the start of
                // the URL fragment.
                string path = PageDataHandle.CurWorkPathDir.Replace("#", "%23");

                // Appending the milliseconds since 1970 as t makes each page load use a different
                // URL.
                TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                string url = "file:///" + path + "/ppt/index.html?t=" + Convert.ToInt64(ts.TotalMilliseconds).ToString() + "#/" + pagePath;
                PPTWebViewHelper.setPPTUrl(url);
                //执行飞行
                GarneVex.Instance.MainForm.GlobeControl.Globe.JumpToCameraState(new GSOCameraState
                {
                    Longitude = currentPage.CameraState.Longitude + 0.1,
                    Latitude = currentPage.CameraState.Latitude + 0.1,
                    Heading = currentPage.CameraState.Heading + 1.0,
                    Altitude = currentPage.CameraState.Altitude + 1.0,
                    Distance = currentPage.CameraState.Distance + 1.0
                });
                // The camera first jumps to a state slightly offset from the page's camera, so
                // this flight starts from a nearby but different position.
                PagesManagerControl.FlyToPageAtExportPDF(currentPage);
                isFlyOver = false;
            }

            // This runs once every page has been captured. It is reached on the call after the
            // last page was loaded, when curIndex equals the page count.
            if (curIndex == PagesManagerControl.pageList.Count)
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.progressBarControl1.Position = PagesManagerControl.pageList.Count + 1;
                    this.labelProgress.Text = "100 %";

                    OnExportToPDFCtrlAction.SavePdf(savePDFPath);
                    if (System.IO.File.Exists(savePDFPath))
                    {
                        // Only an existing output file counts as success. Otherwise the
                        // DialogResult of None sets isStop when the form closes.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        this.DialogResult = DialogResult.None;
                    }
                    this.Close();

                }));
            }

            curIndex++;
        }

        /// <summary>
        /// The export stops only after the user confirms.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            var r = DevExpress.XtraEditors.XtraMessageBox.Show("是否取消生成PDF？", "提示", MessageBoxButtons.OKCancel);
            if (r == DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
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

        /// <summary>
        /// The label starts at "100%", but the constructor resets it to "0%".
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelProgress = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(16, 22);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(282, 18);
            this.progressBarControl1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(262, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消生成";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(305, 22);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(33, 14);
            this.labelProgress.TabIndex = 2;
            this.labelProgress.Text = "100%";
            // 
            // FormExportPdfProgerss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(348, 92);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormExportPdfProgerss";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "正在生成高清PDF";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
