// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress is not served): a number editor with up/down arrows (a Windows Forms NumericUpDown); EditValue is a decimal.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        private const decimal Unlimited = 999999999999m;
        private bool showingValue;

        public SpinEdit()
        {
            Spin.ValueChanged += Spin_ValueChanged;
            base.EditValue = 0m;
            ShowEditValue();
        }

        internal override Control CreateTextControl()
        {
            return new NumericUpDown { Minimum = -Unlimited, Maximum = Unlimited, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        }

        private NumericUpDown Spin { get { return (NumericUpDown)TextControl; } }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler ValueChanged;

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = ToDecimal(value); }
        }

        public decimal Value
        {
            get { return ToDecimal(EditValue) ?? 0m; }
            set { EditValue = value; }
        }

        private static decimal? ToDecimal(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is decimal d) return d;
            if (value is string s)
            {
                decimal parsed;
                if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed)) return parsed;
                return null;
            }
            try
            {
                return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return null;
            }
        }

        internal override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && button.Kind != ButtonPredefines.Combo;
        }

        internal override void OnTextTyped(string text, bool byUser)
        {
            if (showingValue) return;
            var value = ToDecimal(text);
            if (value.HasValue) ChangeEditValue(Properties.Constrain(value.Value), byUser);
            else if (text.Trim().Length == 0) ChangeEditValue(null, byUser);
        }

        private void Spin_ValueChanged(object sender, EventArgs e)
        {
            if (showingValue) return;
            ChangeEditValue(Properties.Constrain(Spin.Value), true);
        }

        protected override void OnEditValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnEditValueChanged();
        }

        protected override void ShowEditValue()
        {
            var value = ToDecimal(EditValue);
            showingValue = true;
            try
            {
                Spin.DecimalPlaces = DecimalPlaces(value ?? 0m);
                if (value.HasValue) Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, value.Value));
                else Spin.Text = string.Empty;
            }
            finally
            {
                showingValue = false;
            }
        }

        private int DecimalPlaces(decimal value)
        {
            int fromMask = Properties.MaskDecimals;
            if (fromMask >= 0) return fromMask;
            if (!Properties.IsFloatValue) return 0;
            int scale = (decimal.GetBits(value)[3] >> 16) & 0xFF;
            int incrementScale = (decimal.GetBits(Properties.Increment)[3] >> 16) & 0xFF;
            return Math.Min(6, Math.Max(scale, incrementScale));
        }

        protected override void OnPropertiesChanged()
        {
            var p = Properties;
            showingValue = true;
            try
            {
                // Without limits the spinner is held to plus or minus 999999999999 in this stub,
                // and values beyond that are shown clamped, whereas DevExpress puts no range on a
                // SpinEdit without limits.
                Spin.Minimum = p.HasLimits ? p.MinValue : -Unlimited;
                Spin.Maximum = p.HasLimits ? Math.Max(p.MinValue, p.MaxValue) : Unlimited;
                Spin.Increment = p.Increment;
                Spin.ReadOnly = p.ReadOnly;
                Spin.InterceptArrowKeys = !p.ReadOnly;
                if (p.Appearance.Options.UseTextOptions)
                {
                    var h = p.Appearance.TextOptions.HAlignment;
                    Spin.TextAlign = h == DevExpress.Utils.HorzAlignment.Center ? HorizontalAlignment.Center
                        : h == DevExpress.Utils.HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                }
            }
            finally
            {
                showingValue = false;
            }
            base.OnPropertiesChanged();
        }
    }
}
