/*
 * Runs the network license form: shows or hides its controls according to the license status and
 * the three combo selections, calls the license web service through a temporary CryptoLicenseEx,
 * and lets the user set the network server address. InitializeComboBoxes fills the combos and
 * hooks their handlers, and each handler re-runs ApplyLicenseStatus. OnActivateClick tries a
 * Floating activation with TryActivateOnline; if that fails it asks for a server address, then
 * asks for credentials and redraws the form. The methods share the form's currentStatus,
 * activationPending, serviceUrl and cryptoLicense fields.
 */
using System;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.Management;
using System.Security.Cryptography;
using System.Xml.XPath;
using Microsoft.Win32;
using App;
using dranolix.Licensing.General;
namespace dranolix.Licensing
{
    public partial class NetLicenseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns the parsed service result, or false if no usable service URL was found. The
		/// please-wait dialog is always created but is shown and closed only when bShowPleaseWait
		/// is true. Each message names the mode: one table string for Online and another for every
		/// other mode.
		/// </summary>
		private bool TryActivateOnline(LicStatusMode lms, bool bShowPleaseWait = false, bool bShowMessage = true)
		{
			DlgPleaseWait pleaseWaitDialog = new DlgPleaseWait(false);
			if (bShowPleaseWait)
			{
				pleaseWaitDialog.Show();
				pleaseWaitDialog.Update();
			}
			string strServiceUrl = GetServiceUrl(lms);
			// Returns before any web call, after closing the wait dialog first so it is not left
			// open behind the message box.
			if (strServiceUrl == StringTable.GetString(6107))
			{
				if (bShowPleaseWait)
				{
					pleaseWaitDialog.ClosePleaseWaitDialog();
				}
				MessageBox.Show(string.Format(StringTable.GetString(11987), lms == LicStatusMode.Online ? StringTable.GetString(12115) : StringTable.GetString(12100)), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// Stays at this default when the web call throws WebException, so the later parse uses
			// it.
			string strResult = StringTable.GetString(5914);
			CryptoLicenseEx crypto = new CryptoLicenseEx();
			crypto.ValidationKey = cryptoLicense.ValidationKey;
			crypto.LicenseServiceUrl = strServiceUrl;
			bool bConnectionFailed = false;
			try
			{
				strResult = crypto.CallWebMethod(StringTable.GetString(12256), new string[] { StringTable.GetString(10009) }, new string[] { GetSettingsFilePath(lms) });
			}
			catch (WebException)
			{
				bConnectionFailed = true;
			}
			finally
			{
				// Runs whether the call succeeds or throws, so the temporary CryptoLicenseEx is
				// destroyed on every path.
				crypto.Destroy();
			}
			if (bShowPleaseWait)
			{
				pleaseWaitDialog.ClosePleaseWaitDialog();
			}
			// When bShowMessage is false, a connection failure is not reported here and the method
			// goes on to parse the default result string.
			if (bShowMessage && bConnectionFailed)
			{
				MessageBox.Show(string.Format(StringTable.GetString(12299), lms == LicStatusMode.Online ? StringTable.GetString(12115) : StringTable.GetString(12100)), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if (bShowMessage && bool.Parse(strResult) == false)
			{
				MessageBox.Show(string.Format(StringTable.GetString(12414), lms == LicStatusMode.Online ? StringTable.GetString(12115) : StringTable.GetString(12100)), StringTable.GetString(5872), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return bool.Parse(strResult);
		}

		/// <summary>
		/// Calls a web method on the Online service URL with four parameters: the settings file
		/// path, strKey, this machine's code and an empty string. Returns the raw result text, or
		/// "" if the call throws WebException.
		/// </summary>
		private string FetchRemoteInfo(string strKey)
		{
			string strResult = "";
			CryptoLicenseEx crypto = new CryptoLicenseEx();
			crypto.ValidationKey = cryptoLicense.ValidationKey;
			crypto.LicenseServiceUrl = GetServiceUrl(LicStatusMode.Online);
			try
			{
				string[] paramNames = new string[] { StringTable.GetString(10009), StringTable.GetString(12580), StringTable.GetString(12601), StringTable.GetString(12636) };
				string[] paramValues = new string[] { GetSettingsFilePath(LicStatusMode.Online), strKey, crypto.GetMachineCode(), "" };
				strResult = crypto.CallWebMethod(StringTable.GetString(12527), paramNames, paramValues);
			}
			catch (WebException)
			{
			}
			finally
			{
				crypto.Destroy();
			}
			return strResult;
		}

		private void OnHelpButtonClick(object sender, System.EventArgs e)
		{
			DocumentLauncher.OpenDocument("");
		}

		private void OnInfoKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.I && e.Modifiers == (Keys.Shift | Keys.Control))
			{
				DlgInfo infoDialog = new DlgInfo();
				// Joins the OS major and minor version and the hardware summary, with table
				// strings between them, into one text; the dialog is shown without blocking the
				// form.
				infoDialog.strInfo = string.Concat(new object[] { StringTable.GetString(12665), Environment.OSVersion.Version.Major, StringTable.GetString(25), Environment.OSVersion.Version.Minor, StringTable.GetString(12678), ConnectivityChecker.GetHardwareSummary() });
				infoDialog.Show();
			}
		}

		/// <summary>
		/// Index 0 of FirstComboBox leads to the SecondComboBox choices (Floating or Leased), and
		/// index 1 leads to the ModeComboBox choices (Online or Manual). ApplyLicenseStatus depends
		/// on these positions.
		/// </summary>
		void InitializeComboBoxes()
		{
			FirstComboBox.Items.Insert(0, StringTable.GetString(12683));
			FirstComboBox.Items.Insert(1, StringTable.GetString(12718));
			SecondComboBox.Items.Insert(0, StringTable.GetString(12761));
			SecondComboBox.Items.Insert(1, StringTable.GetString(12794));
			ModeComboBox.Items.Insert(0, StringTable.GetString(12823));
			ModeComboBox.Items.Insert(1, StringTable.GetString(12836));
			FirstComboBox.SelectedIndex = 0;
			SecondComboBox.SelectedIndex = 0;
			ModeComboBox.SelectedIndex = 0;
			// The handlers are attached only after the initial indexes are set, so setting those
			// indexes does not trigger ApplyLicenseStatus.
			FirstComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPrimaryComboChanged);
			SecondComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSecondaryComboChanged);
			ModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTertiaryComboChanged);
		}

		/// <summary>
		/// Sets control visibility and text for lms. The combo handlers pass Expired with
		/// bKeepSelection true, so the ActivationType overrides are skipped and the user's choice
		/// stays.
		/// </summary>
		private void ApplyLicenseStatus(LicStatusMode lms, bool bKeepSelection = false)
        {
	        // Stored so OnActivateClick can redraw the form for the same status later.
	        currentStatus = lms;
            bool bServerSettingsIsVisible = IsRunAsAdministrator();
            // Expired, RequiresActivation and Evaluation count as not installed and show the
            // activation controls; every other status shows the installed view with return
            // buttons.
            bool bIsInstalled = (lms != LicStatusMode.Expired && lms != LicStatusMode.RequiresActivation && lms != LicStatusMode.Evaluation);
            if (bIsInstalled == false)
            {
	            // VM limit mode locks both combos at index 0 whatever bKeepSelection is. Giving
	            // SelectedIndex a new value raises SelectedIndexChanged, so the hooked handlers
	            // run this method again with Expired and true before this call goes on.
	            if( LimitMode == LimitOptions.VM )
	            { 
		            FirstComboBox.SelectedIndex = 0;
		            FirstComboBox.Enabled = false;
		            SecondComboBox.SelectedIndex = 0;
		            SecondComboBox.Enabled = false;
	            }
            }
            if (bIsInstalled == false)
            {
	            if (bKeepSelection == false)
	            {
		            // Types 1 to 3 force FirstComboBox to 0 and types 4 to 6 force it to 1. Types
		            // 2 and 5 lock SecondComboBox at 0, and types 3 and 6 lock it at 1. Any other
		            // value leaves the selections as they are. For example, type 3 gives First 0
		            // and Second 1, so only ActivateLeasedButton is shown below.
		            if (ActivationType == 1 || ActivationType == 2 || ActivationType == 3)
		            {
			            FirstComboBox.SelectedIndex = 0;
			            if( ActivationType == 2)
						{
							SecondComboBox.SelectedIndex = 0;
							SecondComboBox.Enabled = false;
						}
						if (ActivationType == 3)
						{
							SecondComboBox.SelectedIndex = 1;
							SecondComboBox.Enabled = false;
						}
		            }
		            else if (ActivationType == 4 || ActivationType == 5 || ActivationType == 6)
		            {
			            FirstComboBox.SelectedIndex = 1;
			            if (ActivationType == 5)
			            {
				            SecondComboBox.SelectedIndex = 0;
				            SecondComboBox.Enabled = false;
			            }
			            if (ActivationType == 6)
			            {
				            SecondComboBox.SelectedIndex = 1;
				            SecondComboBox.Enabled = false;
			            }
		            }
	            }
            }
            // Read after the overrides above, so the visibility below reflects any forced
            // selection.
            int iLicType = FirstComboBox.SelectedIndex;
            int iLicEvalType = SecondComboBox.SelectedIndex;
            int iServerType = ModeComboBox.SelectedIndex;
            FirstComboBox.Visible = !bIsInstalled;
            SecondComboBox.Visible = !bIsInstalled && iLicType == 0;
            ModeComboBox.Visible = !bIsInstalled && iLicType == 1;
            VersionTextBox.Visible = bIsInstalled;
            ModeTextBox.Visible = bIsInstalled;
            // With the combo indexes at 0 or 1, exactly one of the four activate buttons is
            // visible when not installed, and each return button matches one installed mode.
            ActivateFloatingButton.Visible = !bIsInstalled && iLicType == 0 && iLicEvalType == 0;
            ActivateLeasedButton.Visible = !bIsInstalled && iLicType == 0 && iLicEvalType == 1;
            ActivateOnlineButton.Visible = !bIsInstalled && iLicType == 1 && iServerType == 0;
            ActivateManualButton.Visible = !bIsInstalled && iLicType == 1 && iServerType == 1;
            ReturnFloatingButton.Visible = bIsInstalled && lms == LicStatusMode.Floating;
            ReturnLeasedButton.Visible = bIsInstalled && lms == LicStatusMode.Leased;
            ReturnOnlineButton.Visible = bIsInstalled && lms == LicStatusMode.Online;
            ReturnManualButton.Visible = bIsInstalled && lms == LicStatusMode.Manual;
            // Server settings follow whether the process runs as administrator, not the license
            // status.
            EighthGroupBox.Enabled = bServerSettingsIsVisible;
            NinthGroupBox.Visible = bServerSettingsIsVisible;
            KeyTextBox.BackColor = SystemColors.ControlLight;
            CodeTextBox.BackColor = SystemColors.ControlLight;
            MachineCodeTextBox.BackColor = SystemColors.ControlLight;
            if (bServerSettingsIsVisible)
            {
	            // Administrators get no admin-activate button and an empty validity label. Other
	            // users see the button only for activation types 1 to 3, each case with its own
	            // label text.
	            AdminActivateButton.Hide();
	            ValidityLabel.Text = "";
            }
            else if (ActivationType == 1 || ActivationType == 2 || ActivationType == 3)
            {
	            AdminActivateButton.Show();
	            ValidityLabel.Text = bServerSettingsIsVisible ? "" : StringTable.GetString(12851);
            }
            else
            {
	            AdminActivateButton.Hide();
	            ValidityLabel.Text = bServerSettingsIsVisible ? "" : StringTable.GetString(13097);
            }
            // The not-installed view clears the validity text and shows the key controls only for
            // FirstComboBox index 0. It shows the contact, machine code and copy controls only for
            // index 1 with ModeComboBox at 1, and only to an administrator. It returns early, so
            // the installed-view settings below are not applied.
            if (bIsInstalled == false)
            {
	            ValidityTextBox.Text = "";

	            VersionLabel.Text = StringTable.GetString(4324);
	            ModeLabel.Text =(iLicType == 0?StringTable.GetString(13538):StringTable.GetString(13487) );
	            KeyLabel.Visible = (iLicType == 0 ? bServerSettingsIsVisible:false);
	            KeyTextBox.Visible = (iLicType== 0 ? bServerSettingsIsVisible:false);
	            FloatingInfoButton.Visible = (iLicType == 0 ? bServerSettingsIsVisible:false);
	            ServerSettingsButton.Visible = (iLicType == 0 ? bServerSettingsIsVisible:false);

	            CodeLabel.Visible = false;
	            CodeTextBox.Visible = false;
	            ContactLabel.Visible = (iLicType != 1 || iServerType != 1 ? false : bServerSettingsIsVisible);
	            MachineCodeTextBox.Visible = (iLicType != 1 || iServerType != 1 ? false : bServerSettingsIsVisible);
	            CopyButton.Visible = (iLicType != 1 || iServerType != 1 ? false : bServerSettingsIsVisible);

	            return;
            }

	            Hashtable hash = cryptoLicense.ReadLicenseStatus(StringTable.GetString(13579));
            // If the status table is empty or lacks the key, ValidityTextBox keeps its previous
            // text.
            if (hash.Count != 0)
            {
	            if (hash.ContainsKey(StringTable.GetString(13582)))
	            {
		            ValidityTextBox.Text = "Installed network license for:" +hash[StringTable.GetString(13582)].ToString();
	            }
            }
            VersionLabel.Text = "Current network server";
            if (lms == LicStatusMode.Floating)
            {
	            // The Online and Manual texts are the same table strings used for the ModeComboBox
	            // items.
	            ModeTextBox.Text = StringTable.GetString(13663);
            }
            else if (lms == LicStatusMode.Leased)
            {
	            ModeTextBox.Text = StringTable.GetString(13680);
            }
            else if (lms == LicStatusMode.Online)
            {
	            ModeTextBox.Text = StringTable.GetString(12823);
            }
            else if (lms == LicStatusMode.Manual)
            {
	            ModeTextBox.Text = StringTable.GetString(12836);
            }
            else
            {
	            ModeTextBox.Text = "";
            }
            bool bLeasedOrFloating = (lms == LicStatusMode.Floating || lms == LicStatusMode.Leased);
            ModeLabel.Text = (bLeasedOrFloating ? StringTable.GetString(13734) : StringTable.GetString(13693));

            VersionTextBox.Text = (bLeasedOrFloating ? StringTable.GetString(12100) : StringTable.GetString(13761));
            KeyLabel.Visible = (bLeasedOrFloating ? bServerSettingsIsVisible : false);
            KeyTextBox.Visible = (bLeasedOrFloating ? bServerSettingsIsVisible : false);
            FloatingInfoButton.Visible = (bLeasedOrFloating ? bServerSettingsIsVisible : false);
            ServerSettingsButton.Visible = (bLeasedOrFloating ? bServerSettingsIsVisible : false);
            // The code text box appears only for Online and the machine code box only for Manual.
            // OnCopyClick relies on this to pick which one to copy.
            CodeLabel.Visible = (lms != LicStatusMode.Online ? false : bServerSettingsIsVisible);
            CodeTextBox.Visible = (lms != LicStatusMode.Online ? false : bServerSettingsIsVisible);
            ContactLabel.Visible = (lms != LicStatusMode.Manual ? false : bServerSettingsIsVisible);
            MachineCodeTextBox.Visible = (lms != LicStatusMode.Manual ? false : bServerSettingsIsVisible);
            CopyButton.Visible = (lms == LicStatusMode.Online || lms == LicStatusMode.Manual ? bServerSettingsIsVisible : false);
        }

		private void OnPrimaryComboChanged(object sender, System.EventArgs e)
		{
			ApplyLicenseStatus(LicStatusMode.Expired, true);
		}

		private void OnSecondaryComboChanged(object sender, System.EventArgs e)
		{
			ApplyLicenseStatus(LicStatusMode.Expired, true);
		}

		private void OnTertiaryComboChanged(object sender, System.EventArgs e)
		{
			ApplyLicenseStatus(LicStatusMode.Expired, true);
		}

		private void OnServerSettingsClick(object sender, System.EventArgs e)
		{
			//server IP and port
			String strIpFromKey, strPortFromKey;
			// Splits the saved network URL into IP and port. An IP that fails validation becomes
			// blank, and an invalid port becomes a default port string from the table.
			ActivationCodeDecoder.ConvertUrlToIpAndPort(serviceUrl.NetworkURL, out strIpFromKey, out strPortFromKey);

			DlgNetworkServerAddress networkServerAddressDialog = new DlgNetworkServerAddress(AppId);
			networkServerAddressDialog.strIp = ActivationCodeDecoder.ValidateIPaddress(strIpFromKey) ? strIpFromKey : "";
			networkServerAddressDialog.strPort = ActivationCodeDecoder.ValidatePort(strPortFromKey) ? strPortFromKey : StringTable.GetString(10414);
			if (networkServerAddressDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Only OK changes anything: the IP is shown in black and the URL rebuilt from IP
				// and port is saved. Cancel leaves the form and the saved URL as they were.
				KeyTextBox.Text = networkServerAddressDialog.strIp;
				KeyTextBox.ForeColor = System.Drawing.Color.Black;
				//Save server IP and port
				serviceUrl.NetworkURL = ActivationCodeDecoder.ConvertIpAndPortToUrl(networkServerAddressDialog.strIp, networkServerAddressDialog.strPort);
				serviceUrl.Save();
			}
		}

		private void OnOpenWebsiteClick(object sender, System.EventArgs e)
		{
			// Opens a support page, passing a table string as the start argument.
			Process.Start("https://support.example/hc/en-us/sections/360006718233", StringTable.GetString(13809));
		}

		private void OnActivateClick(object sender, System.EventArgs e)
		{
			// Only activation types 1 to 3 can activate here; any other type returns at once.
			if (ActivationType == 1 || ActivationType == 2 || ActivationType == 3)
			{
				// If the Floating activation fails, the user is asked for a server address. Cancel
				// aborts, while OK saves the address and goes on to the credential prompt without
				// retrying activation.
				if (TryActivateOnline(LicStatusMode.Floating, true, true) == false)
				{
					//server IP and port
					String strIpFromKey, strPortFromKey;
					ActivationCodeDecoder.ConvertUrlToIpAndPort(serviceUrl.NetworkURL, out strIpFromKey, out strPortFromKey);

					DlgNetworkServerAddress networkServerAddressDialog = new DlgNetworkServerAddress(AppId);
					networkServerAddressDialog.strIp = ActivationCodeDecoder.ValidateIPaddress(strIpFromKey) ? strIpFromKey : "";
					networkServerAddressDialog.strPort = ActivationCodeDecoder.ValidatePort(strPortFromKey) ? strPortFromKey : StringTable.GetString(10414);
					if (networkServerAddressDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						KeyTextBox.Text = networkServerAddressDialog.strIp;
						KeyTextBox.ForeColor = System.Drawing.Color.Black;
						//Save server IP and port
						serviceUrl.NetworkURL = ActivationCodeDecoder.ConvertIpAndPortToUrl(networkServerAddressDialog.strIp, networkServerAddressDialog.strPort);
						serviceUrl.Save();
					}
					else return;
				}
			}
			else return;

			if(PromptForCredentials(StringTable.GetString(13858)) == true)
			{
				activationPending = true;
				// Passes bKeepSelection false so the ActivationType overrides are applied again on
				// the redraw.
				ApplyLicenseStatus(currentStatus, false);
			}
		}

		private void OnCopyClick(object sender, System.EventArgs e)
		{
			// The visible box decides what is copied: the code box in the Online view, otherwise
			// the machine code box.
			string strCode = (CodeTextBox.Visible ? CodeTextBox.Text : MachineCodeTextBox.Text);
			// Clipboard.SetText throws on an empty string, so an empty code clears the clipboard
			// instead.
			if (String.IsNullOrEmpty(strCode))
			{
				Clipboard.Clear();
				return;
			}
			Clipboard.SetText(strCode);
		}
	}
}
