/*
 * Shows an alert message of a given InfoType over an owner window, with separate setters for a
 * count limit and a close delay.
 */
using System.Windows.Forms;

namespace GarneVex.Core
{
    public interface IAlertMessage
    {
        void SetFormMaxCount(int count);
        void SetDelayCloseTime(int time);
        void AlertShow(IWin32Window owner, string message, InfoType type);
    }
}
