// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress is not served): a view that a GridControl shows through a Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int initCount;
        private int updateCount;

        public string Name { get; set; } = string.Empty;

        public object Tag { get; set; }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        /// <summary>The grid that shows this view.</summary>
        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (gridControl != null && gridControl.MainView == null) gridControl.MainView = this;
            }
        }

        /// <summary>The Windows Forms control that shows the view inside its grid.</summary>
        internal abstract Control HostControl { get; }

        /// <summary>The data source of the grid that shows the view.</summary>
        public object DataSource { get { return gridControl?.DataSource; } }

        public bool IsInitializing { get { return initCount > 0; } }

        protected bool IsLockUpdate { get { return updateCount > 0 || initCount > 0; } }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0) OnLayoutChanged();
        }

        public virtual void BeginUpdate()
        {
            updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0) OnLayoutChanged();
        }

        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            EndUpdate();
            RefreshData();
        }

        public void BeginSort()
        {
            BeginUpdate();
        }

        public void EndSort()
        {
            EndUpdate();
            RefreshData();
        }

        /// <summary>The focused row; views without rows have none.</summary>
        public virtual int FocusedRowHandle
        {
            get { return GridControl.InvalidRowHandle; }
            set { }
        }

        public virtual void ClearSelection()
        {
        }

        /// <summary>Reloads the rows from the data source.</summary>
        public virtual void RefreshData()
        {
        }

        public void LayoutChanged()
        {
            OnLayoutChanged();
        }

        /// <summary>Shows the columns and settings again after a change.</summary>
        internal virtual void OnLayoutChanged()
        {
        }

        internal virtual void OnDataSourceChanged()
        {
            RefreshData();
        }

        public void Invalidate()
        {
            HostControl?.Invalidate();
        }

        public bool IsFocusedView { get { return HostControl != null && HostControl.ContainsFocus; } }

        public void Focus()
        {
            HostControl?.Focus();
        }

        /// <summary>Raises the view's mouse and key events and the grid's own for an event of the host control.</summary>
        internal void HookHostEvents(Control host)
        {
            host.Click += (s, e) => { Click?.Invoke(this, e); gridControl?.RaiseClick(e); };
            host.DoubleClick += (s, e) =>
            {
                var args = new DevExpress.Utils.DXMouseEventArgs(Control.MouseButtons == MouseButtons.None ? MouseButtons.Left : Control.MouseButtons, 2,
                    host.PointToClient(Control.MousePosition).X, host.PointToClient(Control.MousePosition).Y, 0);
                DoubleClick?.Invoke(this, args);
                gridControl?.RaiseDoubleClick(args);
            };
            host.MouseDown += (s, e) => { MouseDown?.Invoke(this, e); gridControl?.RaiseMouseDown(e); };
            host.MouseUp += (s, e) => { MouseUp?.Invoke(this, e); gridControl?.RaiseMouseUp(e); };
            host.MouseMove += (s, e) => { MouseMove?.Invoke(this, e); gridControl?.RaiseMouseMove(e); };
            host.MouseLeave += (s, e) => { MouseLeave?.Invoke(this, e); gridControl?.RaiseMouseLeave(e); };
            host.KeyDown += (s, e) => { KeyDown?.Invoke(this, e); gridControl?.RaiseKeyDown(e); };
            host.KeyUp += (s, e) => { KeyUp?.Invoke(this, e); gridControl?.RaiseKeyUp(e); };
            host.KeyPress += (s, e) => { KeyPress?.Invoke(this, e); gridControl?.RaiseKeyPress(e); };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) HostControl?.Dispose();
            base.Dispose(disposing);
        }
    }
}
