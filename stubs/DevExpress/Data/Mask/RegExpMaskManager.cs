// Stand-in for DevExpress.Data.Mask.RegExpMaskManager (DevExpress is not served): names the regular-expression mask kind in MaskSettings.
namespace DevExpress.Data.Mask
{
    public class RegExpMaskManager
    {
    }
}
