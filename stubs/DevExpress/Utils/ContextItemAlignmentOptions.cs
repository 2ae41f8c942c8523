// Stand-in for DevExpress.Utils.ContextItemAlignmentOptions (DevExpress is not served): where a context button sits.
namespace DevExpress.Utils
{
    public class ContextItemAlignmentOptions
    {
        public ContextItemPanel Panel { get; set; }

        public ContextItemPosition Position { get; set; }
    }
}
