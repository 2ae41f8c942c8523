/*
 * Describes a recommended-case catalog: RecommendCases holds a version string and a list of
 * RecommendCaseItem entries, each with a title, cover, people, units, size, a URL and a Promotion
 * listing preview files. Two read-only properties turn strings into usable values.
 */
namespace DalnoLin.Core
{
    using System.Collections.Generic;
    
    public class Promotion
    {
        public string type { get; set; }
        public EnumPromotionType PromType
        {
            get
            {
                // Matching is case-sensitive, and any other value, including null, falls back to
                // image, so "Video" also yields image.
                switch (type)
                {
                    case "image":
                        return EnumPromotionType.image;
                    case "video":
                        return EnumPromotionType.video;
                    default:
                        return EnumPromotionType.image;
                }
            }
        }

        public List<string> files { get; set; }
    }

    /// <summary>
    /// 推荐案例项
    /// </summary>
    public class RecommendCaseItem
    {
        public string id { get; set; }

        // 项目标题
        public string Title { get; set; }

        // 封面缩略图
        public string CoverImage { get; set; }

        // 出品人
        public List<string> Producers { get; set; }

        // 制作单位
        public List<string> ProductUnits { get; set; }

        // 预览功能
        public Promotion Promotion { get; set; }

        // 大小
        public string Size { get; set; }

        public string TpzUrl { get; set; }
    }

    /// <summary>
    /// 案例集合
    /// </summary>
    public class RecommendCases
    {
        /// <summary>
        /// 案例集合版本号
        /// </summary>
        public string version { get; set; } = "1.0.0";

        /// <summary>
        /// 案例集合版本号
        /// </summary>
        public int VersionToInt
        {
            get
            {
                // Dots are stripped before parsing, so "1.0.0" becomes "100" and then 100; when
                // TryParse fails it leaves 0.
                string str = version.Replace(".", "");
                int.TryParse(str, out int temp);
                return temp;
            }
        }

        /// <summary>
        /// 案例集合
        /// </summary>
        public List<RecommendCaseItem> projects { get; set; } = new List<RecommendCaseItem>();
    }
}
