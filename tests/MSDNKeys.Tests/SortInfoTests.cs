/*
 * Checks that SortInfo.Compare orders list rows by their text in a text column and by date in the
 * claimed-on and imported-on columns, both ascending and descending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MSDNKeys.Tests
{
    public class SortInfoTests
    {
        static ListViewItem Row(string name, string claimedOn, DateTime importedOn)
        {
            // Only the name and the claimed-date text differ between rows; the import time is held
            // only in the Product tag.
            ListViewItem item = new ListViewItem(new[] { name, "key", "Retail", claimedOn, "", "shown as text", "" });
            item.Tag = new Product { Name = name, CreatedOn = importedOn, LicenseKey = new Key() };
            return item;
        }

        static string[] Sorted(List<ListViewItem> rows, int column, bool asc)
        {
            SortInfo sortInfo = new SortInfo { Column = column, Asc = asc };
            // Comparer.Create wraps Compare so OrderBy sorts with it; each row's Text is its name.
            return rows.OrderBy(r => r, Comparer<ListViewItem>.Create(sortInfo.Compare)).Select(r => r.Text).ToArray();
        }

        [Fact]
        public void OrdersTextColumnsByTextBothWays()
        {
            List<ListViewItem> rows = new List<ListViewItem> { Row("b", "", DateTime.Now), Row("c", "", DateTime.Now), Row("a", "", DateTime.Now) };

            Assert.Equal(new[] { "a", "b", "c" }, Sorted(rows, MainForm.INDEX_COL_PRODUCT, true));
            Assert.Equal(new[] { "c", "b", "a" }, Sorted(rows, MainForm.INDEX_COL_PRODUCT, false));
        }

        [Fact]
        public void OrdersDateColumnsByDateBothWays()
        {
            DateTime day = new DateTime(2020, 1, 1);
            // The dates are picked so that the claimed order and the imported order agree: b, then
            // c, then a.
            List<ListViewItem> rows = new List<ListViewItem>
            {
                Row("a", new DateTime(2011, 12, 24).ToShortDateString(), day.AddDays(2)),
                Row("b", new DateTime(2009, 1, 2).ToShortDateString(), day),
                Row("c", new DateTime(2010, 3, 5).ToShortDateString(), day.AddDays(1))
            };

            Assert.Equal(new[] { "b", "c", "a" }, Sorted(rows, MainForm.INDEX_IMPORTED_ON, true));
            Assert.Equal(new[] { "a", "c", "b" }, Sorted(rows, MainForm.INDEX_IMPORTED_ON, false));
            // In a month-first short format the texts "1/2/2009", "12/24/2011" and "3/5/2010" sort
            // as b, a, c, so the expected b, c, a shows the claimed dates being compared as dates.
            Assert.Equal(new[] { "b", "c", "a" }, Sorted(rows, MainForm.INDEX_COL_CLAIMED_ON, true));
            Assert.Equal(new[] { "a", "c", "b" }, Sorted(rows, MainForm.INDEX_COL_CLAIMED_ON, false));
        }
    }
}
