// Stand-in for DevExpress.XtraGrid summaries (commercial, not in the repo): a column's footer summary.
// The view computes it over its shown rows (see GridView.GetSummaryValue).
using System;
using DevExpress.Data;

namespace DevExpress.XtraGrid
{
    public partial class GridSummaryItem
    {
        private SummaryItemType _summaryType = SummaryItemType.None;
        private string _fieldName = "";
        private string _displayFormat = "";

        internal event EventHandler Changed;

        public SummaryItemType SummaryType
        {
            get { return _summaryType; }
            set { _summaryType = value; OnChanged(); }
        }

        /// <summary>The field summarised; the column's own field when empty.</summary>
        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value ?? ""; OnChanged(); }
        }

        /// <summary>A composite format with {0} for the value, e.g. "Rows: {0}"; a default per type when empty.</summary>
        public string DisplayFormat
        {
            get { return _displayFormat; }
            set { _displayFormat = value ?? ""; OnChanged(); }
        }

        public object Tag { get; set; }

        /// <summary>The value last computed by the view (null when there is no summary).</summary>
        public object SummaryValue { get; internal set; }

        /// <summary>The value put through DisplayFormat.</summary>
        public string GetDisplayText(object value)
        {
            if (SummaryType == SummaryItemType.None || value == null)
            {
                return "";
            }
            string format = DisplayFormat;
            if (string.IsNullOrEmpty(format))
            {
                switch (SummaryType)
                {
                    case SummaryItemType.Sum:
                        format = "SUM={0}";
                        break;
                    case SummaryItemType.Min:
                        format = "MIN={0}";
                        break;
                    case SummaryItemType.Max:
                        format = "MAX={0}";
                        break;
                    case SummaryItemType.Average:
                        format = "AVG={0:0.##}";
                        break;
                    default:
                        format = "{0}";
                        break;
                }
            }
            else if (format.IndexOf('{') < 0)
            {
                // A bare .NET format such as "n2" applies to the value.
                format = "{0:" + format + "}";
            }
            return string.Format(format, value);
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class GridColumnSummaryItem : GridSummaryItem
    {
    }
}
