/*
 * A zip entry that carries its own uncompressed bytes, so ZipHelper can write it directly after
 * PutNextEntry.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 进行压缩的entry
    /// </summary>
    public class _ZipEntry : ZipEntry
    {
        public _ZipEntry(string name) : base(name)
        {

        }
        /// <summary>
        /// 压缩内容
        /// </summary>
        public byte[] ContentArry { get; set; }
        /// <summary>
        /// 写入压缩包的相对路径
        /// </summary>
        public string WritePath
        {
            get
            {
                // Same value as the entry name given to the constructor.
                return Name;
            }
        }
    }
}
