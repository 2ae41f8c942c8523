/*
 * Reads .dat files through the base text pipeline with nothing added.
 */
namespace GarneVex.BasePlugin.Classes.DataBuilder.DataConvert
{
    public class DatConvert : ConvertBase
    {
        public DatConvert(string path) : base(path)
        {

        }
    }
}
