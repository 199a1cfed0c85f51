/*
 * Fills the dialog on Load from properties the caller sets first: the read-only retrieval note,
 * one row of key, type and claim date for each of LicenseKeys, and the notes of ForProduct's key.
 * After OK the caller reads Notes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MSDNKeys.UI
{
    /// <summary>
    /// Shows a product's retrieval note and keys. The last of LicenseKeys is the selected key,
    /// whose notes can be edited when ShowNotes is true.
    /// </summary>
    public class DetailForm : Form
    {
        public DetailForm()
        {
            InitializeComponent();
        }

        public Product ForProduct { get; set; }
        public List<Key> LicenseKeys { get; set; }
        /// <summary>
        /// False leaves the notes box read-only.
        /// </summary>
        public bool ShowNotes { get; set; }

        /// <summary>
        /// An empty box leaves a key that had no notes as it was, so OK alone changes nothing.
        /// </summary>
        public string Notes
        {
            // A key that had notes and was cleared gives an empty string, not null.
            get { return notesTextBox.Text.Length == 0 && ForProduct.LicenseKey.Notes == null ? null : notesTextBox.Text; }
        }

        #region Windows Form Designer generated code
        private Label retrievalNoteLabel;
        private TextBox retrievalNoteTextBox;
        private ListView keysListView;
        private ColumnHeader colKey;
        private ColumnHeader colType;
        private ColumnHeader colClaimedOn;
        private Label notesLabel;
        private TextBox notesTextBox;
        /// <summary>
        /// Closes with OK through its DialogResult; no AcceptButton is set.
        /// </summary>
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.retrievalNoteLabel = new System.Windows.Forms.Label();
            this.retrievalNoteTextBox = new System.Windows.Forms.TextBox();
            this.keysListView = new System.Windows.Forms.ListView();
            this.colKey = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colClaimedOn = new System.Windows.Forms.ColumnHeader();
            this.notesLabel = new System.Windows.Forms.Label();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // retrievalNoteLabel
            // 
            this.retrievalNoteLabel.Location = new System.Drawing.Point(12, 9);
            this.retrievalNoteLabel.Name = "retrievalNoteLabel";
            this.retrievalNoteLabel.Size = new System.Drawing.Size(500, 20);
            this.retrievalNoteLabel.Text = "Retrieval note:";
            // 
            // retrievalNoteTextBox
            // 
            this.retrievalNoteTextBox.Location = new System.Drawing.Point(12, 30);
            this.retrievalNoteTextBox.Multiline = true;
            this.retrievalNoteTextBox.Name = "retrievalNoteTextBox";
            this.retrievalNoteTextBox.ReadOnly = true;
            this.retrievalNoteTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.retrievalNoteTextBox.Size = new System.Drawing.Size(560, 50);
            this.retrievalNoteTextBox.TabIndex = 0;
            // 
            // keysListView
            // 
            this.keysListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colKey,
            this.colType,
            this.colClaimedOn});
            this.keysListView.FullRowSelect = true;
            this.keysListView.HideSelection = false;
            this.keysListView.Location = new System.Drawing.Point(12, 90);
            this.keysListView.Name = "keysListView";
            this.keysListView.Size = new System.Drawing.Size(560, 130);
            this.keysListView.TabIndex = 1;
            this.keysListView.UseCompatibleStateImageBehavior = false;
            this.keysListView.View = System.Windows.Forms.View.Details;
            // 
            // colKey
            // 
            this.colKey.Text = "Key";
            this.colKey.Width = 250;
            // 
            // colType
            // 
            this.colType.Text = "Key Type";
            this.colType.Width = 170;
            // 
            // colClaimedOn
            // 
            this.colClaimedOn.Text = "Claimed On";
            this.colClaimedOn.Width = 110;
            // 
            // notesLabel
            // 
            this.notesLabel.Location = new System.Drawing.Point(12, 228);
            this.notesLabel.Name = "notesLabel";
            this.notesLabel.Size = new System.Drawing.Size(500, 20);
            this.notesLabel.Text = "&Notes of the selected key:";
            // 
            // notesTextBox
            // 
            this.notesTextBox.AcceptsReturn = true;
            this.notesTextBox.Location = new System.Drawing.Point(12, 250);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.notesTextBox.Size = new System.Drawing.Size(560, 80);
            this.notesTextBox.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(416, 342);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(497, 342);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // DetailForm
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(584, 379);
            this.Controls.Add(this.retrievalNoteLabel);
            this.Controls.Add(this.retrievalNoteTextBox);
            this.Controls.Add(this.keysListView);
            this.Controls.Add(this.notesLabel);
            this.Controls.Add(this.notesTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DetailForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Event handlers
        private void DetailForm_Load(object sender, EventArgs e)
        {
            retrievalNoteTextBox.Text = ForProduct.RetrievalNote;

            // LicenseKeys needs at least one key, since the row at Count - 1 is selected after
            // this loop.
            foreach (Key key in LicenseKeys)
            {
                ListViewItem item = new ListViewItem(key.LicenseKeyString);
                item.SubItems.Add(key.Type);
                item.SubItems.Add(key.ClaimedDate);
                keysListView.Items.Add(item);
            }
            // The selected key is the last one.
            keysListView.Items[keysListView.Items.Count - 1].Selected = true;

            // These notes come from ForProduct's key, whichever row is selected.
            notesTextBox.Text = ForProduct.LicenseKey.Notes;
            notesTextBox.ReadOnly = !ShowNotes;
        }
        #endregion
    }
}
