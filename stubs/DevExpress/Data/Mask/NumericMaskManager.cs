// Stand-in for DevExpress.Data.Mask.NumericMaskManager (DevExpress is not served): names the numeric mask kind in MaskSettings.
namespace DevExpress.Data.Mask
{
    public class NumericMaskManager
    {
    }
}
