// Stand-in for DevExpress.Data (commercial, not in the repo): the summary and sort enums the grid
// columns use.
namespace DevExpress.Data
{
    /// <summary>How a column footer summarises the shown rows.</summary>
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }

    /// <summary>The sort direction of a grid column.</summary>
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
