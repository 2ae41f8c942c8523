namespace DalnoLin.Core
{
    /// <summary>
    /// Large is 1, SmallWithText is 2 and SmallWithoutText is 4, so All is 7. Default is 0, so a
    /// bit test against it never matches.
    /// </summary>
    public enum RibbonStyles
    {
        /// <summary>
        /// Default behavior.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Large size with image and text.
        /// </summary>
        Large = 1,

        /// <summary>
        /// Small size with image and text.
        /// </summary>
        SmallWithText = 2,
        /// <summary>
        /// Small size with image only.
        /// </summary>
        SmallWithoutText = 4,
        /// <summary>
        /// All style.
        /// </summary>
        All = Large | SmallWithoutText | SmallWithText,
    }
}
