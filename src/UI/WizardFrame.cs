/*
 * Runs a modal wizard over pages added through AddPage and shows them one at a time in a panel.
 * Next asks the current page to Commit, which may write values into a shared name-to-value store
 * that callers read back with Get. A non-null message keeps the page and appears in a warning box.
 * On the last page the button reads Finish, and a successful commit there clears WasCancelled and
 * closes the dialog with OK. Pages must be added before the form loads, because Load shows page 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MSDNKeys.UI
{
    /// <summary>
    /// A modal dialog that shows its pages one at a time. WasCancelled stays true unless it closes
    /// with Finish on the last page.
    /// </summary>
    public class WizardFrame : Form
    {
        private readonly List<WizardPage> m_pages = new List<WizardPage>();
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private int m_current;

        public WizardFrame()
        {
            InitializeComponent();
            WasCancelled = true;
        }

        public bool WasCancelled { get; private set; }

        public void AddPage(WizardPage page)
        {
            page.Dock = DockStyle.Fill;
            m_pages.Add(page);
        }

        public object Get(string name)
        {
            object value;
            // A missing name leaves value null, so Get returns null rather than throwing.
            m_values.TryGetValue(name, out value);
            return value;
        }

        public void Set(string name, object value)
        {
            // The indexer replaces an existing value, so a page committed again after Back
            // overwrites what it stored before.
            m_values[name] = value;
        }

        void ShowPage(int index)
        {
            m_current = index;
            pagePanel.Controls.Clear();
            pagePanel.Controls.Add(m_pages[index]);
            // Back is disabled on the first page, so m_current - 1 in backButton_Click never goes
            // below zero.
            backButton.Enabled = index > 0;
            nextButton.Text = index == m_pages.Count - 1 ? "&Finish" : "&Next >";
        }

        #region Windows Form Designer generated code
        private Panel pagePanel;
        private Button backButton;
        private Button nextButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.pagePanel = new System.Windows.Forms.Panel();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Location = new System.Drawing.Point(12, 12);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(460, 220);
            this.pagePanel.TabIndex = 0;
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(235, 245);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 25);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "< &Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(316, 245);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 25);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "&Next >";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(397, 245);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // WizardFrame
            // 
            this.AcceptButton = this.nextButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 282);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure the personal license store";
            this.Load += new System.EventHandler(this.WizardFrame_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Event handlers
        private void WizardFrame_Load(object sender, EventArgs e)
        {
            ShowPage(0);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            ShowPage(m_current - 1);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            string error = m_pages[m_current].Commit(this);
            if (error != null)
            {
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (m_current < m_pages.Count - 1)
            {
                ShowPage(m_current + 1);
            }
            else
            {
                WasCancelled = false;
                DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
