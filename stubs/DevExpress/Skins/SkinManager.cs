// Stand-in for DevExpress.Skins.SkinManager (DevExpress is not served): the application's skin switches; kept, nothing is repainted.
namespace DevExpress.Skins
{
    public class SkinManager
    {
        /// <summary>True once form skins are switched on.</summary>
        internal static bool AllowFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }
    }
}
