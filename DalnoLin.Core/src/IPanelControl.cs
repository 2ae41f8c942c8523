namespace DalnoLin.Core
{
    /// <summary>
    /// The panel that holds the globe in the main window (IFormMain.GlobeDockPanel).
    /// </summary>
    public interface IPanelControl
    {
    }
}
