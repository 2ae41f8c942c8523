// Usage-record codes the base plug-in's forms pass to IBuried.AddProgramRunningDataToSQL, missing from the tree.
// Only the names the callers use; the tree gives no numbers for them, so they take the enum's own order.
namespace DalnoLin.BasePlugin
{
    /// <summary>Codes of the point-cloud import records.</summary>
    public static class Buried
    {
        public enum EBUriedIdentifyID
        {
            PointCloudModule,
            PointCloudStartProcessing,
            PointCloudFinishProcessing,
        }
    }

    /// <summary>Codes of the online-case download records.</summary>
    public enum BuriedIdType
    {
        DeserializationRecommendCase,
        DownloadRecommendCase,
        DownloadRecommendCaseComplete,
    }
}
