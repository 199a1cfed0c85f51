/*
 * Fills the About dialog on Load with the program's name and version and, when Subscription is
 * set, one row of name and type for each subscription.
 */
using System;
using System.Windows.Forms;

namespace MSDNKeys.UI
{
    /// <summary>
    /// Shows the program's name and version, and the subscriptions of the open store, if any.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read only by the Load handler, so it must be set before the dialog is shown.
        /// </summary>
        public MySubscription Subscription { get; set; }

        #region Windows Form Designer generated code
        private Label productLabel;
        private ListView subscriptionsListView;
        private ColumnHeader colName;
        private ColumnHeader colType;
        /// <summary>
        /// Serves as both accept and cancel button, so Enter and Esc both close the dialog with OK.
        /// </summary>
        private Button okButton;

        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.subscriptionsListView = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Location = new System.Drawing.Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(400, 20);
            // 
            // subscriptionsListView
            // 
            this.subscriptionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType});
            this.subscriptionsListView.Location = new System.Drawing.Point(12, 40);
            this.subscriptionsListView.Name = "subscriptionsListView";
            this.subscriptionsListView.Size = new System.Drawing.Size(400, 120);
            this.subscriptionsListView.TabIndex = 0;
            this.subscriptionsListView.UseCompatibleStateImageBehavior = false;
            this.subscriptionsListView.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Subscription";
            this.colName.Width = 250;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 130;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(337, 172);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(424, 209);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.subscriptionsListView);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Event handlers
        private void AboutForm_Load(object sender, EventArgs e)
        {
            productLabel.Text = string.Format("{0} {1}", Application.ProductName, Application.ProductVersion);

            // With no store open there are no subscriptions to list.
            subscriptionsListView.Visible = Subscription != null;
            if (Subscription != null)
            {
                foreach (Subscription s in Subscription.Subscriptions)
                    subscriptionsListView.Items.Add(new ListViewItem(new[] { s.Name, s.Type }));
            }
        }
        #endregion
    }
}
