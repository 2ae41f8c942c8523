// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter (WindowsAPICodePack is not served): a named list of extensions.
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter()
        {
        }

        /// <summary>
        /// In this stub the getter gives the name as set, while the library's getter appends the
        /// extensions when ShowExtensions is true.
        /// </summary>
        public string DisplayName { get; set; }

        public Collection<string> Extensions { get; } = new Collection<string>();

        public bool ShowExtensions { get; set; } = true;

        /// <summary>The filter in the Windows Forms form "Name|*.a;*.b".</summary>
        internal string ToFilterString()
        {
            var patterns = Extensions.Select(e => e.StartsWith("*") ? e : "*." + e.TrimStart('.')).ToList();
            if (patterns.Count == 0)
            {
                patterns.Add("*.*");
            }
            string pattern = string.Join(";", patterns);
            string name = DisplayName ?? pattern;
            if (ShowExtensions && DisplayName != null)
            {
                name += " (" + pattern + ")";
            }
            return name + "|" + pattern;
        }
    }
}
