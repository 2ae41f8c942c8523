namespace GarneVex.Core.Entity.EventArgs
{
    /// <summary>
    /// The workspace before and after a save (IsSaveAs when saved under a new path).
    /// </summary>
    public class WorkSpaceEventArgs
    {
        public WorkSpaceEventArgs() { }

        public WorkSpaceEventArgs(string workSpaceOld, string workSpace)
        {
            WorkSpace = workSpace;
            WorkSpaceOld = workSpaceOld;
        }

        public bool IsSaveAs { get; set; } = false;

        public string WorkSpace { get; set; }

        public string WorkSpaceOld { get; set; }
    }
}
