/*
 * A settings page with a title, loading into the page, validation that returns an error message
 * through an out parameter, and apply.
 */
namespace GarneVex.Core.Interface.Settings
{
    public interface IAppSettingsPage
    {
        string PageTitle { get; }
        void LoadIntoPage();
        bool Validate(out string errorMessage);
        void Apply();
    }
}
