/*
 * Base form for windows shown over the main application window. While shown through FrmShow it
 * disables the main window's ribbon items, tree panel, tree and dock bars, and on close it
 * re-enables them when RestoreRibbonTreeOnClose is true. ControlRibbonTreeEnable turns this
 * toggling off. The form registers itself as VelviVio.Instance.PopupForm when shown and clears
 * that on close. During load it can place itself at one of several anchored positions relative to
 * ParentControl, 10 pixels in from the parent's edges.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Controls.FormBase
{
    /// <summary>
    /// 封装了XtraForm的窗体基类，提供更多常用属性和方法
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Form))]
    public partial class XtraFormBase : XtraForm
    {
        private Control _parentControl;
        /// <summary>
        /// Both flags default to true, so forms disable the main window while open and restore it
        /// on close unless a subclass overrides or sets them.
        /// </summary>
        private bool _controlRibbonTreeEnable = true;
        private bool _restoreRibbonTreeOnClose = true;
        /// <summary>
        /// 初始化
        /// </summary>
        public XtraFormBase()
        {
            InitializeComponent();
            this.FormClosed += XtraFormBase_FormClosed;

        }
        #region 对外字段和属性
        /// <summary>
        /// 是否自动禁用地图主界面树和控件
        /// </summary>
        public virtual bool ControlRibbonTreeEnable
        {
            get => _controlRibbonTreeEnable;
            set => _controlRibbonTreeEnable = value;
        }

        public virtual bool RestoreRibbonTreeOnClose
        {
            get => _restoreRibbonTreeOnClose;
            set => _restoreRibbonTreeOnClose = value;
        }

        public IFormMain Main
        {
            get { return VelviVio.Instance.MainForm; }
        }
        public ITxTree TreeView
        {
            get { return VelviVio.Instance.MainForm.TreeView; }
        }

        /// <summary>
        /// Default anchor; FrmShow and the dialog methods overwrite it with their location argument
        /// before showing.
        /// </summary>
        private EnumLocation locSet = EnumLocation.TopLeft;
        /// <summary>
        /// 设置窗体位置
        /// </summary>
        public EnumLocation LocSet
        {
            get => locSet;
            set => locSet = value;
        }
        /// <summary>
        /// 父控件
        /// </summary>

        public Control ParentControl
        {
            get => _parentControl;
            set
            {
                _parentControl = value;
            }
        }
        /// <summary>
        /// 设置窗体在屏幕上的位置
        /// </summary>
        public Point PointLocation
        {
            get => Location;
            set => Location = value;
        }
        #endregion

        public void SetRibbonTreeEnabled(bool flag)
        {
            // When this flag is off, the method returns before touching anything, both for
            // disabling and for the re-enable on close.
            if (!ControlRibbonTreeEnable) return;
            var ribbon = VelviVio.Instance.MainForm.RibbonManager as IControl;
            if (ribbon != null && ribbon.childControls != null)
            {
                // Each ribbon child is toggled as well as the ribbon itself; a null childControls
                // list skips straight to the ribbon.
                foreach (var item in ribbon.childControls)
                {
                    item.setEnable(flag);
                }
            }
            ribbon?.setEnable(flag);
            var dock = VelviVio.Instance.MainForm.TreeDockPanel as IDockbar;
            if (dock != null)
                dock.IsEnabled = flag;

            // The tree is only toggled when the main form's TreeView is a DevExpress TreeList.
            if (VelviVio.Instance.MainForm.TreeView is TreeList tree)
                tree.Enabled = flag;

            var dockbarManager = VelviVio.Instance.MainForm.DockBarManager;
            if (dockbarManager?.Dockbars != null)
            {
                // Null entries in the dock bar list are skipped.
                foreach (var item in dockbarManager.Dockbars)
                {
                    if (item != null)
                        item.IsEnabled = flag;
                }
            }
        }
        public void SetTreeEnabled(bool flag)
        {
            // Toggles only the tree panel and the tree, and does not check
            // ControlRibbonTreeEnable.
            var dock = VelviVio.Instance.MainForm.TreeDockPanel as IDockbar;
            if (dock != null)
                dock.IsEnabled = flag;

            if (VelviVio.Instance.MainForm.TreeView is TreeList tree)
                tree.Enabled = flag;
        }

        private void XtraFormBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            // PopupForm holds a single form, so closing any XtraFormBase clears it, even if
            // another form was shown later.
            VelviVio.Instance.PopupForm = null;
            // Runs on close whatever show method was used, so a form opened with FrmShowDialog,
            // which disables nothing, still re-enables the ribbon and tree here.
            if (RestoreRibbonTreeOnClose)
                SetRibbonTreeEnabled(true);
        }

        /// <summary>
        /// 不依赖主界面可以直接调用
        /// </summary>
        /// <param name="location"></param>
        public void FrmShow(EnumLocation location = EnumLocation.TopLeft)
        {
            // Disables the main window before Show, so it is already locked when the form appears.
            SetRibbonTreeEnabled(false);
            LocSet = location;
            // No ParentControl is set here, so LoadLoc leaves the position alone unless
            // ParentControl was assigned earlier.
            Show();
            BringToFront();
        }
        /// <summary>
        /// 不依赖主界面可以直接调用
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="location"></param>
        public void FrmShow(Control owner, EnumLocation location = EnumLocation.TopLeft)
        {
            SetRibbonTreeEnabled(false);
            LocSet = location;
            // ParentControl is set before Show so that LoadLoc, which runs in OnLoad, can position
            // the form against the owner.
            ParentControl = owner;
            Show(ParentControl);
        }
        /// <summary>
        /// 不依赖主界面可以直接调用
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public DialogResult FrmShowDialog(EnumLocation location = EnumLocation.TopLeft)
        {
            LocSet = location;
            BringToFront();
            // Unlike FrmShow, this does not call SetRibbonTreeEnabled(false); the modal dialog
            // itself blocks input to its owner.
            return ShowDialog();
        }
        /// <summary>
        /// 不依赖主界面可以直接调用
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public DialogResult FrmShowDialog(Control owner, EnumLocation location = EnumLocation.TopLeft)
        {
            LocSet = location;
            ParentControl = owner;
            return ShowDialog(ParentControl);
        }
        /// <summary>
        /// 不依赖主界面可以直接调用
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public DialogResult FormShowDialog(EnumLocation location = EnumLocation.TopLeft)
        {
            LocSet = location;
            BringToFront();
            return ShowDialog();
        }
        protected override void OnShown(EventArgs e)
        {
            // Registration happens in OnShown rather than in the show methods, so it also covers a
            // plain Show or ShowDialog call.
            VelviVio.Instance.PopupForm = this;
            base.OnShown(e);
        }
        /// <summary>
        /// 加载
        /// </summary>
        public void LoadLoc()
        {
            // Does nothing without a ParentControl. Offsets are computed in the parent's client
            // coordinates and converted with PointToScreen. Example: for an 800x600 parent and a
            // 300x200 form, Center gives (250, 200), ButtomLeft gives (10, 390) and TopRight gives
            // (490, 10). A form larger than its parent gets negative offsets and extends past the
            // parent's left or top edge.
            if (ParentControl != null)
            {
                //在这里初始化窗体的位置
                switch (LocSet)
                {
                    case EnumLocation.TopLeft:
                        // 在父窗体的左上角
                        Point pt_topleft = ParentControl.PointToScreen(new Point(10, 10));
                        Location = pt_topleft;
                        break;
                    case EnumLocation.ButtomLeft:
                        // 父窗体的左下角
                        Point pt_buttomleft = ParentControl.PointToScreen(new Point(10, ParentControl.Height - this.Height - 10));
                        Location = pt_buttomleft;
                        break;
                    case EnumLocation.TopRight:

                        // 父窗体的右上角
                        Point pt_topright = ParentControl.PointToScreen(new Point(ParentControl.Width - this.Width - 10, 10));

                        Location = pt_topright;
                        break;
                    case EnumLocation.ButtomRight:
                        // 父窗体的右下角
                        Point pt_buttomright = ParentControl.PointToScreen(new Point(ParentControl.Width - this.Width - 10, ParentControl.Height - this.Height - 10));
                        Location = pt_buttomright;
                        break;
                    case EnumLocation.Center:
                        // 父窗体的中央
                        Point pt_center = ParentControl.PointToScreen(new Point((ParentControl.Width - Width) / 2, (ParentControl.Height - Height) / 2));
                        Location = pt_center;
                        break;
                    case EnumLocation.TopCentre:
                        // 父窗体的Top中央
                        Point pt_topCentre = ParentControl.PointToScreen(new Point((ParentControl.Width - Width) / 2, 10));
                        Location = pt_topCentre;
                        break;
                    case EnumLocation.ButtomCentre:
                        // 父窗体的底部中央
                        Point pt_buttomCenter = ParentControl.PointToScreen(new Point((ParentControl.Width - Width) / 2, (ParentControl.Height - Height) - 10));
                        Location = pt_buttomCenter;
                        break;
                    case EnumLocation.CenterLeft:
                        // 父窗体的左侧中央
                        Location = ParentControl.PointToScreen(new Point(10, (ParentControl.Height - Height) / 2));
                        break;
                    // None, and any anchor without a case, leave Location unchanged.
                    case EnumLocation.None:
                        break;
                }
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            // Positioning happens before base.OnLoad, so Load event handlers already see the final
            // Location.
            LoadLoc();
            base.OnLoad(e);
            // Font scaling and auto-scroll are set after the Load event has run, overriding any
            // values that handlers set there.
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            BringToFront();
        }
        private void XtraFormBase_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        }
    }
}
