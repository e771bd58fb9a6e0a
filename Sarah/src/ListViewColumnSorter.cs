using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Sarah
{
    /// <summary>
    /// Sorts list view rows by up to three columns: the next column decides only while the
    /// previous ones are equal, and a column whose order is None is skipped. Two numbers compare
    /// as numbers, a blank sorts below any number, other texts compare ignoring case.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn1 = 0;
        public SortOrder Order1 = SortOrder.None;
        public int SortColumn2 = 0;
        public SortOrder Order2 = SortOrder.None;
        public int SortColumn3 = 0;
        public SortOrder Order3 = SortOrder.None;

        public int Compare(object x, object y)
        {
            ListViewItem lvX = (ListViewItem)x;
            ListViewItem lvY = (ListViewItem)y;
            int iResult = Compare(lvX, lvY, SortColumn1, Order1);
            if (iResult == 0)
            {
                iResult = Compare(lvX, lvY, SortColumn2, Order2);
            }
            if (iResult == 0)
            {
                iResult = Compare(lvX, lvY, SortColumn3, Order3);
            }
            return iResult;
        }

        private static int Compare(ListViewItem lvX, ListViewItem lvY, int iColumn, SortOrder soOrder)
        {
            if (soOrder == SortOrder.None)
            {
                return 0;
            }
            string sX = Text(lvX, iColumn);
            string sY = Text(lvY, iColumn);
            bool bBlankX = string.IsNullOrWhiteSpace(sX);
            bool bBlankY = string.IsNullOrWhiteSpace(sY);
            int iResult;
            if (double.TryParse(sX, NumberStyles.Any, CultureInfo.CurrentCulture, out double dX) && double.TryParse(sY, NumberStyles.Any, CultureInfo.CurrentCulture, out double dY))
            {
                iResult = dX.CompareTo(dY);
            }
            else if (bBlankX || bBlankY)
            {
                iResult = bBlankX == bBlankY ? 0 : (bBlankX ? -1 : 1);
            }
            else
            {
                iResult = string.Compare(sX, sY, StringComparison.CurrentCultureIgnoreCase);
            }
            return soOrder == SortOrder.Descending ? -iResult : iResult;
        }

        private static string Text(ListViewItem lvItem, int iColumn)
        {
            return iColumn < lvItem.SubItems.Count ? lvItem.SubItems[iColumn].Text : string.Empty;
        }
    }
}
