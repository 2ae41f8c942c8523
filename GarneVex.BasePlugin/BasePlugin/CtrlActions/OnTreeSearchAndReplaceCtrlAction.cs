/*
 * Adds a push button to the header of the layer-tree dock panel that opens a search-and-replace
 * panel docked at the top of the tree panel's container. The button is created on FormLoaded. A
 * click creates the panel once, adds and shows it if it is not already there, then resets the
 * button's checked flag. The button's UnChecked event clears the search and takes the panel out.
 * Run does nothing.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.BasePlugin.UserControl.SearchAndReplace;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.Frame;

namespace GarneVex.BasePlugin.CtrlActions
{
    public partial class OnTreeSearchAndReplaceCtrlAction : _CtrlAction
    {
        private HeaderButton btn = null;
        private SearchAndReplaceControl searchAndReplaceControl;
        public OnTreeSearchAndReplaceCtrlAction()
        {
            // Subscribed in the constructor; the header button itself is built only once the form
            // has loaded.
            this.Main.FormLoaded +=new System.EventHandler(Main_FormLoaded);
            this.Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }
        private void Main_FormLoaded(object sender, EventArgs e)
        {
            Bitmap image = LayerImageManager.GetBitmap("图层搜索");
            btn = new HeaderButton()
            {
                 UseCaption=false, Style=BtnStyle.PushButton, ToolTip="图层内查找与替换", Image=image, Index=0,
            };
            btn.Click += Btn_Click;
            btn.UnChecked +=Btn_UnChecked;
            // Index 0 and no caption are set on the button before it is added to the tree panel
            // header.
            VelviVio.Instance.MainForm.TreeDockPanel.AddHeaderButton(btn);
        }

        private void Btn_UnChecked(object sender, EventArgs e)
        {
            if(searchAndReplaceControl!=null)
            {
                // The panel is cleared and removed only when it is actually in the container, so a
                // repeated UnChecked has no effect.
                if((Main as FormMain).treeDockPanel.ControlContainer.Controls.Contains(searchAndReplaceControl))
                {
                    searchAndReplaceControl.ClearSearch();
                    (Main as FormMain).treeDockPanel.ControlContainer.Controls.Remove(searchAndReplaceControl);
                }
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            // Created once and kept, so later clicks add back the same instance with its state.
            if (searchAndReplaceControl == null)
                searchAndReplaceControl = new SearchAndReplaceControl();

            searchAndReplaceControl.Dock = DockStyle.Top;
            if (!(Main as FormMain).treeDockPanel.ControlContainer.Controls.Contains(searchAndReplaceControl))
            {
                (Main as FormMain).treeDockPanel.ControlContainer.Controls.Add(searchAndReplaceControl);
                // ShowControl is called only when the panel has just been added, not when it is
                // already on screen.
                this.searchAndReplaceControl.ShowControl();
            }
            if (!(Main as FormMain).treeDockPanel.ControlContainer.Controls.Contains(searchAndReplaceControl))
            {
                (Main as FormMain).treeDockPanel.ControlContainer.Controls.Add(searchAndReplaceControl);
                this.searchAndReplaceControl.ShowControl();
            }

            this.btn.IsChecked = false;
        }
        public override void Run(params object[] data)
        {
        }
    }
}
