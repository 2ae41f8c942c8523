// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress is not served): text editor settings (length, mask, formats, prompt).
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();
        private readonly MaskSettings maskSettings;
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly FormatInfo editFormat = new FormatInfo();
        private readonly ImageOptions contextImageOptions = new ImageOptions();
        private int maxLength;
        private char passwordChar;
        private string nullValuePrompt = string.Empty;

        public RepositoryItemTextEdit()
        {
            maskSettings = new MaskSettings(mask);
            mask.Changed += (s, e) => OnPropertiesChanged();
            displayFormat.Changed += (s, e) => OnPropertiesChanged();
            contextImageOptions.Changed += (s, e) => OnPropertiesChanged();
        }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; OnPropertiesChanged(); }
        }

        public string NullValuePrompt
        {
            get { return nullValuePrompt; }
            set { nullValuePrompt = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        public MaskProperties Mask { get { return mask; } }

        public MaskSettings MaskSettings { get { return maskSettings; } }

        public bool UseMaskAsDisplayFormat
        {
            get { return mask.UseMaskAsDisplayFormat; }
            set { mask.UseMaskAsDisplayFormat = value; }
        }

        public FormatInfo DisplayFormat { get { return displayFormat; } }

        public FormatInfo EditFormat { get { return editFormat; } }

        public ImageOptions ContextImageOptions { get { return contextImageOptions; } }

        public bool ValidateOnEnterKey { get; set; }

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        public bool HideSelection { get; set; } = true;

        internal bool IsNumericMask { get { return mask.MaskType == MaskType.Numeric; } }

        /// <summary>Digits after the decimal point the numeric mask shows (-1 when the mask does not say).</summary>
        internal int MaskDecimals
        {
            get
            {
                if (!IsNumericMask) return -1;
                // Only a standard specifier letter with optional digits, such as n2, is read; a
                // custom numeric pattern such as #,##0.00 gives -1 here, although DevExpress
                // numeric masks accept such patterns too.
                var m = Regex.Match(mask.EditMask ?? string.Empty, @"^\s*([dDfFnNcCpP])(\d*)\s*$");
                if (!m.Success) return -1;
                char kind = char.ToLowerInvariant(m.Groups[1].Value[0]);
                if (kind == 'd') return 0;
                return m.Groups[2].Value.Length > 0 ? int.Parse(m.Groups[2].Value) : NumberFormatInfo.CurrentInfo.NumberDecimalDigits;
            }
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText;
            // The numeric mask formats the display text here whether or not UseMaskAsDisplayFormat
            // is set, unlike DevExpress, where display text follows the mask only when
            // UseMaskAsDisplayFormat is true.
            if (IsNumericMask && editValue is IFormattable number && mask.EditMask.Length > 0 && !(editValue is DateTime))
            {
                try
                {
                    return number.ToString(mask.EditMask, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            if (displayFormat.FormatType != FormatType.None && displayFormat.FormatString.Length > 0)
                return displayFormat.GetDisplayText(editValue);
            return editValue.ToString();
        }

        /// <summary>The edit value for typed text: a number for a numeric mask (null when blank), else the text.</summary>
        internal object ParseEditText(string text)
        {
            if (!IsNumericMask) return text;
            if (string.IsNullOrWhiteSpace(text)) return AllowNullInput == DefaultBoolean.False ? (object)0m : null;
            decimal value;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)) return text;
            if (maskSettings.DataType != null && maskSettings.DataType != typeof(decimal))
            {
                try
                {
                    return Convert.ChangeType(value, maskSettings.DataType, CultureInfo.CurrentCulture);
                }
                catch (InvalidCastException)
                {
                }
                catch (OverflowException)
                {
                }
            }
            return value;
        }

        /// <summary>True when a typed character may enter the text under the mask.</summary>
        internal bool AcceptsChar(char c, string currentText)
        {
            if (!IsNumericMask || char.IsControl(c) || char.IsDigit(c)) return true;
            var info = NumberFormatInfo.CurrentInfo;
            if (c.ToString() == info.NegativeSign) return true;
            if (c.ToString() == info.NumberDecimalSeparator || c == '.') return MaskDecimals != 0;
            return false;
        }

        /// <summary>True when the whole text satisfies a regular-expression mask (or there is none).</summary>
        internal bool MatchesRegexMask(string text)
        {
            if (mask.MaskType != MaskType.RegEx || string.IsNullOrEmpty(mask.EditMask) || string.IsNullOrEmpty(text)) return true;
            try
            {
                return Regex.IsMatch(text, "^(?:" + mask.EditMask + ")$");
            }
            catch (ArgumentException)
            {
                return true;
            }
        }
    }
}
