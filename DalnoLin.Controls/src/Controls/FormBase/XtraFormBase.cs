/*
 * Base form for tool windows. When shown modelessly, it disables the main form's ribbon, layer
 * tree panel, tree control and dock bars, and it re-enables them on close. FrmShow and
 * FrmShowDialog store the location and the optional owner before showing. OnLoad then reads them
 * to place the form on screen with a 10-pixel margin. The modal variants do not disable the main
 * controls, although closing still re-enables them. Setting ControlRibbonTreeEnable to false makes
 * the form leave the main controls untouched in both directions.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;
using DevExpress.XtraEditors;
using DalnoLin.Core;

namespace DalnoLin.Controls.FormBase
{
    public class XtraFormBase : XtraForm
    {
        private Control _parentControl;
        /// <summary>
        /// Defaults to true. When false, SetRibbonTreeEnabled returns immediately.
        /// </summary>
        private bool _controlRibbonTreeEnable = true;
        private System.ComponentModel.IContainer components = null;
        public XtraFormBase()
        {
            InitializeComponent();
            this.FormClosed += XtraFormBase_FormClosed;
        }
        public virtual bool ControlRibbonTreeEnable
        {
            set
            {
                _controlRibbonTreeEnable = value;
            }
            get
            {
                return _controlRibbonTreeEnable;
            }
        }
        public IFormMain Main
        {
            get
            {
                return GarneVex.Instance.MainForm;
            }
        }
        /// <summary>
        ///获取图层树控件 
        /// </summary>
        public ITreeList TreeView
        {
            get
            {
                return GarneVex.Instance.MainForm.TreeView;
            }
        }
        //定义窗体所在的位置
        private EnumLocation locSet = EnumLocation.TopLeft;

        /// <summary>
        /// 窗体的位置枚举
        /// </summary>
        public EnumLocation LocSet { get => locSet; set => locSet = value; }

        public Control ParentControl 
        { 
            get 
            {
                return _parentControl;
            } 
            set
            {
                _parentControl = value;
            }
        }

        public System.Drawing.Point PointLocation
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        /// <summary>
        /// 禁用启用Ribbon控件和图层树控件
        /// </summary>
        /// <param name="flag">True：启用 false：禁用</param>
        public void SetRibbonTreeEnabled(bool flag)
        {
            if (!ControlRibbonTreeEnable)
                return;
            // Each part of the main form is cast or null-checked on its own, so a main form
            // lacking a ribbon, tree panel, tree control or dock bars simply skips that part.
            // Ribbon children are switched before the ribbon itself.
            var control = GarneVex.Instance.MainForm.RibbonManager as IControl;
            if (control != null)
            {
                foreach (var con in control.childControls)
                {
                    con.setEnable(flag);
                }
                control.setEnable(flag);
            }
            var TreeDockPanel = GarneVex.Instance.MainForm.TreeDockPanel;
            if (TreeDockPanel != null)
                TreeDockPanel.IsEnabled = flag;
            var ctr = GarneVex.Instance.MainForm.TreeView as IControl;
            if (ctr != null)
                ctr.itemEnable = flag;
            var docks= GarneVex.Instance.MainForm.DockBarManager;
            if(docks!=null&&docks.Dockbars!=null)
            {
                foreach (var dock in docks.Dockbars)
                {
                    if (dock != null)
                        dock.IsEnabled = flag;
                }
 
            }
        }

        /// <summary>
        /// 窗体关闭时启用Ribbon控件和图层树控件
        /// </summary>
        /// <param name="e"></param>
        private void XtraFormBase_FormClosed(object sender,FormClosedEventArgs e)
        {
            // Runs on every close, modal or not, so the main controls end up enabled even if this
            // form never disabled them.
            this.SetRibbonTreeEnabled(true);
        }

        /// <summary>
        /// 按指定位置显示
        /// </summary>
        public void FrmShow(EnumLocation location=EnumLocation.TopLeft)
        {
            this.SetRibbonTreeEnabled(false);
            LocSet = location;
            this.Show();
            this.BringToFront();
        }

        /// <summary>
        /// Unlike the parameterless FrmShow, no BringToFront follows. Show with an owner keeps the
        /// form above that owner.
        /// </summary>
        public void FrmShow(Control owner, EnumLocation location = EnumLocation.TopLeft)
        {
            this.SetRibbonTreeEnabled(false);
            LocSet = location;
            ParentControl = owner;
            this.Show(ParentControl);
        }
        /// <summary>
        /// 模态显示
        /// </summary>
        public DialogResult FrmShowDialog(EnumLocation location = EnumLocation.TopLeft)
        {
            // ParentControl is not reset here. A value set by an earlier call is still used by
            // OnLoad; if none was ever set, no positioning happens.
            LocSet = location;
            this.BringToFront();
            return this.ShowDialog();
        }

        public DialogResult FrmShowDialog(Control owner,EnumLocation location = EnumLocation.TopLeft)
        {
            LocSet = location;
            ParentControl = owner;
            return this.ShowDialog(ParentControl);
        }

        /// <summary>
        /// Behaves exactly like FrmShowDialog(EnumLocation).
        /// </summary>
        public DialogResult FormShowDialog(EnumLocation location = EnumLocation.TopLeft)
        {
            LocSet = location;
            this.BringToFront();
            return this.ShowDialog();
        }
 
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Positions are computed in the owner's client coordinates, then converted to screen
            // coordinates. Example: an 800×600 owner, a 300×200 form and ButtomRight give the
            // client point (490, 390).
            if (ParentControl != null)
            {
                switch (LocSet)
                {
                    case EnumLocation.TopLeft:
                        Point loca = ParentControl.PointToScreen(new Point(10, 10));
                        this.Location = loca;
                        break;
                    case EnumLocation.ButtomLeft:
                        Point loca2 = ParentControl.PointToScreen(new Point(10, ParentControl.Height - this.Height-10));
                        this.Location = loca2;
                        break;
                    case EnumLocation.TopRight:
                        Point loca3 = ParentControl.PointToScreen(new Point(ParentControl.Width - this.Width - 10, 10));
                        this.Location = loca3;
                        break;
                    case EnumLocation.ButtomRight:
                        Point loca4 = ParentControl.PointToScreen(new Point(ParentControl.Width - this.Width - 10, ParentControl.Height - this.Height - 10));
                        this.Location = loca4;
                        break;
                    case EnumLocation.Centre:
                        // Uses integer division, so (801-300)/2 gives 250. A form larger than its
                        // owner gets a negative offset and starts left of or above it.
                        Point loca5 = ParentControl.PointToScreen(new Point( (ParentControl.Width - this.Width)/2, (ParentControl.Height - this.Height) / 2));
                        this.Location = loca5;
                        break;
                    case EnumLocation.TopCentre:
                        Point loca6 = ParentControl.PointToScreen(new Point((ParentControl.Width - this.Width) / 2,10));
                        this.Location = loca6;
                        break;
                    case EnumLocation.ButtomCentre:
                        Point loca7 = ParentControl.PointToScreen(new Point((ParentControl.Width - this.Width) / 2, ParentControl.Height - this.Height - 10));
                        this.Location = loca7;
                        break;
                    case EnumLocation.None:
                        break;
                    default:
                        break;
                }
            }
            // Placement happens before base.OnLoad, so Load handlers already see the computed
            // Location.
            base.OnLoad(e);
            // AutoScaleMode and AutoScroll are set again after loading, which replaces any values
            // a derived form's designer set.
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;

            this.BringToFront();
        }

        private void XtraFormBase_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(301, 208);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "XtraFormBase";
            ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.XtraFormBase_HelpButtonClicked);

            ResumeLayout(false);
        }
    }
}
