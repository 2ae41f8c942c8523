namespace GarneVex.Core
{
    /// <summary>
    /// Progress notes that code writes through the main window (Main.Info / Main.Error): they go
    /// to the application's shared log.
    /// </summary>
    public static class FormMainLogExtensions
    {
        public static void Info(this IFormMain main, string message)
        {
            VelviVio.Instance.LogManager?.Logger?.Info(message);
        }

        public static void Error(this IFormMain main, string message)
        {
            VelviVio.Instance.LogManager?.Logger?.Error(message);
        }
    }
}
