/*
 * Checks the start sequence of Program.Main and the outcomes of PrintFormatDialog. Timers fire
 * inside the message loops of modal dialogs, so each test answers a dialog from a timer tick while
 * ShowDialog blocks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace EsirAnalizer.Tests
{
    public class StartTests
    {
        [Fact]
        public void WithoutKeyDataTheStartShowsRegistrationAndEndsWhenItIsClosed()
        {
            TestSupport.UseDatabase(TestSupport.StandInScript);
            List<string> shown = new List<string>();
            // Every 200 ms the newest open form is recorded by Name and closed.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form newest = Application.OpenForms[Application.OpenForms.Count - 1];
                    shown.Add(newest.Name);
                    newest.Close();
                };
                timer.Start();
                // KeyData does not match the key for this licence, so the registration form opens.
                // Closing it ends with Cancel, so Main returns before the print dialog.
                Program.Main();
            }
            Assert.Equal(new[] { "RegistrationForm" }, shown);
        }

        /// <summary>
        /// The result is captured by the closure because ShowDialog runs inside TestSupport.Answer.
        /// </summary>
        private static DialogResult Answer(PrintFormatDialog dialog, Action<Form> answer)
        {
            DialogResult result = DialogResult.None;
            TestSupport.Answer(() => result = dialog.ShowDialog(), answer);
            return result;
        }

        /// <summary>
        /// A subclass is used so the protected ProcessDialogKey can be called directly.
        /// </summary>
        private class EscapableDialog : PrintFormatDialog
        {
            internal void PressEscape()
            {
                ProcessDialogKey(Keys.Escape);
            }
        }

        [Fact]
        public void PrintFormatDialogOkGivesTheCheckedFormat()
        {
            using (PrintFormatDialog dialog = new PrintFormatDialog())
            {
                // With no radio button touched, OK leaves the table format checked, so it is the
                // default.
                Assert.Equal(DialogResult.OK, Answer(dialog, form => TestSupport.Click(form, "OkButton")));
                Assert.True(dialog.TableFormatRadioButton.Checked);
            }
            using (PrintFormatDialog dialog = new PrintFormatDialog())
            {
                Assert.Equal(DialogResult.OK, Answer(dialog, form =>
                {
                    // Clicking List unchecks Table, so the two buttons act as one choice.
                    dialog.ListFormatRadioButton.PerformClick();
                    TestSupport.Click(form, "OkButton");
                }));
                Assert.True(dialog.ListFormatRadioButton.Checked);
                Assert.False(dialog.TableFormatRadioButton.Checked);
            }
        }

        [Fact]
        public void PrintFormatDialogCancelButtonAndEscapeCancel()
        {
            using (PrintFormatDialog dialog = new PrintFormatDialog())
            {
                Assert.Equal(DialogResult.Cancel, Answer(dialog, form => TestSupport.Click(form, "CancelFormatButton")));
            }
            using (EscapableDialog dialog = new EscapableDialog())
            {
                // Escape passed to ProcessDialogKey ends the dialog with Cancel, just as the
                // cancel button does.
                Assert.Equal(DialogResult.Cancel, Answer(dialog, form => dialog.PressEscape()));
            }
        }
    }
}
