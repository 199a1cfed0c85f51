/*
 * Collects the store password on a wizard page. It writes the password into the frame under
 * "password" only when it is non-empty and matches its confirmation; otherwise Commit returns a
 * message that keeps the page open.
 */
namespace MSDNKeys.UI
{
    public class PasswordPage : WizardPage
    {
        public PasswordPage()
        {
            InitializeComponent();
        }

        public override string Commit(WizardFrame frame)
        {
            // The empty check comes first, so two empty boxes report the missing password rather
            // than a mismatch.
            if (passwordTextBox.Text.Length == 0)
                return "Enter a password.";
            if (passwordTextBox.Text != confirmTextBox.Text)
                return "The password and its confirmation do not match.";

            frame.Set("password", passwordTextBox.Text);
            return null;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label confirmLabel;
        private System.Windows.Forms.TextBox confirmTextBox;

        private void InitializeComponent()
        {
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.confirmLabel = new System.Windows.Forms.Label();
            this.confirmTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(0, 10);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(440, 20);
            this.passwordLabel.Text = "&Password that encrypts the store:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(0, 32);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(300, 22);
            this.passwordTextBox.TabIndex = 0;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // confirmLabel
            // 
            this.confirmLabel.Location = new System.Drawing.Point(0, 70);
            this.confirmLabel.Name = "confirmLabel";
            this.confirmLabel.Size = new System.Drawing.Size(440, 20);
            this.confirmLabel.Text = "&Confirm the password:";
            // 
            // confirmTextBox
            // 
            this.confirmTextBox.Location = new System.Drawing.Point(0, 92);
            this.confirmTextBox.Name = "confirmTextBox";
            this.confirmTextBox.Size = new System.Drawing.Size(300, 22);
            this.confirmTextBox.TabIndex = 1;
            this.confirmTextBox.UseSystemPasswordChar = true;
            // 
            // PasswordPage
            // 
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.confirmLabel);
            this.Controls.Add(this.confirmTextBox);
            this.Name = "PasswordPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
