/*
 * Top-level list of recommended cases with a dotted version string. VersionToInt removes the dots
 * and parses the remaining digits, so "1.0.0" gives 100.
 */
using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes.Project
{
    public class RecommendCases
    {
        public string version { get; set; } = "1.0.0";
        public int VersionToInt
        {
            get
            {
                var str=version.Replace(".","");
                int value;
                // The result of TryParse is ignored, so a version that does not parse, such as one
                // with letters, gives 0.
                int.TryParse(str,out value);
                return value;
            }
        }
        public List<RecommendCaseItem> projects { get; set; } = new List<RecommendCaseItem>();
    }
}
