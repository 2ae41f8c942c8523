/*
 * Fixed integer codes, from 5001 to 5018 with gaps, one for each menu function, from project and
 * page actions to report and upload actions.
 */
namespace DalnoLin.Edit3DPPT.Classes
{internal enum EnumFuncMenuCode
    {
        CreateNewProject = 5001,
        SaveProject = 5002,
        OpenProject = 5003,
        CreateNewPage = 5008,
        DeletePage = 5009,
        StartPPTReport = 5010,
        FilpOver = 5011,
        ExitPPTReport = 5012,
        PPTEditUploadImg = 5017,
        PPTEditUploadVideo = 5018,
    }
}
