/*
 * Lets a standard WinForms Panel stand wherever an IPanelControl is expected, with no members of
 * its own.
 */
using System.Windows.Forms;
namespace DalnoLin.Frame
{
    public class TxPanelControl : Panel, DalnoLin.Core.IPanelControl
    {

    }




}
