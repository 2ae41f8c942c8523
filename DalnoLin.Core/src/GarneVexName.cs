namespace DalnoLin
{
    /// <summary>
    /// Program D's files name the application object <c>GarneVex.Instance</c> under <c>using DalnoLin.Core;</c>.
    /// The shared library's top-level <c>GarneVex</c> namespace would hide that using in files of other
    /// <c>DalnoLin.*</c> namespaces; this name, nearer to them, hands on to <see cref="Core.GarneVex"/>.
    /// </summary>
    public static class GarneVex
    {
        public static Core.GarneVex Instance => Core.GarneVex.Instance;
    }
}
