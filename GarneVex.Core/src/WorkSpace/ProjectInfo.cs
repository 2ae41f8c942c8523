namespace GarneVex.Core.WorkSpace
{
    /// <summary>
    /// A project in the history list: its title and the path of its project file.
    /// </summary>
    public class ProjectInfo
    {
        public string Title { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// The title, or the project file's name when the project has no title.
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                if (!string.IsNullOrEmpty(Title))
                    return Title;
                return string.IsNullOrEmpty(Path) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(Path);
            }
        }
    }
}
