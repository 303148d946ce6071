/*
 * Helpers for the licensing form that check license flags, pick a license mode, request leased
 * licenses, check user credentials and read machine facts. Most methods read the shared
 * cryptoLicense field. Others build a temporary CryptoLicenseEx that copies its ValidationKey, use
 * it, and call Destroy on it. A status or code mode decides how the flags are judged and which
 * service URL and settings file are used. Validation reports failure through an out error string
 * that holds the mode number and the flags it checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App;
using dranolix.Licensing.General;

namespace dranolix.Licensing
{
	public partial class NetLicenseForm : Form
	{
		#region Form events

		/// <summary>
		/// Each known mode gets its own prefix and verb, and any other value gets the generic
		/// "Unknown" text. For example, Online with AppId "X" gives "Online status: Looking for 'X'
		/// license...".
		/// </summary>
		private String GetStatusText(General.LicStatusMode intLicStatusMode)
		{
			// This only builds the status text shown to the user.
			if (intLicStatusMode == General.LicStatusMode.Manual)
				return "Assistance status: Verifying '" + AppId + "' license code...";
			else if (intLicStatusMode == General.LicStatusMode.Online)
				return "Online status: Looking for '" + AppId + "' license...";
			else if (intLicStatusMode == General.LicStatusMode.Floating)
				return "Network licensing status: Looking for '" + AppId + "' license...";
			else if (intLicStatusMode == General.LicStatusMode.Leased)
				return "Leased license status: Looking for '" + AppId + "' license...";
			else if (intLicStatusMode == General.LicStatusMode.Evaluation)
				return "Evaluation license status: Verifying '" + AppId + "' license code...";
			else
				return "Unknown licensing status: Looking for '" + AppId + "' license...";
		}

		/// <summary>
		/// Reads all flags from the shared cryptoLicense and requires a fixed combination for each
		/// mode. Modes with no branch here, such as Evaluation, fall through to false with strError
		/// left empty.
		/// </summary>
		private Boolean TryValidateStatus(General.LicStatusMode intLicStatusMode, out String strError)
		{
			strError = "";
			Boolean blnConstraint = cryptoLicense.HasAppID();
			Boolean blnAppMatch = cryptoLicense.HasAppIDMatch;
			Boolean blnMCodes = cryptoLicense.HasMachineCodesMatch();
			Boolean blnChanged = cryptoLicense.HasLicenseChanged;
			Boolean blnOverused = cryptoLicense.HasAppIDOveruse;
			Boolean blnOverage = cryptoLicense.HasAppIDOverage;
			Boolean blnInstallView = HasValidNetworkLicense();
			Boolean blnDateExpires = cryptoLicense.HasDateExpires;
			Int16 intMaxApps = cryptoLicense.AppIDMax;
			Int16 intAppsCount = cryptoLicense.AppIDsCount;
			DateTime dtOrigDateExpires = cryptoLicense.DateExpires;
			Boolean blnHasDateExpiresEx = cryptoLicense.HasDateExpires;
			
			if (intLicStatusMode == General.LicStatusMode.Online)
			{
				// Online requires a valid network license from HasValidNetworkLicense. The error
				// text does not include that flag, so two failures can produce the same message.
				if ((blnConstraint) && (blnAppMatch) && (blnMCodes) && (!blnChanged) && (!blnOverused) && (blnInstallView))
					return true;
				else
               strError = String.Format("Online/Assisted state: {0} ({1}, {2}, {3}, {4}, {5})", (int)intLicStatusMode, blnConstraint.ToInt(), blnAppMatch.ToInt(), blnMCodes.ToInt(), blnChanged.ToInt(), blnOverused.ToInt());
				
			}
			else if (intLicStatusMode == General.LicStatusMode.Manual)
			{
				// This rule matches Online except that it requires no valid network license, so
				// one license state cannot pass both Manual and Online.
				if ((blnConstraint) && (blnAppMatch) && (blnMCodes) && (!blnChanged) && (!blnOverused) && (!blnInstallView))
					return true;
				else
               strError = String.Format("Online/Assisted state: {0} ({1}, {2}, {3}, {4}, {5})", (int)intLicStatusMode, blnConstraint.ToInt(), blnAppMatch.ToInt(), blnMCodes.ToInt(), blnChanged.ToInt(), blnOverused.ToInt());
			}
			else if (intLicStatusMode == General.LicStatusMode.Floating)
			{
				// Floating passes only when the app ID is overused but not over its overage and
				// does not match. The machine codes are not checked in this mode.
				if ((blnConstraint) && (!blnAppMatch) && (blnOverused) && (!blnOverage))
					return true;
				else
               strError = String.Format("Floating state: {0} ({1}, {2}, {3}, {4})", (int)intLicStatusMode, blnConstraint.ToInt(), blnAppMatch.ToInt(), blnOverused.ToInt(), blnOverage.ToInt());
			}
			else if (intLicStatusMode == General.LicStatusMode.Leased)
			{
				// Leased passes only when overuse and overage are both set.
				if ((blnConstraint) && (blnOverused) && (blnOverage))
					return true;
				else
               strError = String.Format("Leased state: {0} ({1}, {2}, {3})", (int)intLicStatusMode, blnConstraint.ToInt(), blnOverused.ToInt(), blnOverage.ToInt());
			}
			// Reached after any failed branch, with strError filled, and for modes that have no
			// branch, with strError still "".
			return false;
		}

 	   /// <summary>
 	   /// Applies the same rules as TryValidateStatus to a caller-supplied license, but without the
 	   /// network-license check, so Manual and Online share one rule here.
 	   /// </summary>
 	   private Boolean TryValidateLicense(General.CryptoLicenseEx objTmpCryptoLicense, General.LicStatusMode intLicStatusMode, out String strError)
		{
			strError = "";
			Boolean blnConstraint = objTmpCryptoLicense.HasAppID();
			Boolean blnAppMatch = objTmpCryptoLicense.HasAppIDMatch;
			Boolean blnMCodes = objTmpCryptoLicense.HasMachineCodesMatch();
			Boolean blnChanged = objTmpCryptoLicense.HasLicenseChanged;
			Boolean blnOverused = objTmpCryptoLicense.HasAppIDOveruse;
			
			if ((intLicStatusMode == General.LicStatusMode.Manual) || (intLicStatusMode == General.LicStatusMode.Online))
			{
				if ((blnConstraint) && (blnAppMatch) && (blnMCodes) && (!blnChanged) && (!blnOverused))
					return true;
				else
               strError = String.Format("Online/Assisted state: {0} ({1}, {2}, {3}, {4}, {5})", (int)intLicStatusMode, blnConstraint.ToInt(), blnAppMatch.ToInt(), blnMCodes.ToInt(), blnChanged.ToInt(), blnOverused.ToInt());
			}
			else if (intLicStatusMode == General.LicStatusMode.Floating)
			{
				// The overage flag is read only in the branches that use it.
				Boolean blnOverage = objTmpCryptoLicense.HasAppIDOverage;
				if ((blnConstraint) && (!blnAppMatch) && (blnOverused) && (!blnOverage))
					return true;
				else
               strError = String.Format("Floating state: {0} ({1}, {2}, {3}, {4})", (int)intLicStatusMode, blnConstraint.ToInt(), blnAppMatch.ToInt(), blnOverused.ToInt(), blnOverage.ToInt());
			}
			else if (intLicStatusMode == General.LicStatusMode.Leased)
			{
				Boolean blnOverage = objTmpCryptoLicense.HasAppIDOverage;
				if ((blnConstraint) && (blnOverused) && (blnOverage))
					return true;
				else
               strError = String.Format("Leased state: {0} ({1}, {2}, {3})", (int)intLicStatusMode, blnConstraint.ToInt(), blnOverused.ToInt(), blnOverage.ToInt());
			}
			// Each failed branch sets a non-empty message, so this returns false for those. A mode
			// with no branch, such as Evaluation, leaves strError as "" and returns true, which
			// differs from TryValidateStatus.
			return (strError == "");
		}
		
		/// <summary>
		/// Checks run in a fixed order. A missing app ID means Invalid. Next, overuse decides
		/// Floating (no overage) or Leased (overage) whatever the match flags say. Then a matching
		/// app and machine codes give Manual without a valid network license or Online with one.
		/// Evaluation is returned only when nothing earlier applies. For example: constraint true,
		/// overused true, overage false gives Floating.
		/// </summary>
		private General.LicCodeMode DetermineCodeMode()
		{
			Boolean blnConstraint = cryptoLicense.HasAppID();
			Boolean blnChanged = cryptoLicense.HasLicenseChanged;
			Boolean blnAppMatch = cryptoLicense.HasAppIDMatch;
			Boolean blnMCodes = cryptoLicense.HasMachineCodesMatch();
			Boolean blnOverused = cryptoLicense.HasAppIDOveruse;
			Boolean blnOverage = cryptoLicense.HasAppIDOverage;
			Boolean blnEvaluation = cryptoLicense.HasEvaluation();
			if (!blnConstraint)
				return General.LicCodeMode.Invalid;
			else if (blnOverused && !blnOverage)
				return General.LicCodeMode.Floating;
			else if (blnOverused)
				return General.LicCodeMode.Leased;
			else if (blnAppMatch && blnMCodes && !HasValidNetworkLicense())
            return General.LicCodeMode.Manual;
			else if (blnAppMatch && blnMCodes)
            return General.LicCodeMode.Online;
         else if (blnEvaluation)
            return General.LicCodeMode.Evaluation;
         else
            return General.LicCodeMode.Invalid;
		}

		/// <summary>
		/// Uses the same decision list as DetermineCodeMode on the given license. The Manual/Online
		/// split still calls the form's HasValidNetworkLicense, not anything on the passed license.
		/// </summary>
		private General.LicCodeMode ResolveCodeMode(General.CryptoLicenseEx objTmpCryptoLicense)
		{
			Boolean blnConstraint = objTmpCryptoLicense.HasAppID();
			Boolean blnChanged = objTmpCryptoLicense.HasLicenseChanged;
			Boolean blnAppMatch = objTmpCryptoLicense.HasAppIDMatch;
			Boolean blnMCodes = objTmpCryptoLicense.HasMachineCodesMatch();
			Boolean blnOverused = objTmpCryptoLicense.HasAppIDOveruse;
			Boolean blnOverage = objTmpCryptoLicense.HasAppIDOverage;
			Boolean blnEvaluation = objTmpCryptoLicense.HasEvaluation();
			if (!blnConstraint)
				return General.LicCodeMode.Invalid;
			else if (blnOverused && !blnOverage)
				return General.LicCodeMode.Floating;
			else if (blnOverused)
				return General.LicCodeMode.Leased;
			else if (blnAppMatch && blnMCodes && !HasValidNetworkLicense())
				return General.LicCodeMode.Manual;
			else if (blnAppMatch && blnMCodes)
				return General.LicCodeMode.Online;
			else if (blnEvaluation)
				return General.LicCodeMode.Evaluation;
			else
				return General.LicCodeMode.Invalid;
		}

		private String GetMachineCode()
		{
			return cryptoLicense.GetMachineCode();
		}

		/// <summary>
		/// Sets IsManual only for this one GetMachineCode call and resets it afterwards, so later
		/// calls to GetMachineCode use the normal mode.
		/// </summary>
		private String GetManualMachineCode()
		{
			cryptoLicense.IsManual = true;
			String strMachineCode = cryptoLicense.GetMachineCode();
			cryptoLicense.IsManual = false;
			return strMachineCode;
		}

		/// <summary>
		/// Loads the license file at the given path as an activation license. It removes a leased
		/// license whose lease has passed and removes the network license of an evaluation license.
		/// </summary>
		private void CheckLicense(String strAttributeData)
		{
			General.CryptoLicenseEx objTmpCryptoLicense = new General.CryptoLicenseEx();
			objTmpCryptoLicense.ValidationKey = cryptoLicense.ValidationKey;
			objTmpCryptoLicense.ProductCode = ProductCodes.Activation;
			objTmpCryptoLicense.PathToLicenseFile = strAttributeData;
			Boolean blnSuccess = objTmpCryptoLicense.Load();
			if (objTmpCryptoLicense.HasAppIDOverage)
			{
				if (objTmpCryptoLicense.HasLeaseExpires)
				{
					// Only licenses with overage and a lease expiry reach this check, which
					// compares the expiry against local time.
					if (objTmpCryptoLicense.LeaseExpires < DateTime.Now)
					{
						Boolean blnDeleted = objTmpCryptoLicense.DeleteLicense();
					}
				}
			}
			if (objTmpCryptoLicense.HasEvaluation()) {
				Boolean _blnDeleted = objTmpCryptoLicense.DeleteNetworkLicense();
			}
			objTmpCryptoLicense.Destroy();
		}

		/// <summary>
		/// Builds a leased-product license that uses the network service URL and settings file,
		/// then gives it the serial from FetchLeasedLicense. It returns that serial only when the
		/// flags pass the Leased rule and Status is Valid. Otherwise it shows a warning and returns
		/// "".
		/// </summary>
		private String RequestLeasedLicense()
		{
			General.CryptoLicenseEx objTmpCryptoLicense = new General.CryptoLicenseEx();
			objTmpCryptoLicense.ValidationKey = cryptoLicense.ValidationKey;
			objTmpCryptoLicense.ProductCode = ProductCodes.LeasedLicense;
			objTmpCryptoLicense.LicenseServiceUrl = GetServiceUrl(General.LicStatusMode.Leased);
			objTmpCryptoLicense.SettingsFilePath = GetSettingsFilePath(General.LicStatusMode.Leased);
			String strError;
			String strResult = "";
			String strLeasedLicense = FetchLeasedLicense();
			objTmpCryptoLicense.SerialCode = strLeasedLicense;
			if (TryValidateLicense(objTmpCryptoLicense, General.LicStatusMode.Leased, out strError))
			{
				LicenseStatus objLicenseStatus = objTmpCryptoLicense.Status;
				if (objLicenseStatus == LicenseStatus.Valid)
				{
					strResult = objTmpCryptoLicense.SerialCode;
				}
				else
				{
					String strErrorMessege;
					// ActivationFailed gets a readable explanation. Any other non-Valid status is
					// shown by its numeric value.
					if (objLicenseStatus == LicenseStatus.ActivationFailed)
					{
						strErrorMessege = "Failed to allocate a license; possibly, all available licenses are in use at the moment";
					}
					else
					{
						strErrorMessege = String.Format("License allocation failed ({0})", (int)objLicenseStatus);
					}
					MessageBox.Show(String.Format("Deactivation error: {0}.", strErrorMessege), "Credentials", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageBox.Show(String.Format("Leased deactivation cancelled; client validation fails.\r\n({0})", strError), "Deactivation Verification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Clears the service URL before Destroy.
			objTmpCryptoLicense.LicenseServiceUrl = "";
			objTmpCryptoLicense.Destroy();
			return strResult;
		}

		private Boolean IsRunAsAdministrator()
		{
			// While activationPending is set, this returns true without checking the Windows role.
			if (activationPending)
				return true;
			System.Security.Principal.WindowsIdentity objWindowsIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
			System.Security.Principal.WindowsPrincipal objWindowsPrincipal = new System.Security.Principal.WindowsPrincipal(objWindowsIdentity);
			// Otherwise it checks whether the current Windows identity is in the built-in
			// Administrators role.
			return objWindowsPrincipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// Repeats the dialog until the service answers "VALID" (returns true) or the user closes
		/// the dialog without OK (returns false). An "INVALID" answer or a WebException shows a
		/// warning and prompts again. Any other answer prompts again without a message.
		/// </summary>
		private Boolean PromptForCredentials(string title)
		{
			while (true)
			{
				DlgUsernamePassword objUsernamePassword = new DlgUsernamePassword();
				objUsernamePassword.strTitle = title;
				
				if (objUsernamePassword.ShowDialog() == DialogResult.OK)
				{
					String result = "";
					General.CryptoLicenseEx objTmpCryptoLicense = new General.CryptoLicenseEx();
					objTmpCryptoLicense.ValidationKey = cryptoLicense.ValidationKey;
					objTmpCryptoLicense.LicenseServiceUrl = GetServiceUrl(General.LicStatusMode.Leased);
					try
					{
						// Sends the entered user name and password as named parameters to the
						// leased service URL.
						result = objTmpCryptoLicense.CallWebMethod("", new string[] { "strUsername", "strPassword" }, new string[] { objUsernamePassword.strUsername, objUsernamePassword.strPassword });
					}
					catch (System.Net.WebException)
					{
						MessageBox.Show("Evaluation activation cancelled.\r\nBe sure that your device has a valid network connection.", "License Request Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					finally
					{
						// Runs whether the call succeeds or throws, so the temporary license is
						// destroyed on every attempt.
						objTmpCryptoLicense.Destroy();
					}

					if (result == "VALID")
					{
						return true;
					}
					else if (result == "INVALID")
					{
						MessageBox.Show("Evaluation activation could not be authorized.\r\nBe sure that you entered a valid user name and password.", "License Request Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					break;
				}
			}
			return false;
		}
		#endregion

		#region Interface methods
		/// <summary>
		/// Opens the LocalMachine hive in the registry view that matches the OS bitness. It reads
		/// InstallDate as seconds since the Unix epoch, so a value of 86400 gives one day after the
		/// epoch. It returns DateTime.MinValue when the subkey cannot be opened.
		/// </summary>
		public DateTime LocalWinInstallDate()
		{
			Microsoft.Win32.RegistryKey key = null;
			if (Environment.Is64BitOperatingSystem)
			{
				key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
				Microsoft.Win32.RegistryView.Registry64);
			}
			else
			{
				key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
				Microsoft.Win32.RegistryView.Registry32);
			}
			key = key.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false);
			if (key != null)
			{
				DateTime date = new DateTime(1970, 1, 1, 0, 0, 0);
				return date.AddSeconds(Convert.ToInt64(key.GetValue("InstallDate").ToString()));
			}
			return DateTime.MinValue;
		}

		public String LocalWinInstallDateAsString()
		{
			// Uses the default DateTime formatting of the current culture.
			return String.Format("{0}", LocalWinInstallDate());
		}

		public String GetMachineCodeActivation()
		{
			return GetManualMachineCode();
		}

		#endregion

		#region Private other utilities methods

		/// <summary>
		/// Online uses the internet URL, while Floating and Leased share the network URL. Each gets
		/// the same page path appended, and any other mode gets "".
		/// </summary>
		private String GetServiceUrl(General.LicStatusMode intLicStatusMode)
		{
			if (intLicStatusMode == General.LicStatusMode.Online)
				return serviceUrl.InternetURL + "/CL/platypus.aspx";
			else if (intLicStatusMode == General.LicStatusMode.Floating)
				return serviceUrl.NetworkURL + "/CL/platypus.aspx";
			else if (intLicStatusMode == General.LicStatusMode.Leased)
				return serviceUrl.NetworkURL + "/CL/platypus.aspx";
			else
				return "";
		}

		/// <summary>
		/// Follows the same mode mapping as GetServiceUrl, so Floating and Leased share the network
		/// settings file.
		/// </summary>
		private String GetSettingsFilePath(General.LicStatusMode intLicStatusMode)
		{
			if (intLicStatusMode == General.LicStatusMode.Online)
				return LicSrvcSettingsFilePathInternet;
			else if (intLicStatusMode == General.LicStatusMode.Floating)
				return LicSrvcSettingsFilePathNetwork;
			else if (intLicStatusMode == General.LicStatusMode.Leased)
				return LicSrvcSettingsFilePathNetwork;
			else
				return "";
		}
		#endregion
	}
}
