using System;

namespace DalnoLin.Core
{
    /// <summary>
    /// Marks a class as a data handler (IDataHandle). IsDefault marks the fallback handler that
    /// takes any data no other handler takes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DataHandleAttribute : Attribute
    {
        public bool IsDefault { get; set; }
    }
}
