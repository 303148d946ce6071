/*
 * Activates or returns a license through one shared cryptoLicense object, choosing one of four
 * paths by LicStatusMode: Manual, Online, Floating or Leased. Both entry points first call
 * RefreshLicenseStatus(false, true) to learn the current mode and refuse to go on when that mode
 * does not suit the request. Before either of them branches, it sets the service URL and settings
 * file path for the chosen mode, except that the Leased activation path blanks both again before
 * requesting its license. A successful activation saves the license, refreshes status and closes
 * the form, while a return refreshes status, hides the form and raises an Expired status.
 */
using dranolix.Licensing.General;
using App;
using System;
using System.Windows.Forms;
using System.Management;

namespace dranolix.Licensing
{
	public partial class NetLicenseForm : Form
    {
        /// <summary>
        /// Runs the activation path for InitialLicType; a mode with no matching branch falls
        /// through and does nothing beyond the reset and URL and path setup.
        /// </summary>
        private void ActivateLicense(LicStatusMode InitialLicType)
        {
            // Activation goes on only when the current mode is Unregistered or Evaluation; any
            // other mode shows a warning naming that mode and returns.
            LicStatusMode LicFailMode = RefreshLicenseStatus(false, true);
            if (LicFailMode != LicStatusMode.Unregistered)
            {
                if (LicFailMode != LicStatusMode.Evaluation)
                {
                    MessageBox.Show(
                        String.Format(StringTable.Msg(6134), LicFailMode),
                        StringTable.Msg(5631),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // The license is reset before the service URL and settings path are set, so no serial
            // or state from a prior license is carried into the new attempt.
            cryptoLicense.ResetLicense();
            cryptoLicense.LicenseServiceUrl = GetServiceUrl(InitialLicType);
            cryptoLicense.SettingsFilePath = GetSettingsFilePath(InitialLicType);
            // The Manual path loops on an activation-code dialog until a valid code is saved or
            // the user cancels. Every failed check swaps in a new dialog message and shows the
            // dialog again.
            if (InitialLicType == LicStatusMode.Manual)
            {
                cryptoLicense.licFailureReason = "";
                String DlgMsg = StringTable.Msg(6195);
                while (true)
                {
                    // A new dialog is built on each pass so it opens with the DlgMsg set by the
                    // last failed check.
                    DlgActivationCode DlgAc = new DlgActivationCode(false, StringTable.Msg(5631), DlgMsg, false);
                    if (DlgAc.ShowDialog() != DialogResult.OK)
                        break;

                    string AcLocWinIns = "";
                    string AcSn = "";
                    try
                    {
                        // DecodeActivationCode returns the serial and fills AcLocWinIns. An empty
                        // AcLocWinIns skips the local check, and a non-empty one must equal
                        // LocalWinInstallDateAsString() or the code is refused.
                        AcSn = ActivationCodeDecoder.DecodeActivationCode(DlgAc.ActivationCode, out AcLocWinIns);
                        if (AcLocWinIns != "")
                        {
                            if (AcLocWinIns != LocalWinInstallDateAsString())
                            {
                                DlgMsg = StringTable.Msg(6270);
                                continue;
                            }
                        }
                        cryptoLicense.SerialCode = AcSn;
                    }
                    catch (Exception)
                    {
                    }
                    // Only a license that has an expiry date is checked for expiry; one without a
                    // date skips this test.
                    if (cryptoLicense.HasDateExpires)
                    {
                        if (cryptoLicense.LicenseExpired)
                        {
                            DlgMsg = StringTable.Msg(6440);
                            continue;
                        }
                    }

                    string ValidationError;
                    // TryValidateStatus gives its error text through ValidationError, which is put
                    // into the message for the next dialog pass.
                    if (!TryValidateStatus(LicStatusMode.Manual, out ValidationError))
                    {
                        DlgMsg = String.Format(StringTable.Msg(6654), ValidationError);
                        continue;
                    }
                    LicenseStatus LicStat = cryptoLicense.Status;
                    // Only a Valid status is saved. Then RefreshLicenseStatus(true, true) updates
                    // the shown state before the form closes.
                    if (LicStat == LicenseStatus.Valid)
                    {
                        cryptoLicense.Save();
                        RefreshLicenseStatus(true, true);
                        this.Close();
                        return;
                    }
                    else
                    {
                        DlgMsg = String.Format(StringTable.Msg(6820), 3, (int)LicStat);
                        continue;
                    }
                }
                // Reached only when the user cancels the dialog; the serial is cleared so a
                // half-entered code is not left set.
                cryptoLicense.SerialCode = "";
                return;
            }

            String SerialCode;
            String sDlgMsg;
            // The Online path needs TryActivateOnline to succeed first, then prompts for a serial
            // prefilled from serialCodeStore and runs it through format, request, expiry, slot,
            // status and validation checks in turn.
            if (InitialLicType == LicStatusMode.Online)
            {
                cryptoLicense.licFailureReason = "";
                if (!TryActivateOnline(InitialLicType, false, true))
                {
                    return;
                }
                SerialCode = serialCodeStore.SerialCode;
                sDlgMsg = StringTable.Msg(6998);
                // One please-wait dialog is reused: it is hidden while the code dialog is up and
                // shown again while the entered serial is processed.
                DlgPleaseWait DlgWait = new DlgPleaseWait(true);
                while (true)
                {
                    DlgWait.Hide();
                    using (DlgActivationCode DlgAc = new DlgActivationCode(true, StringTable.Msg(5631), sDlgMsg, false))
                    {
                        DlgAc.ActivationCode = SerialCode;
                        if (DlgAc.ShowDialog() == DialogResult.OK)
                        {
                            DlgWait.Show();
                            SerialCode = DlgAc.ActivationCode;
                            // A value that CryptoLicenseEx.IsSerial rejects never reaches
                            // GenActivationRequest; the dialog reopens with an error.
                            if (!CryptoLicenseEx.IsSerial(SerialCode))
                            {
                                sDlgMsg = String.Format(StringTable.Msg(7049), 4);
                                continue;
                            }
                            // Any ActivationResult other than Success reopens the dialog, with the
                            // numeric result in the message.
                            ActivationResult ActResult = cryptoLicense.GenActivationRequest(SerialCode);
                            if (ActResult != ActivationResult.Success)
                            {
                                sDlgMsg = String.Format(StringTable.Msg(7176), 4, (int)ActResult);
                                continue;
                            }
                            if (cryptoLicense.HasDateExpires)
                            {
                                if (cryptoLicense.LicenseExpired)
                                {
                                    sDlgMsg = StringTable.Msg(7418);
                                    continue;
                                }
                            }
                            // License slots are used only when AppSubId is not empty. If
                            // UseLicenseSlots fails, the dialog reopens.
                            if (AppSubId != "")
                            {
                                if (!UseLicenseSlots(LicStatusMode.Online, cryptoLicense.SerialCode, AppSubId))
                                {
                                    sDlgMsg = StringTable.Msg(7584);
                                    continue;
                                }
                            }
                            LicenseStatus LicStat = cryptoLicense.Status;
                            if (LicStat != LicenseStatus.Valid)
                            {
                                sDlgMsg = String.Format(StringTable.Msg(7695), 4, (int)LicStat);
                                continue;
                            }
                            string sMsg1;
                            // A failed validation both sets the next dialog message and shows it
                            // at once in a message box.
                            if (!TryValidateStatus(LicStatusMode.Online, out sMsg1))
                            {
                                sDlgMsg = String.Format(StringTable.Msg(7825), sMsg1);
                                MessageBox.Show(sDlgMsg);
                                continue;
                            }
                            // The chained assignment writes the accepted serial into both the text
                            // box and serialCodeStore, and the store is saved before the license.
                            serialCodeStore.SerialCode = CodeTextBox.Text = SerialCode;
                            serialCodeStore.Save();
                            cryptoLicense.Save();
                            DlgWait.Close();
                            RefreshLicenseStatus(true, true);
                            this.Close();
                            break;
                        }
                        else
                        {
                            // Cancelling clears the serial and leaves the loop without saving
                            // anything.
                            cryptoLicense.SerialCode = "";
                            break;
                        }
                    }
                }
                return;
            }
            // The Floating path needs online access, an external IP when connected, a floating
            // code from FetchFloatingLicense, a passing validation and a free seat before it
            // saves.
            if (InitialLicType == LicStatusMode.Floating)
            {
                cryptoLicense.licFailureReason = "";
                if (!TryActivateOnline(LicStatusMode.Floating, false, true))
                {
                    MessageBox.Show(StringTable.Msg(7942), StringTable.Msg(5396),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string FiIp = "";
                // The external IP is requested only when ConnectivityChecker reports a connection.
                // An empty reply aborts with no message, and when offline the IP step is skipped.
                if (ConnectivityChecker.IsConnected())
                {
                    FiIp = RequestExternalIPAddress(LicStatusMode.Floating, false);
                    if (String.IsNullOrEmpty(FiIp))
                        return;
                    cryptoLicense.ExternalIPAdr = FiIp;
                }
                string FiCode = FetchFloatingLicense();
                string AppN = ProductRegistry.GetProductName(AppId);
                // An empty floating code means none was obtained; the user is told and nothing is
                // saved.
                if (FiCode == "")
                {
                    MessageBox.Show(StringTable.Msg(8049), StringTable.Msg(5396), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                cryptoLicense.SerialCode = FiCode;
                string sMsg1;
                if (!TryValidateStatus(LicStatusMode.Floating, out sMsg1))
                {
                    MessageBox.Show(String.Format(StringTable.Msg(8132), sMsg1), StringTable.Msg(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Seats are full when registeredCount is at or above LicenseCount. For example,
                // with LicenseCount 5, a count of 5 is refused and a count of 4 goes on.
                int registeredCount = FetchRegisteredCount(FiCode, "");
                if (registeredCount >= cryptoLicense.LicenseCount)
                {
                    cryptoLicense.licFailureReason = StringTable.Msg(8239);
                    MessageBox.Show(String.Format(StringTable.Msg(8272), new Object[] { }), StringTable.Msg(5631),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // When seats are already taken, the count is fetched again with this machine's
                // registered floating license. If that second count is lower than the first, for
                // example 3 then 2, activation is refused.
                if (registeredCount > 0)
                {
                    string RegLicInUse = cryptoLicense.GetRegistredFloatingLic();
                    int countWithRegistered = FetchRegisteredCount(FiCode, RegLicInUse);
                    if (registeredCount > countWithRegistered)
                    {
                        cryptoLicense.licFailureReason = StringTable.Msg(8239);
                        MessageBox.Show(String.Format(StringTable.Msg(8476), AppN), StringTable.Msg(5631),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // The license is saved first, and the refreshed mode then decides success: only a
                // Floating mode closes the form.
                cryptoLicense.Save();
                LicStatusMode refreshedMode = RefreshLicenseStatus(false, true);
                if (refreshedMode == LicStatusMode.Floating)
                {
                    MessageBox.Show(String.Format(StringTable.Msg(8702), LicFailMode), StringTable.Msg(5631),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    return;
                }
                else
                {
                    string LastError;
                    // ActivationFailed is shown with its own message text, and any other status is
                    // shown by its enum name.
                    if (LastLicenseStatus == LicenseStatus.ActivationFailed)
                    {
                        LastError = StringTable.Msg(5417);
                    }
                    else
                    {
                        LastError = LastLicenseStatus.ToString();
                    }
                    MessageBox.Show(String.Format(StringTable.Msg(8757), LastError), StringTable.Msg(5631),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // The Leased path needs online access and credentials from PromptForCredentials, then
            // requests a leased license and uses the reply as the serial.
            if (InitialLicType == LicStatusMode.Leased)
            {
                cryptoLicense.licFailureReason = "";
                if (!TryActivateOnline(LicStatusMode.Leased, false, true))
                {
                    return;
                }
                if (!PromptForCredentials(StringTable.Msg(8832)))
                    return;
                DlgPleaseWait DlgWait = new DlgPleaseWait(true);
                DlgWait.Show();
                // URL and settings path are blanked here, replacing the values set for this mode
                // at the start of the method.
                cryptoLicense.LicenseServiceUrl = "";
                cryptoLicense.SettingsFilePath = "";
                String LicLer = RequestLeasedLicense();
                cryptoLicense.SerialCode = LicLer;
                string sMsg1;
                // On a failed validation or a non-Valid status the wait dialog is closed and the
                // serial cleared, so no leased serial stays set after a failure.
                if (!TryValidateStatus(LicStatusMode.Leased, out sMsg1))
                {
                    DlgWait.Close();
                    MessageBox.Show(String.Format(StringTable.Msg(9004), sMsg1), StringTable.Msg(5872), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cryptoLicense.SerialCode = "";
                    return;
                }
                LicenseStatus LicStat = cryptoLicense.Status;
                DlgWait.Close();
                if (LicStat == LicenseStatus.Valid)
                {
                    cryptoLicense.Save();
                    RefreshLicenseStatus(true, true);
                    this.Close();
                    return;
                }
                else
                {
                    MessageBox.Show(String.Format(StringTable.Msg(9097), 6, (int)LicStat),
                        StringTable.Msg(5872), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cryptoLicense.SerialCode = "";
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the license of mode LicMode after checking the current mode and asking the user
        /// to confirm. Every branch that completes refreshes status, hides the form and raises
        /// Expired.
        /// </summary>
        private void ReturnLicense(LicStatusMode LicMode)
        {
            // When limitsChecked is set, CheckWoSn is turned on only for this status refresh and
            // set back to false afterwards, whatever it was before.
            if (limitsChecked)
                cryptoLicense.CheckWoSn = true;
            LicStatusMode LicFailMode = RefreshLicenseStatus(false, true);
            if (limitsChecked)
                cryptoLicense.CheckWoSn = false;
            // An Unregistered state has nothing to return, and a current mode other than LicMode
            // is refused with a message naming the current mode.
            if (LicFailMode == LicStatusMode.Unregistered)
            {
                MessageBox.Show(
                    String.Format(StringTable.Msg(9202), new Object[] { }), StringTable.Msg(9253), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (LicFailMode != LicMode)
            {
                MessageBox.Show(String.Format(StringTable.Msg(9294), LicFailMode), StringTable.Msg(9253),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string atxt = String.Format(StringTable.Msg(9355), LicMode);
            // Button2 (No) is the default, so pressing Enter on the prompt leaves the license in
            // place.
            if (MessageBox.Show(atxt, StringTable.Msg(9253), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // externalIPAddress is cleared only after the user confirms.
            externalIPAddress = string.Empty;

            cryptoLicense.LicenseServiceUrl = GetServiceUrl(LicMode);
            cryptoLicense.SettingsFilePath = GetSettingsFilePath(LicMode);
            // For Manual, ActCode comes from SerialFromCode. Without an expiry date, a non-empty
            // code is shown in the code dialog opened with true as its last argument; with an
            // expiry date, only a message is shown.
            if (LicMode == LicStatusMode.Manual)
            {
                string ActCode = cryptoLicense.SerialFromCode();
                if (!cryptoLicense.HasDateExpires)
                {
                    // Without an expiry date, an empty ActCode shows a warning in place of the
                    // dialog. With an expiry date, the choice of message depends on ActCode being
                    // null, not empty.
                    if (ActCode != "")
                    {
                        DlgActivationCode DlgAc = new DlgActivationCode(false,
                                                                        StringTable.Msg(9253),
                                                                        StringTable.Msg(9446),
                                                                        true);
                        DlgAc.ActivationCode = ActCode;
                        DlgAc.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Msg(9487), StringTable.Msg(9253),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    if (ActCode != null)
                    {
                        MessageBox.Show(StringTable.Msg(9528), StringTable.Msg(9253),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Msg(9569), StringTable.Msg(9253),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // After a return the form is hidden, not closed, and RaiseLicStatus reports
                // Expired.
                RefreshLicenseStatus(false, true);
                this.Hide();
                RaiseLicStatus(LicStatusMode.Expired);
                return;
            }

            if (LicMode == LicStatusMode.Online)
            {
                // An Online license without an expiry date needs TryActivateOnline before
                // GetDeactivationCode. A null code shows a warning, but the status is still
                // refreshed and Expired raised.
                if (!cryptoLicense.HasDateExpires)
                {
                    if (!TryActivateOnline(LicStatusMode.Online, false, true))
                    {
                        return;
                    }
                    string ActCode = cryptoLicense.GetDeactivationCode();
                    if (ActCode != null)
                    {
                        MessageBox.Show(StringTable.Msg(9610), StringTable.Msg(9253),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Msg(9487), StringTable.Msg(9253),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // An Online license with an expiry date skips the online step and only reports
                    // on the serial read by SerialFromCode.
                    string ActCode = cryptoLicense.SerialFromCode();
                    if (ActCode != null)
                    {
                        MessageBox.Show(StringTable.Msg(9528), StringTable.Msg(9253),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Msg(9569), StringTable.Msg(9253),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                RefreshLicenseStatus(false, true);
                this.Hide();
                RaiseLicStatus(LicStatusMode.Expired);
                return;
            }
            // Floating return needs online access, then resets the license, closes the floating
            // connection and clears the serial.
            if (LicMode == LicStatusMode.Floating)
            {
                if (!TryActivateOnline(LicStatusMode.Floating, false, true))
                {
                    return;
                }
                cryptoLicense.ResetLicense();
                cryptoLicense.CloseFloatingConnection();
                cryptoLicense.SerialCode = "";
                RefreshLicenseStatus(false, true);
                this.Hide();
                RaiseLicStatus(LicStatusMode.Expired);
                return;
            }
            // Leased return resets the license, closes the floating connection and cancels the
            // registered leased license, but unlike the Floating branch leaves SerialCode as it
            // is.
            if (LicMode == LicStatusMode.Leased)
            {
                if (!TryActivateOnline(LicStatusMode.Leased, false, true))
                {
                    return;
                }
                cryptoLicense.ResetLicense();
                cryptoLicense.CloseFloatingConnection();
                cryptoLicense.CancelRegistredLeasedLic();
                RefreshLicenseStatus(false, true);
                this.Hide();
                RaiseLicStatus(LicStatusMode.Expired);
            }
        }
    }
}
