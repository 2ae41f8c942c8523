/*
 * Keeps a typed parameter object of class T in a feature's Description text and reads it back. The
 * base constructor stores the feature and calls the abstract Unboxing, so DescriptionParams is
 * filled as soon as a wrapper is built. Packing writes DescriptionParams back into
 * Feature.Description. The HTML variant carries the JSON in a params attribute on the html
 * element, around any markup; the JSON variant makes the whole Description one JSON document.
 * Description is read live from the feature, so a wrapper sees later changes made to it by other
 * code.
 */
using GeoScene.Data;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System.Net;
using GarneVex.CommonTools;

namespace DalnoLin.Core.Scene.FeatureAnalysis.Description
{
    /// <summary>
    /// 矢量描述基类
    /// </summary>
    public abstract class FeatureBaseInfo<T>
        where T:class
    {
        public FeatureBaseInfo(GSOFeature feature)
        {
            // Feature must be set before Unboxing, which reads Description through it. Unboxing is
            // a virtual call from the constructor: derived initializers such as HtmlStr's have
            // already run, but a derived constructor body has not.
            Feature = feature;
            Unboxing();
        }

        /// <summary>
        /// feature对向
        /// </summary>
        public GSOFeature Feature { get; set; }

        /// <summary>
        /// 简易描述
        /// </summary>
        public string Description { get { return Feature.Description; } }

        /// <summary>
        /// 参数
        /// </summary>
        public T DescriptionParams { get; set; }

        /// <summary>
        /// 打包（将数据存储至简易描述中）
        /// </summary>
        public abstract void Packing(string str="");

        /// <summary>
        /// 解包
        /// 将数据根据简易描述中的存储转化至T
        /// </summary>
        public abstract void Unboxing();
    }

    /// <summary>
    /// 矢量描述html
    /// </summary>
    public class FeatureHtmlInfo<T>
        :FeatureBaseInfo<T>
        where T : class
    {
        public FeatureHtmlInfo(GSOFeature feature) 
            : base(feature)
        {
        }

        /// <summary>
        /// html模板
        /// </summary>
        string HtmlStr { get;  set; }= HtmlTemplate;

        /// <summary>
        /// 默认包裹模板
        /// </summary>
        private const string HtmlTemplate = "<html><body style='margin:0;padding:0;'>{0}</body></html>";

        /// <summary>
        /// 参数加入html中
        /// </summary>
        public override void Packing(string htmlStr="")
        {
            // Both branches below put this same JSON into the html element's params attribute.
            var paramsStr = JsonHelp.ObjectToJson(DescriptionParams);
            HtmlDocument doc = new HtmlDocument();
            if (!string.IsNullOrEmpty(htmlStr))
            {
                doc.LoadHtml(htmlStr);
                var node=doc.DocumentNode.SelectSingleNode("html");

                // Markup without an html element, e.g. "<p>a</p>", is wrapped as <html><body
                // style=...><p>a</p></body></html> and parsed again so there is an element to
                // carry params.
                if (node == null)
                {
                    htmlStr = string.Format(HtmlTemplate, htmlStr);
                    doc.LoadHtml(htmlStr);
                    node = doc.DocumentNode.SelectSingleNode("html");
                }

                // An existing params attribute is overwritten rather than added a second time, so
                // repeated Packing keeps one attribute.
                if (node.Attributes["params"] == null)
                {
                    node.Attributes.Add("params", paramsStr);
                }
                else {
                    node.SetAttributeValue("params", paramsStr);
                }
               
               
            }
            else
            {
                // With no markup given, HtmlStr is used: the bare template, or the full
                // Description last read by Unboxing, so re-packing keeps the existing body.
                doc.LoadHtml(HtmlStr);
                var node = doc.DocumentNode.SelectSingleNode("html");
                node.SetAttributeValue("params", paramsStr);
            }

            

            // The OuterHtml of the whole document replaces the Description, so Feature.Description
            // returns the packed text right away.
            Feature.Description = doc.DocumentNode.OuterHtml;
        }

        /// <summary>
        /// 获取
        /// </summary>
        public override void Unboxing()
        {
            if (!string.IsNullOrEmpty(this.Description))
            {
                // Kept so that a later Packing() with no argument reuses this markup.
                HtmlStr= this.Description;

                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(this.Description);
                var node = doc.DocumentNode.SelectSingleNode("html");

                // Description that has no html element or no params attribute ends with str null
                // and no exception.
                var str=node?.Attributes["params"]?.Value;



                // A missing params attribute gives null DescriptionParams (T is a class), the same
                // as an empty Description.
                if (str == null)
                {
                    DescriptionParams = default(T);
                }
                else
                {
                    // Attribute text may hold HTML entities such as &quot; and is decoded before
                    // the JSON is parsed.
                    var temp = WebUtility.HtmlDecode(str);
                    DescriptionParams = JsonHelp.JsonToObject<T>(temp);
                }
            }
            else
            {
                DescriptionParams = default(T);
            }
           
        }
    }

    /// <summary>
    /// 矢量描述json
    /// </summary>
    public class FeatureJsonInfo<T>
        : FeatureBaseInfo<T>
        where T : class
    {
        public FeatureJsonInfo(GSOFeature feature) :
        base(feature)
        { 
        }

     

        /// <summary>
        /// 简易描述<=参数
        /// </summary>
        public override void Packing(string str="")
        {
            if (string.IsNullOrEmpty(str))
            {
                // With no text given, the whole Description becomes the JSON of DescriptionParams;
                // given text is stored verbatim, with no check that it parses as T.
                Feature.Description = JsonHelp.ObjectToJson(DescriptionParams);
            }
            else
            {
                Feature.Description = str;
            }
         
        }

        /// <summary>
        /// 简易描述=>参数
        /// </summary>
        public override void Unboxing()
        {
            if (!string.IsNullOrEmpty(this.Description))
            {
                // Unlike the HTML variant, the whole Description is parsed as T, so markup written
                // by FeatureHtmlInfo is not read as parameters here.
                DescriptionParams = JsonHelp.JsonToObject<T>(this.Description);
            }
            else
            {
                DescriptionParams = default(T);
            }
        }
    }

    
}
