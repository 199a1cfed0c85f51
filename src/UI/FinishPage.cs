/*
 * The last wizard page: one label filling the page, telling the user that Finish creates the
 * store.
 */
namespace MSDNKeys.UI
{
    public class FinishPage : WizardPage
    {
        public FinishPage()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label finishLabel;

        private void InitializeComponent()
        {
            this.finishLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // finishLabel
            // 
            this.finishLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishLabel.Name = "finishLabel";
            this.finishLabel.TabIndex = 0;
            this.finishLabel.Text = "Your personal license store is ready to be created.\r\n\r\nClick Finish to create it.";
            // 
            // FinishPage
            // 
            this.Controls.Add(this.finishLabel);
            this.Name = "FinishPage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
