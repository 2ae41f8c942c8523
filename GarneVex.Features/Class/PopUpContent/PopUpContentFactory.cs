/*
 * Chooses and builds the pop-up content for a feature from its description. It reads the JSON
 * params attribute of the html element and picks a subclass by Identificatiom, and falls back to
 * the older prefix formats when the attribute is missing or parsing fails. FeatureAnaly, given the
 * layer file path, makes relative attachment paths absolute against the KML folder or the KMZ
 * extraction directory. It also records the resulting attachment list on the feature and makes
 * sure the feature carries user-define info.
 */
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using GarneVex.Features.Class.PopUpContent;
using GarneVex.Core;
using GarneVex.Core.Interface.PopupContent;
using DalnoLin.Data;
using DalnoLin.Utility;

using GarneVex.CommonTools;
using System;
using System.Collections.Generic;

using AngleSharp.Html.Dom;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using System.IO;
using System.Net;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.PopupContent
{
    public class PopUpContentFactory : IPopupFactory
    {
        static PopUpContentFactory()
        {
        }

       /// <summary>
       /// Only the panorama and multiple-images types are handled. For any other type nothing
       /// happens.
       /// </summary>
       public void PackageDesc(string data, Feature feature, PopupType popupType)
        {
            switch (popupType)
            {
                case PopupType.SinglePanoramicView:
                    var sd = data;
                    var k = new SinglePanoramicView(feature);
                    k.PackageDesc(sd);
                    break;
                case PopupType.MultipleImages:
                    var sdd = new List<string>() { data };
                    var wordImage = new MultipleImages(feature);
                    wordImage.PackageDesc(sdd, null);
                    break;
            }
           


        }


        /// <summary>
        /// A description starting with "[Dig_Pit_Logo]" skips the whole method, including the
        /// user-define info step.
        /// </summary>
        public void FeatureAnaly(Feature feature,string _layerPath)
        {




            if (feature.Description.StartsWith("[Dig_Pit_Logo]"))
            {
                return;
            }
            var basePopup = GetDescriptionParams(feature, _layerPath);
            if (basePopup != null)
            {
                List<string> paths = new List<string>();


                if (basePopup is SinglePanoramicView)
                {
                    // Panorama features get their own label style: raised 50 pixels with a dashed
                    // hint line.
                    feature.Style.LabelSymbol = GetSingLabelStyle();
                }

                if (basePopup.DicParams.Identificatiom == "ExternalLinkFile")
                {
                    var fd = basePopup as ExternalLinkFile;
                    // The linked path is rewritten only when it resolves to an existing file.
                    // Otherwise the description keeps it, and the attachment list ends up empty.
                    string href = fd.GetFilePath();
                    if (!string.IsNullOrEmpty(href))
                    {
                        var mdir = GetDir(_layerPath);
                        var file = GarneVex.CommonTools.PathWrap.GetFullPathName(mdir, href);
                        if (File.Exists(file))
                        {
                            basePopup.Description = basePopup.Description.Replace(href, file);
                            feature.Description = basePopup.Description;

                            paths.Add(file);
                        }

                    }
                }
                else
                {
                   
                    var html = new Class.PopUpContent.HtmlContent(feature);
                    // Collects the file references in the description into htmlFiles.
                    html.AnalysisHtml(false);
                    var htmlFiles = html.htmlFiles;
                    foreach (string file in htmlFiles)
                    {
                        var file2 = file;
                        // Rooted paths are kept as they are. A relative path is replaced in the
                        // description only if the resolved file exists, but it is added to the
                        // attachment list either way.
                        if (!Path.IsPathRooted(file))
                        {
                            var dir = GetDir(_layerPath);


                            var fullName = GarneVex.CommonTools.PathWrap.GetFullPathName(dir, file);

                            if (File.Exists(fullName))
                            {
                                html.Description = html.Description.Replace(file, fullName);
                                file2 = fullName;
                            }

                        }
                        paths.Add(file2);


                    }
                    feature.Description = html.Description;



                }


                // Replaces the feature's attachment list, even with an empty array.
                feature.AttachmentFiles = paths.ToArray();




            }



            var userInfo = feature.GetUserDefineInfo();


            if (userInfo != null)
            {
                // An existing "线" kind becomes "立面" when the polyline style has an extrusion
                // symbol, and it is saved again.
                if (userInfo.FeatureKind == "线" && (feature.Style as PolylineStyle).ExtrusionSymbol != null)
                {
                    userInfo.FeatureKind = "立面";
                    feature.SaveUserDefineInfo(userInfo);
                }
            }
            else
            {
                var userDefineInfo = new UserDefineInfo();
                // Format "N" gives 32 hex digits with no hyphens.
                userDefineInfo.Id = System.Guid.NewGuid().ToString("N");

                userDefineInfo.FeatureKind = feature.GetFeatureKind(feature.GetUserDefineNodeType());

                feature.SaveUserDefineInfo(userDefineInfo);
            }


        }


        /// <summary>
        /// The suffix test ignores case. KMZ layers resolve against the directory from
        /// Toolkit.GetKmzFilesTempDir, and KML layers against their own folder. Any other path
        /// gives an empty string.
        /// </summary>
        private static string GetDir(string _layerPath)
        {
            string dir = "";
            if (_layerPath.ToLower().EndsWith("kmz"))
                dir = DalnoLin.Utility.Toolkit.GetKmzFilesTempDir(_layerPath);
            else if (_layerPath.ToLower().EndsWith("kml"))
                dir = Path.GetDirectoryName(_layerPath);
            return dir;
        }

        private static LabelSymbol GetSingLabelStyle()
        {
            var labelSymbol = new LabelSymbol
            {
                HorizontalOrigin = DalnoLin.Data.HorizontalOrigin.Center,
                VerticalOrigin = DalnoLin.Data.VerticalOrigin.Bottom,
                FontSize = 18,
                FontName = "黑体",
                FillColor = System.Drawing.Color.White,
                ShowOutline = true,
                OutlineWidth = 4f,
                ShowBackGround = false,
                PixelOffset = new System.Drawing.PointF(0f, -50),
                ShowHintLine = true,
                HintLineMode = DalnoLin.Data.HintLineMode.PixelOffset,
                HintLineSymbol = new LineSymbol()
                {
                    Material = new LineDashMaterial()
                    {
                        Color = System.Drawing.Color.WhiteSmoke,
                    },
                    Width = 1.0f
                },
                Avoidance = false,
            };
            return labelSymbol;
        }

        public static BasePopUpContent GetBasePopUpContent(Feature feature, string layerPath)
        {
            return GetDescriptionParams(feature, layerPath);
        }

        /// <summary>
        /// Returns null for an empty description, and also for a params block whose Identificatiom
        /// matches none of the cases. A missing params attribute or any exception while parsing
        /// falls back to AnalyzeOldVersions.
        /// </summary>
        public static BasePopUpContent GetDescriptionParams(Feature feature, string layerPath)
        {
            var desc = feature.Description;
            feature.Description = desc;
            if (!string.IsNullOrEmpty(desc))
            {
                try
                {

                    var paramDic = AnalzeHtml(feature);
                    if (paramDic == null)
                    {
                        return AnalyzeOldVersions(feature, layerPath);
                    }
                    BasePopUpContent popUp = null;
                    switch (paramDic.Identificatiom)
                    {

                        case "SingleVideo":
                            popUp = new SingleVideo(feature);
                            break;
                        case "WordImage":
                            popUp = new WordImage(feature);
                            break;
                        case "SinglePanoramicView":
                            popUp = new SinglePanoramicView(feature);
                            break;
                        case "MultipleImages":
                            popUp = new MultipleImages(feature);
                            break;
                        case "EmbedWebPages":
                            popUp = new EmbedWebPages(feature);
                            break;
                        case "HtmlContent":
                            popUp = new Class.PopUpContent.HtmlContent(feature);
                            break;
                        case "ExternalLinkFile":
                            popUp = new ExternalLinkFile(feature);
                            break;

                    }
                    if (popUp != null)
                    {
                        // Handing over the parsed params saves the content a second parse of its
                        // own description.
                        popUp.DicParams = paramDic;
                    }
                    return popUp;
                }
                catch (Exception)
                {
                    return AnalyzeOldVersions(feature, layerPath);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Returns "OldAnalysis" when there is no params attribute, the type name when there is
        /// one, and null for an empty description or a parse error.
        /// </summary>
        public static string GetDescriptionIdentificatiom(Feature feature)
        {
            var desc = feature.Description;
            if (!string.IsNullOrEmpty(desc))
            {
                try
                {

                    var paramDic = AnalzeHtml(feature);
                    if (paramDic == null)
                    {
                        return "OldAnalysis";
                    }
                    return paramDic?.Identificatiom;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
                return null;
        }
        /// <summary>
        /// The attribute value is entity-decoded before the JSON is read, because quotes may be
        /// stored as &amp;quot; inside the attribute. A missing html element or attribute gives
        /// null.
        /// </summary>
        public static DescriptionParams AnalzeHtml(Feature feature)
        {
            string desc = feature.Description;
            HtmlParser parser = new HtmlParser();
            var doc = parser.ParseDocument(desc);
            var htmlEle = doc?.QuerySelector("html");
            var str = htmlEle?.Attributes["params"]?.Value;
            if (str == null)
                return null;

            str = WebUtility.HtmlDecode(str);
            var dicParams = JsonHelp.JsonToObject<DescriptionParams>(str);


            return dicParams;
        }

        /// <summary>
        /// The marker is removed with Replace, which also drops any later occurrence inside the
        /// text. Any description without a known marker becomes free HTML content at 480 by 440
        /// with the custom size name.
        /// </summary>
        public static BasePopUpContent AnalyzeOldVersions(Feature feature, string layerPath)
        {
            string desc = feature.Description;

            if (desc.StartsWith("[Panorama]"))
            {
                var path = desc.Replace("[Panorama]", string.Empty);
                var panoramaContent = new SinglePanoramicView(feature);
                panoramaContent.PackageDesc(path);
                return panoramaContent;
            }
            else if (desc.StartsWith("[Picture]"))
            {
                var path = desc.Replace("[Picture]", string.Empty);
                // A relative picture path is resolved against the layer directory from GetDir.
                if (!Path.IsPathRooted(path))
                {
                    var dir = GetDir(layerPath);
                    path = GarneVex.CommonTools.PathWrap.GetFullPathName(dir, path);
                }
                var wordImage2 = new MultipleImages(feature);
                wordImage2.PackageDesc(new List<string>() { path }, null);
                return wordImage2;
            }
            else if (desc.StartsWith("[Content]"))
            {
                var content = desc.Replace("[Content]", string.Empty);
                // Both Windows and Unix line breaks become <br> so the plain text keeps its lines
                // in HTML. The result is packaged in the small 480 by 270 window.
                var mulitDes = content.Replace("\r\n", "<br>").Replace("\n", "<br>");
                var wordImage = new WordImage(feature);
                wordImage.PackageDesc(480, 270, mulitDes, "小窗口(480*270)");
                return wordImage;
            }
            else
            {
                var content = new Class.PopUpContent.HtmlContent(feature);
                content.PackageDesc(480, 440, desc, "自定义");
                return content;
            }
        }
        /// <summary>
        /// Works like the instance version, except that any path starting with "http" is left
        /// unescaped.
        /// </summary>
        public static string EncodeFilePath(string uri)
        {
            var path = uri.Replace("\\", "/");

            if (!path.StartsWith("http"))
            {
                var paths = path.Split('/');
                for (int i = 1; i < paths.Length; i++)
                {
                    paths[i] = Uri.EscapeDataString(paths[i]);
                }
                path = paths[0];
                for (int i = 1; i < paths.Length; i++)
                {
                    path = path + "/" + paths[i];
                }
            }


            return path;
        }
        /// <summary>
        /// Reverses EncodeFilePath. Backslashes become slashes, and every segment after the first
        /// is unescaped, so C:/dir/my%20file.png gives C:/dir/my file.png.
        /// </summary>
        public static string DecodeFilePath(string uri)
        {
            var path = uri.Replace("\\", "/");

            if (!path.StartsWith("http"))
            {
                var paths = path.Split('/');
                for (int i = 1; i < paths.Length; i++)
                {
                    paths[i] = Uri.UnescapeDataString(paths[i]);
                }
                path = paths[0];
                for (int i = 1; i < paths.Length; i++)
                {
                    path = path + "/" + paths[i];
                }
            }


            return path;
        }




    }
}
