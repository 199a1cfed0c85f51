/*
 * Shows one introductory label filling the page; it keeps the base Commit, so Next always passes
 * it.
 */
namespace MSDNKeys.UI
{
    public class WelcomePage : WizardPage
    {
        public WelcomePage()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label welcomeLabel;

        private void InitializeComponent()
        {
            this.welcomeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // welcomeLabel
            // 
            this.welcomeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.TabIndex = 0;
            this.welcomeLabel.Text = "This wizard creates your personal license store, a file on this computer that keeps your license keys.\r\n\r\nThe store is encrypted with a password that you choose on the next page.";
            // 
            // WelcomePage
            // 
            this.Controls.Add(this.welcomeLabel);
            this.Name = "WelcomePage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
