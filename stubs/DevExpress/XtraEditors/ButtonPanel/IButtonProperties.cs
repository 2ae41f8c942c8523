// Stand-in for DevExpress.XtraEditors.ButtonPanel.IButtonProperties (DevExpress is not served): the caption, tag and checked state of a header button.
namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IButtonProperties
    {
        string Caption { get; set; }

        object Tag { get; set; }

        bool Checked { get; set; }

        /// <summary>The image shown on the button (null for none).</summary>
        System.Drawing.Image Image { get; }

        bool UseCaption { get; }

        string ToolTip { get; }

        /// <summary>A check-style button keeps a checked state when clicked.</summary>
        DevExpress.XtraBars.Docking2010.ButtonStyle Style { get; }
    }
}
