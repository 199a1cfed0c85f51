/*
 * Collects a salt phrase and stores it in the frame under "salt" when Next is pressed; an empty
 * box stops Next with a message.
 */
namespace MSDNKeys.UI
{
    public class SaltPage : WizardPage
    {
        public SaltPage()
        {
            InitializeComponent();
        }

        public override string Commit(WizardFrame frame)
        {
            // Only a zero-length text is refused, so a phrase of spaces alone passes as it is.
            if (saltTextBox.Text.Length == 0)
                return "Enter a salt phrase.";

            frame.Set("salt", saltTextBox.Text);
            return null;
        }

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label saltLabel;
        private System.Windows.Forms.TextBox saltTextBox;

        private void InitializeComponent()
        {
            this.saltLabel = new System.Windows.Forms.Label();
            this.saltTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // saltLabel
            // 
            this.saltLabel.Location = new System.Drawing.Point(0, 10);
            this.saltLabel.Name = "saltLabel";
            this.saltLabel.Size = new System.Drawing.Size(440, 40);
            this.saltLabel.Text = "&Salt phrase: any words of your own, mixed into the encryption of the store.";
            // 
            // saltTextBox
            // 
            this.saltTextBox.Location = new System.Drawing.Point(0, 52);
            this.saltTextBox.Name = "saltTextBox";
            this.saltTextBox.Size = new System.Drawing.Size(440, 22);
            this.saltTextBox.TabIndex = 0;
            // 
            // SaltPage
            // 
            this.Controls.Add(this.saltLabel);
            this.Controls.Add(this.saltTextBox);
            this.Name = "SaltPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
