namespace GarneVex.BasePlugin.Forms.Tools
{
    /// <summary>
    /// Inherits all search defaults; the replacement text has no default and starts null.
    /// </summary>
    public class SearchAndReplaceEventArgs :SearchEventArgs
    {
        /// <summary>
        /// 替换内容
        /// </summary>
        public string ReplaceContent { get; set; }
        /// <summary>
        /// 单次替换
        /// <para>true单次替换</para>
        /// <para>false全部替换</para>
        /// </summary>
        public bool SingleReplace { get; set; } = true;
    }
}
