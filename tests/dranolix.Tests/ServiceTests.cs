/*
 * Runs the NetLicenseForm's network paths against a local Service fixture that records the
 * requests it receives and refuses them, then checks the messages shown, the dialogs opened and
 * the requests counted. Requests are matched by parts of their URL, such as the ports 7466 and
 * 7457 or a method= query. The fixture is shared by the whole class and cleared in the
 * constructor, so each test counts only its own requests. Refused is the text the form shows each
 * time the service turns a call away.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using App;
using dranolix.Licensing.General;
using Xunit;

namespace dranolix.Licensing.Tests
{
    public class ServiceTests : IClassFixture<Service>
    {
        readonly Service service;
        /// <summary>
        /// Read once from the string table and compared with the messages the form shows after a
        /// refused call.
        /// </summary>
        static readonly string Refused = StringTable.GetString(12299);

        public ServiceTests(Service service)
        {
            this.service = service;
            // xUnit builds a new test class instance for each test while the fixture lives on, so
            // clearing here drops requests left by earlier tests.
            service.Clear();
        }


        [Fact]
        public void ActivateEndsAtTheLicenceCheck()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs())
            {
                // All four activate buttons stop at the local licence check: each shows the same
                // message, opens no dialog and sends no request carrying a method.
                foreach (string button in new[] { "ActivateManualButton", "ActivateOnlineButton", "ActivateFloatingButton", "ActivateLeasedButton" })
                    Dialogs.Click(form, button);
                Assert.Equal(Enumerable.Repeat(StringTable.Msg(6134), 4), dialogs.Messages);
                Assert.Empty(dialogs.Seen);
                Assert.Equal(0, service.Count("method="));
            }
        }

        [Fact]
        public void ReturnEndsInTheWrongModeMessage()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs())
            {
                // Each return button shows the wrong-mode message and sends no request carrying a
                // method.
                foreach (string button in new[] { "ReturnManualButton", "ReturnOnlineButton", "ReturnFloatingButton", "ReturnLeasedButton" })
                    Dialogs.Click(form, button);
                Assert.Equal(Enumerable.Repeat(StringTable.Msg(9294), 4), dialogs.Messages);
                Assert.Equal(0, service.Count("method="));
            }
        }

        [Fact]
        public void FloatingServerTestIsRefused()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs())
            {
                Dialogs.Click(form, "FloatingInfoButton");
                // WaitFor is true only once a request holding all these parts arrives: the 7466
                // service path, the method name from the string table and the encoded product id.
                Assert.True(service.WaitFor("7466/liccontrol/Service.svc/CL/platypus.aspx", "method=" + StringTable.GetString(12256), ActivationCodeDecoder.Encode(Forms.Product)));
                Assert.Equal(new[] { Refused }, dialogs.Messages);
            }
        }

        [Fact]
        public void ValidateOnTheServiceIsRefused()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs())
            {
                // Four buttons give four refusals; two requests reach port 7466 and two reach
                // 7457, so each button sends exactly one request.
                foreach (string button in new[] { "ValidateFloatingButton", "ValidateLeasedButton", "ValidateOnlineButton", "OnlineInfoButton" })
                    Dialogs.Click(form, button);
                Assert.Equal(Enumerable.Repeat(Refused, 4), dialogs.Messages);
                Assert.Equal(2, service.Count("7466/"));
                Assert.Equal(2, service.Count("7457/"));
            }
        }

        [Fact]
        public void ServerAddressDialogChecksAndTestsTheAddress()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs(dialog =>
            {
                TextBox ip = Forms.Get<IPAddressControl>(dialog, "txtServerAddress");
                TextBox port = Forms.Get<TextBox>(dialog, "txtPortNum");
                Assert.Equal("127.0.0.1", ip.Text);
                // An octet of 256 gives the invalid-address message first, then port 65536 the
                // out-of-range message, matching the order asserted below.
                ip.Text = "127.0.0.256";
                Dialogs.Click(dialog, "btnTestConnection");
                ip.Text = "127.0.0.1";
                port.Text = "65536";
                Dialogs.Click(dialog, "btnTestConnection");
                // After a connection test the port box is read-only, and Ctrl+P through its
                // KeyDown handler makes it editable again.
                Assert.True(port.ReadOnly);
                Forms.Call(dialog, "txtPortNum_KeyDown", port, new KeyEventArgs(Keys.Control | Keys.P));
                Assert.False(port.ReadOnly);
                port.Text = "7466";
                // With a valid address and port, OK leaves the dialog open, as the connection test
                // fails and shows the unable-to-connect message; Cancel then closes it.
                Dialogs.Click(dialog, "btnOk");
                Assert.True(dialog.Visible);
                Dialogs.Click(dialog, "btnCancel");
            }))
            {
                Dialogs.Click(form, "ServerSettingsButton");
                Assert.IsType<DlgNetworkServerAddress>(dialogs.Seen.Single());
                Assert.Equal(new[] { Strings.S_IPADDRESS_ISNOTVALID2, Strings.S_TCPIPPORTNUM_OUTOFRANGE, Strings.S_UNABLETOCONNECTTOSERVER }, dialogs.Messages);
                // The network method request reached port 7466, and after Cancel the saved network
                // URL is still the fixture's URL.
                Assert.True(service.WaitFor("7466/", "method=" + Strings.S_URLEXECUTENETWORK));
                Assert.Equal(Service.NetworkUrl, LicSrvcUrl.Load(Forms.Product).NetworkURL);
            }
        }

        [Fact]
        public void AdminActivationAsksForTheServerAddressWhenRefused()
        {
            using (NetLicenseForm form = Forms.Open())
            using (Dialogs dialogs = new Dialogs())
            {
                // With ActivationType set to 1, the admin button's refused request is followed by
                // the server address dialog.
                form.ActivationType = 1;
                Dialogs.Click(form, "AdminActivateButton");
                Assert.Equal(new[] { Refused }, dialogs.Messages);
                Assert.IsType<DlgNetworkServerAddress>(dialogs.Seen.Single());
                Assert.True(service.WaitFor("7466/"));
            }
        }

        [Fact]
        public void OnlineCheckIsFalseOnRefusalAndWithoutAnAddress()
        {
            // A second product id is saved with an empty network URL, so the form opened for it
            // has no server address.
            LicSrvcUrl urls = LicSrvcUrl.Load("S19195");
            urls.NetworkURL = "";
            urls.Save();
            using (NetLicenseForm form = Forms.Open())
            using (NetLicenseForm noAddress = Forms.Open("S19195"))
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.False((bool)Forms.Call(form, "TryActivateOnline", LicStatusMode.Floating, false, true));
                Assert.False((bool)Forms.Call(noAddress, "TryActivateOnline", LicStatusMode.Floating, false, true));
                Assert.Equal(new[] { Refused, Refused }, dialogs.Messages);
                // Both calls return false and show Refused, yet only the form with an address
                // sends a request, so the count is one.
                Assert.Equal(1, service.Count("method="));
            }
        }

        [Fact]
        public void RevisionIsUnknownWhenRefused()
        {
            using (NetLicenseForm form = Forms.Open())
            {
                // The licence is pointed at the fixture's URL; a refused call makes
                // FetchRegisteredCount return -1, and the request carries the datacntlic4 method.
                Forms.Get<CryptoLicenseEx>(form, "cryptoLicense").LicenseServiceUrl = Service.NetworkUrl + "/CL/platypus.aspx";
                Assert.Equal(-1, (int)Forms.Call(form, "FetchRegisteredCount", "code", ""));
                Assert.True(service.WaitFor("method=datacntlic4"));
            }
        }
    }
}
