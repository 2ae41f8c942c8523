/*
 * Wraps a DevExpress group panel whose header carries custom buttons tied to HeaderButton objects.
 * AddHeaderButton turns a HeaderButton into a CustomHeaderButton whose Tag holds the
 * HeaderButton's Id, and keeps the HeaderButton in headerButtons. A header click reads that Tag
 * back, finds the first HeaderButton with that Id and calls its BtnClick. IsEnabled, BarHide and
 * BarShow forward to the panel's Enabled and Visible.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using System.Collections.Generic;
using System.Linq;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.DockBar;

namespace GarneVex.Controls.Entity.Control.DockBar
{
    public class GroupBar : GroupControl, IGroupBar
    {
        /// <summary>
        /// HeaderButtons added so far, searched by Id on each header click; entries are appended
        /// inside the Invoke in AddHeaderButton and never removed here.
        /// </summary>
        private List<HeaderButton> headerButtons = new List<HeaderButton>();
        public GroupBar()
        {
            headerButtons.Clear();
            this.CustomButtonClick += Dockbar_CustomButtonClick;
        }
        /// <summary>
        /// 单击自定义按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dockbar_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            // A button without a Tag gives a null id and the click is ignored.
            string id = e.Button.Properties.Tag?.ToString();
            if (!string.IsNullOrEmpty(id))
            {
                // With duplicate Ids, the earliest added button wins.
                HeaderButton button = headerButtons.Where(o => o.Id == id).FirstOrDefault();
                if (button != null)
                    button.BtnClick();
            }
        }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        /// <summary>
        /// 添加按钮
        /// </summary>
        /// <param name="button"></param>
        public void AddHeaderButton(HeaderButton button)
        {
            // Enum values are mapped to their DevExpress equivalents; Tag = Id is what lets the
            // click handler find this HeaderButton again.
            CustomHeaderButton btn = new CustomHeaderButton()
            {
                Caption = button.Caption,
                ToolTip = button.ToolTip,
                UseCaption = button.UseCaption,
                ImageLocation = ConvertToImageLocation(button.ImageLocation),
                Style = ConvertToButtonStyle(button.Style),
                Tag = button.Id,
                Checked = button.IsChecked,
                VisibleIndex = button.Index,
            };
            // An in-memory Image takes priority over ImageUri; the file load runs on the calling
            // thread, and Image.FromFile throws if the path cannot be read.
            if (button.Image != null)
            {
                btn.Image = button.Image;
            }
            else if (!string.IsNullOrEmpty(button.ImageUri))
            {
                btn.Image = System.Drawing.Image.FromFile(button.ImageUri);
            }
            // Hands the caller the DevExpress button created for it.
            button.Data = btn;
            // Invoke runs the collection changes on the panel's UI thread and blocks until they
            // finish; it needs the panel's window handle to exist.
            this.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                CustomHeaderButtons.Add(btn);
                headerButtons.Add(button);
            }));
        }
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="imageLocation"></param>
        /// <returns></returns>
        private HorizontalImageLocation ConvertToImageLocation(HorImageLocation imageLocation)
        {
            HorizontalImageLocation location = HorizontalImageLocation.Default;
            // Unlisted values fall back to Default.
            switch (imageLocation)
            {
                case HorImageLocation.Default:
                    location = HorizontalImageLocation.Default;
                    break;
                case HorImageLocation.AfterText:
                    location = HorizontalImageLocation.AfterText;
                    break;
                case HorImageLocation.BeforeText:
                    location = HorizontalImageLocation.BeforeText;
                    break;
            }
            return location;
        }
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private ButtonStyle ConvertToButtonStyle(BtnStyle style)
        {
            ButtonStyle bs = ButtonStyle.PushButton;
            // Any value other than CheckButton yields a push button.
            switch (style)
            {
                case BtnStyle.PushButton:
                    bs = ButtonStyle.PushButton;
                    break;
                case BtnStyle.CheckButton:
                    bs = ButtonStyle.CheckButton;
                    break;
            }
            return bs;
        }

        public void BarHide()
        {
            Visible = false;
        }

        public void BarShow()
        {
            Visible = true;
        }
    }
}
