/*
 * Exercises PersonalLicenseStore in a temporary folder: creating and reopening a store by
 * password, importing keys without repeats, saving notes, changing the password and resetting.
 * Configure with a salt creates a store, and Configure with a null salt reopens the saved one,
 * which is how the tests check what reached the disk. The last two tests drive MainForm by calling
 * its private handlers by reflection, while a timer answers the modal dialogs they open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MSDNKeys.Logic;
using Xunit;

namespace MSDNKeys.Tests
{
    /// <summary>
    /// Each test gets a store folder of its own under the temporary folder, never the user's.
    /// </summary>
    public class PersonalLicenseStoreTests : IDisposable
    {
        readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The field initializer runs before the constructor changes StoreFolder, so this holds the
        /// previous folder for Dispose to restore.
        /// </summary>
        readonly string m_savedFolder = PersonalLicenseStore.StoreFolder;

        public PersonalLicenseStoreTests()
        {
            Directory.CreateDirectory(m_folder);
            // xUnit creates a new instance per test, so each test points the static folder at its
            // own "store" subfolder, which does not exist yet.
            PersonalLicenseStore.StoreFolder = Path.Combine(m_folder, "store");
        }

        public void Dispose()
        {
            PersonalLicenseStore.StoreFolder = m_savedFolder;
            Directory.Delete(m_folder, true);
        }

        MySubscription ReadExport()
        {
            return new LicenseFileReader().ReadExportedFile(LicenseFileReaderTests.WriteExport(m_folder));
        }

        [Fact]
        public void ConfigureCreatesAnEmptyStoreThatOnlyItsPasswordOpens()
        {
            Assert.False(PersonalLicenseStore.IsAvailable);

            PersonalLicenseStore.Configure("secret", "a salt phrase that is longer than thirty-two bytes, ünïcode");

            Assert.True(PersonalLicenseStore.IsAvailable);
            Assert.Empty(PersonalLicenseStore.Configure("secret", null).CurrentSubscription.Products);
            // A wrong password sometimes decrypts to garbage without an error; every one must be refused.
            for (int i = 0; i < 40; i++)
                Assert.Throws<SecurityException>(() => PersonalLicenseStore.Configure("wrong" + i, null));
        }

        [Fact]
        public void ImportAddsOnlyKeysTheStoreLacksAndSavesThem()
        {
            PersonalLicenseStore store = PersonalLicenseStore.Configure("secret", "salt");
            List<int> progress = new List<int>();
            store.ProgressEvent += progress.Add;

            ImportResult first = store.ImportSubscription(ReadExport());
            ImportResult second = store.ImportSubscription(ReadExport());

            // Four of the five exported keys are added because the repeated AAA counts once; the
            // second import finds all four already stored.
            Assert.Equal(4, first.KeysAdded);
            Assert.Equal(0, second.KeysAdded);
            Assert.Equal(100, progress.Last());
            // The test never calls Save, so the reopened store shows that ImportSubscription saved
            // the keys itself.
            MySubscription saved = PersonalLicenseStore.Configure("secret", null).CurrentSubscription;
            Assert.Single(saved.Subscriptions);
            Assert.Equal(new[] { "AAA", "BBB", "VVV", "MMM" }, saved.Products.Select(p => p.LicenseKey.LicenseKeyString));
            Assert.All(saved.Products, p => Assert.NotEqual(DateTime.MinValue, p.CreatedOn));
        }

        [Fact]
        public void SavedNotesAreThereAfterReopening()
        {
            PersonalLicenseStore store = PersonalLicenseStore.Configure("secret", "salt");
            store.ImportSubscription(ReadExport());

            // The note is changed on the in-memory product, and Save(false) must write it for the
            // reopened store to show it.
            store.CurrentSubscription.Products[0].LicenseKey.Notes = "home laptop";
            store.Save(false);

            Assert.Equal("home laptop", PersonalLicenseStore.Configure("secret", null).CurrentSubscription.Products[0].LicenseKey.Notes);
        }

        [Fact]
        public void ChangePasswordKeepsABackupAndOnlyTheNewPasswordOpens()
        {
            PersonalLicenseStore store = PersonalLicenseStore.Configure("old", "salt");
            store.ImportSubscription(ReadExport());
            string backupFilePath;

            PersonalLicenseStore changed = store.ChangePassword(store, "new", out backupFilePath);

            // Assert.Same checks reference identity: the new store holds the very same
            // subscription object, not a copy.
            Assert.Same(store.CurrentSubscription, changed.CurrentSubscription);
            Assert.True(File.Exists(backupFilePath));
            // The four imported keys survive re-encryption under the new password.
            Assert.Equal(4, PersonalLicenseStore.Configure("new", null).CurrentSubscription.Products.Count);
            Assert.Throws<SecurityException>(() => PersonalLicenseStore.Configure("old", null));
        }

        [Fact]
        public void ResetDeletesTheStoreAndEmptiesIt()
        {
            PersonalLicenseStore store = PersonalLicenseStore.Configure("secret", "salt");
            store.ImportSubscription(ReadExport());

            store.Reset();

            Assert.False(PersonalLicenseStore.IsAvailable);
            // Reset also clears the products of the store object still in use, not only the file.
            Assert.Empty(store.CurrentSubscription.Products);
        }

        /// <summary>
        /// Answers the modal dialogs that MainForm shows, one answer each in turn, until disposed.
        /// A string is typed into the dialog's focused box before its accept button is pressed.
        /// </summary>
        static Timer Answer(params object[] answers)
        {
            // Answers are used in the order the dialogs appear.
            Queue<object> queue = new Queue<object>(answers);
            Form answered = null;
            // This is the Windows Forms timer, whose ticks run inside the message loop of a modal
            // dialog, so it reaches the dialog while ShowDialog blocks the test.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The last visible modal form in OpenForms is taken as the dialog on top.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // Skipping the form answered last gives each dialog one answer, even though it
                // stays open over several ticks while it closes.
                if (dialog == answered || queue.Count == 0)
                    return;
                // Recording null when no dialog is open lets a form object shown again later
                // receive the next answer.
                answered = dialog;
                if (dialog == null)
                    return;
                object answer = queue.Dequeue();
                if (answer is string)
                {
                    dialog.ActiveControl.Text = (string)answer;
                    dialog.AcceptButton.PerformClick();
                }
                else
                    dialog.DialogResult = (DialogResult)answer;
            };
            timer.Start();
            return timer;
        }

        static void Call(MainForm form, string method)
        {
            // Invoke passes no arguments, so only parameterless private instance methods can be
            // called; an exception inside arrives wrapped in TargetInvocationException.
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

        [Fact]
        public void MainFormImportKeepsTheFileWhenThePasswordIsCancelledAndShowsTheImportedKeys()
        {
            // The store is created first, so the import below can be opened with "secret".
            PersonalLicenseStore.Configure("secret", "salt");
            string path = LicenseFileReaderTests.WriteExport(m_folder);
            using (MainForm form = new MainForm())
            {
                // Disposing the timer at the end of each using block stops it, so answers left in
                // one queue never reach the next call's dialogs.
                using (Answer(DialogResult.Cancel, path))
                {
                    form.Show();
                    Call(form, "OpenLicenseFile");
                }

                // The Yes would delete the file if the aborted import still offered it.
                using (Answer(DialogResult.Cancel, DialogResult.OK, DialogResult.Yes))
                    Call(form, "ImportCurrentOpenFile");
                Assert.True(File.Exists(path));

                using (Answer("secret", DialogResult.OK, DialogResult.No))
                    Call(form, "ImportCurrentOpenFile");
                // The personal store's tab is the first page of the form's only tab control, and
                // its Tag holds the subscription shown there.
                TabPage personalTab = form.Controls.OfType<TabControl>().Single().TabPages[0];
                Assert.Equal(4, ((TabData)personalTab.Tag).Subscription.Products.Count);
            }
        }

        [Fact]
        public void MainFormCopiesTheSelectedKeysAndNothingWithNoneSelected()
        {
            string path = LicenseFileReaderTests.WriteExport(m_folder);
            using (MainForm form = new MainForm())
            {
                using (Answer(DialogResult.No, path))
                {
                    form.Show();
                    // Copying before any file is open and with nothing selected must finish
                    // without error.
                    Call(form, "CopyToClipboard");
                    Call(form, "OpenLicenseFile");
                }

                ListView list = (ListView)form.Controls.OfType<TabControl>().Single().SelectedTab.Controls[0];
                // Row 1 is the BBB key of Editor, so the clipboard gets the product name and the
                // key joined by a tab.
                list.Items[1].Selected = true;
                Call(form, "CopyToClipboard");
                Assert.Equal("Editor\tBBB", Clipboard.GetText());
            }
        }
    }
}
