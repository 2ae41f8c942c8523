/*
 * ProjectionInfo is a plain holder with public fields and no validation: every string starts null
 * and Origin starts at its type's default.
 */
namespace DalnoLin.Utility
{
    /// <summary>ProjectionInfo</summary>
    public class ProjectionInfo
    {
        public string                                       Prj4                                                         ;

        public DalnoLin.Data.Point3d                      Origin                                                       ;

        public string                                       FourParam                                                    ;

        public string                                       SevenParam                                                   ;

        public string                                       InvertFourParam                                              ;

        public string                                       InvertSevenParam                                             ;
    }
}
