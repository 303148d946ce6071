/*
 * Follows the NetLicenseForm from creation through its first licence check, display and close,
 * then checks an unknown product and the combo boxes that choose which activation controls are
 * shown. Creating the form with no licence file writes the product's evaluation code as the file's
 * first line; CheckLicense then returns 0 and raises Invalid. Closing only hides the form and
 * raises the status a second time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App;
using dranolix.Licensing.General;
using Xunit;

namespace dranolix.Licensing.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartupCheckWritesEvaluationCodeRaisesInvalidAndShowsTheDialog()
        {
            // Removing the licence file first makes the form write a fresh one when it is created.
            File.Delete(Forms.LicenseFile(Forms.Product));
            var raised = new List<LicStatusMode>();
            using (NetLicenseForm form = Forms.Create())
            {
                form.LicStatus += (s, e) => raised.Add(e.Result);
                Assert.Equal(ProductRegistry.FindProduct(Forms.Product).EvaluationCode, File.ReadAllLines(Forms.LicenseFile(Forms.Product))[0]);

                // With only the evaluation code in force, the check returns 0 and raises LicStatus
                // once with Invalid.
                Assert.Equal(0, form.CheckLicense());
                Assert.Equal(new[] { LicStatusMode.Invalid }, raised.ToArray());

                form.Show();
                // Pending window messages are run so the shown form's text boxes are filled before
                // they are read.
                Application.DoEvents();
                Assert.Equal(ProductRegistry.GetProductName(Forms.Product), Forms.Get<TextBox>(form, "ProductNameTextBox").Text);
                Assert.Equal(Forms.Product, Forms.Get<TextBox>(form, "AppIdTextBox").Text);
                // Eight groups of four hex digits: an MD5 of this machine's parts.
                Assert.Matches("^[0-9A-F]{4}(" + StringTable.Str(1039) + "[0-9A-F]{4}){7}$", Forms.Get<TextBox>(form, "MachineCodeTextBox").Text);
                Assert.Equal("Trial validation failed", Forms.Get<TextBox>(form, "StatusTextBox").Text);

                // Closing hides the dialog and raises the refreshed status.
                form.Close();
                Assert.False(form.Visible);
                Assert.Equal(new[] { LicStatusMode.Invalid, LicStatusMode.Invalid }, raised.ToArray());
            }
        }

        [Fact]
        public void UnknownProductEndsWithTheFormsError()
        {
            // An unknown product id makes CheckLicense throw a plain Exception rather than a
            // derived type.
            using (NetLicenseForm form = new NetLicenseForm("NoSuchProduct", ""))
            {
                Assert.Throws<Exception>(() => form.CheckLicense());
            }
        }

        [Fact]
        public void ComboSelectionSwitchesToTheActivationLayout()
        {
            using (NetLicenseForm form = Forms.Open())
            {
                ComboBox first = Forms.Get<ComboBox>(form, "FirstComboBox");
                // Hidden at first; choosing index 1 shows it with the mode combo and the online
                // button, while the second combo and the floating button stay hidden.
                Assert.False(first.Visible);

                first.SelectedIndex = 1;
                Assert.True(first.Visible);
                Assert.True(Forms.Get<ComboBox>(form, "ModeComboBox").Visible);
                Assert.False(Forms.Get<ComboBox>(form, "SecondComboBox").Visible);
                Assert.True(Forms.Get<Button>(form, "ActivateOnlineButton").Visible);
                Assert.False(Forms.Get<Button>(form, "ActivateFloatingButton").Visible);

                // Mode index 1 swaps the online button for the manual one.
                Forms.Get<ComboBox>(form, "ModeComboBox").SelectedIndex = 1;
                Assert.True(Forms.Get<Button>(form, "ActivateManualButton").Visible);
                Assert.False(Forms.Get<Button>(form, "ActivateOnlineButton").Visible);

                // Setting the first combo back to 0 and the second to 1 shows the leased button
                // and hides the mode combo.
                first.SelectedIndex = 0;
                Forms.Get<ComboBox>(form, "SecondComboBox").SelectedIndex = 1;
                Assert.True(Forms.Get<Button>(form, "ActivateLeasedButton").Visible);
                Assert.False(Forms.Get<ComboBox>(form, "ModeComboBox").Visible);
            }
        }
    }
}
