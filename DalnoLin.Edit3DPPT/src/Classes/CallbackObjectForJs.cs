/*
 * Serves calls from the page editor running in the embedded Chromium browser and does the desktop
 * side of each: writing edited page metadata and a thumbnail to disk, returning to the preview
 * view, and copying picked image, video, audio or csv data into the project before passing a
 * result back by running a script function in the page. State is shared through public fields set
 * by the owner (main form, browser, page manager, current page data, 1-based page index) and
 * through strPPTRoute, which savePageResult fills and previewPage consumes. Media copies are named
 * by content hash, so picking the same file twice reuses one copy.
 */
using CefSharp;
using CefSharp.WinForms;
using DevExpress.XtraEditors;
using GeoScene.Globe;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.Edit3DPPT.Classes
{
    public class CallbackObjectForJs
    {
        private event DataReceivedEventHandler Datareceview;

        
        public GSOGlobeControl Globe;
        public GSOWebUI webUI;

        public PagesManagerControl managerControl;

        public ChromiumWebBrowser webBrowser;

        public IFormMain mainFrm;


        // 当前页面数据对象（pages.json 内对象）
        public PageInfoJsData currentJObject = null;

        public string strPageGUID = string.Empty;

        public string curWorkpath = string.Empty;
        public string curRoute = string.Empty;

        /// <summary>
        /// 1-based position of the page being edited; the code indexes pageList and selects with
        /// pageIndex - 1, so 3 means pageList[2].
        /// </summary>
        public int pageIndex = 0;

        /// <summary>
        /// Project media root, the ppt folder under curWorkPathDir; picked files are copied beneath
        /// it and the paths sent to the page are relative to it.
        /// </summary>
        string pptDirPath = string.Empty;

        /// <summary>
        /// Folder named after the work file without its extension, placed beside it; see the
        /// constructor.
        /// </summary>
        string curWorkPathDir = string.Empty;

        /// <summary>
        /// Filled by savePageResult, or by previewPage when still empty; previewPage hands it to
        /// the PPT viewer.
        /// </summary>
        string strPPTRoute = string.Empty; // 当前页面状态下的路由

        public CallbackObjectForJs(string curWorkPath)
        {
            curWorkpath = curWorkPath;
            // Example: a work path D:\proj\demo.tpz gives curWorkPathDir D:\proj\demo and
            // pptDirPath D:\proj\demo\ppt.
            curWorkPathDir = Path.Combine(Path.GetDirectoryName(curWorkpath), Path.GetFileNameWithoutExtension(curWorkpath));
            pptDirPath = Path.Combine(curWorkPathDir, "ppt");
        }

        /// <summary>
        /// JS回调函数，保存页面编辑
        /// </summary>
        /// <param name="argStrPageContent"></param>
        public void savePageResult(string argStrPageContent, string imgsPath, string videosPath, string imgBase64 = "", string isClosing = "0")
        {
            // A content of exactly "0" is only shown in a message box; nothing is saved and the
            // closing step below is skipped as well.
            if (argStrPageContent == "0")
            {
                MessageBox.Show(argStrPageContent);
            }
            else
            {
                // The content is four fields joined by a ten-ampersand separator: page id, layout,
                // theme JSON and creation date; fewer than four fields throws an index error here.
                string pageid = Regex.Split(argStrPageContent, "&&&&&&&&&&", RegexOptions.None)[0];
                string layoutStr = Regex.Split(argStrPageContent, "&&&&&&&&&&", RegexOptions.None)[1];
                string themeStr = Regex.Split(argStrPageContent, "&&&&&&&&&&", RegexOptions.None)[2];
                string createdate = Regex.Split(argStrPageContent, "&&&&&&&&&&", RegexOptions.None)[3];

                // Without loaded page data nothing is written, but a closing request below still
                // runs.
                if (currentJObject != null)
                {
                    foreach (var item in currentJObject.pages)
                    {
                        // Only the first page whose metadata id matches is updated; the break
                        // below ends the search after it.
                        if (item.data.payload.pageMetadata.id == pageid)
                        {
                            item.data.payload.pageMetadata.layout = layoutStr;

                            item.data.payload.pageMetadata.theme_json = themeStr;

                            item.data.payload.pageMetadata.create_date = createdate;

                            // 页面路由，兼容PPT程序的根路由
                            if (item.data.payload.pageMetadata.path.Split(new char[] { '/' }).Length > 2)
                            {
                                curRoute = item.data.payload.pageMetadata.path.Split(new char[] { '/' })[2];
                                item.data.payload.pageMetadata.path = "/" + curRoute;
                            }
                            else
                            {
                                curRoute = item.data.payload.pageMetadata.path.Replace("/", "");
                            }

                            // Serialized after the metadata changes above, so the file receives
                            // the updated page.
                            var jsonStrNesting = JsonHelp.ObjectToJson(currentJObject);

                            // 路由保存pageinfo.js


                            var filePath = curWorkPathDir + "/ppt/static/pageinfo.js";
                           
                            // pageinfo.js is only overwritten, never created; it is written as a
                            // JavaScript assignment to GlobalPPTInfo rather than as bare JSON.
                            var isExist = File.Exists(filePath);
                            if (isExist)
                            {
                                //写入文件
                                File.WriteAllText(filePath, "var GlobalPPTInfo = " + jsonStrNesting, System.Text.Encoding.UTF8);
                            }

                            // Stored for previewPage, which passes it to the viewer; the route
                            // sits after #/ in the URL.
                            strPPTRoute = "file:///" + curWorkPathDir + "/ppt/index.html#/" + curRoute;

                            var pluginDirPath = PluginResourceFilePaths.PluginDirectoryPath;

                            string imgFolder = Path.Combine(pluginDirPath, "ppt", "img");
                            string videoFolder = Path.Combine(pluginDirPath, "ppt", "mp4");
                            string pageJsFilePath = Path.Combine(pluginDirPath, "ppt", "static", "pageinfo.js");

                            // 保存缩略图
                            if (!string.IsNullOrEmpty(imgBase64))
                            {
                                // Thumbnails go under thumbnailsImg in PageDataHandle's project
                                // folder, one JPEG per page id; an empty imgBase64 skips this
                                // whole step.
                                string thumbnaimgPath = Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg", item.data.payload.pageMetadata.id + ".jpg");// 按照页面名称保存缩略图，避免页面切换
                                if (!Directory.Exists(Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg")))
                                {
                                    Directory.CreateDirectory(Path.Combine(PageDataHandle.CurWorkPathDir, "thumbnailsImg"));
                                }
                                // An existing file for this page is removed first so Save writes a
                                // fresh JPEG.
                                if (File.Exists(thumbnaimgPath))
                                {
                                    File.Delete(thumbnaimgPath);
                                }
                                //将字符串转换为字节数组
                                byte[] buffer = Convert.FromBase64String(imgBase64);
                                //建立MemoryStream对象，使用缓冲区方式
                                using (MemoryStream m = new MemoryStream(buffer))
                                {
                                    // A copy, so the cached thumbnail does not depend on the stream closed below.
                                    Image img;
                                    using (var loaded = System.Drawing.Image.FromStream(m))
                                    {
                                        img = new Bitmap(loaded);
                                    }
                                    // The decoded image also replaces the page's cached thumbnail,
                                    // at pageIndex - 1 in the shared page list.
                                    PagesManagerControl.pageList[pageIndex-1].thumbnailImg = img;
                                    img.Save(thumbnaimgPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                    // Stored relative to curWorkPathDir rather than as an absolute
                                    // path.
                                    PagesManagerControl.pageList[pageIndex - 1].ThumbnaiImgPath = PathWrap.GetRelativePath(curWorkPathDir, thumbnaimgPath);
                                }
                            }

                            break;
                        }
                    }
                }
                // With isClosing "1" the workspace is saved on the UI thread and the main form
                // closes; when there is no real work path yet, the user is first asked where to
                // save a .tpz file.
                if (isClosing.Equals("1"))
                    mainFrm.BeginInvoleTask(() =>
                    {
                        if (string.IsNullOrEmpty(mainFrm?.WorkSpaceMgr?.RealWorkPath))
                        {
                            SaveFileDialog fd = new SaveFileDialog();
                            fd.Filter = "工程文件(*.tpz)|*.tpz";
                            if (fd.ShowDialog() == DialogResult.OK)
                            {
                                mainFrm?.WorkSpaceMgr?.Save(fd.FileName);
                            }
                        }
                        else
                        {
                            mainFrm?.WorkSpaceMgr?.Save();
                        }
                        // History is closed after the save step and before the form closes.
                        WorkSpace.Instance.CloseHistory();
                        (mainFrm as FormMain).Close();
                    });
            }

            
        }

        public void exitPageEdit(string imgsPath, string videosPath)
        {
        }

        /// <summary>
        /// 页面预览回调
        /// </summary>
        public void previewPage()
        {

            if (mainFrm != null)
            {
                // Switches the main form back to data-editing mode with its ribbon enabled, then
                // clears the editor page in the browser.
                mainFrm.InvokeTask(() =>
                {
                    mainFrm.MainFormType = MainFormType.DataEditor;
                    (mainFrm.RibbonManager as IControl).itemEnable = true;
                    mainFrm.ShowRibbonPage();

                    webBrowser.ExecuteScriptAsync("document.body.innerHTML = '';");
                });

                
            }


            // 细节：将PPT显示到预览界面
            if (managerControl != null)
            {
                // Control.Invoke runs this on the page manager's UI thread and waits for it, so a
                // strPPTRoute set here is visible to the check that follows.
                managerControl.Invoke(new Action(() =>
                {
                    managerControl.dockbar.BarShow();

                    managerControl.RefreshPageListControl();
                    // pageIndex is 1-based, the list selection 0-based.
                    managerControl.SetSelectIndex(pageIndex - 1);

                    // 如果PPT尚未启动，进行URL检查：
                    // 如果用户未直接进入静态页面阶段则FilePath为空，需要完成：FilePath赋值、设置PPT加载URL
                    if (string.IsNullOrEmpty(strPPTRoute))
                    {
                        // A '#' in a folder name is escaped as %23 so it is not read as the start
                        // of the route fragment.
                        string curWorkPathReplaced = PageDataHandle.CurWorkPathDir.Replace(@"#", "%23");
                        // The route is the second '/' segment of the current page's PageRoute:
                        // "/p2" splits into "", "p2" and gives "p2".
                        var str = Regex.Split(PagesManagerControl.pageList[PagesManagerControl.CurrentIndex].PageRoute, @"/", RegexOptions.None)[1];
                        strPPTRoute = "file:///" + curWorkPathReplaced + "/ppt/index.html#/" + str;

                    }
                }));
            }

            // 提供路由url至ppt程序
            if (string.IsNullOrEmpty(strPPTRoute))
            {
                return;
            }
            PPTWebViewHelper.setPPTUrl(strPPTRoute);

            // Cleared only after the viewer has been given its URL.
            DalnoLin.Edit3DPPT.UserControl.PPTEditiorControl.IsEditing = false;
        }


        /// <summary>
        /// 选择图片文件回调
        /// </summary>
        public void selectimgfile()
        {
            // Runs on the main form's thread because it shows a file dialog and copies the file
            // there; cancelling the dialog does nothing.
            mainFrm?.InvokeTask(() =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "(图片文件)|*.png;*.jpg;*.jpeg;*.gif";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = dialog.FileName;

                    string imgFolderPath = Path.Combine(pptDirPath, "img");

                    //计算文件MD5，生成特征码
                    string md5Str = FileHelper.GetMD5HashFromFile(filePath);
                    string fileMD5 = string.IsNullOrEmpty(md5Str) ? Guid.NewGuid().ToString("N") : md5Str;
                    // The copy is named by the file's MD5 hash plus its extension, so a file with
                    // the same content is copied only once and later picks reuse it.
                    string fileFolderPath = Path.Combine(imgFolderPath, FileHelper.GetMD5HashFromFile(filePath) + Path.GetExtension(dialog.FileName));

                    if (!File.Exists(fileFolderPath))
                    {
                        FileInfo fcl = new FileInfo(filePath);
                        // Length is a long, so the divisions truncate to whole megabytes before
                        // the value becomes a double: 1,572,864 bytes gives 1, and anything under
                        // 1 MB gives 0.
                        double fileSize = fcl.Length / 1024 / 1024;
                        // Records the pick under telemetry code 5017 with the file name and its
                        // size in megabytes.
                        GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            Dictionary<string,string> dicData = new Dictionary<string, string>();
                            dicData.Add("fileName",filePath);
                            dicData.Add("fileSize", fileSize.ToString("f3"));
                            JObject attrJson = StringHelper.DictionaryToJsonStr(dicData);
                            GarneVex.Instance.BuriedMgr.AddProgramRuntimeDataToSQL(5017, attrJson);
                        });
                        // When the project's drive lacks room, nothing is copied and no script is
                        // run.
                        if (!CheckDriverFreeSpace(curWorkpath, Math.Ceiling(fileSize)))
                        {
                            XtraMessageBox.Show("项目所在磁盘空间不足", "提示");
                            return;
                        }
                        if (!Directory.Exists(imgFolderPath))
                        {
                            Directory.CreateDirectory(imgFolderPath);
                        }
                        File.Copy(dialog.FileName, fileFolderPath, true);
                    }
                    //工程目录获取相对路径
                    string relativePath = PathWrap.GetRelativePath(pptDirPath, fileFolderPath);

                    // The page's setPictureUrl receives the URL-encoded relative path inside
                    // single quotes.
                    webBrowser.GetMainFrame().ExecuteJavaScriptAsync("setPictureUrl('" + FilePathTransfer(relativePath) + "')");
                }

            });

            
        }

        /// <summary>
        /// 选择视频文件回调
        /// </summary>
        public void selectvideofile()
        {
            // Same flow as selectimgfile for .mp4 files copied into the mp4 folder, logged under
            // code 5018 and answered through setVideoUrl.
            mainFrm?.InvokeTask(() =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "(视频文件)|*.mp4";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    //计算文件MD5，生成特征码
                    string fileMD5 = FileHelper.GetMD5HashFromFile(dialog.FileName);

                    string videoFolderPath = Path.Combine(pptDirPath, "mp4");
                    string fileFolderPath = Path.Combine(videoFolderPath, fileMD5 + Path.GetExtension(dialog.FileName));
                    string filePath = dialog.FileName;

                    if (!File.Exists(fileFolderPath))
                    {
                        FileInfo fcl = new FileInfo(filePath);
                        double fileSize = fcl.Length / 1024 / 1024;//MB
                        GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            Dictionary<string, string> dicData = new Dictionary<string, string>();
                            dicData.Add("fileName", filePath);
                            dicData.Add("fileSize", fileSize.ToString("f3"));
                            JObject attrJson = StringHelper.DictionaryToJsonStr(dicData);

                            GarneVex.Instance.BuriedMgr.AddProgramRuntimeDataToSQL(5018, attrJson);
                        });
                        if (!CheckDriverFreeSpace(curWorkpath, Math.Ceiling(fileSize)))
                        {
                            XtraMessageBox.Show("项目所在磁盘空间不足", "提示");
                            return;
                        }
                        if (!Directory.Exists(videoFolderPath))
                        {
                            Directory.CreateDirectory(videoFolderPath);
                        }
                        File.Copy(dialog.FileName, fileFolderPath, true);
                    }

                    string relativePath = PathWrap.GetRelativePath(pptDirPath, fileFolderPath);

                    webBrowser.GetMainFrame().ExecuteJavaScriptAsync("setVideoUrl('" + FilePathTransfer(relativePath) + "')");
                }
            });
        }
        /// <summary>
        /// 选择图表文件回调
        /// </summary>
        public void selectexcelfile()
        {
            // Any failure while reading or converting the csv is shown as a parse error and
            // logged; the page then gets no call.
            mainFrm?.InvokeTask(() =>
            {
                try
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "(图表文件)|*.csv;";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        DataSet dt = ExcelHelp.GetExcelData(dialog.FileName);
                        string jsonStr = JsonConvert.SerializeObject(dt);
                        // Splices a Name property in front of the serialized DataSet by replacing
                        // its opening brace: file sales.csv and {"Table1":[...]} become {
                        // "Name":"sales","Table1":[...]}.
                        jsonStr = "{ \"Name\":\"" + Path.GetFileNameWithoutExtension(dialog.FileName) + "\"," + jsonStr.Substring(1);
                        // Backslashes are doubled before quotes are escaped, so the backslash
                        // added before each quote is not doubled again; the JSON then survives
                        // inside the single-quoted script argument.
                        webBrowser.GetMainFrame().ExecuteJavaScriptAsync("setCsvData('" + jsonStr.Replace("\\", "\\\\").Replace("'", "\\'") + "')");
                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("文件解析失败", "错误", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            });
        }
        public void selectaudiofile()
        {
            // Same copy flow for .mp3 files into the mp3 folder, without a telemetry call,
            // answered through setAudioUrl.
            mainFrm?.InvokeTask(() =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "(音频文件)|*.mp3";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    //计算文件MD5，生成特征码
                    string fileMD5 = FileHelper.GetMD5HashFromFile(dialog.FileName);

                    string audioFolderPath = Path.Combine(pptDirPath, "mp3");
                    string fileFolderPath = Path.Combine(audioFolderPath, fileMD5 + Path.GetExtension(dialog.FileName));
                    string filePath = dialog.FileName;
                    if (!File.Exists(fileFolderPath))
                    {
                        FileInfo fcl = new FileInfo(filePath);
                        double fileSize = fcl.Length / 1024 / 1024;
                        if (!CheckDriverFreeSpace(curWorkpath, Math.Ceiling(fileSize)))
                        {
                            XtraMessageBox.Show("项目所在磁盘空间不足", "提示");
                            return;
                        }
                        if (!Directory.Exists(audioFolderPath))
                        {
                            Directory.CreateDirectory(audioFolderPath);
                        }
                        File.Copy(dialog.FileName, fileFolderPath, true);
                    }

                    string relativePath = PathWrap.GetRelativePath(pptDirPath, fileFolderPath);
                    webBrowser.GetMainFrame().ExecuteJavaScriptAsync("setAudioUrl('" + FilePathTransfer(relativePath) + "')");
                }
            });
        }

        /// <summary>
        /// Turns a relative Windows path into a URL path: separators become '/', every segment
        /// after the first is URL-encoded, and UrlEncode's '+' for a space becomes %20. Example:
        /// "img\my pic.png" becomes "img/my%20pic.png"; the first segment is kept as it is.
        /// </summary>
        private string FilePathTransfer(string filePath)
        {
            filePath = filePath.Replace("\\", "/");
            string[] vs = filePath.Split(new char[] { '/' });
            for (int i = 1; i < vs.Length; i++)
            {
                vs[i] = System.Web.HttpUtility.UrlEncode(vs[i]).Replace("+", "%20"); ;
            }
            filePath = vs[0];
            for (int i = 1; i < vs.Length; i++)
            {
                filePath = filePath + "/" + vs[i];
            }
            return filePath;
        }
        /// <summary>
        /// DevTool
        /// </summary>
        public void opendevtools()
        {
            mainFrm?.InvokeTask(() =>
            {
                webBrowser?.ShowDevTools();
            });
        }
        /// <summary>
        /// Takes the text before the first ':' as the drive, so D:\proj\demo.tpz checks drive D.
        /// Free space is truncated to whole megabytes, and a need equal to it already fails: 500 MB
        /// needed with 500 MB free returns false.
        /// </summary>
        private bool CheckDriverFreeSpace(string filePath, double limitSpcae)
        {
            bool isCheckSuccess = true;
            DriveInfo driver = new DriveInfo(filePath.Split(new char[] { ':' })[0]);
            if (limitSpcae >= driver.TotalFreeSpace / 1048576)
            {
                isCheckSuccess = false;
            }
            return isCheckSuccess;
        }
        /// <summary>
        /// Only absolute http or https URLs are opened, through the shell's default handler;
        /// anything else is ignored without a message.
        /// </summary>
        public void openUrlByDefaultBrowser(string url)
        {
            mainFrm?.InvokeTask(() =>
            {
                if (!string.IsNullOrEmpty(url)
                    && Uri.TryCreate(url, UriKind.Absolute, out Uri uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(uri.AbsoluteUri);
                }
            });
        }

        /// <summary>
        /// Passes unless the file's size in whole megabytes exceeds limitSpcae: with a limit of 10,
        /// a 10.9 MB file counts as 10 and passes.
        /// </summary>
        private bool CheckFileSize(string filePath, double limitSpcae)
        {
            bool isCheckSuccess = true;
            FileInfo fcl = new FileInfo(filePath);

            if (limitSpcae < fcl.Length / 1048576)
            {
                isCheckSuccess = false;
            }
            return isCheckSuccess;
        }

        #region 文件相关方法

        /// <summary>
        /// Copies a folder tree file by file and recurses into each subfolder, creating it first. A
        /// file that fails to copy, including one that already exists while isRepalce is false, is
        /// skipped without notice.
        /// </summary>
        private void CopyFiles(string sourcePath, string destPath, bool isRepalce=false)
        {
            var files = Directory.GetFiles(sourcePath);
            var dirs = Directory.GetDirectories(sourcePath);

            string destFile = string.Empty;

            if (files.Length > 0)
            {
                foreach (string file in files)
                {
                    try
                    {
                        string fileName = Path.GetFileName(file);
                        destFile = Path.Combine(destPath, fileName);
                        File.Copy(file, destFile,isRepalce);//目标目录下不存在此文件则复制本文件到目标目录下，增量式的复制文件
                     }
                    catch (Exception)
                    { }
                }
            }
            if (dirs.Length > 0)
            {
                foreach (string dir in dirs)
                {
                    if (!Directory.Exists(destPath + "\\" + new DirectoryInfo(dir).Name))
                    {
                        Directory.CreateDirectory(destPath + "\\" + new DirectoryInfo(dir).Name);
                    }
                    if (Directory.Exists(sourcePath))
                    {
                        CopyFiles(dir, destPath + "\\" + new DirectoryInfo(dir).Name); //递归调用
                    }
                }
            }
        }

        /// <summary>
        /// Deletes media files given as ';'-separated paths relative to pptDirPath; a null list is
        /// skipped and paths with no file behind them are ignored.
        /// </summary>
        private void DeleteFiles(string imgsPath, string videosPath)
        {
            List<string> imgs = imgsPath?.Split(';').ToList();
            List<string> videos = videosPath?.Split(';').ToList();
            //图片
            if (imgs != null)
            {
                foreach (string img in imgs)
                {
                    string file = PathWrap.GetFullPathName(pptDirPath, img);
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
            //视频
            if (videos != null)
            {
                foreach (string vedio in videos)
                {
                    string file = PathWrap.GetFullPathName(pptDirPath, vedio);
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
        }
        #endregion
    }
}
