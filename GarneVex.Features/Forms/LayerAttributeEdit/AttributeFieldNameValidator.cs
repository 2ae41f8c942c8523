// Missing from program G's feature plug-in: the check of a new attribute field name, written from the field
// dialogs that call it (FormAddGeometryCoordinate, GeometryScalarFieldDialogHelper).
using System.Linq;
using System.Text;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// A field name is at most 64 bytes in UTF-8, not blank, has no spaces at either end and none of the characters
    /// that file formats and expressions reserve.
    /// </summary>
    public static class AttributeFieldNameValidator
    {
        public const int MaxUtf8Bytes = 64;

        private static readonly char[] Reserved = { '\\', '/', ':', '*', '?', '"', '<', '>', '|', ';', ',', '.', '\'', '`', '[', ']', '{', '}', '=', '+', '&', '%', '#', '@', '!', '~', '^', '$' };

        /// <summary>True when <paramref name="name"/> takes more than 64 bytes in UTF-8.</summary>
        public static bool ExceedsUtf8Limit(string name)
        {
            return Encoding.UTF8.GetByteCount(name ?? string.Empty) > MaxUtf8Bytes;
        }

        /// <summary>
        /// Checks <paramref name="name"/>; when it is not usable, <paramref name="warning"/> says why.
        /// </summary>
        public static bool TryValidate(string name, out string warning)
        {
            warning = string.Empty;
            if (string.IsNullOrWhiteSpace(name))
            {
                warning = "字段名不能为空";
                return false;
            }
            if (name.Trim() != name)
            {
                warning = "字段名首尾不能包含空格";
                return false;
            }
            if (ExceedsUtf8Limit(name))
            {
                warning = "字段名长度不能超过64字符（UTF-8编码）";
                return false;
            }
            if (name.Any(char.IsControl) || name.IndexOfAny(Reserved) >= 0)
            {
                warning = "字段名不能包含特殊字符 " + new string(Reserved);
                return false;
            }
            return true;
        }
    }
}
