/*
 * Holds a resource's key, file name and description as settable strings, filled by the constructor
 * or set afterwards.
 */
namespace DalnoLin.FuncTools.WinForms
{
    public class GSOCustomResource
    {
        public GSOCustomResource() { }
        public GSOCustomResource(string key, string fileName, string description)
        {
            this.key = key;
            this.fileName = fileName;
            this.description = description;
        }
        public string key { get; set; }
        public string fileName { get; set; }
        public string description { get; set; }
    }
}
