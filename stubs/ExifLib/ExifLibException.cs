// Stand-in for ExifLib.ExifLibException (ExifLib is not served): thrown when a file holds no readable EXIF data.
using System;

namespace ExifLib
{
    public class ExifLibException : Exception
    {
        public ExifLibException(string message) : base(message)
        {
        }
    }
}
