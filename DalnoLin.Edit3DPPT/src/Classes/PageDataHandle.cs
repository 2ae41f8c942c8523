/*
 * Reads and writes a presentation's page data in a folder beside the workspace file, and defines
 * the types the page content file is serialized from. The static PageDataHandle keeps three shared
 * objects: the page attribute list from PagesCol.js, the presentation attributes from
 * PPTPagesAttr.js, and the routes and pages object from ppt\static\pageinfo.js.
 * CheckPagenowVersion refreshes the ppt web resources from the plugin's ppt.zip and keeps the
 * existing pageinfo.js. InitPageCollection and InitPageInfos fill the shared objects and move
 * unreadable files aside, and the two Save methods write the objects back.
 * CheckVersionAndRefreshResourceLayerPath needs InitPageCollection to have run first, and it
 * remaps old GIS layer paths once per project.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using GeoScene;
using GeoScene.Data;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using GarneVex.CommonTools;
using DalnoLin.Edit3DPPT.Properties;
using DalnoLin.Controls;
using DalnoLin.Core;
using DevExpress.Utils;

namespace DalnoLin.Edit3DPPT.Classes
{
    public static class PageDataHandle
    {

        /// <summary>
        /// The initializer runs once, when the class is first used, so if the workspace changes
        /// later this property must be set again. Every derived path below is recomputed from it on
        /// each read.
        /// </summary>
        public static string CurWorkPath { get; set; } = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;

        /// <summary>
        /// Compared with PPTPageAttributes.Version. Any other value, including the empty string
        /// given to newly created attributes, makes CheckVersionAndRefreshResourceLayerPath remap
        /// layer paths.
        /// </summary>
        private static string newestVer = "2.1";
        public static string CurWorkPathDir
        {
            get
            {
                // This is a folder beside the workspace file, named after that file without its
                // extension. For example, D:\work\city.gsw gives D:\work\city. A null CurWorkPath
                // throws in the DirectoryInfo constructor.
                return System.IO.Path.Combine(new DirectoryInfo(CurWorkPath).Parent.FullName, System.IO.Path.GetFileNameWithoutExtension(CurWorkPath));
            }
        }
        /// <summary>
        /// PagesAttrPath and PPTPageAttrPath sit directly in CurWorkPathDir, so one directory check
        /// covers both when they are saved.
        /// </summary>
        public static string PagesAttrPath
        {
            get
            {
                return System.IO.Path.Combine(CurWorkPathDir, "PagesCol.js");
            }
        }
        public static string PPTPageAttrPath
        {
            get
            {
                return System.IO.Path.Combine(CurWorkPathDir, "PPTPagesAttr.js");
            }
        }
        public static string PageInfoPath
        {
            get
            {
                // The middle segment holds both folders, so the result is
                // CurWorkPathDir\ppt\static\pageinfo.js.
                return System.IO.Path.Combine(CurWorkPathDir, @"ppt\static\", "pageinfo.js");
            }
        }
        /// <summary>
        /// 页面集合属性
        /// </summary>
        public static List<PageInfo> PageAttrInfosList { get; set; }
        /// <summary>
        /// 页面信息集合
        /// </summary>
        public static PageInfoJsData PageInfoJsDatas { get; set; }

        /// <summary>
        /// PPT页面属性
        /// </summary>
        public static PPTPageAttribute PPTPageAttributes { get; set; }
        /// <summary>
        /// 保存Js对象
        /// </summary>
        public static void SavePageInfos()
        {
            // Nothing is written until InitPageInfos, or some caller, has assigned
            // PageInfoJsDatas.
            if (string.IsNullOrEmpty(PageInfoPath) || PageInfoJsDatas == null) return;
            // GetDirectoryName is applied twice to reach the ppt folder and once to reach
            // ppt\static. Both levels are created when ppt is missing, and only static is created
            // when ppt already exists.
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(PageInfoPath))))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName((PageInfoPath))));
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName((PageInfoPath)));
            }
            else if (!Directory.Exists(System.IO.Path.GetDirectoryName(PageInfoPath)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(PageInfoPath));

            }
            // The prefix makes the file a JavaScript assignment to a global variable.
            // InitPageInfos splits on this exact text to get the JSON back, so the two places must
            // change together.
            File.WriteAllText(PageInfoPath, "var GlobalPPTInfo = " + JsonHelp.ObjectToJson(PageInfoJsDatas), Encoding.UTF8);




        }
        /// <summary>
        /// 保存PageAttr属性
        /// </summary>
        public static void SavePageAttrInfos()
        {
            // A null list skips both writes, including the write of PPTPageAttributes.
            if (string.IsNullOrEmpty(PagesAttrPath) || PageAttrInfosList == null) return;
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(PagesAttrPath)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(PagesAttrPath));
            }
            JsonHandler.PageInfoToJson(PagesAttrPath, PageAttrInfosList);
            // The presentation attributes are always saved together with the page list, so callers
            // that only change PPTPageAttributes also go through this method.
            JsonHelp.Writejson(PPTPageAttributes, PPTPageAttrPath);
            
        }

        /// <summary>
        /// The method loads the page list and normalizes it. Each embedded base64 camera image is
        /// written out as a file and replaced by a relative ImagePath, and each absolute layer path
        /// is made relative to CurWorkPathDir. These changes stay in memory unless
        /// SavePageAttrInfos runs, which happens here only when PPTPagesAttr.js is missing.
        /// </summary>
        public static void InitPageCollection()
        {


            // The flag tells the catch block whether the failure came from reading PagesCol.js
            // itself or from a later step.
            bool pagesLoaded = false;
            try
            {
                if (File.Exists(PagesAttrPath))
                {
                    PageAttrInfosList = JsonHandler.JsonToPageInfo(PagesAttrPath);
                    // If the read gives null, the foreach below throws. The catch then sees
                    // pagesLoaded as false and moves the file aside.
                    pagesLoaded = PageAttrInfosList != null;
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(CurWorkPathDir, "baseImg")))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(CurWorkPathDir, "baseImg"));
                    }

                    foreach (PageInfo p in PageAttrInfosList)
                    {
                        if (!string.IsNullOrEmpty(p.BaseCameraStateImg))
                        {

                            // A string that does not decode to a Bitmap produces no file and no
                            // ImagePath. The string is still cleared on the next step, so that
                            // image is lost from the in-memory page.
                            if (ImgHelper.Base64ToImage(p.BaseCameraStateImg) is Bitmap bitmap)
                            {
                                // The file is named by PageID, so two pages with the same ID
                                // overwrite each other's image.
                                var saveimgpath = System.IO.Path.Combine(CurWorkPathDir, "baseImg", p.PageID + ".bmp");
                                bitmap.Save(saveimgpath);
                                p.ImagePath = PathWrap.GetRelativePath(CurWorkPathDir, saveimgpath);
                            }
                            // The string is cleared so the image data is not written back into
                            // PagesCol.js on the next save.
                            p.BaseCameraStateImg = string.Empty;
                        }

                        foreach (var l in p.Layers)
                        {
                            // Only absolute names are converted. Names that are already relative
                            // are left as they are.
                            if (System.IO.Path.IsPathRooted(l.LayerName))
                            {
                                l.LayerName = PathWrap.GetRelativePath(CurWorkPathDir, l.LayerName);
                            }
                        }
                    }


                }
                else
                {
                    PageAttrInfosList = new List<PageInfo>();
                }

                if (File.Exists(PPTPageAttrPath))
                {
                    // When this file exists, the pit scheme lookup below is skipped and the pages
                    // keep the PitSchemeIDs they were loaded with.
                    PPTPageAttributes = JsonHelp.Readjson<PPTPageAttribute>(PPTPageAttrPath);
                }
                else
                {
                    PPTPageAttributes = new PPTPageAttribute();
                    // The empty version guarantees that CheckVersionAndRefreshResourceLayerPath
                    // remaps layer paths for this project.
                    PPTPageAttributes.Version = "";
                    foreach (var p in PageAttrInfosList)
                    {
                        if (p.IsExcavation)
                        {
                            // The action runs once for each excavation page. Its result is used
                            // only when it is a List of GSOFeatureFolder.
                            object data = GarneVex.Instance.RunAction(null, "DalnoLin.BasePlugin.CtrlActions.OnDigCaseCtrlAction", null);
                            if (data != null)
                            {
                                var schemes = data as List<GSOFeatureFolder>;

                                foreach (var scheme in schemes)
                                {
                                    // Each scheme's Description is parsed as JSON. Its Checked
                                    // flag selects the scheme, and its Id is added to the page's
                                    // PitSchemeIDs.
                                    dynamic content = JsonHelp.JsonToObject<object>(scheme.Description);
                                    if (scheme != null && (bool)content.Checked)
                                    {
                                        p.PitSchemeIDs.Add((string)content.Id);
                                    }
                                }

                            }
                        }
                    }
                    // This writes both PagesCol.js and the new PPTPagesAttr.js, so the lookup
                    // above runs only the first time.
                    SavePageAttrInfos();

                }


            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Info("PPT页面属性文件读取失败" + ex);
                // Moves the unreadable file aside, so the next load starts a fresh list. An older
                // PagesCol_bak.js is replaced.
                if (!pagesLoaded && File.Exists(PagesAttrPath))
                {
                    // The file is moved only when the list itself failed to load. A failure after
                    // that, such as while saving an image or reading PPTPagesAttr.js, leaves
                    // PagesCol.js in place.
                    File.Copy(PagesAttrPath, System.IO.Path.Combine(CurWorkPathDir, "PagesCol_bak.js"), true);
                    File.Delete(PagesAttrPath);
                }
            }
        }


        /// <summary>
        /// The method fills PageInfoJsDatas from pageinfo.js. A missing or empty file becomes a new
        /// empty object, which is written at once.
        /// </summary>
        public static void InitPageInfos()
        {
            if (!File.Exists(PageInfoPath))
            {
                PageInfoJsDatas = new PageInfoJsData();
                // This branch creates no folders, so ppt\static must already exist here. Otherwise
                // WriteAllText throws, and the exception leaves the method because this branch is
                // outside the try.
                File.WriteAllText(PageInfoPath, "var GlobalPPTInfo = " + JsonHelp.ObjectToJson(PageInfoJsDatas), Encoding.UTF8);
            }
            else
            {
                try
                {
                    string strr;
                    // With false, no byte order mark detection takes place and the file is read as
                    // UTF-8, the encoding the save methods use.
                    StreamReader f = new StreamReader(PageInfoPath, false);
                    strr = f.ReadToEnd().ToString();
                    f.Close();
                    if (string.IsNullOrEmpty(strr))
                    {
                        PageInfoJsDatas = new PageInfoJsData();
                        File.WriteAllText(PageInfoPath, "var GlobalPPTInfo = " + JsonHelp.ObjectToJson(PageInfoJsDatas), Encoding.UTF8);
                    }
                    else
                    {
                        // Everything after the last "var GlobalPPTInfo = " is taken as the JSON. A
                        // file without the prefix is parsed whole. JsonToObject gives null instead of
                        // throwing, so unparsable JSON is sent to the catch below.
                        String[] sArray = Regex.Split(strr, "var GlobalPPTInfo = ", RegexOptions.None);
                        if (sArray.Length < 1)
                        {
                            XtraMessageBox.Show("ppt文件不合法");
                            return;
                        }
                        // For example, "var GlobalPPTInfo = {\"pages\":[]}" splits into "" and
                        // "{\"pages\":[]}", and the last part is parsed.
                        strr = sArray[sArray.Length - 1];
                        PageInfoJsDatas = JsonHelp.JsonToObject<PageInfoJsData>(strr) ?? throw new InvalidDataException(PageInfoPath);
                    }

                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Info("PPT页面内容文件读取失败" + ex);
                    // Moves the unparsable file aside so a later save can write a fresh one. An
                    // older pageinfo_bak.js is replaced.
                    PageInfoJsDatas = new PageInfoJsData();
                    // The original file is deleted after it is copied, so the next SavePageInfos
                    // or InitPageInfos writes a fresh one from the empty object.
                    File.Copy(PageInfoPath, System.IO.Path.Combine(CurWorkPathDir, "ppt", "static", "pageinfo_bak.js"), true);
                    File.Delete(PageInfoPath);

                }
            }

        }

        /// <summary>
        /// 检查工作空间下ppt资源的版本，版本不一致时将插件目录下的ppt.zip解压到工作空间目录
        /// </summary>
        public static void CheckPagenowVersion()
        {
            // The method reinstalls the web resources only when the workspace's ppt\pptversion.txt
            // is missing or its text differs from the copy in the plugin folder. The user's
            // pageinfo.js is kept across the reinstall. Every exception is logged and not
            // rethrown.
            try
            {
                bool IsPageInfoExist = File.Exists(PageInfoPath);
                // The version text is compared between plugin\ppt\pptversion.txt and
                // CurWorkPathDir\ppt\pptversion.txt. The archive is copied from plugin\ppt.zip to
                // CurWorkPathDir\ppt.zip.
                string sourceFilePath = System.IO.Path.Combine(PluginResourceFilePaths.PluginDirectoryPath, "ppt.zip");//插件路径下的ppt.zip

                string saveFileFloder = System.IO.Path.Combine(CurWorkPathDir, "ppt", "pptversion.txt");
                var tempsourcefilepath = System.IO.Path.Combine(PluginResourceFilePaths.PluginDirectoryPath, "ppt", "pptversion.txt");
                //工作空间路径下的ppt.zip
                var targetFilePath = System.IO.Path.Combine(CurWorkPathDir, "ppt.zip");

                if (!System.IO.Directory.Exists(CurWorkPathDir))
                {
                    System.IO.Directory.CreateDirectory(CurWorkPathDir);
                }

                //判断如果pptversion发生变化,才会将插件路径下的ppt.zip复制到工作空间目录
                if (!System.IO.File.Exists(saveFileFloder) || !System.IO.File.ReadAllText(saveFileFloder).Equals(System.IO.File.ReadAllText(tempsourcefilepath)))
                {
                    // The version comparison is exact string equality, so even a whitespace
                    // difference triggers the reinstall.
                    System.IO.File.Copy(sourceFilePath, targetFilePath, true);

                    if (System.IO.File.Exists(PageInfoPath))
                    {
                        // The current content is parked outside the ppt folder so the unzip cannot
                        // overwrite it. File.Move throws if temppageinfo.js already exists, which
                        // sends the method to the catch before the unzip.
                        System.IO.File.Move(PageInfoPath, System.IO.Path.Combine(CurWorkPathDir, "temppageinfo.js"));
                    }
                    var zipHelper = new ZipHelper();
                    zipHelper.ZipException += ZipHelper_ZipException;
                    // The archive is unpacked into CurWorkPathDir\ppt, where the new
                    // pptversion.txt then makes later calls skip this block.
                    zipHelper.UnZipFile(targetFilePath, System.IO.Path.Combine(CurWorkPathDir, "ppt"), "", true);

                    // Any pageinfo.js from the archive is deleted and replaced by the parked file,
                    // so the project's pages survive the update.
                    if (System.IO.File.Exists(System.IO.Path.Combine(CurWorkPathDir, "temppageinfo.js")))
                    {
                        if (System.IO.File.Exists(PageInfoPath))
                        {
                            System.IO.File.Delete(PageInfoPath);
                        }
                        System.IO.File.Move(System.IO.Path.Combine(CurWorkPathDir, "temppageinfo.js"), PageInfoPath);
                    }
                }

                // The copied archive is removed whether or not an update ran. It stays only when
                // an exception skipped this step.
                if (File.Exists(targetFilePath))
                {
                    File.Delete(targetFilePath);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers continue even when the
                // resources were not refreshed.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }


        /// <summary>
        /// 当页面属性中的版本是旧版本时，扫描资源所在路径，进行模糊匹配更新资源文件路径
        /// </summary>
        public static void CheckVersionAndRefreshResourceLayerPath()
        {
            // The remap needs at least one page and a version other than newestVer. The ?. makes a
            // null list count as empty.
            if (PageAttrInfosList?.Count > 0 
                && !PPTPageAttributes.Version.Equals(newestVer))
            {

                // Layers from all pages are grouped by LayerName. Every layer object that shares a
                // name is then renamed together, across pages.
                var dic1 = PageAttrInfosList.SelectMany(a => a.Layers).GroupBy(a => a.LayerName).Select(o => new { LayerName = o.Key, List = o.ToList() }).ToDictionary(o => o.LayerName, o => o.List);

                foreach (var item in dic1)
                {
                    // The checks are case-sensitive, so only the all-lowercase and the exact-case
                    // forms of Resources\GisLayer match, together with the online map folder name.
                    // All other layers keep their paths.
                    if (!item.Key.Contains("Resources\\GisLayer".ToLower()) && !item.Key.Contains("Resources\\GisLayer") && !item.Key.Contains("资源文件\\在线地图"))
                    {
                        continue;
                    }

                    // The match key is the file name up to the first hyphen. For example,
                    // ..\Resources\GisLayer\roads-copy.shp gives roads.
                    var file_Name = System.IO.Path.GetFileNameWithoutExtension(item.Key);
                    var resourceDir = ConfigPath.GISDataFilePath;
                    // Only the top level of the GIS data folder is listed. The listing is repeated
                    // for each layer name.
                    var allgislayers = Directory.GetFiles(resourceDir);
                    if (file_Name.Contains("-"))
                    {
                        file_Name = file_Name.Split('-')[0];
                    }
                    for (int i = 0; i < allgislayers.Length; i++)
                    {
                        var t = allgislayers[i];
                        // This is a case-sensitive substring test on the full path, so a folder
                        // name containing the key also matches. The first match in listing order
                        // wins.
                        if (t.Contains(file_Name))
                        {
                            //文件必须存在
                            if (System.IO.File.Exists(t))
                            {
                                var relativePath = PathWrap.GetRelativePath(CurWorkPathDir, t);
                                foreach (var layerinfo in item.Value)
                                {
                                    layerinfo.LayerName = relativePath;
                                }
                                // The loop stops at the first existing match. A name with no match
                                // keeps its old path.
                                break;
                            }

                        }
                    }
                }
                // The version is raised even when some names found no match, so the remap runs
                // only once per project.
                PPTPageAttributes.Version = newestVer;
                PageDataHandle.SavePageAttrInfos();
            }


        }


        /// <summary>
        /// Failures reported by the ZipHelper event are logged at Info level and do not stop
        /// CheckPagenowVersion.
        /// </summary>
        private static void ZipHelper_ZipException(object sender, ExceptionArgs e)
        {
            GarneVex.Instance.LogManager.Logger.Info("ZipException" + e.Exception?.ToString());
        }
    }
    /// <summary>
    /// This is one route entry in Routes.data.
    /// </summary>
    public class DataItem
    {
        public string id { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public string component { get; set; }
    }

    /// <summary>
    /// Property names are lowercase and match the JSON keys as they stand, because the serializer
    /// uses each name directly.
    /// </summary>
    public class Config
    {
        public string url { get; set; }
        public string method { get; set; }
        public Headers headers { get; set; }
        public string baseURL { get; set; }
        public List<string> transformRequest { get; set; }
        public List<string> transformResponse { get; set; }
        public int timeout { get; set; }
        public string xsrfCookieName { get; set; }
        public string xsrfHeaderName { get; set; }
        public int maxContentLength { get; set; }
    }

    public class Request
    {
    }

    /// <summary>
    /// This is the routes part of the pageinfo.js object. The initializers give a new instance
    /// empty lists and objects instead of nulls.
    /// </summary>
    public class Routes
    {
        public List<DataItem> data { get; set; } = new List<DataItem>();
        public Headers headers { get; set; } = new Headers();
        public int status { get; set; }
        public string statusText { get; set; }
        public Config config { get; set; } = new Config();
        public Request request { get; set; } = new Request();
    }

    public class PageMetadata : ICloneable
    {
        public string id { get; set; }
        public string project_id { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public string component { get; set; }
        public string develop_canvas { get; set; }
        /// <summary>
        /// The default is the local time at construction, formatted with the current culture.
        /// </summary>
        public string create_date { get; set; } = System.DateTime.Now.ToString();
        public string remark { get; set; }
        public string layout { get; set; }
        public string thumbnail { get; set; }
        public string publish { get; set; }
        public string encrypt { get; set; }
        public string password { get; set; }
        public string theme_json { get; set; }

        /// <summary>
        /// This copies the string fields into a new instance. create_date is not copied, so the
        /// clone gets the time of cloning from its initializer, and password and theme_json stay
        /// null.
        /// </summary>
        public object Clone()
        {
            var m = new PageMetadata();

            m.id = id;
            m.project_id = project_id;
            m.name = name;
            m.path = path;
            m.component = component;
            m.develop_canvas = develop_canvas;
            m.remark = remark;
            m.layout = layout;
            m.thumbnail = thumbnail;
            m.publish = publish;
            m.encrypt = encrypt;
            return m;
        }
    }

    public class Payload : ICloneable
    {
        public PageMetadata pageMetadata { get; set; } = new PageMetadata();

        public object Clone()
        {
            var p = new Payload();
            // The metadata is cloned, so editing the copy does not change the source page.
            p.pageMetadata = (PageMetadata)pageMetadata.Clone();
            return p;

        }
    }

    public class Data : ICloneable
    {
        public string success { get; set; }
        public int code { get; set; }
        public string message { get; set; }
        public Payload payload { get; set; } = new Payload();

        public object Clone()
        {
            var d = new Data();
            d.success = success;
            d.code = code;
            d.message = message;
            // The payload is deep-copied through Payload.Clone and PageMetadata.Clone.
            d.payload = (Payload)payload.Clone();
            return d;

        }
    }

    public class Headers
    {
        /// <summary>
        /// The attribute maps the property to the JSON key content-type, which is not a valid C#
        /// identifier.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("content-type")]
        public string content_type { get; set; }
    }

    /// <summary>
    /// The @ lets the class use the keyword as its name. The @ is not part of the name, so the
    /// ConfigData property serializes as params.
    /// </summary>
    public class @params:ICloneable
    {
        public string pageId { get; set; }

        public object Clone()
        {
            @params p = new  @params();
            p.pageId = pageId;
            return p;

        }
    }

    public class ConfigHeaders : ICloneable
    {
        public string Accept { get; set; }
        public string token { get; set; }


        public object Clone()
        {
            var ch = new ConfigHeaders();
            ch.Accept = Accept;
            ch.token = token;
            return ch;
        }
    }

    public class ConfigData : ICloneable
    {
        public string url { get; set; }
        public string method { get; set; }
        public ConfigHeaders headers { get; set; } = new ConfigHeaders();
        public @params @params { get; set; } = new @params();
        public string baseURL { get; set; }
        public List<object> transformRequest { get; set; }
        public List<object> transformResponse { get; set; }
        public int timeout { get; set; }
        public string xsrfCookieName { get; set; }
        public string xsrfHeaderName { get; set; }
        public int maxContentLength { get; set; }

        /// <summary>
        /// The headers and params are cloned. transformRequest, transformResponse and timeout are
        /// not copied, so the clone has null lists and a timeout of 0.
        /// </summary>
        public object Clone()
        {
            var cd = new ConfigData();
            cd.url = url;
            cd.method = method;
            cd.headers = (ConfigHeaders)headers.Clone();
            cd.@params = (@params)@params.Clone();
            cd.baseURL = baseURL;
            cd.xsrfCookieName = xsrfCookieName;
            cd.xsrfHeaderName = xsrfHeaderName;
            cd.maxContentLength = maxContentLength;
            return cd;

        }
    }

    public class ConfigRequest
    {
    }

    public class PagesItem : ICloneable
    {
        public Data data { get; set; } = new Data();
        public int status { get; set; }
        public string statusText { get; set; }
        public Headers headers { get; set; } = new Headers();
        public ConfigData config { get; set; } = new ConfigData();
        public ConfigRequest request { get; set; } = new ConfigRequest();

        /// <summary>
        /// data and config are cloned, but headers and request are assigned directly, so the clone
        /// shares those two objects with the source.
        /// </summary>
        public object Clone()
        {
            var p = new PagesItem();
            p.data = (Data)data.Clone();
            p.status = status;
            p.statusText = statusText;
            p.headers = headers;
            p.config = (ConfigData)config.Clone();
            p.request = request;
            return p;

        }
    }

    /// <summary>
    /// This is the root object written after "var GlobalPPTInfo = " in pageinfo.js. Its
    /// initializers give a new instance empty routes and pages, which are written as empty JSON.
    /// </summary>
    public class PageInfoJsData
    {
        public Routes routes { get; set; } = new Routes();
        public List<PagesItem> pages { get; set; } = new List<PagesItem>();
    }

    /// <summary>
    /// Most settings are held as strings, and free-form values are held as object, so any JSON
    /// value round-trips without a typed schema.
    /// </summary>
    public class CompConfigData
    {
        public object chartOption { get; set; }
        public string ds_type { get; set; }
        public string ds_apiPath { get; set; }
        public string ds_apiMethod { get; set; }
        public object ds_apiHeaders { get; set; }
        public object ds_apiPostData { get; set; }
        public string ds_wsPath { get; set; }
        public string ds_database { get; set; }
        public string ds_sql { get; set; }
        public string ds_shareDatasourceKey { get; set; }
        public string ds_csvDatasourceName { get; set; }
        public List<object> ds_resultObjTemplate { get; set; }
        public List<object> ds_resultObj { get; set; }
        public string ds_useFilter { get; set; }
        public string ds_filterCode { get; set; }
        public List<object> ds_linkageUrlParams { get; set; }
        public string ds_useTimer { get; set; }
        public string ds_autoRefresh { get; set; }
        public string ds_autoRefreshDuration { get; set; }
        public string ds_useHttpServerProxy { get; set; }
        public string ds_dynamicDatasourceSuccessCallbackCode { get; set; }
        public string ds_controlledMode { get; set; }
        public string ds_miniCsvSetting { get; set; }
        public string customGlobalJsCode { get; set; }
        public string customStyleCode { get; set; }
        public string customOption { get; set; }
        public string dataItemClickJsCode { get; set; }
        public string renderer { get; set; }
        public string interaction_receive { get; set; }
        public List<object> interaction_stream { get; set; }
        public string extendedConfiguration { get; set; }
        public string autoplay { get; set; }
        public string muted { get; set; }
        public string loop { get; set; }
        public string aspectRatio { get; set; }
        public string sourcesType { get; set; }
        public string sourcesSrc { get; set; }
        public string posterRelativePath { get; set; }
        public string notSupportedMessage { get; set; }
        public string relativePath { get; set; }
        public string imageRelativePath { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        public string backgroundRepeat { get; set; }
        public string backgroundSize { get; set; }
        public string opacity { get; set; }
        public string animation { get; set; }
        public string animationDelay { get; set; }
        public string borderRadius { get; set; }
        public string useLink { get; set; }
        public string imageHref { get; set; }
        public string hrefTarget { get; set; }
        public string clickHandleScript { get; set; }
        public List<object> mouse_interaction { get; set; }
    }



    public class Component
    {
        public string id { get; set; }
        public string name { get; set; }
        public string version { get; set; }
        public CompConfigData compConfigData { get; set; }
    }

    /// <summary>
    /// layoutItemConfigData is an untyped object, so its JSON is kept as whatever the serializer
    /// produces for object.
    /// </summary>
    public class LayoutItemsItem
    {
        public string id { get; set; }
        public string name { get; set; }
        public string aliasName { get; set; }
        public object layoutItemConfigData { get; set; }
        public Component component { get; set; }
    }
    public static class PluginResourceFilePaths
    {
        /// <summary>
        /// 插件目录
        /// </summary>
        public static string PluginDirectoryPath
        {

            get
            {
                // This is the folder of the assembly running this code, where ppt.zip and the
                // ppt\pptversion.txt reference file are looked up.
                return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }
        /// <summary>
        /// 新建页面保存地址
        /// </summary>
        public static string NewPageAddHtmlPath
        {
            get
            {
                // The path resolves to plugin folder\3DPPT\openedit.html.
                return System.IO.Path.Combine(PluginDirectoryPath, "3DPPT", "openedit.html");
            }
        }

    }

}
