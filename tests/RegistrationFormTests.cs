/*
 * Checks RegistrationForm shown modelessly against a database built for each test. One case uses
 * the esir.sql script, and another uses a License table with no rows. The cases cover the user
 * code and its copy button, disabled controls when no licence is found, refused activation, and
 * English texts.
 */
using System.Windows.Forms;
using Xunit;

namespace EsirAnalizer.Tests
{
    public class RegistrationFormTests
    {
        private static RegistrationForm Open()
        {
            RegistrationForm form = new RegistrationForm();
            form.Show();
            // Pumps messages once so the form's load-time code has filled in its controls before
            // the asserts.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ShowsTheUserCodeAndCopiesItToTheClipboard()
        {
            TestSupport.UseDatabase(TestSupport.StandInScript);
            using (RegistrationForm form = Open())
            {
                string code = form.Controls["txtRegistrationCode"].Text;
                // Four groups of four upper-case hex digits come from the first 8 bytes of the
                // SHA-256 hash.
                Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", code);

                // The copy button shows a message titled "Kopirano", which is closed, and the code
                // must then be on the clipboard.
                Assert.Equal("Kopirano", TestSupport.CloseMessageAfterClicking(form, "btnCopyCode"));
                Assert.Equal(code, Clipboard.GetText());
            }
        }

        [Fact]
        public void WithoutTheLicenceRecordShowsTheMessageAndDisablesItsControls()
        {
            // The License table has no rows, so the licence value read from it is empty.
            TestSupport.UseDatabase(TestSupport.NoLicenceScript);
            using (RegistrationForm form = Open())
            {
                Assert.Equal("Glavna aplikacija nije licencirana ili pronađena!", form.Controls["txtRegistrationCode"].Text);
                Assert.False(form.Controls["btnCopyCode"].Enabled);
                Assert.False(form.Controls["btnRegister"].Enabled);
                Assert.False(form.Controls["txtProductKey"].Enabled);
            }
        }

        [Fact]
        public void ActivateRefusesAnEmptyBoxAndAWrongKeyAndKeepsKeyData()
        {
            TestSupport.UseDatabase(TestSupport.StandInScript);
            string keyData = AppSettings.KeyData;
            using (RegistrationForm form = Open())
            {
                // An empty key box brings a message titled "Potreban unos ključa", and the form
                // stays open.
                Assert.Equal("Potreban unos ključa", TestSupport.CloseMessageAfterClicking(form, "btnRegister"));
                Assert.True(form.Visible);

                // A well-formed but wrong key brings "Neispravan ključ" and clears the box.
                // DialogResult stays None, so a modal ShowDialog would keep running.
                form.Controls["txtProductKey"].Text = "AAAA-BBBB-CCCC-DDDD-EEEE";
                Assert.Equal("Neispravan ključ", TestSupport.CloseMessageAfterClicking(form, "btnRegister"));
                Assert.Equal("", form.Controls["txtProductKey"].Text);
                Assert.True(form.Visible);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            // Failed attempts leave KeyData unchanged.
            Assert.Equal(keyData, AppSettings.KeyData);
        }

        [Fact]
        public void EnglishLanguageTranslatesTheTexts()
        {
            TestSupport.UseDatabase(TestSupport.NoLicenceScript);
            // Set after UseDatabase, whose Initialize call would reset it, and before the form is
            // created so its texts come out in English.
            AppSettings.Language = "2";
            using (RegistrationForm form = Open())
            {
                Assert.Equal("EsirAnalizer Registration", form.Text);
                Assert.Equal("Key received from the developer", form.Controls["labelKey"].Text);
                Assert.Equal("Activate", form.Controls["btnRegister"].Text);
                Assert.Equal("Main application is not licensed or found!", form.Controls["txtRegistrationCode"].Text);
            }
        }
    }
}
