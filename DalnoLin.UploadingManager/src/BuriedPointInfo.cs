/*
 * Describes one record that was stored offline in a SQLite table and is keyed by Id. Its IntfCode
 * selects the upload endpoint, and its OfflineData becomes the posted value.
 */
using System;
using GarneVex.CommonTools.DataBase;

namespace DalnoLin.UploadingManager
{
    public class BuriedPointInfo : BaseEntity
    {
        [Key]
        [ColumnPro("TEXT")]
        public String Id { get; set; }
        [ColumnPro("TEXT")]
        public String IntfCode { get; set; }
        [ColumnPro("TEXT")]
        public String OfflineData{ get; set; }
        /// <summary>
        /// Kept as text, but the offline trim sorts records with Convert.ToDateTime, so an
        /// unparseable value stops that pass.
        /// </summary>
        [ColumnPro("TEXT")]
        public String CreateTime { get; set; }
        /// <summary>
        /// The upload query selects only rows with Flag 0.
        /// </summary>
        [ColumnPro("INTEGER")]
        public int Flag { get; set; }
    }
}
