/*
 * Reads .txt files through the base text pipeline with nothing added.
 */
namespace GarneVex.BasePlugin.Classes.DataBuilder.DataConvert
{
    public class TxtConvert : ConvertBase
    {
        public TxtConvert(string path) : base(path)
        {

        }
    }
}
