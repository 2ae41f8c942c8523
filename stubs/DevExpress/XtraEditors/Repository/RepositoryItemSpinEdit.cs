// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit (DevExpress is not served): spin editor settings (range, step, whole or decimal numbers).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private decimal increment = 1m;
        private bool isFloatValue = true;

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public decimal Increment
        {
            get { return increment; }
            set { increment = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        public DevExpress.Utils.DefaultBoolean UseAdvancedMode { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

        /// <summary>True when MinValue and MaxValue limit the value (both 0 means no limit).</summary>
        internal bool HasLimits { get { return minValue != 0m || maxValue != 0m; } }

        /// <summary>The value kept within the limits (and whole unless IsFloatValue).</summary>
        internal decimal Constrain(decimal value)
        {
            if (!isFloatValue) value = decimal.Round(value, 0);
            if (HasLimits)
            {
                if (value < minValue) value = minValue;
                if (value > maxValue) value = maxValue;
            }
            return value;
        }
    }
}
