/*
 * Exposes one Logger and creates an ILog for a given Type.
 */
namespace GarneVex.Core
{
    public interface ILogManager
    {
        ILog Logger { get; }
        ILog CreateLog(System.Type type);
    }
}
