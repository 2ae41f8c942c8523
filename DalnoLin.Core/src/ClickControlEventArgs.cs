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

        // Members program D's main window (DalnoLin.Controls) sets before it runs a clicked control's action.
        /// <summary>
        /// The clicked control.
        /// </summary>
        public IControl Control { get; set; }

        /// <summary>
        /// Set by a BeforeClickControl handler to keep the action from running.
        /// </summary>
        public bool IsCancel { get; set; }
    }
}
