/*
 * Defines a class whose only behaviour is a property returning two fixed strings, a name and a
 * dot-terminated lowercase form.
 */
using System.Resources;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;

namespace DevExpress.UserSkins
{
    public class CustomBasicSkin {
        public CustomBasicSkin() {}

        /// <summary>
        /// Each read builds a new array, so a caller changing its elements never affects later
        /// reads.
        /// </summary>
        public string[] SkinInfo1 { get { return new string[] { "CustomBasic", "custombasic." }; } }

    }
}
