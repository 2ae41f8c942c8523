// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog (WindowsAPICodePack is not served): file or folder picker on the Windows Forms dialogs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog
    {
        private readonly List<string> _fileNames = new List<string>();

        public CommonOpenFileDialog()
        {
        }

        public CommonOpenFileDialog(string name)
        {
            Title = name;
        }

        public string Title { get; set; }

        public bool IsFolderPicker { get; set; }

        public bool Multiselect { get; set; }

        public string InitialDirectory { get; set; }

        public string DefaultDirectory { get; set; }

        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        /// <summary>
        /// In this stub an empty string is returned when nothing was picked, while the library's
        /// getter throws InvalidOperationException when the dialog was not shown or was cancelled.
        /// </summary>
        public string FileName => _fileNames.FirstOrDefault() ?? string.Empty;

        public CommonFileDialogResult ShowDialog()
        {
            return Show(null);
        }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            return Show(ownerWindowHandle == IntPtr.Zero ? null : Control.FromHandle(ownerWindowHandle));
        }

        /// <summary>The folder the dialog opens in: the initial directory, else the default one.</summary>
        private string StartDirectory => !string.IsNullOrEmpty(InitialDirectory) ? InitialDirectory : DefaultDirectory;

        private CommonFileDialogResult Show(IWin32Window owner)
        {
            _fileNames.Clear();
            if (IsFolderPicker)
            {
                // Folder mode in this stub ignores Multiselect and returns one folder, while the
                // library's folder picker can return several when Multiselect is set.
                using (var dialog = new FolderBrowserDialog())
                {
                    if (!string.IsNullOrEmpty(Title))
                    {
                        dialog.Description = Title;
                    }
                    string start = StartDirectory;
                    if (!string.IsNullOrEmpty(start))
                    {
                        dialog.SelectedPath = start;
                    }
                    DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                    if (result != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    _fileNames.Add(dialog.SelectedPath);
                    return CommonFileDialogResult.Ok;
                }
            }
            using (var dialog = new OpenFileDialog())
            {
                dialog.Multiselect = Multiselect;
                if (!string.IsNullOrEmpty(Title))
                {
                    dialog.Title = Title;
                }
                string start = StartDirectory;
                if (!string.IsNullOrEmpty(start))
                {
                    dialog.InitialDirectory = start;
                }
                if (Filters.Count > 0)
                {
                    dialog.Filter = string.Join("|", Filters.Select(f => f.ToFilterString()));
                }
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                if (result != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                _fileNames.AddRange(dialog.FileNames);
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
