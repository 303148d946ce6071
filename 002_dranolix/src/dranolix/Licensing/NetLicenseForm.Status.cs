/*
 * Checks, shows and reports the licence state of the form, and asks the licence service for seat
 * counts and slots. InitializeLicense must run first: it sets AppId, the service URL, the settings
 * paths and the serial store, and then loads or seeds the licence file. Outside trial it also
 * subscribes to licence events and starts a two-minute timer. RefreshLicenseStatus reloads the
 * shared cryptoLicense, maps its code mode to a status mode, writes the status text and passes the
 * result to ApplyLicenseStatus. ValidateLicense and the slot check each build a temporary
 * CryptoLicenseEx that copies the shared validation key and uses the URL and settings path for the
 * chosen mode.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Net;
using System.Threading;
using System.Management;
using System.Windows.Forms;
using App;

namespace dranolix.Licensing
{
    public partial class NetLicenseForm : Form
    {
        /// <summary>
        /// Builds a temporary licence with the shared validation key and the remote product code.
        /// It returns false, with no message from this method, only when TryActivateOnline fails.
        /// After that it shows one of three messages and returns true, so the user learns whether
        /// the licence is valid only from the message box.
        /// </summary>
        bool ValidateLicense(dranolix.Licensing.General.LicStatusMode mode)
        {
            dranolix.Licensing.General.CryptoLicenseEx license = new dranolix.Licensing.General.CryptoLicenseEx();
            license.ValidationKey = cryptoLicense.ValidationKey;
            license.ProductCode = ProductCodes.Remote;

            bool valid = false;

            // The online step runs before the service URL and settings path are set on the
            // temporary licence, so it does not depend on them.
            if (!TryActivateOnline(mode, false, true))
                return false;

            license.LicenseServiceUrl = GetServiceUrl(mode);
            license.SettingsFilePath = GetSettingsFilePath(mode);

            // Online mode is valid when an activation request for the stored serial code succeeds.
            // Floating and leased modes fetch a serial code and are valid only when
            // ResolveCodeMode reports the same mode back. Any other mode is treated as invalid.
            if (mode == dranolix.Licensing.General.LicStatusMode.Online)
            {
                ActivationResult r = license.GenActivationRequest(serialCodeStore.SerialCode);
                valid = r == ActivationResult.Success;
            }
            else if (mode == dranolix.Licensing.General.LicStatusMode.Floating)
            {
                license.SerialCode = FetchFloatingLicense();
                valid = ResolveCodeMode(license) == dranolix.Licensing.General.LicCodeMode.Floating;
            }
            else if (mode == dranolix.Licensing.General.LicStatusMode.Leased)
            {
                license.SerialCode = FetchLeasedLicense();
                valid = ResolveCodeMode(license) == dranolix.Licensing.General.LicCodeMode.Leased;
            }
            else
                valid = false;

            if (!valid)
            {
                MessageBox.Show(StringTable.Get(9651), StringTable.Get(9728), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Example: with LicenseCount 10 and 7 active users, the status message is
                // formatted with the mode, 7 and 3 free seats. With 5 licences and 7 users, the
                // over-use warning is shown instead. Equal counts still take the status path, with
                // 0 free.
                int vLicCount = license.LicenseCount;
                int activeUserCount = license.GetActiveUserCount();

                if (vLicCount < activeUserCount)
                {
                    MessageBox.Show(StringTable.Get(9767), StringTable.Get(9728), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(string.Format(StringTable.Get(9816), mode, activeUserCount, vLicCount - activeUserCount), StringTable.Get(9728), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // Runs on both the valid and the invalid path, after the message has been dismissed.
            license.Destroy();

            return true;
        }

        /// <summary>
        /// Calls a web method on the shared licence with three named parameters, then decrypts the
        /// reply and parses it as an integer. It returns -1 when the call throws, when the
        /// decrypted text is null or empty, or when it does not parse. For example, a reply that
        /// decrypts to "12" gives 12, and "abc" gives -1.
        /// </summary>
        int FetchRegisteredCount(string licenseCode, string registeredCode)
        {
            int validCountInt = -1;

            try
            {
                string validCount = "";

                string[] names = new string[] { StringTable.Get(9986), StringTable.Get(10009), StringTable.Get(10042) };
                // The licence code is encrypted and the application id is encoded before being
                // sent. The registered code is sent as it is.
                string[] values = new string[] { cryptoLicense.EncryptValue(licenseCode), ActivationCodeDecoder.Encode(AppId), registeredCode };
                validCount = cryptoLicense.CallWebMethod("datacntlic4", names, values);

                // The reply is decrypted before parsing, so the parse check applies to the plain
                // text and not to the raw reply.
                validCount = cryptoLicense.DecryptValue(validCount);

                if (null != validCount && "" != validCount)
                {
                    int validCountInt2;
                    if (int.TryParse(validCount, out validCountInt2))
                        return validCountInt2;
                }
            }
            catch
            { }

            return validCountInt;
        }

        public nint LicRevision { get { return LIC_REVISION; } }
        public nint LicStatusReceiver { get { return LIC_STATUS_RECEIVER; } }

        internal int ActivationType
        {
            get { return activationMode; }
            set { activationMode = value; }
        }

        public string ExternalIPAddress{  get { return externalIPAddress; } }

        internal dranolix.Licensing.General.LimitOptions LimitMode
        {
            get { return currentLimits; }
            set { currentLimits = value; }
        }

        string LicSrvcSettingsFilePathInternet
        {
            get { return settingsFilePathInternet; }
            set { settingsFilePathInternet = value; }
        }
        string LicSrvcSettingsFilePathNetwork
        {
            get { return settingsFilePathNetwork; }
            set { settingsFilePathNetwork = value; }
        }

        LicenseStatus LastLicenseStatus
        {
            get { return lastStatusCode; }
            set { lastStatusCode = value; }
        }

        /// <summary>
        /// Both setters throw a plain Exception for null, empty or whitespace-only values. Because
        /// the setters are private, only this class can assign these values, and InitializeLicense
        /// does so before anything reads AppId.
        /// </summary>
        public string AppId { get { return appId; } private set { if (System.String.IsNullOrWhiteSpace(value)) throw new System.Exception("Application Id invalid"); appId = value; } }
        public string AppSubId { get { return appSubId; } private set { if (System.String.IsNullOrWhiteSpace(value)) throw new System.Exception("Application SubId invalid"); appSubId = value; } }

        /// <summary>
        /// Read from the executing assembly each time the property is used, not cached.
        /// </summary>
        System.Version ProgramVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// The flag is set before Close, so it is already true while the form closes. Any exception
        /// from Close is swallowed.
        /// </summary>
        public void CloseNetLicenseForm()
        {
            try
            {
                closeAllowed = true;
                Close();
            }
            catch { }
        }

        /// <summary>
        /// The order matters here: the controls are created first, AppId is set (it throws on a
        /// blank value) before every use of it, and the licence file path is built only after the
        /// validation key and product code have been assigned.
        /// </summary>
        void InitializeLicense(string csAppId, string validationKey, int cryptoKey)
        {
            InitializeComponent();

            InitializeComboBoxes();

            AppId = csAppId;

            Crypto crypto = new Crypto(cryptoKey);
            IsTrial = crypto.CheckTrial(AppId);

            serviceUrl = LicSrvcUrl.Load(AppId);

            LicSrvcSettingsFilePathInternet = StringTable.Get(10183) + AppId + @"\licSrvcUrlAddressInternet.xml";
            // Unlike the Internet setting, which is a file path, the network setting holds the
            // encoded application id.
            LicSrvcSettingsFilePathNetwork = ActivationCodeDecoder.Encode(AppId);

            serialCodeStore = SerialCodeFile.Load(AppId);

            cryptoLicense.ValidationKey = validationKey;
            cryptoLicense.ProductCode = ProductCodes.Default;

            Environment.SpecialFolder specialCommonApplicationData = System.Environment.SpecialFolder.CommonApplicationData;
            string path = Environment.GetFolderPath(specialCommonApplicationData);
            string dranolixDir = "\\DRANOLIX";
            string licenseDir = "\\license";
            // This gives CommonApplicationData\DRANOLIX\license\<AppId>. The directory is created
            // when it is missing, so the .lic file path below always has an existing parent.
            string fullDranolixDirectory = System.IO.Path.Combine(path + dranolixDir + licenseDir, AppId);
            if (!System.IO.Directory.Exists(fullDranolixDirectory))
            {
                System.IO.Directory.CreateDirectory(fullDranolixDirectory);
            }
            string licFile = System.IO.Path.Combine(fullDranolixDirectory, AppId + ".lic");
            // CheckLicense receives the file path before the path is given to cryptoLicense and
            // loaded.
            CheckLicense(licFile);
            cryptoLicense.PathToLicenseFile = licFile;
            cryptoLicense.StoreLicenseInFile = true;

            // When the file cannot be loaded, the product's evaluation code from the registry is
            // saved to it, so the next load finds a code. If the product is not registered, the
            // licence stays unloaded.
            if (!cryptoLicense.Load())
            {
                ProductInfo licData = ProductRegistry.FindProduct(AppId);
                if (licData != null)
                {
                    cryptoLicense.SerialCode = licData.EvaluationCode;
                    cryptoLicense.Save();
                }
            }

            // Only non-trial installs get the event handlers and the timer. The 120000 ms interval
            // fires CheckLicenseStatus every two minutes.
            if (!IsTrial)
            {
                cryptoLicense.StatusChanged += new LicStatusChangeCallback(HandleStateChanged);
                cryptoLicense.AboutClicked += new EventHandler(OnAboutClick);
                cryptoLicense.ExpiredClicked += new EventHandler(OnExpiredClick);
                cryptoLicense.SupportClicked += new EventHandler(OnSupportClick);

                RefreshTimer.Interval = 120000;
                RefreshTimer.Tick += new EventHandler(CheckLicenseStatus);
                RefreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the text boxes from the product registry, the service URL and the serial store.
        /// The network URL is then split into an IP address and a port. A valid IP is shown as it
        /// is. Otherwise a red prompt appears, and for activation types 1 to 3 the address dialog
        /// opens. OK saves the new URL, and cancelling closes the whole form.
        /// </summary>
        void UpdateDisplay(object sender, System.EventArgs e)
        {
            ProductInfo licData = ProductRegistry.FindProduct(AppId);
            ProductNameTextBox.Text = licData.Name;
            AppIdTextBox.Text = AppId;
            MachineCodeTextBox.Text = GetMachineCodeActivation();
            InternetUrlTextBox.Text = serviceUrl.InternetURL;
            CodeTextBox.Text = serialCodeStore.SerialCode;

            ActivateFloatingButton.Text = StringTable.Get(10284);
            ActivateLeasedButton.Text = StringTable.Get(10284);
            ActivateOnlineButton.Text = StringTable.Get(10284);
            ActivateManualButton.Text = StringTable.Get(10284);

            ReturnFloatingButton.Text = "Return";
            ReturnLeasedButton.Text = "Return";
            ReturnOnlineButton.Text = "Return";
            ReturnManualButton.Text = "Return";

            System.Windows.Forms.ToolTip ctt = new System.Windows.Forms.ToolTip();
            ctt.SetToolTip(CopyButton, "Click to edit the Internet Address");

            string csIP, csPort;
            ActivationCodeDecoder.ConvertUrlToIpAndPort(serviceUrl.NetworkURL, out csIP, out csPort);
            if (ActivationCodeDecoder.ValidateIPaddress(csIP))
            {
                KeyTextBox.Text = csIP;
            }
            else
            {
                KeyTextBox.Text = "Please enter the IP address of the main computer";
                KeyTextBox.ForeColor = System.Drawing.Color.Red;

                if (ActivationType == 1 || ActivationType == 2 || ActivationType == 3)
                {
                    DlgNetworkServerAddress dlgIpPort = new DlgNetworkServerAddress(AppId);
                    dlgIpPort.strIp = ActivationCodeDecoder.ValidateIPaddress(csIP) ? csIP : "";
                    // Example: when the stored port fails validation, the dialog is pre-filled
                    // with 7466.
                    dlgIpPort.strPort = ActivationCodeDecoder.ValidatePort(csPort) ? csPort : "7466";
                    if (dlgIpPort.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        KeyTextBox.Text = dlgIpPort.strIp;
                        KeyTextBox.ForeColor = System.Drawing.Color.Black;
                        serviceUrl.NetworkURL = ActivationCodeDecoder.ConvertIpAndPortToUrl(dlgIpPort.strIp, dlgIpPort.strPort);
                        serviceUrl.Save();
                    }
                    else
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached through the LicStatus event. Otherwise every
        /// subscriber receives the given mode as Result.
        /// </summary>
        void RaiseLicStatus(dranolix.Licensing.General.LicStatusMode status)
        {
            if (licStatusHandler != null)
            {
                LicStatusEventArgs lr = new LicStatusEventArgs();
                lr.Result = status;
                licStatusHandler(this, lr);
            }
        }

        public event LicStatusEventHandler LicStatus
        {
            add { licStatusHandler += value; }
            remove { licStatusHandler -= value; }
        }

        /// <summary>
        /// In WinForms, marking KeyPress as handled stops the typed character from reaching the
        /// control, so every control wired to this handler rejects keyboard input.
        /// </summary>
        void IgnoreKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Runs on the wait thread. ShowDialog blocks that thread until the dialog closes.
        /// </summary>
        void ShowWaitDialog()
        {
            waitDialog.ShowDialog();
        }

        /// <summary>
        /// Reloads the licence from its file and derives a status mode from the code mode and the
        /// licence status. It writes the status text, hands the mode to ApplyLicenseStatus and
        /// returns it. When csUpdateStatus is true, a wait dialog runs on a background thread for
        /// the whole reload.
        /// </summary>
        dranolix.Licensing.General.LicStatusMode RefreshLicenseStatus(bool showMessage = false, bool csUpdateStatus = true)
        {
            // The thread is always created but is started and joined only when csUpdateStatus is
            // true.
            System.Threading.Thread waitThread = new System.Threading.Thread(new System.Threading.ThreadStart(ShowWaitDialog));

            if (csUpdateStatus)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Created before the thread starts, so the close below always reaches this dialog.
                waitDialog = new DlgPleaseWait(true);
                waitThread.IsBackground = true;
                waitThread.Start();
            }

            // Clearing the URL and settings path makes Load read the licence without network
            // service settings. The floating settings are put back only when DetermineCodeMode
            // reports Floating, before Status is read.
            cryptoLicense.Destroy();

            cryptoLicense.LicenseServiceUrl = "";
            cryptoLicense.SettingsFilePath = "";
            cryptoLicense.Load();
            dranolix.Licensing.General.LicCodeMode lcm = DetermineCodeMode();
            dranolix.Licensing.General.LicStatusMode lsm;
            if (lcm == Licensing.General.LicCodeMode.Invalid)
            {
                StatusTextBox.ForeColor = System.Drawing.Color.Red;
                // A null or empty serial code shows "Invalid". Any other code that fails gives the
                // trial-validation message.
                if (cryptoLicense.SerialCode == "" || cryptoLicense.SerialCode == null)
                    StatusTextBox.Text = "Invalid";
                else
                    StatusTextBox.Text = "Trial validation failed";
                lsm = Licensing.General.LicStatusMode.Invalid;
            }
            else
            {
                if(lcm == dranolix.Licensing.General.LicCodeMode.Floating)
                {
                    cryptoLicense.LicenseServiceUrl = GetServiceUrl(dranolix.Licensing.General.LicStatusMode.Floating);
                    cryptoLicense.SettingsFilePath = GetSettingsFilePath(dranolix.Licensing.General.LicStatusMode.Floating);
                }
                string s = "";
                LicenseStatus licenseStatus = cryptoLicense.Status;
                LastLicenseStatus = licenseStatus;
                string limitMsg = "";
                // Example: a limit of 10 with 7 uses gives "3 times remining", and exactly 0 left
                // gives the exceeded text. An expiry date, when present, replaces this message, so
                // the date wins over the usage count.
                if (cryptoLicense.HasUsageLimit)
                {
                    int remaining = cryptoLicense.UsageLimit - cryptoLicense.UsageCount;
                    if (remaining == 0)
                        limitMsg = "Limit is exceeded";
                    else
                        limitMsg = remaining + " times remining";
                }
                if (cryptoLicense.HasDateExpires)
                {
                    string dateExpire = "Expires: ";
                    DateTime dt = cryptoLicense.DateExpires;
                    limitMsg = dateExpire + dt.ToShortDateString();
                }
                // A status other than Valid forces Invalid whatever the code mode is. Floating
                // mode gets no suffix text.
                if (licenseStatus != LicenseStatus.Valid)
                {
                    lsm = dranolix.Licensing.General.LicStatusMode.Invalid;
                }
                else if (lcm == dranolix.Licensing.General.LicCodeMode.Evaluation)
                {
                    // One day is added to the count: EvaluationDays 4 shows "5 Days left".
                    s = (cryptoLicense.EvaluationDays + 1) + " Days left";
                    lsm = dranolix.Licensing.General.LicStatusMode.Evaluation;
                }
                else if (lcm == dranolix.Licensing.General.LicCodeMode.Manual)
                {
                    s = limitMsg;
                    lsm = dranolix.Licensing.General.LicStatusMode.Manual;
                }
                else if (lcm == dranolix.Licensing.General.LicCodeMode.Online)
                {
                    s = limitMsg;
                    lsm = dranolix.Licensing.General.LicStatusMode.Online;
                }
                else if (lcm == dranolix.Licensing.General.LicCodeMode.Floating)
                {
                    lsm = dranolix.Licensing.General.LicStatusMode.Floating;
                }
                else if (lcm == dranolix.Licensing.General.LicCodeMode.Leased)
                {
                    s = "Activation will expire on: " + cryptoLicense.LeaseExpires;
                    lsm = Licensing.General.LicStatusMode.Leased;
                }
                else
                    lsm = dranolix.Licensing.General.LicStatusMode.Invalid;

                if (licenseStatus != LicenseStatus.Valid)
                {
                    StatusTextBox.ForeColor = System.Drawing.Color.Red;
                    StatusTextBox.Text = "Invalid";
                }
                else
                {
                    StatusTextBox.ForeColor = System.Drawing.Color.Green;
                    if (lcm == dranolix.Licensing.General.LicCodeMode.Evaluation)
                        StatusTextBox.Text = "Activated Evaluation           " + s;
                    else
                        StatusTextBox.Text = "Activated by license code   " + s;
                }
            }

            if (csUpdateStatus)
            {
                // Setting CloseDlg and then joining waits until the wait thread has left
                // ShowDialog, so the cursor is restored only after the dialog is gone.
                waitDialog.CloseDlg = true;
                waitThread.Join();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            if (showMessage)
            {
                MessageBox.Show(StatusTextBox.Text, "License status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // The pending flag is cleared before ApplyLicenseStatus runs, on every path, including
            // Invalid.
            activationPending = false;

            ApplyLicenseStatus(lsm, false);

            // Brings the form to the front only when it is already shown.
            if (this.Visible)
                Activate();

            return lsm;
        }

        /// <summary>
        /// Returns false without contacting anything for non-network licences. Otherwise it checks
        /// 4 slots.
        /// </summary>
        bool HasValidNetworkLicense()
        {
            if (cryptoLicense.IsNetwork)
                return cryptoLicense.ValidateSlots(4);

            return false;
        }

        bool UseLicenseSlots(int slots)
        {
            return cryptoLicense.ValidateSlots(slots);
        }

        /// <summary>
        /// Asks the service at the URL for this mode to take slots for the code and station,
        /// sending the settings path, the encrypted code and the station. The result starts as a
        /// string-table default that is kept when a WebException occurs. Other exceptions
        /// propagate, but the temporary licence is destroyed in finally either way.
        /// Convert.ToBoolean accepts "True" or "False" in any case and throws FormatException for
        /// other text.
        /// </summary>
        bool UseLicenseSlots(dranolix.Licensing.General.LicStatusMode mode, string code, string station)
        {
            string result = StringTable.Get(5914);
            dranolix.Licensing.General.CryptoLicenseEx cryptoSvr = new Licensing.General.CryptoLicenseEx();
            cryptoSvr.ValidationKey = cryptoLicense.ValidationKey;
            cryptoSvr.LicenseServiceUrl = GetServiceUrl(mode);
            try
            {
                result = cryptoSvr.CallWebMethod(StringTable.Get(10736), new string[] {
                    StringTable.Get(10009), StringTable.Get(9986), StringTable.Get(10777) }
                , new string[] {
                    GetSettingsFilePath(mode), cryptoSvr.EncryptValue(code), station }
                );
            }
            catch (System.Net.WebException)
            {
            }
            finally
            {
                cryptoSvr.Destroy();
            }

            return System.Convert.ToBoolean(result);
        }

        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        void NoOp()
        {
        }
    }
}
