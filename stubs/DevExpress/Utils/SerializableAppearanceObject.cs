// Stand-in for DevExpress.Utils.SerializableAppearanceObject (DevExpress is not served): an appearance kept by editor buttons and items.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
