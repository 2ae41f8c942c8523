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


    }        
}
