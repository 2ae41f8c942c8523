/*
 * Describes one keyboard shortcut: a key code with Control and Shift flags, plus the callback that
 * receives the PreviewKeyDown arguments. Each new instance gets a fresh GUID string as its Key.
 */
using System;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 按键对应的事件
    /// </summary>
    public class KeyAction
    {
        public KeyAction()
        {
            Key = Guid.NewGuid().ToString();
            Control = false;
            Shift = false;
        }

        public string Key { get; set; }

        public bool Control { get; set; }

        public bool Shift { get; set; }

        public Keys KeyCode { get; set; }

        public Action<PreviewKeyDownEventArgs> Action { get; set; }



    }



}
