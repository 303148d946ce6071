/*
 * Rechecks a license that is already valid and not a trial, and marks it expired when the recheck
 * fails; the (sender, EventArgs) signature lets it be wired to an event. When online checks are
 * allowed and the license is a network license in floating mode, it reactivates online, refreshes
 * the stored external IP, and fetches a floating serial code. Only when that IP changed does it
 * validate the status, compare registered seats against the license count, save, and refresh.
 * Licenses without online checking are only refreshed and expired on certain results. Each expiry
 * sets currentStatus and then raises it; the online branch also applies it.
 */
using System;
using System.Windows.Forms;
using dranolix.Licensing.General;
using App;

namespace dranolix.Licensing
{
    public partial class NetLicenseForm : Form
    {
        private void CheckLicenseStatus(object sender, EventArgs e)
        {
            // Leaves at once for non-valid licenses, an unrun handler, an already expired state or
            // a trial.
            if ((cryptoLicense.Status != LicenseStatus.Valid) || (currentStatus == LicStatusMode.LicenseHandlerNotRan) ||
                (currentStatus == LicStatusMode.Expired) || IsTrial)
                return;

            // The mode is read once and matters only when it is Floating.
            LicCodeMode lcm = DetermineCodeMode();
            if (cryptoLicense.AllowsOnlineCheck == true)
            {
                if (cryptoLicense.IsNetwork == true && lcm == LicCodeMode.Floating)
                {
                    // On a failed reactivation, all later online steps are skipped and the user is
                    // warned.
                    if (TryActivateOnline(LicStatusMode.Floating, false, false) == false)
                    {
                        currentStatus = LicStatusMode.Expired;
                        RaiseLicStatus(LicStatusMode.Expired);
                        ApplyLicenseStatus(currentStatus, false);
                        MessageBox.Show(StringTable.Get(13975), StringTable.Get(14068), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Both settings are set only after activation succeeds, and before the fetch,
                    // validation and Save that follow.
                    cryptoLicense.LicenseServiceUrl = GetServiceUrl(LicStatusMode.Floating);
                    cryptoLicense.SettingsFilePath = GetSettingsFilePath(LicStatusMode.Floating);

                    string ipAdr = "";
                    bool isNewAd = false;
                    // When offline, ipAdr stays empty and isNewAd stays false, so a successful
                    // fetch below ends the method without validation or saving.
                    if (ConnectivityChecker.IsConnected())
                    {
                        ipAdr = RequestExternalIPAddress(LicStatusMode.Floating, false);

                        // An empty reply while connected expires the license without a message.
                        if (string.IsNullOrEmpty(ipAdr))
                        {
                            currentStatus = LicStatusMode.Expired;
                            RaiseLicStatus(LicStatusMode.Expired);
                            ApplyLicenseStatus(currentStatus, false);
                            return;
                        }
                        // The new address is kept on the license object; it is written out only if
                        // Save is reached.
                        if (cryptoLicense.ExternalIPAdr != ipAdr)
                        {
                            isNewAd = true;
                            cryptoLicense.ExternalIPAdr = ipAdr;
                        }
                    }

                    string code = FetchFloatingLicense();
                    if (code == "")
                    {
                        currentStatus = LicStatusMode.Expired;
                        RaiseLicStatus(LicStatusMode.Expired);
                        ApplyLicenseStatus(currentStatus, false);
                        return;
                    }
                    // With an unchanged address, the fetched code is not assigned and nothing is
                    // saved.
                    if (isNewAd == false)
                        return;
                    cryptoLicense.SerialCode = code;

                    //Check Available
                    string validationError = string.Empty;
                    string productName = ProductRegistry.GetProductName(AppId);
                    // The error text returned here is formatted into the warning.
                    if (TryValidateStatus(LicStatusMode.Floating, out validationError) == false)
                    {
                        currentStatus = LicStatusMode.Expired;
                        RaiseLicStatus(LicStatusMode.Expired);
                        ApplyLicenseStatus(currentStatus, false);
                        MessageBox.Show(System.String.Format(StringTable.Get(8132), validationError), StringTable.Get(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // An empty second argument gives the first count; the registered code is
                    // passed only in the second and third reads.
                    int registeredCount = FetchRegisteredCount(code, "");
                    // The usage limit is exclusive. For example, with a limit of 5, a count of 5
                    // already closes access.
                    if (registeredCount >= cryptoLicense.LicenseCount)
                    {
                        currentStatus = LicStatusMode.Expired;
                        RaiseLicStatus(LicStatusMode.Expired);
                        ApplyLicenseStatus(currentStatus, false);
                        MessageBox.Show(System.String.Format(StringTable.Get(10900), productName), StringTable.Get(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A count of 0 skips the comparison with the registered code.
                    if (registeredCount > 0)
                    {
                        string registeredCode = cryptoLicense.GetRegistredFloatingLic();
                        int current = FetchRegisteredCount(code, registeredCode);
                        // The count with the registered code is read a second time before access
                        // is closed. Closing happens only if both reads are below the first count.
                        if (registeredCount > current)
                        {
                            current = FetchRegisteredCount(code, registeredCode);
                            if (registeredCount > current)
                            {
                                currentStatus = LicStatusMode.Expired;
                                RaiseLicStatus(LicStatusMode.Expired);
                                ApplyLicenseStatus(currentStatus, false);
                                MessageBox.Show(System.String.Format(StringTable.Get(11114), productName), StringTable.Get(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    // Save runs only after every check above passes, and the refresh follows it.
                    cryptoLicense.Save();
                    LicStatusMode lcStat = RefreshLicenseStatus(false, false);
                    // A Floating result ends quietly; any other result shows the last status, with
                    // ActivationFailed mapped to a table string and other values shown by enum
                    // name.
                    if (lcStat == LicStatusMode.Floating) return;
                    string strmessage;

                    if (LastLicenseStatus == LicenseStatus.ActivationFailed)
                        strmessage = StringTable.Get(5417);
                    else
                        strmessage = LastLicenseStatus.ToString();

                    MessageBox.Show(System.String.Format(StringTable.Get(8757), strmessage), StringTable.Get(5631), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (cryptoLicense.AllowsOnlineCheck != true)       // The License code does not support names
            {
                // Only two refresh results change state here: Expired, and LicenseHandlerNotRan
                // while the license is not valid.
                LicStatusMode refreshedStatus = RefreshLicenseStatus(false, false);
                if (refreshedStatus == LicStatusMode.Expired)
                {
                    currentStatus = LicStatusMode.Expired;
                    RaiseLicStatus(LicStatusMode.Expired);
                }
                else if (refreshedStatus == LicStatusMode.LicenseHandlerNotRan && (cryptoLicense.Status != LicenseStatus.Valid))
                {
                    // Status is tested as bit flags, so any one of these six bits expires the
                    // license. Other non-valid states leave currentStatus unchanged. This path
                    // neither applies the status nor shows a message.
                    if ((cryptoLicense.Status.HasFlag(LicenseStatus.Expired)) ||
                        (cryptoLicense.Status.HasFlag(LicenseStatus.EvaluationExpired)) ||
                        (cryptoLicense.Status.HasFlag(LicenseStatus.EvaluationlTampered)) ||
                        (cryptoLicense.Status.HasFlag(LicenseStatus.UsageDaysExceeded)) ||
                        (cryptoLicense.Status.HasFlag(LicenseStatus.GenericFailure)) ||
                        (cryptoLicense.Status.HasFlag(LicenseStatus.Deactivated)))
                    {
                        currentStatus = LicStatusMode.Expired;
                        RaiseLicStatus(LicStatusMode.Expired);
                    }

                }
            }
        }

        private delegate void LeaseChangedHandler(bool isLeased);
    }
}
