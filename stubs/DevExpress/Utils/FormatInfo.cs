// Stand-in for DevExpress.Utils.FormatInfo (DevExpress is not served): a format string applied to displayed values.
using System;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        private FormatType formatType;
        private string formatString = string.Empty;
        internal event EventHandler Changed;

        public FormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The value as text, formatted with FormatString when the value is formattable.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (formatType != FormatType.None && formatString.Length > 0)
            {
                try
                {
                    if (formatString.Contains("{")) return string.Format(formatString, value);
                    if (value is IFormattable f) return f.ToString(formatString, null);
                }
                catch (FormatException)
                {
                }
            }
            return value.ToString();
        }
    }
}
