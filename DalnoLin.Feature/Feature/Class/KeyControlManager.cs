/*
 * Restricts a text box to digits, decimal points and backspace by handling KeyDown and KeyPress
 * together. KeyDown records in the shared isPaste flag whether Ctrl+V or Ctrl+C is pressed. The
 * KeyPress that follows lets a disallowed character through only while that flag is set.
 */
using System.Windows.Forms;

namespace DalnoLin.Feature.Class
{
    public class KeyControlManager
    {
        //在TextEdit的按键按下时，处理是否是Ctrl+V 和 Ctrl+C
        public bool isPaste = false;
        public void TextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.V) || (e.Control && e.KeyCode == Keys.C))
            {
                isPaste = true;
            }
            else
            {
                isPaste = false;
            }
        }

        //处理按键，KeyPressEventArgs是按下单个键
        public void TextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+V and Ctrl+C reach KeyPress as control characters outside the allowed set, so
            // without the flag from KeyDown they would be swallowed.
            if (!(e.KeyChar == '\b' || e.KeyChar == '.'
                     || e.KeyChar >= '0' && e.KeyChar <= '9'))
            {
                if (!isPaste)
                {
                    //输入除数字键和退格键和小数点之外的所有键都禁止
                    e.Handled = true;
                }
                else
                {
                    //按下CTRL+V不处理
                }
            }
        }
    }
}
