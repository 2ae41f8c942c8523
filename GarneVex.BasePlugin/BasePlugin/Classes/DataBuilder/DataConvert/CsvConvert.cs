/*
 * Reads .csv files through the base text pipeline with nothing added.
 */
namespace GarneVex.BasePlugin.Classes.DataBuilder.DataConvert
{
    public class CsvConvert : ConvertBase
    {
        public CsvConvert(string path) : base(path)
        {

        }
    }
}
