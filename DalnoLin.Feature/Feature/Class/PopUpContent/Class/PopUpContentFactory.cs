// Program D's factory of feature pop-up contents (missing from the tree): written from its callers and the core's
// IDescFactory; program G's twin is GarneVex.Features.Class.PopupContent.PopUpContentFactory.
using AngleSharp.Html.Parser;
using GeoScene.Data;
using System;
using System.Net;
using GarneVex.CommonTools;
using DalnoLin.Core.Scene.Description.DescContent;
using DalnoLin.Feature.Class.PopupContent;
using DalnoLin.Feature.Class.PopUpContent;

namespace DalnoLin.Feature.Class.PopupContent.Class
{
    /// <summary>
    /// Tells which pop-up content a feature's description holds (from the window parameters in its html element) and
    /// creates that content.
    /// </summary>
    public class PopUpContentFactory : IDescFactory
    {
        private static bool registered;

        /// <summary>Makes the core's description helper know the content kinds, by identification (once).</summary>
        public static void Register()
        {
            if (registered)
                return;
            registered = true;
            FeatureDescHelp.Factory = new PopUpContentFactory();
            FeatureDescHelp.AddDescContentObj(typeof(MultipleImages), "MultipleImages");
            FeatureDescHelp.AddDescContentObj(typeof(EmbedWebPages), "EmbedWebPages");
            FeatureDescHelp.AddDescContentObj(typeof(HtmlContent), "HtmlContent");
            FeatureDescHelp.AddDescContentObj(typeof(ExternalLinkFile), "ExternalLinkFile");
        }

        /// <summary>
        /// The identification of the feature's content; a description without window parameters is read as html.
        /// </summary>
        public string GetIdentificatiom(GSOFeature feature)
        {
            if (string.IsNullOrEmpty(feature?.Description))
                return null;
            try
            {
                return AnalzeHtml(feature)?.Identificatiom ?? "HtmlContent";
            }
            catch (Exception)
            {
                return "HtmlContent";
            }
        }

        /// <summary>
        /// The content of the feature's description with its window parameters, or null when the feature has no
        /// description. A description without parameters (older projects, plain text) opens as html content in a
        /// 480 x 440 window.
        /// </summary>
        public static BasePopUpContent GetDescriptionParams(GSOFeature feature)
        {
            if (string.IsNullOrEmpty(feature?.Description))
                return null;
            DescriptionParams paramDic = null;
            try
            {
                paramDic = AnalzeHtml(feature);
            }
            catch (Exception)
            {
            }
            if (paramDic == null)
            {
                var content = new HtmlContent(feature);
                content.PackageDesc(480, 440, feature.Description, "自定义");
                return content;
            }
            BasePopUpContent popUp = null;
            switch (paramDic.Identificatiom)
            {
                case "MultipleImages":
                    popUp = new MultipleImages(feature);
                    break;
                case "EmbedWebPages":
                    popUp = new EmbedWebPages(feature);
                    break;
                case "HtmlContent":
                    popUp = new HtmlContent(feature);
                    break;
                case "ExternalLinkFile":
                    popUp = new ExternalLinkFile(feature);
                    break;
            }
            if (popUp != null)
            {
                popUp.DicParams = paramDic;
            }
            return popUp;
        }

        /// <summary>The window parameters in the "params" attribute of the description's html element, or null.</summary>
        public static DescriptionParams AnalzeHtml(GSOFeature feature)
        {
            var doc = new HtmlParser().ParseDocument(feature.Description ?? string.Empty);
            var str = doc?.QuerySelector("html")?.Attributes["params"]?.Value;
            if (str == null)
                return null;
            return JsonHelp.JsonToObject<DescriptionParams>(WebUtility.HtmlDecode(str));
        }

        /// <summary>A local path as the browser reads it: forward slashes, each part after the first escaped.</summary>
        public static string EncodeFilePath(string uri)
        {
            var path = uri.Replace("\\", "/");
            if (!path.StartsWith("http:") && !path.StartsWith("https:"))
            {
                var paths = path.Split('/');
                for (int i = 1; i < paths.Length; i++)
                {
                    paths[i] = Uri.EscapeDataString(paths[i]);
                }
                path = string.Join("/", paths);
            }
            return path;
        }
    }
}
