/*
 * Declares the workspace contract for project files: creating, opening, validating, saving and
 * closing them, holding the open project's status, path and coordinate system, and listing
 * recently opened projects. Events around opening, closing, saving and data loading let listeners
 * act before and after each step, and two more announce changes to status and coordinate info.
 * OpenTpzResult and WorKSpaceStatus supply the values these members report.
 */
using System;
using System.Collections.Generic;
using GarneVex.CommonTools.Xml;
using GarneVex.Core.Entity.EventArgs;
using GarneVex.Core.WorkSpace;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.Core.Interface.WorkSpace
{
    public interface IWorkSpace
    {
        string FavoritesCaption { get; set; }
        string RootLayerCaption { get; set; }
        WorKSpaceStatus Status { get; set; }
        ProjectInfo CurrentProjectInfo { get; set; }
        string WorkPath { get; set; }
        /// <summary>
        /// True while the open project has not been saved to a project file of its own.
        /// </summary>
        bool IsCache { get; }

        XmlConfigNodeMgr ProjectMgr { get; }
        GlobeWorkSpace WorkSpaceConfig { get; }

        CoordinateInfo CurrentCoordinateInfo { get; set; }
        List<ProjectInfo> GetHistoryProj();
        void RefreshHistoryProj();
        void Save();
        void Save(string url);
        void Close();
        void Create(string url);
        bool InitTpz(string fileName, out string filePath);
        /// <summary>
        /// Reports its outcome both as a bool and as an OpenTpzResult, so a caller can tell a
        /// cancelled open from a corrupt file.
        /// </summary>
        bool ValidateTpz(string fileName, out string filePath, out OpenTpzResult result);
        bool TryOpenProject(string fileName);
        void Open(string fileName);
        void DeleteHistory(ProjectInfo obj);
        List<Core.Interface.Control.TreeView.ITxNode> GetTxNodes();
        void InitProject();

        event EventHandler BeforeOpenProject;
        event EventHandler<AfterOpenProjectArgs> AfterOpenProject;
        event EventHandler AfterCloseProject;
        event EventHandler BeforeCloseProject;
        event WorkSpaceEventHandler AfterSaveProject;
        event WorkSpaceEventHandler BeforeSaveProject;
        event EventHandler<BeforeLoadDataArgs> BeforeLoadData;
        event EventHandler AfterLoadData;
        event EventHandler WorKSpaceStatusChanged;
        event EventHandler CurrentCoordinateInfoChanged;
        event EventHandler<BeforeOpenTpzArgs> BeforeOpenTpz;
    }
    public enum OpenTpzResult
    {
        Success = 0,
        Cancelled = 1,
        Corrupt = 2
    }
    public enum WorKSpaceStatus
    {
        No = 0,
        Default = 1,
        Edit = 2,
        // Names the callers of program G use for this enum.
        None = No,
        Modified = Edit,
        /// <summary>
        /// Resolves through Modified to Edit, so Opened, Modified and Edit all equal 2 and cannot
        /// be separate case labels in one switch.
        /// </summary>
        Opened = Modified,
    }
}
