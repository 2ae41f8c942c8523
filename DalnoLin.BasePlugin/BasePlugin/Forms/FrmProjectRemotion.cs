/*
 * Shows one recommended case in an embedded Chromium page loaded from a local index.html and lets
 * the user download the case's archive. The constructor decides whether the download bar appears,
 * and after the page loads the case is handed to it as JSON through script. A download click runs
 * DownloadFile on a thread-pool task, renames the finished file, unpacks it and calls success or
 * fail back on the UI thread. The escape field is the only state shared across threads: the
 * closing handler on the UI thread sets it, and the download loop reads it.
 */
using CefSharp;
using CefSharp.IMPL;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public class FrmProjectRemotion : XtraFormBase
    {
        /// <summary>
        /// Stays null until InitializeChromium runs from the constructor; the loading handler uses
        /// it to run script in the main frame.
        /// </summary>
        private ChromiumWebBrowser chromeBrowser = null;

        /// <summary>
        /// May be null. The constructor and btnSure_Click check for this, and success is reached
        /// only after btnSure_Click has passed that check.
        /// </summary>
        private RecommendCaseItem caseItem = null;

        public FrmProjectRemotion(RecommendCaseItem caseItem)
        {
            InitializeComponent();

            this.caseItem = caseItem;
            progressBarControl1.Visible = false;
            if (caseItem != null)
            {
                // A download is offered only when the case has a non-blank TpzUrl.
                btnSure.Enabled = !string.IsNullOrWhiteSpace(caseItem.TpzUrl);
                var tpzFilePath = RecommendCaseHelper.GetRecomendCaseTpzFilePath(caseItem);
                if (btnSure.Enabled && (File.Exists(tpzFilePath) || File.Exists(RecommendCaseHelper.GetRecomendCaseZipFilePath(caseItem))))//已存在案例就给禁用下载
                {
                    btnSure.Enabled = false;
                }
            }
            // The bottom bar is shown only when a download is offered. It stays hidden for a null
            // case, an empty URL or an existing tpz or zip file.
            panelControlBottom.Visible = btnSure.Enabled;

            // The page is a fixed local file, not the case URL, and it learns which case to show
            // only from the script call after loading.
            var file = Path.Combine(ConfigPath.CurrentResourcesDirPath,
                "在线案例", "index.html");

            InitializeChromium(file);
        }

        private void FrmProjectInfo_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates the browser for url, docks it to fill panelControl2 and hooks the menu, keyboard
        /// and loading handlers. The constructor calls it once; each further call would add another
        /// browser and overwrite chromeBrowser.
        /// </summary>
        public void InitializeChromium(string url)
        {

            chromeBrowser = new ChromiumWebBrowser(url);
            BrowserSettings browserSettings = new BrowserSettings(false);
            browserSettings.Plugins = CefState.Enabled;
            // Lets the local index.html, opened by file path, read other local files.
            browserSettings.FileAccessFromFileUrls = CefState.Enabled;
            chromeBrowser.BrowserSettings = browserSettings;
            chromeBrowser.Dock = DockStyle.Fill;
            chromeBrowser.Size = new Size(300, 300);

            chromeBrowser.MenuHandler = new MenuHandler();
            chromeBrowser.LoadingStateChanged += ChromeBrowser_LoadingStateChanged;
            chromeBrowser.KeyboardHandler = new CEFKeyBoardHander();
            this.panelControl2.Controls.Add(chromeBrowser);
        }

        private void ChromeBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {

            // This runs after every completed page load and pushes the case data into the page's
            // initCasePreview.
            if (e.IsLoading == false)
            {
                // The ?. covers a null JSON string, and concatenating null gives an empty string,
                // so the page then receives initCasePreview('').
                string json = JsonHelp.ObjectToJson(caseItem);
                // Backslashes are doubled first so the escapes added after them are not doubled
                // again. The result goes inside a single-quoted JS string, so C:\a'b becomes
                // C:\\a\'b.
                json = json?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
                // The call does not wait for or return the script's result, and it relies on the
                // page defining initCasePreview.
                chromeBrowser.GetBrowser().MainFrame.ExecuteJavaScriptAsync("initCasePreview('" + json + "')");
            }
        }

        /// <summary>
        /// Set to true only by FrmProjectRemotion_FormClosing and never cleared, so once set every
        /// later chunk check stops the loop.
        /// </summary>
        private bool escape = false;

        private void btnSure_Click(object sender, EventArgs e)
        {
            // The start is reported before caseItem and the URL are checked, so a click is logged
            // even if no download starts.
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() => ReportDownloadStart());
            if (caseItem != null)
            {
                var url = caseItem.TpzUrl;
                if (!string.IsNullOrWhiteSpace(url))
                {
                    // Both buttons are hidden so the download cannot start twice. During the
                    // download the only way out is closing the window, which asks first.
                    btncancel.Visible = false;
                    btnSure.Visible = false;
                    progressBarControl1.Visible = true;

                    // The blocking HTTP read runs on a thread-pool task, so every UI change inside
                    // it goes through Invoke or BeginInvoke.
                    Task.Run(async () =>
                    {
                        try
                        {
                        string zippath = RecommendCaseHelper.GetRecomendCaseZipFilePath(caseItem);
                        // The download goes to a name ending in "ing" and is renamed only when it
                        // finished without cancel or error. A partial file therefore never counts
                        // as an existing case here or in the constructor.
                        if (DownloadFile(url, zippath + "ing"))
                        {
                            File.Move(zippath + "ing", zippath);//下载失败就不不改名，推荐案例不会看到下载失败的数据
                        }

                        // Unpacking depends only on the final zip existing, not on the result of
                        // this download.
                        if (File.Exists(zippath))
                        {
                            ZipHelper zipHelper = new ZipHelper();
                            // The success prompt appears only after unpacking has finished.
                            await zipHelper.UnZipFile(zippath);
                            // Invoke blocks this task until success returns, including the time
                            // its message box stays open.
                            this.Invoke(new Action(() => success()));
                        }
                        else
                        {
                            this.Invoke(new Action(() => fail()));
                        }
                        }
                        catch (Exception ex)
                        {
                            // Failures from the rename or the unpacking end here as well, and the
                            // user sees the same failure message as for a failed download.
                            GarneVex.Instance.LogManager.Logger.Error("案例下载失败！", ex);
                            this.Invoke(new Action(() => fail()));
                        }

                    });

                }
            }
        }

        /// <summary>
        /// Restores the bottom bar, records completion and offers to open the case; the form closes
        /// either way.
        /// </summary>
        private void success()
        {
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() => ReportDownloadComplete(this.caseItem.Title));
            btncancel.Visible = true;
            btnSure.Visible = true;
            progressBarControl1.Visible = false;
            // The zip now exists, so the download stays disabled, which matches the constructor's
            // check.
            btnSure.Enabled = false;

            var arg = MessageArgs.GetYesNo(this, "提示", "案例下载完成，是否立即打开？", MessageBoxIcon.None, "是（Y）", "否（N）");
            if(XtraMessageBox.Show(arg)== DialogResult.Yes)
            {
                // The result is OK only when the user chose to open the case. Otherwise the dialog
                // closes with its result unchanged.
                DialogResult = DialogResult.OK;
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    Dictionary<string, string> extent = new Dictionary<string, string>();
                    extent.Add("caseName", this.caseItem.Title);
                    GarneVex.Instance.BuriedMgr?.AddProgramRunningDataToSQL((int)BuriedIdType.DeserializationRecommendCase, false, extent);
                });
            }
            // The progress bar is already hidden, so FrmProjectRemotion_FormClosing lets this
            // close pass without asking.
            this.Close();
        }

        /// <summary>
        /// Restores the buttons and re-enables the download so the user can retry.
        /// </summary>
        private void fail()
        {
            btncancel.Visible = true;
            btnSure.Visible = true;
            progressBarControl1.Visible = false;
            btnSure.Enabled = true;
            XtraMessageBox.Show("案例下载失败，请检查网络，重新下载！", "提示");
        }

        /// <summary>
        /// Downloads URL to filename in 1 KB chunks and overwrites any existing file. It returns
        /// true only if the whole response was read without cancel. Any exception is logged and
        /// returns false.
        /// </summary>
        public bool DownloadFile(string URL, string filename)
        {
            // Declared outside the try so that finally can close whichever streams were opened, on
            // every exit path.
            System.IO.Stream ins = null;
            System.IO.Stream outs = null;
            try
            {
                // This removes a partial file left over from an earlier run before writing again.
                if (System.IO.File.Exists(filename))
                {
                    System.IO.File.Delete(filename);
                }

                System.Net.HttpWebRequest Myrq =
                    (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
                System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse();
                // ContentLength is -1 when the server sends no length, which makes Maximum -1; a
                // length above int.MaxValue does not fit the cast.
                long totalBytes = myrp.ContentLength;
                // This runs on the worker thread, so UI updates are posted with BeginInvoke.
                // Maximum and Position are both byte counts, cast to int.
                this.BeginInvoke(new MethodInvoker(() => this.progressBarControl1.Properties.Maximum = (int)totalBytes));


                ins = myrp.GetResponseStream();
                outs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                // Read returns 0 at the end of the stream. An empty response therefore skips the
                // loop, leaves an empty file and returns true.
                int osize = ins.Read(by, 0, (int)by.Length);
                while (osize > 0)
                {
                    // The flag is checked after a chunk has been read but before it is written, so
                    // that chunk is dropped on cancel.
                    if (escape)
                    {
                        break;
                    }
                    // For example, after three full reads followed by one of 200 bytes, the total
                    // is 3 × 1024 + 200 = 3272.
                    totalDownloadedByte = osize + totalDownloadedByte;
                    outs.Write(by, 0, osize);

                    // The lambda captures the variable itself, so the posted update shows the
                    // total as it stands when the UI thread runs it, which can be later than when
                    // it was posted.
                    this.BeginInvoke(new Action(() => this.progressBarControl1.Position = (int)totalDownloadedByte));
                    osize = ins.Read(by, 0, (int)by.Length);
                }
                // A cancelled read returns false, so the caller leaves the partial file unrenamed.
                return escape ? false : true;
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error("案例下载失败！", ex);
                return false;
            }
            finally
            {
                if (ins != null) { ins.Close(); }
                if (outs != null) { outs.Close(); }
            }
        }

        /// <summary>
        /// This button is hidden during a download, so a click here only closes an idle form.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmProjectRemotion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The progress bar is visible only from the start of a download until success or fail
            // runs, so it marks a download in progress.
            if (progressBarControl1.Visible)
            {
                var arg = MessageArgs.GetYesNo(this, "提示", "案例正在下载，是否继续等待？", MessageBoxIcon.None, "是（Y）", "否（N）");
                DialogResult res = XtraMessageBox.Show(arg);
                // Dismissing the prompt counts the same as Yes, so the download continues.
                if (res == DialogResult.Yes || res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    // The worker loop checks this flag before each chunk. The pause gives it time
                    // to stop before the form closes.
                    escape = true;
                    // The UI thread is blocked for the whole second, so progress updates queued
                    // with BeginInvoke wait until it ends.
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        private void btnSure_Paint(object sender, PaintEventArgs e)
        {
            // On every repaint, focus moves back to the download button unless the close button
            // holds it.
            if (!this.btncancel.Focused) { this.btnSure.Focus(); }
        }

        #region 埋点上传

        /// <summary>
        /// Records the download start under "caseName"; with no case, the title recorded is null.
        /// </summary>
        private void ReportDownloadStart()
        {
            Dictionary<string, string> extent = new Dictionary<string, string>();
            extent.Add("caseName", this.caseItem?.Title);
            GarneVex.Instance.BuriedMgr?.AddProgramRunningDataToSQL((int)BuriedIdType.DownloadRecommendCase, false, extent);
        }

        /// <summary>
        /// Records completion keyed by the case id under "caseId".
        /// </summary>
        private void ReportDownloadComplete(string caseName)
        {
            Dictionary<string, string> extent = new Dictionary<string, string>();
            extent.Add("caseId", this.caseItem?.id);
            GarneVex.Instance.BuriedMgr?.AddProgramRunningDataToSQL((int)BuriedIdType.DownloadRecommendCaseComplete, false, extent);
        }
        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;

        private SimpleButton btncancel;
        private SimpleButton btnSure;
        private SeparatorControl separatorControl1;
        private PanelControl panelControlBottom;
        private PanelControl panelControl2;
        private ProgressBarControl progressBarControl1;

        /// <summary>
        /// Disposes the designer's component container before the base form runs its own disposal.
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
        /// Builds the bottom bar, with the progress bar placed in the same strip as the two
        /// buttons, and the fill panel that later holds the browser. It also wires the click,
        /// paint, closing and load handlers. The code only shows the progress bar or the buttons at
        /// one time, which keeps the two from overlapping.
        /// </summary>
        private void InitializeComponent()
        {
            this.btncancel = new SimpleButton();
            this.btnSure = new SimpleButton();
            this.separatorControl1 = new SeparatorControl();
            this.panelControlBottom = new PanelControl();
            this.progressBarControl1 = new ProgressBarControl();
            this.panelControl2 = new PanelControl();
            ((ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btncancel.Location = new Point(537, 12);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new Size(56, 24);
            this.btncancel.TabIndex = 36;
            this.btncancel.Text = "关闭";
            this.btncancel.Click += new EventHandler(this.btncancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnSure.Appearance.BackColor = Color.FromArgb(43, 87, 154);
            this.btnSure.Appearance.BorderColor = Color.FromArgb(43, 87, 154);
            this.btnSure.Appearance.Options.UseBackColor = true;
            this.btnSure.Appearance.Options.UseBorderColor = true;
            this.btnSure.AppearanceHovered.BackColor = Color.FromArgb(43, 87, 154);
            this.btnSure.AppearanceHovered.BorderColor = Color.FromArgb(43, 87, 154);
            this.btnSure.AppearanceHovered.Options.UseBackColor = true;
            this.btnSure.AppearanceHovered.Options.UseBorderColor = true;
            this.btnSure.AppearancePressed.BackColor = Color.FromArgb(43, 87, 154);
            this.btnSure.AppearancePressed.BorderColor = Color.FromArgb(43, 87, 154);
            this.btnSure.AppearancePressed.Options.UseBackColor = true;
            this.btnSure.AppearancePressed.Options.UseBorderColor = true;
            this.btnSure.Location = new Point(601, 12);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new Size(72, 24);
            this.btnSure.TabIndex = 26;
            this.btnSure.Text = "立即下载";
            this.btnSure.Click += new EventHandler(this.btnSure_Click);
            this.btnSure.Paint += new PaintEventHandler(this.btnSure_Paint);
            // 
            // separatorControl1
            // 
            this.separatorControl1.BackColor = Color.Transparent;
            this.separatorControl1.Dock = DockStyle.Top;
            this.separatorControl1.Location = new Point(0, 0);
            this.separatorControl1.Margin = new Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new Padding(0);
            this.separatorControl1.Size = new Size(683, 5);
            this.separatorControl1.TabIndex = 55;
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.progressBarControl1);
            this.panelControlBottom.Controls.Add(this.btnSure);
            this.panelControlBottom.Controls.Add(this.btncancel);
            this.panelControlBottom.Controls.Add(this.separatorControl1);
            this.panelControlBottom.Dock = DockStyle.Bottom;
            this.panelControlBottom.Location = new Point(1, 503);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new Size(683, 44);
            this.panelControlBottom.TabIndex = 56;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.progressBarControl1.Location = new Point(0, 15);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new Size(683, 18);
            this.progressBarControl1.TabIndex = 56;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Location = new Point(1, 1);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new Padding(10, 0, 10, 0);
            this.panelControl2.Size = new Size(683, 502);
            this.panelControl2.TabIndex = 59;
            // 
            // FrmProjectRemotion
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(685, 548);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControlBottom);
            this.IconOptions.ShowIcon = false;
            this.MinimumSize = new Size(432, 432);
            this.Name = "FrmProjectRemotion";
            this.Padding = new Padding(1);
            this.PointLocation = new Point(15, 5);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "推荐案例";
            this.FormClosing += new FormClosingEventHandler(this.FrmProjectRemotion_FormClosing);
            this.Load += new EventHandler(this.FrmProjectInfo_Load);
            ((ISupportInitialize)(this.separatorControl1)).EndInit();
            ((ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
