/*
 * Builds XtraMessageBox arguments whose buttons carry custom captions and can be hidden.
 * GetMessageBox turns a list of MessageButton specs into the box's DialogResult buttons, keeps the
 * specs in CustomButtons and hooks the Showing event. Just before the box appears, Args_Showing
 * matches each SimpleButton on the form to a spec by DialogResult, sets its caption and
 * visibility, and gives every visible matched button the width of the widest one. GetYesNoCancel,
 * GetYesNo, GetYesCancel and GetYes are presets that build the spec list with Yes, No and Cancel
 * buttons.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Linq;

namespace DalnoLin.Controls
{
    public class MessageArgs : XtraMessageBoxArgs
    {
        /// <summary>
        /// Read by Args_Showing; specs are matched by DialogResult, so when two share a result, the
        /// first one wins.
        /// </summary>
        public List<MessageButton> CustomButtons { get; set; }

        public static XtraMessageBoxArgs GetMessageBox(System.Windows.Forms.IWin32Window Owner, string Caption, string Text, System.Windows.Forms.MessageBoxIcon icon, params MessageButton[] buttons)
        {
            MessageArgs args = new MessageArgs
            {
                Owner = Owner,// 拥有者
                Caption = Caption,// 标题
                Text = Text,// 文本
                Buttons = new System.Windows.Forms.DialogResult[] { System.Windows.Forms.DialogResult.Yes, System.Windows.Forms.DialogResult.No, System.Windows.Forms.DialogResult.Cancel },
                Icon = XtraMessageBox.MessageBoxIconToIcon(icon)
            };
            // Replaces the default Yes/No/Cancel set above, so the box holds exactly the results
            // passed in, in that order; with no buttons passed, the array is empty.
            args.Buttons = buttons.Select(o => o.DialogResult).ToArray();
            args.CustomButtons = buttons.ToList();
            // The handler is static and finds its specs through the sender, so the customisation
            // applies only when the sender is this MessageArgs.
            args.Showing += Args_Showing;

            return args;
        }

        private static void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            // Any other sender leaves the box as it is.
            var messageArgs = sender as MessageArgs;

            if (messageArgs != null)
            {
                //遍历所有的控件，并作处理
                var maxLen = 0;
                // First pass: set caption and visibility, and measure each visible button by
                // switching AutoSize on briefly, keeping the largest width in maxLen.
                foreach (var c in e.Form.Controls)
                {
                    if (c is DevExpress.XtraEditors.SimpleButton)
                    {
                        var button = c as DevExpress.XtraEditors.SimpleButton;
                        //自定义按钮
                        var customButton = messageArgs.CustomButtons.Where(o => o.DialogResult == button.DialogResult).FirstOrDefault();
                        // Buttons with no matching spec keep their default text and size in both
                        // passes.
                        if (customButton != null)
                        {
                            button.Text = customButton.Caption;
                            button.Visible = customButton.Visible;
                            button.AutoSize = true;
                            if (button.Width > maxLen && customButton.Visible)
                            {
                                maxLen = button.Width;
                            }
                            // AutoSize goes off again so the widths set in the second pass are
                            // kept.
                            button.AutoSize = false;
                        }
                    }
                }
                //设置按钮的大小
                foreach (var c in e.Form.Controls)
                {
                    // Second pass, once maxLen is known: measured widths 64, 72 and 90 all become
                    // 90, and hidden buttons get width 0 so they take no room.
                    if (c is DevExpress.XtraEditors.SimpleButton)
                    {
                        var button = c as DevExpress.XtraEditors.SimpleButton;
                        //自定义按钮
                        var customButton = messageArgs.CustomButtons.Where(o => o.DialogResult == button.DialogResult).FirstOrDefault();
                        if (customButton != null)
                        {
                            if (customButton.Visible)
                            {
                                button.Width = maxLen;
                            }
                            else
                            {
                                button.Width = 0;
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 询问提示框
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <param name="noText"></param>
        /// <param name="cancelText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYesNoCancel(System.Windows.Forms.IWin32Window Owner, string caption, string text, System.Windows.Forms.MessageBoxIcon icon, string yesText, string noText, string cancelText)
        {
            // The order of the specs here is the order of the box's buttons.
            XtraMessageBoxArgs args = GetMessageBox(Owner, caption, text, icon,
                new MessageButton { Caption = yesText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Yes },
                new MessageButton { Caption = noText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.No },
                new MessageButton { Caption = cancelText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Cancel }
            );
            return args;
        }

        /// <summary>
        /// 询问提示框
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <param name="noText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYesNo(System.Windows.Forms.IWin32Window Owner, string caption, string text, System.Windows.Forms.MessageBoxIcon icon, string yesText, string noText)
        {
            // Adds a Cancel spec with Visible false, which Args_Showing hides and sets to width 0,
            // so only Yes and No appear while the box still holds a Cancel button.
            XtraMessageBoxArgs args = GetMessageBox(Owner, caption, text, icon,
                new MessageButton { Caption = yesText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Yes },
                new MessageButton { Caption = noText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.No },
            new MessageButton { Caption = "", Width = 0, DialogResult = System.Windows.Forms.DialogResult.Cancel, Visible = false }
            );
            return args;
        }

        /// <summary>
        /// 询问提示框
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <param name="cancelText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYesCancel(System.Windows.Forms.IWin32Window Owner, string caption, string text, System.Windows.Forms.MessageBoxIcon icon, string yesText, string cancelText)
        {
            // No hidden button here: the box holds only Yes and Cancel.
            XtraMessageBoxArgs args = GetMessageBox(Owner, caption, text, icon,
                new MessageButton { Caption = yesText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Yes },
                new MessageButton { Caption = cancelText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Cancel }
            );
            return args;
        }

        /// <summary>
        /// 提示框
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYes(System.Windows.Forms.IWin32Window Owner, string caption, string text, System.Windows.Forms.MessageBoxIcon icon, string yesText)
        {
            // As in GetYesNo, a hidden zero-width Cancel comes with the single visible Yes button.
            XtraMessageBoxArgs args = GetMessageBox(Owner, caption, text, icon,
                new MessageButton { Caption = yesText, Width = 80, DialogResult = System.Windows.Forms.DialogResult.Yes },new MessageButton { Caption = "", Width = 0, DialogResult = System.Windows.Forms.DialogResult.Cancel, Visible = false }
            );
            return args;
        }
    }


    /// <summary>
    /// One button spec for GetMessageBox: DialogResult matches it to a box button, Caption replaces
    /// that button's text, and Visible, true unless set, decides whether it shows.
    /// </summary>
    public class MessageButton
    {
        public System.Windows.Forms.DialogResult DialogResult { get; set; }


        public string Caption { get; set; }


        public int? Width { get; set; }


        public bool Visible { get; set; } = true;
    }
}
