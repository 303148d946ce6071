using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using App;

namespace dranolix.Licensing.General
{
    /// <summary>
    /// The licence engine. It holds one licence code and evaluates it against the product's
    /// validation key, reads and writes it in the licence file, and calls the licence service.
    /// A licence code is "payload.signature", both base64: the payload is lines of "name=value"
    /// fields, the signature an RSA signature (SHA-1, PKCS#1) of the payload. Only a code whose
    /// signature verifies with the validation key (read by LicenseKeyPair) gives any field, so a
    /// missing, malformed or unverified code leaves every Has... false and Status GenericFailure.
    /// Fields: AppID (the instance the code is issued to: this machine's code for a local licence),
    /// MachineCodes (comma separated), Seats (of a network licence), Instances, Lease, Expires,
    /// UsageLimit, EvalDays, Online (1: checked on the network service), Serial, UserData.
    /// The licence file holds the code on its first line and the runs made on its second.
    /// </summary>
    internal class CryptoLicenseEx
    {
        private static readonly HashSet<string> countedRuns = new HashSet<string>();
        private string parsedCode;
        private string parsedKey;
        private string loadedCode;
        private Dictionary<string, string> fields;
        private StateKind lastState = StateKind.Expired;

        internal event LicStatusChangeCallback StatusChanged;
        internal event EventHandler AboutClicked;
        internal event EventHandler ExpiredClicked;
        internal event EventHandler SupportClicked;

        internal string ValidationKey { get; set; } = "";
        internal string LicenseServiceUrl { get; set; } = "";
        internal string SettingsFilePath { get; set; } = "";
        internal string SerialCode { get; set; } = "";
        internal string PathToLicenseFile { get; set; } = "";
        internal ProductCodes ProductCode { get; set; }
        internal string licFailureReason { get; set; } = "";
        internal string ExternalIPAdr { get; set; } = "";
        internal bool IsManual { get; set; }
        internal bool CheckWoSn { get; set; }
        internal bool StoreLicenseInFile { get; set; }
        internal int UsageCount { get; private set; }

        internal static string XPATH
        {
            get { return Properties.Settings.Default.XPATH; }
        }

        internal static string XHASH
        {
            get { return Properties.Settings.Default.XHASH; }
        }

        /// <summary>
        /// A serial is eight groups of four letters or digits, joined by dashes.
        /// </summary>
        internal static bool IsSerial(string text)
        {
            return text != null && Regex.IsMatch(text.Trim(), "^[A-Za-z0-9]{4}(-[A-Za-z0-9]{4}){7}$");
        }

        #region The held code

        private Dictionary<string, string> Fields
        {
            get
            {
                if (fields == null || parsedCode != SerialCode || parsedKey != ValidationKey)
                {
                    parsedCode = SerialCode;
                    parsedKey = ValidationKey;
                    fields = Verify(SerialCode, ValidationKey);
                }
                return fields;
            }
        }

