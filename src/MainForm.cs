/*
 * Runs the main window that lists product license keys in tabs. Tab 0 shows the password-protected
 * personal store, and every other tab shows one file opened through OpenLicenseFile. Each tab's
 * Tag holds a TabData with its subscription, file path and ListView. CurrentContext reads that
 * TabData from the selected tab, so menu, toolbar and context-menu handlers act on whichever tab
 * is in front. The store is opened lazily: m_personalStore stays null until LoadStoreSecure
 * succeeds, so store actions first check PersonalLicenseStore.IsAvailable and then offer
 * configuration or a password prompt. Importing copies the front file's products into the store,
 * reloads it and refreshes tab 0's list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MSDNKeys.Logic;
using MSDNKeys.UI;
using System.Diagnostics;
using System.Text;
using System.Linq;
using System.Drawing;

namespace MSDNKeys
{
	public class MainForm : System.Windows.Forms.Form
	{

        /// <summary>
        /// Column positions shared by the designer's column order (colProduct through
        /// colLastChangedOn), the sub-item order in LoadList and the sort and edit code, so all
        /// three must change together.
        /// </summary>
        public static readonly int INDEX_COL_PRODUCT = 0;
        public static readonly int INDEX_COL_KEY = 1;
        public static readonly int INDEX_COL_TYPE = 2;
        public static readonly int INDEX_COL_CLAIMED_ON = 3;
        public static readonly int INDEX_COL_NOTES = 4;
        public static readonly int INDEX_IMPORTED_ON = 5;
        public static readonly int INDEX_LAST_CHANGED_ON = 6;

        #region Fields
        /// <summary>
        /// Null until the store is configured or opened with a password; several methods test for
        /// null to decide whether to prompt first.
        /// </summary>
        private PersonalLicenseStore m_personalStore;
        private SortInfo m_sortInfo;
        /// <summary>
        /// Resolved against Common.AppDir in ViewHelp.
        /// </summary>
        private const string HELP_FILE_NAME = "msdnkeys.chm";
        /// <summary>
        /// Set to TabPages[0] in LoadInitialData; CloseCurrentTab never removes this tab, so it
        /// stays valid for the form's lifetime.
        /// </summary>
        private TabPage m_personalStoreTabPage;
        #endregion


		#region Constructor, destructor and initialisation
		public MainForm()
		{
			InitializeComponent();
		}


		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

        #endregion

        /// <summary>
        /// Returns an index into listImages, whose images are keyed static-key, key and
        /// multi-activation-key at 0, 1 and 2. Any other type string, null included, falls through
        /// to 2.
        /// </summary>
        int GetListImageIndex(string keytype)
        {
            if (keytype == "Static Activation Key")
                return 0;
            else if (keytype == "Retail")
                return 1;

            return 2;
        }

        /// <summary>
        /// Clears first, so calling it again replaces the rows instead of appending. Sub-items are
        /// added in INDEX_* order, and Tag keeps the Product so selection handlers can recover it.
        /// </summary>
        void LoadList(MySubscription mySubscription, ListView listView)
        {
            listView.Items.Clear();
            foreach (var p in mySubscription.Products)
            {
                ListViewItem item = new ListViewItem(p.Name);
                item.SubItems.Add(p.LicenseKey.LicenseKeyString);
                item.SubItems.Add(p.LicenseKey.Type);
                item.SubItems.Add(p.LicenseKey.ClaimedDate);
                item.SubItems.Add(p.LicenseKey.Notes);
                // A CreatedOn of DateTime.MinValue means no import date was recorded, so "N/A" is
                // shown instead of a meaningless date.
                item.SubItems.Add(p.CreatedOn != DateTime.MinValue ? GetDisplayDate(p.CreatedOn) : "N/A");
                item.SubItems.Add(GetDisplayDate(p.LicenseKey.LastChangedOn));
                item.Tag = p;
                item.ImageIndex = GetListImageIndex(p.LicenseKey.Type);

                listView.Items.Add(item);
            }
        }

        /// <summary>
        /// Uses the current culture's short date and short time patterns, so the text varies by
        /// machine locale.
        /// </summary>
        string GetDisplayDate(DateTime datetime)
        {
            return datetime.ToShortDateString() + " " + datetime.ToShortTimeString();
        }

        /// <summary>
        /// Sorts only the Product, Type, Claimed On, Imported On and Last Changed On columns;
        /// clicks on Keys or Notes are ignored. Clicking the same column again flips the direction,
        /// and a new column starts ascending. For example, Type, Type, Product gives ascending,
        /// descending, then ascending by product.
        /// </summary>
        void SortItems(ListView listView, int columnIndex)
        {
            if (listView.Items.Count == 0)
                return;

            if (columnIndex != MainForm.INDEX_COL_PRODUCT &&
                columnIndex != MainForm.INDEX_COL_TYPE &&
                columnIndex != MainForm.INDEX_IMPORTED_ON &&
                columnIndex != MainForm.INDEX_LAST_CHANGED_ON &&
                columnIndex != MainForm.INDEX_COL_CLAIMED_ON)
            {
                return;
            }

            // Requires the list's sorter to be a SortInfo, which LoadInitialData and
            // OpenLicenseFile both set.
            SortInfo si = listView.ListViewItemSorter as SortInfo;
            if (si.Column == columnIndex)
            {
                si.Asc = !si.Asc;
            }
            else
            {
                si.Column = columnIndex;
                si.Asc = true;
            }

            // Sort reapplies the comparer with the updated column and direction.
            listView.Sort();
        }

        /// <summary>
        /// On the personal store tab only the list is cleared, because that tab is reused by
        /// SwitchToPersonalStore. File tabs always sit at index 1 or later, so index - 1 is never
        /// negative.
        /// </summary>
        void CloseCurrentTab()
        {
            if (CurrentContext.IsPersonalStore)
                CurrentContext.ListView.Items.Clear();
            else
            {
                int index = mainTabControl.SelectedIndex;
                // Mono fails to remove the selected tab while its list has the focus, so the tab
                // before it is selected first.
                mainTabControl.SelectedIndex = index - 1;
                TabPage tab = mainTabControl.TabPages[index];
                mainTabControl.TabPages.RemoveAt(index);
                // Disposing the removed tab also releases the ListView it owns.
                tab.Dispose();
            }
        }
        /// <summary>
        /// Does nothing when a store already exists. The wizard pages run in the order added, and
        /// their values are read back under the keys "password" and "salt". A cancelled wizard
        /// leaves m_personalStore unchanged.
        /// </summary>
        void ConfigurePersonalLicenseStore()
        {
            if (!PersonalLicenseStore.IsAvailable)
            {
                WizardFrame wizard = new WizardFrame();

                wizard.AddPage(new UI.WelcomePage());
                wizard.AddPage(new UI.PasswordPage());
                wizard.AddPage(new UI.SaltPage());
                wizard.AddPage(new UI.FinishPage());

                wizard.ShowDialog();

                if (!wizard.WasCancelled)
                {
                    m_personalStore = PersonalLicenseStore.Configure((string)wizard.Get("password"), (string)wizard.Get("salt"));
                }
            }
        }

        /// <summary>
        /// Receives percentages from the store's ProgressEvent. A ToolStripProgressBar has a
        /// default range of 0 to 100, and values outside the range throw.
        /// </summary>
        void OnProgress(int percent)
        {
            progBar.Value = percent;
        }

        /// <summary>
        /// Asks for the password when the store is not open yet, and aborts with an error if the
        /// prompt is cancelled.
        /// </summary>
        void ImportIntoPersonalLicenseStore()
        {
            if (m_personalStore == null)
            {
                if (!LoadStoreSecure())
                {
                    MessageBox.Show("You must enter the correct password to open the personal license\r\nstore before you can import licenses.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Removing before adding keeps exactly one handler attached across repeated imports,
            // so OnProgress is not invoked twice per report.
            m_personalStore.ProgressEvent -= new ProgressDelegate(OnProgress);
            m_personalStore.ProgressEvent += new ProgressDelegate(OnProgress);
            ImportResult result = m_personalStore.ImportSubscription(CurrentContext.Subscription);
            MessageBox.Show(string.Format("{0} entries imported. Duplicate license keys for a product are not imported.", result.KeysAdded), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);


            // The personal tab is refreshed only when something was added; with zero new keys it
            // keeps its current rows.
            if (result.KeysAdded > 0)
            {
                m_personalStore.Reload();

                (m_personalStoreTabPage.Tag as TabData).Subscription = m_personalStore.CurrentSubscription;
                LoadList(m_personalStore.CurrentSubscription, (m_personalStoreTabPage.Tag as TabData).ListView);
            }

            // Clears the bar so the next import starts from empty.
            progBar.Value = 0;
        }

        void CheckForImport()
        {
            if (!PersonalLicenseStore.IsAvailable)
            {
                DialogResult result = MessageBox.Show("Your personal license key store is empty.\r\nWould you like to configure it and import these license keys into it?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    ConfigurePersonalLicenseStore();
                    if (PersonalLicenseStore.IsAvailable)
                        ImportIntoPersonalLicenseStore();
                }
            }
        }

        /// <summary>
        /// Builds a new tab whose ListView shares the personal list's image list and context menu.
        /// The columns are cloned from lvsLicenses, so INDEX_* positions mean the same in every
        /// tab.
        /// </summary>
        void OpenLicenseFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*||";
            openFileDialog.FilterIndex = 0;
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "Select the product keys file exported from MSDN";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = openFileDialog.FileName;

                // The parsed subscription is kept in the tab's TabData and is what a later import
                // reads.
                MySubscription mySubscription = new LicenseFileReader().ReadExportedFile(path);

                ListView listView = new ListView() { 
                    Dock = DockStyle.Fill, 
                    View = View.Details, 
                    SmallImageList = lvsLicenses.SmallImageList, 
                    LargeImageList = lvsLicenses.SmallImageList,
                    FullRowSelect = true, 
                    ContextMenuStrip = ctxMenu,
                    ListViewItemSorter = new SortInfo() { Asc = true }
                };

                // Create a new tab and add it to the main tabs control.
                string fileName = Path.GetFileName(path);
                TabPage newTab = new TabPage()
                {
                    Text = fileName,
                    ToolTipText = path,
                    Tag = new TabData() { FilePath = path, Subscription = mySubscription, ListView = listView }
                };

                listView.Parent = newTab;
                // All lists share ListView_ColumnClick, which sorts whichever list is in the
                // selected tab.
                listView.ColumnClick += ListView_ColumnClick;

                foreach (ColumnHeader col in lvsLicenses.Columns)
                    listView.Columns.Add((ColumnHeader)col.Clone());

                // The tab is added before its rows are loaded; selecting it raises
                // SelectedIndexChanged, which also updates the status text.
                mainTabControl.TabPages.Add(newTab);

                //load into list view.
                LoadList(mySubscription, listView);

                //switch to the new tab.
                mainTabControl.SelectedTab = newTab;

                SetStatus(mySubscription);
            }
        }

        /// <summary>
        /// Shows counts from the subscription, for example "Subscriptions: 2. License keys: 35." A
        /// null subscription, such as an unopened store, shows a fixed message.
        /// </summary>
        void SetStatus(MySubscription subscription)
        {
            if (subscription == null)
                SetStatus("No information found.");
            else
                SetStatus("Subscriptions: {0}. License keys: {1}.", subscription.Subscriptions.Count, subscription.Products.Count);
        }

        /// <summary>
        /// Collects the keys of every product in the current tab with the same name. The selected
        /// product's key goes last, so with three products named X and the second selected, the
        /// list is first, third, second. Returns true only when notes were changed and saved.
        /// </summary>
        bool DisplayDetail(Product product)
        {
            bool edited = false;

            List<Product> similarProducts = (from p in CurrentContext.Subscription.Products where p.Name == product.Name select p).ToList<Product>();

            List<Key> keys = new List<Key>();

            foreach (var p in similarProducts)
            {
                //don't add selection.. it'll be added last.
                if (p != product)
                {
                    keys.Add(p.LicenseKey);
                }
            }

            keys.Add(product.LicenseKey);

            DetailForm detailForm = new DetailForm()
            {
                ForProduct = product,
                LicenseKeys = keys,
                Text = product.Name,
                ShowNotes = CurrentContext.IsPersonalStore
            };

            DialogResult dr = detailForm.ShowDialog();


            // Notes are editable only in the personal store; in file tabs ShowNotes is false and
            // any dialog result leaves the product untouched.
            if (dr == DialogResult.OK && CurrentContext.IsPersonalStore)
            {
                if (CurrentContext.Subscription != null && (product.LicenseKey.Notes != detailForm.Notes))
                {
                    product.LicenseKey.Notes = detailForm.Notes;
                    // The change time is stamped before saving so the stored record and the
                    // refreshed row agree.
                    product.LicenseKey.LastChangedOn = DateTime.Now;

                    m_personalStore.Save(false);


                    edited = true;

                }
            }

            return edited;
        }

        /// <summary>
        /// Acts on the first selected row only. When DisplayDetail reports a save, just the Last
        /// Changed On and Notes cells are refreshed, without reloading the list.
        /// </summary>
        void DisplaySelectedLicense()
        {
            if (CurrentContext.ListView.SelectedItems.Count > 0)
            {                
                ListViewItem item = CurrentContext.ListView.SelectedItems[0];
                Product product = item.Tag as Product;
                if (DisplayDetail(product))
                {
                    item.SubItems[MainForm.INDEX_LAST_CHANGED_ON].Text = GetDisplayDate(product.LicenseKey.LastChangedOn);
                    item.SubItems[MainForm.INDEX_COL_NOTES].Text = product.LicenseKey.Notes;
                }
            }
        }

        /// <summary>
        /// fmt is always passed through string.Format, so fixed messages must not contain literal
        /// braces or they throw a FormatException.
        /// </summary>
        void SetStatus(string fmt, params object[] args)
        {
            statusBarLabel.Text = string.Format(fmt, args);
        }

        /// <summary>
        /// Keeps prompting until the store opens or the user cancels the dialog. A null salt is
        /// passed when opening an existing store, and any exception from Configure is shown and the
        /// prompt repeats. The same PasswordForm instance is reused across attempts.
        /// </summary>
        bool LoadStoreSecure()
        {
            bool opened = false;

            PasswordForm pwf = new PasswordForm();
            while (!opened)
            {
                if (pwf.ShowDialog() != DialogResult.OK)
                    return false;

                try
                {
                    m_personalStore = PersonalLicenseStore.Configure(pwf.Password, null);
                    opened = true;
                }
                catch (Exception ex)
                {
                    opened = false;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Reached only after a successful open, so this is always true here.
            return opened;
        }

        void LoadInitialData()
        {
            // Get a reference to the first TabPage, which is the tab for the personal store. We put some data (TabData) in the Tag property
            // so we can access references to our ListView objects and so on.        
            m_personalStoreTabPage = mainTabControl.TabPages[0];

            // The personal tab's Subscription starts null and is filled only once the store is
            // opened.
            TabData tabData = new TabData()
            {
                FilePath = "Personal store",
                Subscription = null,
                ListView = lvsLicenses,
                IsPersonalStore = true
            };

            m_personalStoreTabPage.Tag = tabData;
            // This sorter must exist before any column click, because SortItems casts it without a
            // null check.
            lvsLicenses.ListViewItemSorter = new SortInfo() { Column = INDEX_COL_PRODUCT, Asc = true };
            lvsLicenses.ColumnClick += ListView_ColumnClick;

            if (PersonalLicenseStore.IsAvailable)
            {
                // If the password prompt is cancelled, the status bar shows the null-subscription
                // message and the tab stays empty.
                if (!LoadStoreSecure())
                {
                    SetStatus(tabData.Subscription);

                    return;
                }

                tabData.Subscription = m_personalStore.CurrentSubscription;

                LoadList(m_personalStore.CurrentSubscription, lvsLicenses);
                SetStatus(m_personalStore.CurrentSubscription);
            }
            else
                SwitchToPersonalStore();
        }

        /// <summary>
        /// Importing needs a file tab in front. After the import the user may delete the source
        /// file, and the tab is closed whether or not deletion succeeded.
        /// </summary>
        void ImportCurrentOpenFile()
        {
            if (CurrentContext.IsPersonalStore)
                MessageBox.Show("First open a license file and then try to import it.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                if (!PersonalLicenseStore.IsAvailable)
                {
                    DialogResult result = MessageBox.Show("Your personal license key store is empty.\r\nWould you like to configure now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ConfigurePersonalLicenseStore();
                        if (!PersonalLicenseStore.IsAvailable)
                            return;
                        ImportIntoPersonalLicenseStore();

                    }
                    else
                        return;
                }
                else
                    ImportIntoPersonalLicenseStore();

                // An aborted import leaves the store unopened, and the file is kept.
                if (m_personalStore == null)
                    return;

                DialogResult dr = MessageBox.Show("Now that the licenses are imported, do want to delete the exported license file?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    string filePath = CurrentContext.FilePath;
                    try
                    {
                        // Deletion failures such as a locked or missing file are reported, and
                        // execution still continues to close the tab.
                        File.Delete(filePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Could not delete the file {0}.\r\nError: {1}", filePath, ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    CloseCurrentTab();
                }
            }
        }

        /// <summary>
        /// Ensures the store exists and is open, then loads it into tab 0 and selects that tab.
        /// Declining configuration or cancelling the password prompt leaves the current tab
        /// selected and only updates the status text.
        /// </summary>
        void SwitchToPersonalStore()
        {
            //if personal store not available.
            if (!PersonalLicenseStore.IsAvailable)
            {
                DialogResult dr = MessageBox.Show("Your personal license key store has not been configured.\r\nWould you like to configure it now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    ConfigurePersonalLicenseStore();
                }

                if (!PersonalLicenseStore.IsAvailable)
                {
                    SetStatus("Personal license store has not been configured.");
                    return;
                }
            }

            if (m_personalStore == null)
            {
                if (!LoadStoreSecure())
                {
                    MessageBox.Show("You must enter the correct password to see licenses stored in your personal license store", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetStatus("Personal license store has not been opened.");
                    return;
                }
            }

            (m_personalStoreTabPage.Tag as TabData).Subscription = m_personalStore.CurrentSubscription;
            m_personalStoreTabPage.Text = "Personal store";
            // Selecting the tab raises SelectedIndexChanged; the status is set again after
            // LoadList so it reflects the loaded subscription.
            mainTabControl.SelectedTab = m_personalStoreTabPage;

            LoadList(m_personalStore.CurrentSubscription, lvsLicenses);
            SetStatus(CurrentContext.Subscription);

        }

        void ShowAbout()
        {
            AboutForm about = new AboutForm();
            // The About dialog receives null when the store has not been opened.
            about.Subscription = m_personalStore==null?null:m_personalStore.CurrentSubscription;
            about.ShowDialog();

        }

        /// <summary>
        /// Reset requires an open store. If the store is closed, it offers to open it, but the user
        /// must choose Reset again afterwards. The confirmation shows the current key count.
        /// </summary>
        void ResetStore()
        {
            if (!PersonalLicenseStore.IsAvailable)
            {
                MessageBox.Show("A personal license store was not found. There is no need to reset (delete) it.", "License Store", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (m_personalStore == null)
                {
                    DialogResult dr = MessageBox.Show("You must open your personal license store before you can reset it. Would you like to open it now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        SwitchToPersonalStore();
                    }
                }
                else
                {
                    DialogResult dr = MessageBox.Show(string.Format("Are you sure you want to delete the file that contains {0} license keys?", m_personalStore.CurrentSubscription.Products.Count), "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        m_personalStore.Reset();
                        // Only the personal tab's list shows store contents, so file tabs are left
                        // as they are.
                        if (CurrentContext.IsPersonalStore)
                            lvsLicenses.Items.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the store first if needed, because the current password is needed to open it, and
        /// then replaces m_personalStore with the store returned by ChangePassword.
        /// </summary>
        void ChangePassword()
        {
            if (PersonalLicenseStore.IsAvailable)
            {
                if (m_personalStore == null)
                {
                    if (!LoadStoreSecure())
                    {
                        MessageBox.Show("You cannot change the password without opening your personal license store with the correct password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                ChangePasswordForm cpf = new ChangePasswordForm();
                if (cpf.ShowDialog() == DialogResult.OK)
                {
                    string outBackupFilePath = null;

                    try
                    {
                        m_personalStore = m_personalStore.ChangePassword(m_personalStore, cpf.Password, out outBackupFilePath);
                        MessageBox.Show("Your password has been changed successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (ApplicationException ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            else
            {
                DialogResult dr = MessageBox.Show("You have not configured your personal license key store.\r\nWould you like to configure it now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    ConfigurePersonalLicenseStore();
                }
            }
        }

        /// <summary>
        /// Reads the TabData from the selected tab. The personal tab is never removed, so a tab is
        /// always selected once the form is loaded.
        /// </summary>
        TabData CurrentContext
        {
            get
            {
                return mainTabControl.SelectedTab.Tag as TabData;
            }
        }

        /// <summary>
        /// Writes one line per selected row as name, tab, key, with CRLF between lines; a product
        /// with no key string contributes just its name. For two rows: "A\tK1\r\nB\tK2".
        /// </summary>
        void CopyToClipboard()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ListViewItem item in CurrentContext.ListView.SelectedItems)
            {
                Product product = item.Tag as Product;

                if (sb.Length > 0)
                    sb.Append("\r\n");

                sb.Append(product.Name);

                if (product.LicenseKey != null && product.LicenseKey.LicenseKeyString != null)
                    sb.AppendFormat("\t{0}", product.LicenseKey.LicenseKeyString);
            }

            // Clipboard.SetText rejects an empty string, so nothing is copied when no rows are
            // selected.
            if (sb.Length > 0)
                Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Starts the help file through the shell, so it opens with whatever program is associated
        /// with .chm files. Any failure is reported with the full path.
        /// </summary>
        void ViewHelp()
        {
            string path = System.IO.Path.Combine(Common.AppDir, HELP_FILE_NAME);
            try
            {
                Process.Start(path);
            }
            catch
            {
                MessageBox.Show(string.Format("Could not launch help file!\r\nEnsure the file {0} is present in the application folder.", path), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		#region Windows Form Designer generated code
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.ColumnHeader colProduct;
        private System.Windows.Forms.ColumnHeader colKey;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colClaimedOn;
        private System.Windows.Forms.ColumnHeader colNotes;
        private System.Windows.Forms.ColumnHeader colImportedOn;
        private System.Windows.Forms.ColumnHeader colLastChangedOn;
        private System.Windows.Forms.ToolStripMenuItem fileOpenPersonalStore;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton viewHelpToolbarButton;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// The personal store's list; its columns serve as the template cloned for every file tab.
        /// </summary>
        private System.Windows.Forms.ListView lvsLicenses;


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileOpenMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileExit;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusBarLabel;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataImportCurrent;
        /// <summary>
        /// Image order here must match the indices returned by GetListImageIndex.
        /// </summary>
        private System.Windows.Forms.ImageList listImages;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Driven by OnProgress during imports and reset to 0 afterwards.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar progBar;
        private System.Windows.Forms.ToolStripMenuItem fileResetStore;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePassword;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyToClipboard;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpDocs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ContextMenuStrip ctxMenu;
        private ToolStripMenuItem ctxViewLicense;
        private ToolStripMenuItem ctxCopyToClipboard;
        private ToolStrip toolbar;
        private ToolStripButton openToolbarButton;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton copyToClipboardToolbarButton;
        private ToolStripButton openPersonalStoreButton;
        private ToolStripButton importToolbarButton;

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileOpenPersonalStore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePassword = new System.Windows.Forms.ToolStripMenuItem();
            this.fileResetStore = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataImportCurrent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDocs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.helpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxViewLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.listImages = new System.Windows.Forms.ImageList(this.components);
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusBarLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.openPersonalStoreButton = new System.Windows.Forms.ToolStripButton();
            this.openToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToClipboardToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.importToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.viewHelpToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lvsLicenses = new System.Windows.Forms.ListView();
            this.colProduct = new System.Windows.Forms.ColumnHeader();
            this.colKey = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colClaimedOn = new System.Windows.Forms.ColumnHeader();
            this.colNotes = new System.Windows.Forms.ColumnHeader();
            this.colImportedOn = new System.Windows.Forms.ColumnHeader();
            this.colLastChangedOn = new System.Windows.Forms.ColumnHeader();
            this.mainMenu.SuspendLayout();
            this.ctxMenu.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.dataToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.mainMenu.Size = new System.Drawing.Size(981, 30);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileOpenMenuItem,
            this.fileOpenPersonalStore,
            this.toolStripSeparator3,
            this.mnuFileClose,
            this.toolStripSeparator4,
            this.mnuFilePassword,
            this.fileResetStore,
            this.toolStripMenuItem1,
            this.fileExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(48, 26);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // fileOpenMenuItem
            // 
            this.fileOpenMenuItem.Name = "fileOpenMenuItem";
            this.fileOpenMenuItem.Size = new System.Drawing.Size(243, 30);
            this.fileOpenMenuItem.Text = "Open License &File...";
            this.fileOpenMenuItem.Click += new System.EventHandler(this.fileOpenMenuItem_Click);
            // 
            // fileOpenPersonalStore
            // 
            this.fileOpenPersonalStore.Name = "fileOpenPersonalStore";
            this.fileOpenPersonalStore.Size = new System.Drawing.Size(243, 30);
            this.fileOpenPersonalStore.Text = "Open &License Store...";
            this.fileOpenPersonalStore.Click += new System.EventHandler(this.fileOpenPersonalStore_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Name = "mnuFileClose";
            this.mnuFileClose.Size = new System.Drawing.Size(243, 30);
            this.mnuFileClose.Text = "&Close Curent File";
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuFilePassword
            // 
            this.mnuFilePassword.Name = "mnuFilePassword";
            this.mnuFilePassword.Size = new System.Drawing.Size(243, 30);
            this.mnuFilePassword.Text = "Change &Password...";
            this.mnuFilePassword.Click += new System.EventHandler(this.mnuFilePassword_Click);
            // 
            // fileResetStore
            // 
            this.fileResetStore.Name = "fileResetStore";
            this.fileResetStore.Size = new System.Drawing.Size(243, 30);
            this.fileResetStore.Text = "Reset License Store...";
            this.fileResetStore.Click += new System.EventHandler(this.fileResetStore_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(240, 6);
            // 
            // fileExit
            // 
            this.fileExit.Name = "fileExit";
            this.fileExit.Size = new System.Drawing.Size(243, 30);
            this.fileExit.Text = "E&xit";
            this.fileExit.Click += new System.EventHandler(this.fileExit_Click);
            // 
            // dataToolStripMenuItem
            // 
            this.dataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataImportCurrent,
            this.toolStripSeparator1,
            this.mnuCopyToClipboard});
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Size = new System.Drawing.Size(56, 26);
            this.dataToolStripMenuItem.Text = "Data";
            // 
            // dataImportCurrent
            // 
            this.dataImportCurrent.Name = "dataImportCurrent";
            this.dataImportCurrent.Size = new System.Drawing.Size(283, 30);
            this.dataImportCurrent.Text = "&Import Current";
            this.dataImportCurrent.Click += new System.EventHandler(this.dataImportCurrent_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(280, 6);
            // 
            // mnuCopyToClipboard
            // 
            this.mnuCopyToClipboard.Name = "mnuCopyToClipboard";
            this.mnuCopyToClipboard.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.mnuCopyToClipboard.Size = new System.Drawing.Size(283, 30);
            this.mnuCopyToClipboard.Text = "&Copy to Clipboard";
            this.mnuCopyToClipboard.Click += new System.EventHandler(this.mnuCopyToClipboard_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpDocs,
            this.toolStripSeparator2,
            this.helpAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(56, 26);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // mnuHelpDocs
            // 
            this.mnuHelpDocs.Name = "mnuHelpDocs";
            this.mnuHelpDocs.Size = new System.Drawing.Size(253, 30);
            this.mnuHelpDocs.Text = "&Help Documentation...";
            this.mnuHelpDocs.Click += new System.EventHandler(this.mnuHelpDocs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(250, 6);
            // 
            // helpAbout
            // 
            this.helpAbout.Name = "helpAbout";
            this.helpAbout.Size = new System.Drawing.Size(253, 30);
            this.helpAbout.Text = "&About...";
            this.helpAbout.Click += new System.EventHandler(this.helpAbout_Click);
            // 
            // ctxMenu
            // 
            this.ctxMenu.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxViewLicense,
            this.ctxCopyToClipboard});
            this.ctxMenu.Name = "ctxMenu";
            this.ctxMenu.Size = new System.Drawing.Size(207, 56);
            // 
            // ctxViewLicense
            // 
            this.ctxViewLicense.Name = "ctxViewLicense";
            this.ctxViewLicense.Size = new System.Drawing.Size(206, 26);
            this.ctxViewLicense.Text = "&View License";
            this.ctxViewLicense.Click += new System.EventHandler(this.ctxViewLicense_Click);
            // 
            // ctxCopyToClipboard
            // 
            this.ctxCopyToClipboard.Name = "ctxCopyToClipboard";
            this.ctxCopyToClipboard.Size = new System.Drawing.Size(206, 26);
            this.ctxCopyToClipboard.Text = "Copy to &Clipboard";
            this.ctxCopyToClipboard.Click += new System.EventHandler(this.ctxCopyToClipboard_Click);
            // 
            // listImages
            // 
            this.listImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("listImages.ImageStream")));
            this.listImages.TransparentColor = System.Drawing.Color.Transparent;
            this.listImages.Images.SetKeyName(0, "static-key.png");
            this.listImages.Images.SetKeyName(1, "key.png");
            this.listImages.Images.SetKeyName(2, "multi-activation-key.png");
            // 
            // statusBar
            // 
            this.statusBar.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarLabel,
            this.progBar});
            this.statusBar.Location = new System.Drawing.Point(0, 517);
            this.statusBar.Name = "statusBar";
            this.statusBar.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusBar.Size = new System.Drawing.Size(981, 28);
            this.statusBar.TabIndex = 2;
            this.statusBar.Text = "statusStrip1";
            // 
            // statusBarLabel
            // 
            this.statusBarLabel.Name = "statusBarLabel";
            this.statusBarLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.statusBarLabel.Size = new System.Drawing.Size(826, 21);
            this.statusBarLabel.Spring = true;
            this.statusBarLabel.Text = "<< ------------------- >>";
            this.statusBarLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progBar
            // 
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(133, 20);
            // 
            // toolbar
            // 
            this.toolbar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPersonalStoreButton,
            this.openToolbarButton,
            this.toolStripSeparator6,
            this.copyToClipboardToolbarButton,
            this.importToolbarButton,
            this.toolStripSeparator5,
            this.viewHelpToolbarButton});
            this.toolbar.Location = new System.Drawing.Point(0, 30);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(981, 28);
            this.toolbar.TabIndex = 3;
            this.toolbar.Text = "toolStrip1";
            // 
            // openPersonalStoreButton
            // 
            this.openPersonalStoreButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openPersonalStoreButton.Image = ((System.Drawing.Image)(resources.GetObject("openPersonalStoreButton.Image")));
            this.openPersonalStoreButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openPersonalStoreButton.Name = "openPersonalStoreButton";
            this.openPersonalStoreButton.Size = new System.Drawing.Size(31, 24);
            this.openPersonalStoreButton.Text = "Open personal license key store";
            this.openPersonalStoreButton.Click += new System.EventHandler(this.openPersonalStoreButton_Click);
            // 
            // openToolbarButton
            // 
            this.openToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolbarButton.Image")));
            this.openToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolbarButton.Name = "openToolbarButton";
            this.openToolbarButton.Size = new System.Drawing.Size(31, 24);
            this.openToolbarButton.Text = "Open XML key file";
            this.openToolbarButton.ToolTipText = "Open XML key file";
            this.openToolbarButton.Click += new System.EventHandler(this.openToolbarButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 28);
            // 
            // copyToClipboardToolbarButton
            // 
            this.copyToClipboardToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToClipboardToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToClipboardToolbarButton.Image")));
            this.copyToClipboardToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToClipboardToolbarButton.Name = "copyToClipboardToolbarButton";
            this.copyToClipboardToolbarButton.Size = new System.Drawing.Size(31, 24);
            this.copyToClipboardToolbarButton.Text = "Copy licenses to clipboard";
            this.copyToClipboardToolbarButton.Click += new System.EventHandler(this.copyToClipboardToolbarButton_Click);
            // 
            // importToolbarButton
            // 
            this.importToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("importToolbarButton.Image")));
            this.importToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolbarButton.Name = "importToolbarButton";
            this.importToolbarButton.Size = new System.Drawing.Size(31, 24);
            this.importToolbarButton.Text = "Import current keys into personal license key store";
            this.importToolbarButton.Click += new System.EventHandler(this.importToolbarButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 28);
            // 
            // viewHelpToolbarButton
            // 
            this.viewHelpToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.viewHelpToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject("viewHelpToolbarButton.Image")));
            this.viewHelpToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewHelpToolbarButton.Name = "viewHelpToolbarButton";
            this.viewHelpToolbarButton.Size = new System.Drawing.Size(31, 24);
            this.viewHelpToolbarButton.Text = "View help";
            this.viewHelpToolbarButton.Click += new System.EventHandler(this.viewHelpToolbarButton_Click);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.tabPage1);
            this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTabControl.Location = new System.Drawing.Point(0, 58);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(981, 459);
            this.mainTabControl.TabIndex = 4;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lvsLicenses);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(973, 430);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Personal store";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lvsLicenses
            // 
            this.lvsLicenses.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvsLicenses.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lvsLicenses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProduct,
            this.colKey,
            this.colType,
            this.colClaimedOn,
            this.colNotes,
            this.colImportedOn,
            this.colLastChangedOn});
            this.lvsLicenses.ContextMenuStrip = this.ctxMenu;
            this.lvsLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvsLicenses.FullRowSelect = true;
            this.lvsLicenses.HideSelection = false;
            this.lvsLicenses.Location = new System.Drawing.Point(0, 0);
            this.lvsLicenses.Margin = new System.Windows.Forms.Padding(4);
            this.lvsLicenses.Name = "lvsLicenses";
            this.lvsLicenses.Size = new System.Drawing.Size(973, 430);
            this.lvsLicenses.SmallImageList = this.listImages;
            this.lvsLicenses.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvsLicenses.TabIndex = 2;
            this.lvsLicenses.UseCompatibleStateImageBehavior = false;
            this.lvsLicenses.View = System.Windows.Forms.View.Details;
            this.lvsLicenses.DoubleClick += new System.EventHandler(this.lvsLicenses_DoubleClick);
            // 
            // colProduct
            // 
            this.colProduct.Text = "Product";
            this.colProduct.Width = 200;
            // 
            // colKey
            // 
            this.colKey.Text = "Keys";
            this.colKey.Width = 200;
            // 
            // colType
            // 
            this.colType.Text = "Key Type";
            this.colType.Width = 140;
            // 
            // colClaimedOn
            // 
            this.colClaimedOn.Text = "Claimed On";
            this.colClaimedOn.Width = 100;
            // 
            // colNotes
            // 
            this.colNotes.Text = "Notes";
            this.colNotes.Width = 200;
            // 
            // colImportedOn
            // 
            this.colImportedOn.Text = "Imported On";
            this.colImportedOn.Width = 140;
            // 
            // colLastChangedOn
            // 
            this.colLastChangedOn.Text = "Last Changed On";
            this.colLastChangedOn.Width = 140;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(981, 545);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.Text = "MSDN License Viewer";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ctxMenu.ResumeLayout(false);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.mainTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Event handlers
        /// <summary>
        /// Runs LoadInitialData once the controls exist, which may prompt for the store password
        /// before the window is first used.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            LoadInitialData();
        }

        private void fileOpenMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenLicenseFile();
        }

        private void lvsLicenses_DoubleClick(object sender, System.EventArgs e)
        {
            DisplaySelectedLicense();
        }

        private void dataImportCurrent_Click(object sender, System.EventArgs e)
        {
            ImportCurrentOpenFile();
        }

        private void lvsLicenses_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column != MainForm.INDEX_COL_PRODUCT &&
                e.Column != MainForm.INDEX_COL_TYPE &&
                e.Column != MainForm.INDEX_IMPORTED_ON &&
                e.Column != MainForm.INDEX_LAST_CHANGED_ON)
            {
                return;
            }

            if (e.Column == m_sortInfo.Column)
            {
                m_sortInfo.Asc = !m_sortInfo.Asc;
                lvsLicenses.Sort();
            }
            else
            {
                m_sortInfo.Column = e.Column;
                m_sortInfo.Asc = true;
                lvsLicenses.Sort();
            }

        }

        private void fileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void helpAbout_Click(object sender, System.EventArgs e)
        {
            ShowAbout();
        }

        private void fileResetStore_Click(object sender, System.EventArgs e)
        {
            ResetStore();
        }

        private void mnuFilePassword_Click(object sender, System.EventArgs e)
        {
            ChangePassword();
        }

        private void mnuCopyToClipboard_Click(object sender, System.EventArgs e)
        {
            CopyToClipboard();
        }

        private void mnuHelpDocs_Click(object sender, System.EventArgs e)
        {
            ViewHelp();
        }
        private void ctxViewLicense_Click(object sender, System.EventArgs e)
        {
            DisplaySelectedLicense();
        }

        private void ctxCopyToClipboard_Click(object sender, System.EventArgs e)
        {
            CopyToClipboard();
        }
        private void fileOpenPersonalStore_Click(object sender, System.EventArgs e)
        {
            SwitchToPersonalStore();
        }

        private void mnuFileClose_Click(object sender, System.EventArgs e)
        {
            CloseCurrentTab();
        }

        /// <summary>
        /// Uses CurrentContext rather than sender, which works because only the visible tab's list
        /// can be clicked.
        /// </summary>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortItems(CurrentContext.ListView, e.Column);
        }

        private void openPersonalStoreButton_Click(object sender, EventArgs e)
        {
            SwitchToPersonalStore();
        }

        private void openToolbarButton_Click(object sender, EventArgs e)
        {
            OpenLicenseFile();
        }

        private void copyToClipboardToolbarButton_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        private void importToolbarButton_Click(object sender, EventArgs e)
        {
            ImportCurrentOpenFile();
        }

        /// <summary>
        /// Keeps the status bar in step with the tab in front; for an unopened personal store this
        /// shows the null-subscription message.
        /// </summary>
        private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetStatus(CurrentContext.Subscription);
        }

        private void viewHelpToolbarButton_Click(object sender, EventArgs e)
        {
            ViewHelp();
        }
        #endregion
    }
}
