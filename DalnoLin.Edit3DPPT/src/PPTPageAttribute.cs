/*
 * Holds a version string, "2.1" unless set, and Clone returns a new instance with the same
 * version.
 */
using System;

namespace DalnoLin.Edit3DPPT
{
    public class PPTPageAttribute : ICloneable
    {
        public string Version { get; set; } = "2.1";

        public object Clone()
        {
            PPTPageAttribute pageAttribute = new PPTPageAttribute();
            pageAttribute.Version = this.Version;

            return pageAttribute;
        }
    }
}
