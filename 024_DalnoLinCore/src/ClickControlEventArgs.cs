namespace DalnoLin.Core
{
    /// <summary>
    /// 点击查看
    /// </summary>
    public class ClickControlEventArgs
    {
        public ClickControlEventArgs() { }

        public ClickControlEventArgs(int FormID)
        {
            this.FormID = FormID;
        }

        /// <summary>
        /// ID of the form the click comes from, because permissions differ per form.
        /// </summary>
        public int FormID { get; set; }

        public bool Cancel { get; set; } = false;
    }
}
