using System;
using System.Collections;
using System.Windows.Forms;

namespace MSDNKeys
{
    /// <summary>
    /// Orders the rows of a list view by Column. Imported On and Last Changed On compare the dates
    /// of the row's Product, Claimed On compares dates where both texts read as one, and the
    /// other columns compare their text. Asc false reverses the order.
    /// </summary>
    internal class SortInfo : IComparer
    {
        public int Column { get; set; }
        public bool Asc { get; set; }

        public int Compare(object x, object y)
        {
            ListViewItem first = (ListViewItem)x;
            ListViewItem second = (ListViewItem)y;
            Product firstProduct = (Product)first.Tag;
            Product secondProduct = (Product)second.Tag;
            string firstText = first.SubItems[Column].Text;
            string secondText = second.SubItems[Column].Text;
            DateTime firstDate, secondDate;
            int result;

            if (Column == MainForm.INDEX_IMPORTED_ON)
                result = firstProduct.CreatedOn.CompareTo(secondProduct.CreatedOn);
            else if (Column == MainForm.INDEX_LAST_CHANGED_ON)
                result = firstProduct.LicenseKey.LastChangedOn.CompareTo(secondProduct.LicenseKey.LastChangedOn);
            else if (Column == MainForm.INDEX_COL_CLAIMED_ON && DateTime.TryParse(firstText, out firstDate) && DateTime.TryParse(secondText, out secondDate))
                result = firstDate.CompareTo(secondDate);
            else
                result = string.Compare(firstText, secondText, StringComparison.CurrentCulture);

            return Asc ? result : -result;
        }
    }
}
