// Stand-in for DevExpress.UserSkins.BonusSkins (DevExpress is not served): registers the bonus skin set by name.
namespace DevExpress.UserSkins
{
    public class BonusSkins
    {
        public static void Register()
        {
            DevExpress.XtraEditors.WindowsFormsSettings.RegisterSkinName("BonusSkins");
        }
    }
}
