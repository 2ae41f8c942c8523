/*
 * Per-case settings stored as JSON in the case folder's Description. A new set starts at version
 * 1, visible and with terrain correction on.
 */
namespace DalnoLin.BasePlugin.Classes
{
    public class DigCaseSet
    {
        public string Id { get; set; }
        public int Version { get; set; } = 1;
        /// <summary>
        /// 图形是否显示
        /// </summary>
        public bool Checked { get; set; } = true;
        /// <summary>
        /// 使用地形
        /// </summary>
        public bool ExcavationOnTerrain { get; set; } = true;
    }
}
