// Stand-in for DevExpress.XtraEditors.TrackBarControl (DevExpress is not served): a slider (a Windows Forms TrackBar); EditValue is the int value.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TrackBarControl : BaseEdit
    {
        private readonly TrackBar trackBar = new TrackBar { AutoSize = false };
        private bool showing;

        public TrackBarControl()
        {
            SetInnerControl(trackBar);
            trackBar.ValueChanged += TrackBar_ValueChanged;
            base.EditValue = 0;
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTrackBar();
        }

        public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = ToInt(value); }
        }

        public int Value
        {
            get { return ToInt(EditValue); }
            set { EditValue = value; }
        }

        private static int ToInt(object value)
        {
            if (value is int i) return i;
            if (value == null || value is DBNull) return 0;
            try
            {
                return Convert.ToInt32(value);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return 0;
            }
        }

        private void TrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (!showing) ChangeEditValue(trackBar.Value, true);
        }

        protected override void ShowEditValue()
        {
            showing = true;
            try
            {
                trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, Value));
            }
            finally
            {
                showing = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            showing = true;
            try
            {
                trackBar.Minimum = p.Minimum;
                trackBar.Maximum = Math.Max(p.Minimum, p.Maximum);
                trackBar.TickStyle = p.TickStyle;
                trackBar.Orientation = p.Orientation;
                trackBar.Enabled = !p.ReadOnly;
            }
            finally
            {
                showing = false;
            }
            ShowEditValue();
        }
    }
}
