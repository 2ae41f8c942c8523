namespace DalnoLin.Core
{
    /// <summary>
    /// 功能许可
    /// </summary>
    public class FunctionPermitEventArgs
    {
        public FunctionPermitEventArgs()
        {

        }

        public FunctionPermitEventArgs(int FormID)
        {
            this.FormID = FormID;
        }

        /// <summary>
        /// Form ID, so BeforeAddControl handlers can check that form's permissions.
        /// </summary>
        public int FormID { get; set; }

        public bool cancle { get; set; } = false;

        // Members program D's main window (DalnoLin.Controls) sets before it adds a configured ribbon element.
        /// <summary>
        /// The configured element about to be added.
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// Set by a BeforeAddControl handler to leave the element and its children out.
        /// </summary>
        public bool IsCancel { get; set; }
    }        
}
