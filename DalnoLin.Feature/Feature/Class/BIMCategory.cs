/*
 * Data shapes for a BIM category: a name and a count, plus a Props object that holds five separate
 * string lists (names, values, types, units, flags). Nothing here keeps those lists the same
 * length.
 */
using System.Collections.Generic;

namespace DalnoLin.Feature.Class
{
    public class BIMCategory
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int count { get; set; }
        public Props props { get; set; }

    }
    public class Props
    {
        public List<string> names { get; set; }
        public List<string> values { get; set; }
        public List<string> types { get; set; }
        public List<string> units { get; set; }
        public List<string> flags { get; set; }
    }
}
