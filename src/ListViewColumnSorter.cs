/*
 * Compares two list rows by the text in column SortColumn, ignoring case, and negates the result
 * for descending order, so one sorter serves both directions.
 */
using System.Collections;
using System.Windows.Forms;

namespace ServiceController
{
    /// <summary>
    /// Orders rows by the text of one column, ignoring case.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.Ascending;
        }

        public int Compare(object x, object y)
        {
            string textX = ((ListViewItem)x).SubItems[SortColumn].Text;
            string textY = ((ListViewItem)y).SubItems[SortColumn].Text;
            int result = CaseInsensitiveComparer.Default.Compare(textX, textY);
            switch (Order)
            {
                case SortOrder.Ascending:
                    return result;
                case SortOrder.Descending:
                    return -result;
                default:
                    // Any other order, such as SortOrder.None, makes every pair compare equal, so
                    // the rows get no defined order.
                    return 0;
            }
        }
    }
}
