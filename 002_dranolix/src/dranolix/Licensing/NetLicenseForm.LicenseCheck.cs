/*
 * Decides at startup whether the application may run under its license, and connects the form's
 * buttons to activation, return and validation for each license kind. CheckLicense returns 1 when
 * the caller may proceed and 0 when it may not; on failure it usually shows this form and a
 * warning first. A non-trial license that allows online checks and has no evaluation goes through
 * extra steps before its status is refreshed: online activation, an external IP lookup, a floating
 * code fetched from the service, and checks on that code's status and registered count. The form
 * is hidden rather than closed until a session-end message arrives, and hiding it through the
 * close box or the hide button reports the refreshed status through RaiseLicStatus.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Net;
using dranolix.Licensing.General;
using System.IO;
using App;

namespace dranolix.Licensing
{
    public partial class NetLicenseForm : Form
    {
        /// <summary>
        /// NoGuard skips the whole floating online block. For a non-trial license it also makes the
        /// method return 1 after the status refresh, whatever that status is.
        /// </summary>
        internal int CheckLicense(bool NoGuard = false)
        {
            // An empty product name for AppId throws an exception instead of returning a code, so
            // callers get no 0 or 1 in that case.
            if (ProductRegistry.GetProductName(AppId) == "")
                throw new Exception(StringTable.GetString(10800));

            LicStatusMode licStatus;

            // A trial run skips every check and is given Online status, so it falls to the final
            // branch and returns 0 after raising the status.
            if (!IsTrial)
            {
                if (cryptoLicense.AllowsOnlineCheck)
                {
                    // The floating block runs only without an evaluation and without NoGuard. Each
                    // failure inside it sets Invalid, records the same failure reason, refreshes
                    // the status, brings this form forward and returns 0.
                    if ((!cryptoLicense.HasEvaluation()) && (!NoGuard))
                    {
                        // Activation must succeed before any service query is made, and this step
                        // adds no message box of its own.
                        if (!TryActivateOnline(LicStatusMode.Floating, false, true))
                        {
                            currentStatus = LicStatusMode.Invalid;
                            cryptoLicense.licFailureReason = StringTable.GetString(8239);
                            licStatus = RefreshLicenseStatus(false, false);
                            this.Show();
                            this.BringToFront();
                            return 0;
                        }

                        // Without connectivity the IP lookup is skipped, and cryptoLicense keeps
                        // whatever ExternalIPAdr it already holds.
                        if (ConnectivityChecker.IsConnected())
                        {
                            string ExternalIPAdr = RequestExternalIPAddress(LicStatusMode.Floating);
                            // RequestExternalIPAddress returns an empty string in two cases: when
                            // the service URL equals the rejected string-table value, and when the
                            // call throws WebException. Either case ends the check here.
                            if (String.IsNullOrEmpty(ExternalIPAdr))
                            {
                                currentStatus = LicStatusMode.Invalid;
                                cryptoLicense.licFailureReason = StringTable.GetString(8239);
                                licStatus = RefreshLicenseStatus(false, false);
                                this.Show();
                                this.BringToFront();
                                return 0;
                            }
                            else
                            {
                                cryptoLicense.ExternalIPAdr = ExternalIPAdr;
                            }
                        }

                        // Only a floating code mode points cryptoLicense at the floating service
                        // URL and settings path. In any other mode the values it already holds
                        // stay in place.
                        LicCodeMode LicCodeType = DetermineCodeMode();
                        if (LicCodeType == LicCodeMode.Floating)
                        {
                            cryptoLicense.LicenseServiceUrl = GetServiceUrl(LicStatusMode.Floating);
                            cryptoLicense.SettingsFilePath = GetSettingsFilePath(LicStatusMode.Floating);
                        }

                        // FetchFloatingLicense shows its own warning on a WebException before
                        // returning an empty string, so in that case the user sees two warnings.
                        string LicCode = FetchFloatingLicense();
                        if (LicCode == "")
                        {
                            currentStatus = LicStatusMode.Invalid;
                            cryptoLicense.licFailureReason = StringTable.GetString(8239);
                            licStatus = RefreshLicenseStatus(false, false);
                            this.Show();
                            this.BringToFront();

                            MessageBox.Show(StringTable.GetString(8049), StringTable.GetString(5396), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return 0;

                        }
                        // The fetched code is stored before TryValidateStatus and
                        // FetchRegisteredCount run, so those later steps see it.
                        cryptoLicense.SerialCode = LicCode;

                        // TryValidateStatus fills SN, and the failure message below shows it.
                        string SN;
                        string LicName = ProductRegistry.GetProductName(AppId);
                        if (!TryValidateStatus(LicStatusMode.Floating, out SN))
                        {
                            currentStatus = LicStatusMode.Invalid;
                            cryptoLicense.licFailureReason = StringTable.GetString(8239);
                            licStatus = RefreshLicenseStatus(false, false);
                            this.Show();
                            this.BringToFront();

                            MessageBox.Show(String.Format(StringTable.GetString(10825), SN), StringTable.GetString(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return 0;
                        }

                        // FetchRegisteredCount is called twice for the same LicCode: here with an
                        // empty second argument, and below with the registered floating code. The
                        // two counts are then compared.
                        int SlotsRegistryValue = FetchRegisteredCount(LicCode, "");
                        // The check fails once the count from FetchRegisteredCount reaches
                        // MaxSlots. For example, with MaxSlots 5 a count of 5 is rejected and a
                        // count of 4 passes.
                        if (SlotsRegistryValue >= cryptoLicense.LicenseCount)
                        {
                            currentStatus = LicStatusMode.Invalid;
                            cryptoLicense.licFailureReason = StringTable.GetString(8239);
                            licStatus = RefreshLicenseStatus(false, false);
                            this.Show();
                            this.BringToFront();

                            MessageBox.Show(String.Format(StringTable.GetString(10900), LicName), StringTable.GetString(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return 0;
                        }

                        // A count of 0 skips the comparison. A positive count fails when it
                        // exceeds the count for the registered code: for example, 3 against 2
                        // fails, while 2 against 2 passes.
                        if (SlotsRegistryValue > 0)
                        {
                            string principalLicCode = cryptoLicense.GetRegistredFloatingLic();
                            int principalSlotsRegistryValue = FetchRegisteredCount(LicCode, principalLicCode);

                            if (SlotsRegistryValue > principalSlotsRegistryValue)
                            {
                                currentStatus = LicStatusMode.Invalid;
                                cryptoLicense.licFailureReason = StringTable.GetString(8239);
                                licStatus = RefreshLicenseStatus(false, false);
                                this.Show();
                                this.BringToFront();

                                MessageBox.Show(String.Format(StringTable.GetString(11114), LicName), StringTable.GetString(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return 0;
                            }
                        }
                    }
                }

                // Every non-trial path that reaches here refreshes the status, and the wait dialog
                // appears only when _showDlgWait is set.
                licStatus = RefreshLicenseStatus(false, _showDlgWait);
                // An Offline result is refreshed again with CheckWoSn set for that one call only.
                // A Manual answer then marks the limits as checked; any other answer gets one more
                // normal refresh, and that result picks the branch below.
                if (licStatus == LicStatusMode.Offline)
                {
                    cryptoLicense.CheckWoSn = true;
                    licStatus = RefreshLicenseStatus(false, _showDlgWait);
                    cryptoLicense.CheckWoSn = false;

                    if (licStatus == LicStatusMode.Manual)
                        limitsChecked = true;
                    else
                        licStatus = RefreshLicenseStatus(false, _showDlgWait);
                }
            }
            else
            {
                licStatus = LicStatusMode.Online;
            }

            if (NoGuard && !IsTrial)
            {
                if (_showDlgWait)
                {
                    this.Show();
                    this.BringToFront();
                }
                return 1;
            }

            else if ((licStatus == LicStatusMode.Offline) || (licStatus == LicStatusMode.Evaluation))
            {
                // Offline and Evaluation both return 1. Only in this branch is the form activated
                // and repainted, and only when _showDlgWait is set.
                if (_showDlgWait)
                {
                    this.Show();
                    this.Activate();
                    this.Update();
                }
                return 1;
            }
            else
            {
                // In VM limit mode, every status except Floating is reported as Offline; for
                // example, Manual raises Offline while Floating raises Floating. Every status that
                // reaches this branch returns 0.
                if (LimitMode == LimitOptions.VM)
                {
                    RaiseLicStatus(licStatus == LicStatusMode.Floating ? licStatus : LicStatusMode.Offline);
                }
                else
                    RaiseLicStatus(licStatus);

                return 0;
            }
        }



        #region Events

        private void OnCheckStatusClick(object sender, EventArgs e)
        {
            RefreshLicenseStatus(true, true);
        }

        /// <summary>
        /// Each activate, return and validate button passes a fixed license kind to the shared
        /// ActivateLicense, ReturnLicense or ValidateLicense method.
        /// </summary>
        private void OnActivateManualClick(object sender, EventArgs e)
        {
            ActivateLicense(LicStatusMode.Manual);
        }

        private void OnActivateOnlineClick(object sender, EventArgs e)
        {
            ActivateLicense(LicStatusMode.Online);
        }

        private void OnActivateFloatingClick(object sender, EventArgs e)
        {
            ActivateLicense(LicStatusMode.Floating);
        }

        private void OnActivateLeasedClick(object sender, EventArgs e)
        {
            ActivateLicense(LicStatusMode.Leased);
        }

        private void OnReturnManualClick(object sender, EventArgs e)
        {
            ReturnLicense(LicStatusMode.Manual);
        }

        private void OnReturnOnlineClick(object sender, EventArgs e)
        {
            ReturnLicense(LicStatusMode.Online);
        }

        private void OnReturnFloatingClick(object sender, EventArgs e)
        {
            ReturnLicense(LicStatusMode.Floating);
        }

        private void OnReturnLeasedClick(object sender, EventArgs e)
        {
            ReturnLicense(LicStatusMode.Leased);
        }

        private void OnValidateOnlineClick(object sender, EventArgs e)
        {
            ValidateLicense(LicStatusMode.Online);
        }

        private void OnValidateFloatingClick(object sender, EventArgs e)
        {
            ValidateLicense(LicStatusMode.Floating);
        }

        private void OnValidateLeasedClick(object sender, EventArgs e)
        {
            ValidateLicense(LicStatusMode.Leased);
        }

        private void OnShowFloatingInfoClick(object sender, EventArgs e)
        {
            // The info message appears only when activation succeeds. The floating button passes
            // true as the second flag, while the online button passes false.
            if (TryActivateOnline(LicStatusMode.Floating, true, true))
            {
                MessageBox.Show(StringTable.GetString(11330), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void OnShowOnlineInfoClick(object sender, EventArgs e)
        {
            if (TryActivateOnline(LicStatusMode.Online, false, true))
            {
                MessageBox.Show(StringTable.GetString(11433), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// WM_QUERYENDSESSION, sent when Windows ends the session, sets closeAllowed, which changes
        /// how a close request is handled.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {
                closeAllowed = true;
            }
            // The message still goes to the base handler, so the default reply to the session-end
            // query is unchanged.
            base.WndProc(ref m);
        }
        /// <summary>
        /// Until closeAllowed is set, closing the window is cancelled; the form is hidden instead
        /// and the refreshed status is reported.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!closeAllowed)
            {
                e.Cancel = true;
                this.Hide();
                RaiseLicStatus(RefreshLicenseStatus(false, true));
            }
        }
        private void OnHideClick(object sender, EventArgs e)
        {
            // This is the same hide-and-report step as a cancelled close, and it leaves
            // closeAllowed untouched.
            this.Hide();
            RaiseLicStatus(RefreshLicenseStatus(false, true));
        }

        private void HandleStateChanged(object sender, StatusEventArgs e)
        {
            // Any state other than Active expires the license, without the refresh that a license
            // failure triggers.
            if (e.State != StateKind.Active)
            {
                SetExpiredState(false);
            }
        }

        private void SetExpiredState(bool LicFailure)
        {
            // Invoke runs SetExpiredState again on the form's UI thread with the same argument and
            // waits for it to finish, because Hide must run on the thread that owns the form.
            if (this.InvokeRequired)
            {
                CloseActionDelegate close = new CloseActionDelegate(SetExpiredState);
                this.Invoke(close, new object[] { LicFailure });
                return;
            }

            // Only a license failure refreshes the status and calls HasEvaluation before hiding.
            // Both paths end by reporting Expired.
            if (LicFailure)
            {
                RefreshLicenseStatus(false, true);
                cryptoLicense.HasEvaluation();
            }
            this.Hide();
            RaiseLicStatus(LicStatusMode.Expired);
        }

        private void OnExpiredClick(object sender, EventArgs e)
        {
            SetExpiredState(true);
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            MessageBox.Show(StringTable.GetString(11538));
        }

        private void OnSupportClick(object sender, EventArgs e)
        {
            MessageBox.Show(StringTable.GetString(11593));
        }

        #endregion Events

        public void DisposeLicense()
        {
            // Only the shared cryptoLicense is destroyed here. The temporary service licenses
            // created in the fetch methods are destroyed by those methods in their finally blocks.
            cryptoLicense.Destroy();
        }

        public void LogMessageToFile(String message)
        {
            // File.AppendText creates the file if it is missing and appends to it otherwise. The
            // using block closes the file after each message, so every call opens it again.
            using (StreamWriter log = File.AppendText(StringTable.GetString(11628)))
            {
                // The format string receives the current local time as argument 0 and the message
                // as argument 1.
                String dbgMsg = String.Format(StringTable.GetString(11657), DateTime.Now, message);
                log.WriteLine(dbgMsg);
            }
        }

        private string FetchFloatingLicense()
        {
            String LicenseCode = "";

            CryptoLicenseEx serviceLicense;

            // A separate CryptoLicenseEx that copies only the validation key makes the call, so
            // the service URL on the shared cryptoLicense is not touched by the fetch.
            serviceLicense = new CryptoLicenseEx();

            serviceLicense.ValidationKey = cryptoLicense.ValidationKey;
            serviceLicense.LicenseServiceUrl = GetServiceUrl(LicStatusMode.Floating);

            try
            {
                // The web method receives AppId and the floating settings path as its two named
                // parameters, and its reply is decrypted before it is returned. Only WebException
                // is caught, so any other exception propagates after finally has destroyed the
                // service object.
                LicenseCode = serviceLicense.CallWebMethod(StringTable.GetString(11680), new string[] { StringTable.GetString(11711), StringTable.GetString(10009) }, new string[] { AppId, GetSettingsFilePath(LicStatusMode.Floating) });
                LicenseCode = serviceLicense.DecryptValue(LicenseCode);
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(StringTable.GetString(11722), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                serviceLicense.Destroy();
            }

            // The result stays empty when the call failed with a WebException.
            return LicenseCode;
        }

        private string FetchLeasedLicense()
        {
            String LicenseCode = "";

            CryptoLicenseEx serviceLicense;

            // This works like FetchFloatingLicense, but uses the leased service URL, the leased
            // settings path, its own web method name and its own warning.
            serviceLicense = new CryptoLicenseEx();

            serviceLicense.ValidationKey = cryptoLicense.ValidationKey;
            serviceLicense.LicenseServiceUrl = GetServiceUrl(LicStatusMode.Leased);

            try
            {
                LicenseCode = serviceLicense.CallWebMethod(StringTable.GetString(11841), new string[] { StringTable.GetString(11711), StringTable.GetString(10009) }, new string[] { AppId, GetSettingsFilePath(LicStatusMode.Leased) });
                LicenseCode = serviceLicense.DecryptValue(LicenseCode);
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show(StringTable.GetString(11868), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                serviceLicense.Destroy();
            }

            return LicenseCode;
        }

        private string RequestExternalIPAddress(LicStatusMode LicCodeType, bool showDlgWait = false)
        {
            String IpAddr = "";

            // The wait dialog is created on every call but shown only when showDlgWait is true.
            DlgPleaseWait dlgWait = new DlgPleaseWait(false);
            if (showDlgWait)
            {
                dlgWait.Show();
                dlgWait.Update();
            }

            string strServiceUrl = GetServiceUrl(LicCodeType);
            // A URL equal to this string-table value stops the method before any service call. The
            // warning names either the Online kind or the other kind, depending on LicCodeType.
            if (strServiceUrl == StringTable.GetString(6107))
            {
                MessageBox.Show(String.Format(StringTable.GetString(11987), (LicCodeType == LicStatusMode.Online ? StringTable.GetString(12115): StringTable.GetString(12100))), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return IpAddr;
            }

            CryptoLicenseEx serviceLicense = new CryptoLicenseEx();

            serviceLicense.ValidationKey = cryptoLicense.ValidationKey;
            serviceLicense.LicenseServiceUrl = strServiceUrl;
            bool bConnectionFailed = false;

            try
            {
                // Only the service URL follows LicCodeType; the settings path passed is always the
                // floating one.
                IpAddr = serviceLicense.CallWebMethod(StringTable.GetString(12132), new string[] { StringTable.GetString(11711), StringTable.GetString(10009) }, new string[] { AppId, GetSettingsFilePath(LicStatusMode.Floating) });
                IpAddr = serviceLicense.DecryptValue(IpAddr);
            }
            catch (System.Net.WebException)
            {
                // A failure is only flagged at this point, so the wait dialog can be closed before
                // the warning appears.
                bConnectionFailed = true;
            }
            finally
            {
                serviceLicense.Destroy();
            }

            if (showDlgWait)
            {
                dlgWait.ClosePleaseWaitDialog();
            }

            if (bConnectionFailed)
            {
                // IpAddr is cleared because the web call may have assigned it before the
                // exception; this way every failed call returns an empty string.
                IpAddr = "";
                MessageBox.Show(String.Format(StringTable.GetString(12141), (LicCodeType == LicStatusMode.Online ? StringTable.GetString(12115): StringTable.GetString(12100))), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return IpAddr;
        }
    }
}
