/*
 * Ribbon page focus events, with FocusedInvoke and LostFocusedInvoke as matching calls.
 */
using System;
using System.Windows.Forms;

namespace GarneVex.Core
{
    public interface IRibbonPage
    {
        event EventHandler Focused;
        event EventHandler LostFocused;

        void FocusedInvoke();
        void LostFocusedInvoke();
    }
}
