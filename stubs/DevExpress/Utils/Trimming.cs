// Stand-in for DevExpress.Utils.Trimming (DevExpress is not served): text trimming mode.
namespace DevExpress.Utils
{
    public enum Trimming
    {
        Default,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }
}
