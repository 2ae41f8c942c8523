namespace GarneVex.PluginEditor.Class
{
    /// <summary>
    /// Tabs, groups, drop-downs and buttons each come in two kinds: Basic values for built-in
    /// groups to hide, and UserCreate values for groups the user made. None marks anything else.
    /// </summary>
    public enum EnumNodeType
    {
        /// <summary>
        /// 官方需要隐藏的控件组
        /// </summary>
        BasicTab = 0,
        /// <summary>
        /// 官方需要隐藏的控件组
        /// </summary>
        BasicGroup = 1,
        /// <summary>
        /// 官方需要隐藏的控件组
        /// </summary>
        BasicDropDown = 2,
        /// <summary>
        /// 官方需要隐藏的控件组
        /// </summary>
        BasicButton = 3,
        /// <summary>
        /// 用户自定义控件组
        /// </summary>
        UserCreateTab = 4,
        /// <summary>
        /// 用户自定义控件组
        /// </summary>
        UserCreateGroup = 5,
        /// <summary>
        /// 用户自定义控件组
        /// </summary>
        UserCreateDown = 6,
        /// <summary>
        /// 用户自定义控件组
        /// </summary>
        UserCreateButton = 7,
        /// <summary>
        /// 其他
        /// </summary>
        None = 8
    }
}
