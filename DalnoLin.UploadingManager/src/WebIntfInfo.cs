using System;
using GarneVex.CommonTools.DataBase;

namespace DalnoLin.UploadingManager
{
    public class WebIntfInfo : BaseEntity
    {
        /// <summary>
        /// IntfCode is the key and matches BuriedPointInfo.IntfCode. Program builds these entries
        /// in memory for its lookup table.
        /// </summary>
        [Key]
        [ColumnPro("TEXT")]
        public String IntfCode { get; set; }
        [ColumnPro("TEXT")]
        public String IntfUrl { get; set; }
        [ColumnPro("TEXT")]
        public String Header { get; set; }
        /// <summary>
        /// BodyParam is the key under which the record's OfflineData is posted.
        /// </summary>
        [ColumnPro("TEXT")]
        public String BodyParam{ get; set; }
    }
}
