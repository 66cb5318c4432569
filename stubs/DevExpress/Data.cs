// Replaces DevExpress (DevExpress.Data: summary types and events) for this program.
using System;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    /// <summary>Raised when the footer summaries are (re)calculated.</summary>
    public class CustomSummaryExistEventArgs : EventArgs
    {
        public bool Exists { get; set; }
    }

    public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);
}

namespace DevExpress.Data.Filtering
{
    // The code only imports this namespace.
    internal static class FilteringNamespace
    {
    }
}
