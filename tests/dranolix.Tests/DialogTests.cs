/*
 * Drives the licence dialogs through their controls and private members: the NetLicenseForm copy,
 * hide, info-key and timer paths, the product-key dialog's splitting and checking, the registry
 * install date, the log file and dropping the licence. The Forms and Dialogs helpers open forms,
 * find named controls, click buttons, call private methods and, while a Dialogs instance is alive,
 * collect the messages shown. Private state is reached by name through reflection, so renaming a
 * control, field or handler breaks these tests even when behaviour is unchanged. The static
 * closeAllowed is forced back to false in a finally block because a static value outlives the form
 * that set it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App;
using dranolix.Licensing.General;
using Microsoft.Win32;
using Xunit;

namespace dranolix.Licensing.Tests
{
    public class DialogTests
    {

        [Fact]
        public void CopyTakesTheShownCodeAndClearsForAnEmptyOne()
        {
            using (NetLicenseForm form = Forms.Open())
            {
                TextBox machineCode = Forms.Get<TextBox>(form, "MachineCodeTextBox");
                // With text in the machine code box, Copy puts exactly that text on the clipboard.
                Dialogs.Click(form, "CopyButton");
                Assert.Equal(machineCode.Text, Clipboard.GetText());
                // Copying again with an empty box must leave no text on the clipboard, so an empty
                // code clears the clipboard rather than keeping the earlier copy.
                machineCode.Text = "";
                Dialogs.Click(form, "CopyButton");
                Assert.False(Clipboard.ContainsText());
            }
        }

        [Fact]
        public void HideRaisesTheStatusAndCloseNetLicenseFormReallyCloses()
        {
            // Fetched before the form opens so the finally block can always reset it; a static
            // value left true would carry into every later test's form.
            FieldInfo closeAllowed = typeof(NetLicenseForm).GetField("closeAllowed", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                using (NetLicenseForm form = Forms.Open())
                {
                    LicStatusMode? raised = null;
                    bool closed = false;
                    form.LicStatus += (s, e) => raised = e.Result;
                    form.FormClosed += (s, e) => closed = true;
                    // Hide only hides the form, because FormClosed has not fired, and it reports
                    // Invalid through LicStatus.
                    Dialogs.Click(form, "HideButton");
                    Assert.False(form.Visible);
                    Assert.Equal(LicStatusMode.Invalid, raised);

                    // The form is shown again before CloseNetLicenseForm; closed turning true
                    // shows that this call really closes the form instead of hiding it as Hide
                    // did.
                    form.Show();
                    form.CloseNetLicenseForm();
                    Assert.True(closed);
                }
            }
            finally
            {
                closeAllowed.SetValue(null, false);
            }
        }

        [Fact]
        public void InfoKeyShowsTheHardwareSummary()
        {
            using (NetLicenseForm form = Forms.Open())
            {
                Forms.Call(form, "OnInfoKeyUp", form, new KeyEventArgs(Keys.I | Keys.Control | Keys.Shift | Keys.Alt));
                Assert.Empty(Application.OpenForms.OfType<DlgInfo>());
                // Without WMI instances no adapter is found, and the summary is shown all the same.
                Forms.Call(form, "OnInfoKeyUp", form, new KeyEventArgs(Keys.I | Keys.Control | Keys.Shift));
                // Exactly one DlgInfo must be open, and its text ends with the hardware summary;
                // the using block disposes it so it does not stay in Application.OpenForms for
                // later tests.
                using (DlgInfo info = Application.OpenForms.OfType<DlgInfo>().Single())
                    Assert.EndsWith(ConnectivityChecker.GetHardwareSummary(), info.txtInfo.Text);
            }
        }

        [Fact]
        public void PeriodicRecheckIsWiredAndEndsWhenNoLicenceIsInForce()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs())
            {
                bool raised = false;
                form.LicStatus += (s, e) => raised = true;
                // The refresh timer must already be running once the form is open.
                Timer timer = Forms.Get<Timer>(form, "RefreshTimer");
                Assert.True(timer.Enabled);
                // OnTick is protected on Timer, so reflection calls it to run one recheck at once
                // instead of waiting for the interval; with no licence in force the recheck
                // neither raises LicStatus nor shows a message.
                typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timer, new object[] { EventArgs.Empty });
                Assert.False(raised);
                Assert.Empty(dialogs.Messages);
            }
        }

        [Fact]
        public void ProductKeySplitsClearsAndChecksThePartLength()
        {
            // Eight four-character groups joined by dashes; after Clear the key reads as seven
            // dashes, one between each pair of the eight empty boxes.
            const string key = "ABCD-EFGH-IJKL-MNOP-QRST-UVWX-YZ01-2345";
            using (DlgProductKey dialog = new DlgProductKey(4, "Key", key))
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.Equal(key, dialog.ProductKey);
                // A key with too few groups is not taken, so the earlier key still reads back
                // unchanged.
                dialog.ProductKey = "ABCD-EFGH";
                Assert.Equal(key, dialog.ProductKey);

                dialog.Show();
                Dialogs.Click(dialog, "Clear_btn");
                Assert.Equal("-------", dialog.ProductKey);
                // Four characters in the first box move focus on to the second box.
                Forms.Get<TextBox>(dialog, "tb__0").Text = "WXYZ";
                Assert.Same(Forms.Get<TextBox>(dialog, "tb__1"), dialog.ActiveControl);

                // With only one box filled, OK shows the format message and leaves DialogResult at
                // None so the dialog stays open; pending window messages are run before the
                // collected messages are checked.
                Dialogs.Click(dialog, "OK_btn");
                Application.DoEvents();
                Assert.Equal(new[] { "Invalid product Key format" }, dialogs.Messages);
                Assert.Equal(DialogResult.None, dialog.DialogResult);

                // The same key without dashes is accepted as a full key, so OK now sets
                // DialogResult to OK.
                dialog.ProductKey = key.Replace("-", "");
                Dialogs.Click(dialog, "OK_btn");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void InstallDateComesFromTheRegistry()
        {
            using (NetLicenseForm form = Forms.Create())
            {
                // The test needs the Windows NT key absent when it starts and deletes that whole
                // subtree afterwards, so it must not run against a registry that already holds it.
                const string path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
                Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT"));
                // With no InstallDate value the method returns DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, form.LocalWinInstallDate());
                try
                {
                    // InstallDate is read as seconds since the Unix epoch: 86400 seconds is one
                    // day, which gives the expected date one day after the epoch, and the string
                    // form is that date's default ToString().
                    Registry.LocalMachine.CreateSubKey(path).SetValue("InstallDate", "86400");
                    Assert.Equal(new DateTime(1970, 1, 2), form.LocalWinInstallDate());
                    Assert.Equal(new DateTime(1970, 1, 2).ToString(), form.LocalWinInstallDateAsString());
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows NT");
                }
            }
        }

        [Fact]
        public void LogAppendsAndDisposeLicenseDropsTheCode()
        {
            using (NetLicenseForm form = Forms.Create())
            {
                // The log path comes from the string table by id; the file is deleted before and
                // after so the count sees only this test's lines.
                string log = StringTable.GetString(11628);
                File.Delete(log);
                // Two calls give two lines, so each call appends one line instead of overwriting
                // the file.
                form.LogMessageToFile("one");
                form.LogMessageToFile("two");
                Assert.Equal(2, File.ReadAllLines(log).Length);
                File.Delete(log);

                // The open form's licence starts with a non-empty serial code, and DisposeLicense
                // empties it.
                Assert.NotEqual("", Forms.Get<CryptoLicenseEx>(form, "cryptoLicense").SerialCode);
                form.DisposeLicense();
                Assert.Equal("", Forms.Get<CryptoLicenseEx>(form, "cryptoLicense").SerialCode);
            }
        }
    }
}
