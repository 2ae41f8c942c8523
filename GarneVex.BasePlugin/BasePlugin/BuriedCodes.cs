// Usage-record codes the base plug-in's actions pass to IBuried.AddProgramRunningDataToSQL, missing from the tree.
// Only the names the callers use; the tree gives no numbers for them, so they take the enum's own order.
namespace GarneVex.BasePlugin
{
    /// <summary>Running-data codes of plug-in functions.</summary>
    public enum EnumRunningNodeType
    {
        Application_PluginFlyAlongLineGenerateAni,
    }

    /// <summary>Function categories of the usage records.</summary>
    public enum EnumFunctionOperationCategory
    {
        视点漫游,
        视点漫游_沿线飞行,
    }

    /// <summary>Codes of the floating tool bar buttons.</summary>
    public enum BuriedPointUiID
    {
        UI_FloatTool_OnlineMapResource,
    }
}
