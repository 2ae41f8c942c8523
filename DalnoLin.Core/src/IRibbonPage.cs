/*
 * Ribbon page focus contract: two focus events plus matching invoke methods.
 */
using System;

namespace DalnoLin.Core
{
    public interface IRibbonPage
    {
        event EventHandler Focused;

        event EventHandler LostFocused;

        void FocusedInvoke();

        void LostFocusedInvoke();
    }
}
