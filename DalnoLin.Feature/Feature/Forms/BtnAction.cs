// Program D's tool entry of the advanced editor (missing from the tree): written from its caller, FrmAdvancedEditor.
using System;
using DevExpress.XtraEditors;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// What a tool button of the advanced editor does and the help text it shows.
    /// </summary>
    public class BtnAction
    {
        /// <summary>Starts the tool.</summary>
        public EventHandler ClickAction { get; set; }

        /// <summary>The tool's help text.</summary>
        public MemoEdit Text { get; set; }
    }
}
