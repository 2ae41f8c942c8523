/*
 * Builds XtraMessageBox argument objects whose buttons carry custom captions and visibility.
 * GetMessageBox turns each MessageButton into a DialogResult for the box's Buttons, keeps the full
 * list in CustomButtons and hooks Showing. When the box is about to appear, Args_Showing matches
 * each SimpleButton on the form to a MessageButton by DialogResult, applies its caption and
 * visibility, and gives every visible button the width of the widest one. The GetYes... helpers
 * are presets passing fixed button sets, some with an extra hidden Cancel button.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Drawing;

namespace GarneVex.Controls
{
    /// <summary>
    /// 消息框扩展
    /// </summary>
    public class MessageArgs : XtraMessageBoxArgs
    {
        /// <summary>
        /// Looked up in Args_Showing by DialogResult; when two entries share a result, only the
        /// first is used.
        /// </summary>
        public List<MessageButton> CustomButtons { get; set; }
        /// <summary>
        /// 获取消息框
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="Caption"></param>
        /// <param name="Text"></param>
        /// <param name="icon"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetMessageBox(IWin32Window Owner, string Caption, string Text, MessageBoxIcon icon, params MessageButton[] buttons)
        {
            MessageArgs args = new MessageArgs();
            // HTML formatting is off, so tags in Caption or Text are shown literally.
            args.AllowHtmlText = DefaultBoolean.False;

            args.Owner = Owner;
            args.Caption = Caption;
            args.Text = Text;
            args.Buttons = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            args.Icon = XtraMessageBox.MessageBoxIconToIcon(icon);
            // Button order on the box follows the order of the buttons argument.
            args.Buttons = (from o in buttons select o.DialogResult).ToArray();
            args.CustomButtons = buttons.ToList();
            // The handler is static; it finds its settings through the sender, which is this args
            // object.
            args.Showing += new EventHandler<XtraMessageShowingArgs>(Args_Showing);
            return args;
        }

        /// <summary>
        /// Same as the MessageBoxIcon overload, but the Icon is used as given instead of being
        /// converted.
        /// </summary>
        public static XtraMessageBoxArgs GetMessageBox(IWin32Window Owner, string Caption, string Text, Icon icon, params MessageButton[] buttons)
        {
            MessageArgs args = new MessageArgs();
            args.AllowHtmlText = DefaultBoolean.False;

            args.Owner = Owner;
            args.Caption = Caption;
            args.Text = Text;
            args.Buttons = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            args.Icon = icon;
            args.Buttons = (from o in buttons select o.DialogResult).ToArray();
            args.CustomButtons = buttons.ToList();
            args.Showing += new EventHandler<XtraMessageShowingArgs>(Args_Showing);
            return args;
        }

        static void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            // Any sender that is not a MessageArgs leaves the form untouched.
            MessageArgs args = sender as MessageArgs;
            if (args != null)
            {
                // First pass measures: each matched button is autosized to its caption and the
                // widest visible one is recorded, e.g. widths 75, 92 and 60 give 92.
                int maxButtonWidth = 0;
                foreach (Control ctl in e.Form.Controls)
                {
                    SimpleButton btn = ctl as SimpleButton;
                    if (btn != null)
                    {
                        var msgBtn = args.CustomButtons.Where(o => o.DialogResult == btn.DialogResult).FirstOrDefault();
                        if (msgBtn != null)
                        {
                            btn.Text = msgBtn.Caption;
                            btn.Visible = msgBtn.Visible;
                            // AutoSize is switched on only to measure, then off again so the
                            // second pass can set Width.
                            btn.AutoSize = true;
                            // Hidden buttons are left out of the maximum, so a hidden Cancel does
                            // not widen the visible ones.
                            if (btn.Width > maxButtonWidth && msgBtn.Visible) { maxButtonWidth = btn.Width; }
                            btn.AutoSize = false;
                        }
                    }
                }
                // Second pass: every visible matched button gets the common width (92 in the
                // example above) and hidden ones get 0. Buttons with no matching entry keep their
                // default size.
                foreach (Control ctl in e.Form.Controls)
                {
                    SimpleButton btn = ctl as SimpleButton;
                    if (btn != null)
                    {
                        var msgBtn = args.CustomButtons.Where(o => o.DialogResult == btn.DialogResult).FirstOrDefault();
                        if (msgBtn != null)
                        {
                            if (msgBtn.Visible)
                            {
                                btn.Width = maxButtonWidth;
                            }
                            else
                            {
                                btn.Width = 0;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 是-否-取消
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <param name="noText"></param>
        /// <param name="cancelText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYesNoCancel(IWin32Window Owner, string caption, string text, MessageBoxIcon icon, string yesText, string noText, string cancelText)
        {
            // Three visible buttons, each mapped to its own DialogResult.
            var args = GetMessageBox(Owner, caption, text, icon, new MessageButton { Caption = yesText, Width = 80, DialogResult = DialogResult.Yes },
                                     new MessageButton { Caption = noText, Width = 80, DialogResult = DialogResult.No },
                                     new MessageButton { Caption = cancelText, Width = 80, DialogResult = DialogResult.Cancel });
            return args;
        }
        /// <summary>
        /// 是-否
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <param name="noText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYesNo(IWin32Window Owner, string caption, string text, MessageBoxIcon icon, string yesText, string noText)
        {
            // Yes and No show; Cancel is present but hidden with zero width.
            var args = GetMessageBox(Owner, caption, text, icon, new MessageButton { Caption = yesText, Width = 80, DialogResult = DialogResult.Yes },
                                     new MessageButton { Caption = noText, Width = 80, DialogResult = DialogResult.No },
                                     new MessageButton { Caption = "", Width = 0, DialogResult = DialogResult.Cancel, Visible = false });
            return args;
        }
        /// <summary>
        /// 是-取消
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <param name="cancelText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYesCancel(IWin32Window Owner, string caption, string text, MessageBoxIcon icon, string yesText, string cancelText)
        {
            // Only two buttons; unlike GetYesNo, no hidden third button is added.
            var args = GetMessageBox(Owner, caption, text, icon, new MessageButton { Caption = yesText, Width = 80, DialogResult = DialogResult.Yes },
                                     new MessageButton { Caption = cancelText, Width = 80, DialogResult = DialogResult.Cancel});
            return args;
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="Owner"></param>
        /// <param name="caption"></param>
        /// <param name="text"></param>
        /// <param name="icon"></param>
        /// <param name="yesText"></param>
        /// <returns></returns>
        public static XtraMessageBoxArgs GetYes(IWin32Window Owner, string caption, string text, MessageBoxIcon icon, string yesText)
        {
            // A single visible Yes button plus a hidden Cancel entry.
            var args = GetMessageBox(Owner, caption, text, icon, new MessageButton { Caption = yesText, Width = 80, DialogResult = DialogResult.Yes },
                                     new MessageButton { Caption = "", Width = 0, DialogResult = DialogResult.Cancel, Visible = false });
            return args;
        }
        /// <summary>
        /// Same preset as above, with the Icon passed through unconverted.
        /// </summary>
        public static XtraMessageBoxArgs GetYes(IWin32Window Owner, string caption, string text, Icon icon, string yesText)
        {
            var args = GetMessageBox(Owner, caption, text, icon, new MessageButton { Caption = yesText, Width = 80, DialogResult = DialogResult.Yes },
                                     new MessageButton { Caption = "", Width = 0, DialogResult = DialogResult.Cancel, Visible = false });
            return args;
        }
    }

    /// <summary>
    /// 消息框按钮
    /// </summary>
    public class MessageButton
    {
        /// <summary>
        /// 按钮窗口标题
        /// </summary>
        public DialogResult DialogResult { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int? Width { get; set; }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible { get; set; } = true;
    }
}
