using System;

namespace GarneVex.Core.Interface.WorkSpace
{
    /// <summary>
    /// Raised after a project has been opened.
    /// </summary>
    public class AfterOpenProjectArgs : EventArgs
    {
    }

    /// <summary>
    /// Raised before a project's data is loaded into the scene.
    /// </summary>
    public class BeforeLoadDataArgs : EventArgs
    {
    }

    /// <summary>
    /// Raised before a .tpz file is opened: a handler may cancel the open or name the file to
    /// open instead (for example a converted copy).
    /// </summary>
    public class BeforeOpenTpzArgs : EventArgs
    {
        public BeforeOpenTpzArgs() { }

        public BeforeOpenTpzArgs(string tpzPath)
        {
            TpzPath = tpzPath;
            NewTpzPath = tpzPath;
        }

        public string TpzPath { get; set; }

        public string NewTpzPath { get; set; }

        public bool Cancel { get; set; }
    }
}