        private static Dictionary<string, string> Verify(string code, string validationKey)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                string[] parts = code.Trim().Split('.');
                byte[] payload = Convert.FromBase64String(parts[0]);
                LicenseKeyPair key = LicenseKeyPair.ParseKeyPair(Convert.FromBase64String(validationKey));
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(new RSAParameters { Exponent = key.Exponent.Data, Modulus = key.Modulus.Data });
                    if (parts.Length != 2 || !rsa.VerifyData(payload, "SHA1", Convert.FromBase64String(parts[1])))
                        return result;
                }
                AddPairs(result, Encoding.UTF8.GetString(payload), "\n");
            }
            catch (Exception)
            {
                // A malformed code or an unreadable validation key: nothing verifies.
            }
            return result;
        }

        private static void AddPairs(IDictionary target, string text, string separator)
        {
            foreach (string entry in text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = entry.IndexOf('=');
                if (equals > 0)
                    target[entry.Substring(0, equals)] = entry.Substring(equals + 1);
            }
        }

        private string Field(string name)
        {
            string value;
            return Fields.TryGetValue(name, out value) ? value : "";
        }

        private int Number(string name)
        {
            int value;
            int.TryParse(Field(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        private DateTime Date(string name)
        {
            DateTime value;
            DateTime.TryParse(Field(name), CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
            return value;
        }

        internal LicenseStatus Status
        {
            get
            {
                if (Fields.Count == 0)
                    return LicenseStatus.GenericFailure;
                if (HasEvaluation() && EvaluationDays < 0)
                    return LicenseStatus.EvaluationExpired;
                if (LicenseExpired || (HasLeaseExpires && LeaseExpires < DateTime.Now))
                    return LicenseStatus.Expired;
                if (HasUsageLimit && UsageCount > UsageLimit)
                    return LicenseStatus.UsageDaysExceeded;
                return LicenseStatus.Valid;
            }
        }

        internal bool HasAppID()
        {
            return Field("AppID") != "";
        }

        internal bool HasAppIDMatch
        {
            get { return HasAppID() && Field("AppID") == GetMachineCode(); }
        }

        internal bool HasMachineCodesMatch()
        {
            return Array.IndexOf(Field("MachineCodes").Split(','), GetMachineCode()) >= 0;
        }

        /// <summary>
        /// The licence file was changed by someone else since it was loaded or saved.
        /// </summary>
        internal bool HasLicenseChanged
        {
            get { return loadedCode != null && File.Exists(PathToLicenseFile) && ReadStoredCode() != loadedCode; }
        }

        /// <summary>
        /// A network code serves more instances than the one it is issued to.
        /// </summary>
        internal bool HasAppIDOveruse
        {
            get { return IsNetwork; }
        }

        /// <summary>
        /// A leased code runs past its seats until its lease ends.
        /// </summary>
        internal bool HasAppIDOverage
        {
            get { return HasLeaseExpires; }
        }

        internal Int16 AppIDMax
        {
            get { return (Int16)Number("Seats"); }
        }

        internal Int16 AppIDsCount
        {
            get { return (Int16)Number("Instances"); }
        }

        internal int LicenseCount
        {
            get { return Number("Seats"); }
        }

        internal bool IsNetwork
        {
            get { return LicenseCount > 0; }
        }

        internal bool AllowsOnlineCheck
        {
            get { return Field("Online") == "1"; }
        }

        internal bool HasDateExpires
        {
            get { return Field("Expires") != ""; }
        }

        internal DateTime DateExpires
        {
            get { return Date("Expires"); }
        }

        internal bool LicenseExpired
        {
            get { return HasDateExpires && DateExpires < DateTime.Now; }
        }

        internal bool HasLeaseExpires
        {
            get { return Field("Lease") != ""; }
        }

        internal DateTime LeaseExpires
        {
            get { return Date("Lease"); }
        }

        internal bool HasUsageLimit
        {
            get { return Field("UsageLimit") != ""; }
        }

        internal int UsageLimit
        {
            get { return Number("UsageLimit"); }
        }

        internal bool HasEvaluation()
        {
            return Field("EvalDays") != "";
        }

        /// <summary>
        /// Evaluation days left after today; the evaluation starts when the licence file is written.
        /// </summary>
        internal int EvaluationDays
        {
            get
            {
                DateTime start = File.Exists(PathToLicenseFile) ? File.GetCreationTime(PathToLicenseFile) : DateTime.Now;
                return Number("EvalDays") - (DateTime.Now - start).Days - 1;
            }
        }

        internal string SerialFromCode()
        {
            return Field("Serial");
        }

        internal bool ValidateSlots(int slots)
        {
            return IsNetwork && LicenseCount >= slots;
        }

        /// <summary>
        /// The entries of the code's UserData field, "name=value" each, split at the separator.
        /// </summary>
        internal Hashtable ReadLicenseStatus(string separator)
        {
            Hashtable table = new Hashtable();
            AddPairs(table, Field("UserData"), separator);
            return table;
        }

        internal string GetMachineCode()
        {
            return IsManual ? ConnectivityChecker.ComputeMachineId(false, false, true) : ConnectivityChecker.ComputeMachineId();
        }

        #endregion

        #region The licence file

        private string ReadStoredCode()
        {
            string[] lines = File.ReadAllLines(PathToLicenseFile);
            return lines.Length > 0 ? lines[0] : "";
        }

        /// <summary>
        /// Reads the licence file and evaluates its code; true when the code verifies. A code with a
        /// usage limit counts one run per process.
        /// </summary>
        internal bool Load()
        {
            if (!File.Exists(PathToLicenseFile))
                return false;
            string[] lines = File.ReadAllLines(PathToLicenseFile);
            loadedCode = SerialCode = lines.Length > 0 ? lines[0] : "";
            int runs;
            UsageCount = lines.Length > 1 && int.TryParse(lines[1], out runs) ? runs : 0;
            if (HasUsageLimit && countedRuns.Add(PathToLicenseFile))
            {
                UsageCount++;
                Save();
            }
            // Raised when a code that was in force is no longer.
            StateKind state = Status == LicenseStatus.Valid ? StateKind.Active : StateKind.Expired;
            if (lastState == StateKind.Active && state != StateKind.Active && StatusChanged != null)
                StatusChanged(this, new StatusEventArgs { State = state });
            lastState = state;
            return Fields.Count > 0;
        }

        internal bool Save()
        {
            if (!StoreLicenseInFile)
                return false;
            File.WriteAllLines(PathToLicenseFile, new string[] { SerialCode, UsageCount.ToString(CultureInfo.InvariantCulture) });
            loadedCode = SerialCode;
            return true;
        }

        internal bool DeleteLicense()
        {
            if (!File.Exists(PathToLicenseFile))
                return false;
            File.Delete(PathToLicenseFile);
            return true;
        }

        internal bool DeleteNetworkLicense()
        {
            return IsNetwork && DeleteLicense();
        }

        /// <summary>
        /// This machine's registered code: the one in the licence file.
        /// </summary>
        internal string GetRegistredFloatingLic()
        {
            return File.Exists(PathToLicenseFile) ? ReadStoredCode() : "";
        }

        /// <summary>
        /// Drops the held code; the object can load again.
        /// </summary>
        internal void Destroy()
        {
            SerialCode = "";
            loadedCode = null;
            UsageCount = 0;
        }

        internal void ResetLicense()
        {
            Destroy();
            licFailureReason = "";
        }

        #endregion

        #region The licence service

        internal string EncryptValue(string value)
        {
            return new StringCipher(StringCipher.PrimaryTag).Encrypt(value);
        }

        internal string DecryptValue(string value)
        {
            return new StringCipher(StringCipher.PrimaryTag).Decrypt(value);
        }

        /// <summary>
        /// Posts the method, the product code and the named values to LicenseServiceUrl and returns
        /// the reply. WebException when there is no usable address, the service cannot be reached,
        /// or it refuses.
        /// </summary>
        internal string CallWebMethod(string method, string[] names, string[] values)
        {
            Uri uri;
            if (!Uri.TryCreate(LicenseServiceUrl, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                throw new WebException("No licence service address: " + LicenseServiceUrl, WebExceptionStatus.NameResolutionFailure);
            NameValueCollection form = new NameValueCollection();
            form.Add("method", method);
            form.Add("product", ProductCode.ToString());
            for (int i = 0; i < names.Length; i++)
                form.Add(names[i], values[i]);
            using (WebClient client = new WebClient())
            {
                return Encoding.UTF8.GetString(client.UploadValues(uri, form));
            }
        }

        /// <summary>
        /// Activates a serial online: the service answers with the licence code, which is held.
        /// </summary>
        internal ActivationResult GenActivationRequest(string serial)
        {
            try
            {
                SerialCode = CallWebMethod("activate", new string[] { "serial", "machineCode", "settings" }, new string[] { serial, GetMachineCode(), SettingsFilePath });
            }
            catch (WebException)
            {
                return ActivationResult.ConnectionFailed;
            }
            return Fields.Count > 0 ? ActivationResult.Success : ActivationResult.InvalidCode;
        }

        /// <summary>
        /// Deactivates the held code on the service and deletes the licence file; null when the
        /// service cannot be reached or refuses.
        /// </summary>
        internal string GetDeactivationCode()
        {
            try
            {
                string reply = CallWebMethod("deactivate", new string[] { "code", "machineCode" }, new string[] { SerialCode, GetMachineCode() });
                DeleteLicense();
                return reply;
            }
            catch (WebException)
            {
                return null;
            }
        }

        internal bool CloseFloatingConnection()
        {
            return ReleaseOnService("closefloating");
        }

        internal bool CancelRegistredLeasedLic()
        {
            return ReleaseOnService("cancellease");
        }

        private bool ReleaseOnService(string method)
        {
            try
            {
                CallWebMethod(method, new string[] { "code", "settings" }, new string[] { GetRegistredFloatingLic(), SettingsFilePath });
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        internal int GetActiveUserCount()
        {
            int count;
            int.TryParse(CallWebMethod("activeusers", new string[] { "settings" }, new string[] { SettingsFilePath }), out count);
            return count;
        }

        #endregion
    }
}
