/*
 * Checks MainForm's key images, and checks that the password and salt pages refuse bad input and
 * store accepted input in the frame.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MSDNKeys.UI;
using Xunit;

namespace MSDNKeys.Tests
{
    public class FormTests
    {
        [Fact]
        public void MainFormLoadsItsResourcesWithThreeOpaqueKeyImages()
        {
            using (MainForm form = new MainForm())
            {
                // listImages is private, so the test reads it by reflection.
                ImageList images = (ImageList)typeof(MainForm).GetField("listImages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

                // Samples the pixel at (8, 8) of every image; three different colours, each with
                // alpha 255, show three distinct opaque images.
                Color[] colors = images.Images.Cast<Bitmap>().Select(b => b.GetPixel(8, 8)).ToArray();
                Assert.Equal(3, colors.Distinct().Count());
                Assert.All(colors, c => Assert.Equal(255, c.A));
            }
        }

        static void Type(Control page, string name, string text)
        {
            // Searches nested controls too and takes the first match; an unknown name throws
            // because the found array is empty.
            page.Controls.Find(name, true)[0].Text = text;
        }

        [Fact]
        public void PasswordPageRefusesAMismatchAndStoresAMatchedPassword()
        {
            WizardFrame frame = new WizardFrame();
            PasswordPage page = new PasswordPage();
            Type(page, "passwordTextBox", "secret");
            Type(page, "confirmTextBox", "other");

            Assert.NotNull(page.Commit(frame));
            Assert.Null(frame.Get("password"));

            // Only the confirmation changes; once both boxes read "secret" the commit passes and
            // stores that text.
            Type(page, "confirmTextBox", "secret");
            Assert.Null(page.Commit(frame));
            Assert.Equal("secret", frame.Get("password"));
        }

        [Fact]
        public void SaltPageRefusesAnEmptySaltAndStoresAGivenOne()
        {
            WizardFrame frame = new WizardFrame();
            SaltPage page = new SaltPage();

            Assert.NotNull(page.Commit(frame));
            Assert.Null(frame.Get("salt"));

            Type(page, "saltTextBox", "pepper");
            Assert.Null(page.Commit(frame));
            Assert.Equal("pepper", frame.Get("salt"));
        }
    }
}
