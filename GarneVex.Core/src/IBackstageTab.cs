/*
 * Chooses the client control a backstage tab shows, by instance, control key or index, and returns
 * the current one.
 */
namespace GarneVex.Core
{
    public interface IBackstageTab
    {
        void SetClientVisible(IControl control);

        void SetClientVisible(string controlKey);

        void SetClientVisible(int index);

        IControl GetCurrentClient();

        IControl convertToControl();
    }
}
