// Stand-in for DevExpress.XtraEditors.WindowsFormsSettings (DevExpress is not served): application-wide editor settings and the list of registered skins.
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        private static readonly List<Assembly> userSkinAssemblies = new List<Assembly>();
        private static readonly List<string> registeredSkinNames = new List<string>();

        /// <summary>Skin assemblies registered so far, in order.</summary>
        internal static IList<Assembly> UserSkinAssemblies { get { return userSkinAssemblies.AsReadOnly(); } }

        public static DefaultBoolean AutoCorrectForeColor { get; set; } = DefaultBoolean.Default;

        /// <summary>Adds a skin assembly to the registered list (once).</summary>
        public static void RegisterUserSkins(Assembly assembly)
        {
            if (assembly != null && !userSkinAssemblies.Contains(assembly))
            {
                userSkinAssemblies.Add(assembly);
                RegisterSkinName(assembly.GetName().Name);
            }
        }

        internal static void RegisterSkinName(string name)
        {
            if (!registeredSkinNames.Contains(name)) registeredSkinNames.Add(name);
        }
    }
}
