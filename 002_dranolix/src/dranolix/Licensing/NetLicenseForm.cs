/*
 * Windows Forms dialog class that holds the controls and state for license handling: key and code
 * entry boxes, activate, validate and return buttons for floating, online, manual and leased use,
 * status display fields and a refresh timer. Both constructors pass the application id, validation
 * key and an optional integer to InitializeLicense, and the four-argument form assigns AppSubId
 * first. Status, limits, activation mode and settings paths are kept per instance, while the
 * external IP address and the close flag are static and so shared by every instance of the form.
 * Dispose frees the component container before the base form cleans up.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using dranolix.Licensing.General;

namespace dranolix.Licensing
{
	public partial class NetLicenseForm : Form
	{		
		public nint LIC_REVISION = 1037;
		public nint LIC_STATUS_RECEIVER = 1067;
        private const string InvalidStatusKey = "ForInvalidStatus";

        /// <summary>
        /// Container for non-control components; it is disposed only on the explicit Dispose path,
        /// and may be null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button ValidateFloatingButton;
        private System.Windows.Forms.Button ReturnFloatingButton;
        private TextBox KeyTextBox;
        private Label KeyLabel;
        private Button ActivateFloatingButton;
        private Button HideButton;
        private Button ValidateOnlineButton;
        private System.Windows.Forms.TextBox CodeTextBox;
        private System.Windows.Forms.Label CodeLabel;
        private Button ReturnOnlineButton;
        private Button ActivateOnlineButton;
        private System.Windows.Forms.TextBox InternetUrlTextBox;
        private System.Windows.Forms.Label NameLabel;
        private Button ReturnManualButton;
        private Button ActivateManualButton;
        private Button CheckStatusButton;
        private Button ValidateLeasedButton;
        private Button ReturnLeasedButton;
        private Button ActivateLeasedButton;

        private System.Windows.Forms.GroupBox FirstGroupBox;
        private System.Windows.Forms.GroupBox SecondGroupBox;
        private System.Windows.Forms.Button FloatingInfoButton;
        private System.Windows.Forms.Button OnlineInfoButton;
        private System.Windows.Forms.GroupBox ThirdGroupBox;
        private System.Windows.Forms.TextBox StatusTextBox;
        private System.Windows.Forms.TextBox MachineCodeTextBox;
        private System.Windows.Forms.Label ServerLabel;
        private System.Windows.Forms.Label ContactLabel;
        private System.Windows.Forms.TextBox AppIdTextBox;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.GroupBox FourthGroupBox;
        private System.Windows.Forms.GroupBox FifthGroupBox;
        private System.Windows.Forms.GroupBox SixthGroupBox;
        private System.Windows.Forms.Button HelpDocumentButton;
        private System.Windows.Forms.TextBox ProductNameTextBox;
        private System.Windows.Forms.Label ProductLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.TextBox VersionTextBox;
        private System.Windows.Forms.ComboBox FirstComboBox;
        private System.Windows.Forms.ComboBox SecondComboBox;
        private Label ModeLabel;
        private System.Windows.Forms.TextBox ModeTextBox;
        private System.Windows.Forms.ComboBox ModeComboBox;
        private System.Windows.Forms.GroupBox SeventhGroupBox;
        private System.Windows.Forms.GroupBox EighthGroupBox;
        private Button ServerSettingsButton;
        private System.Windows.Forms.GroupBox NinthGroupBox;

        private Button WebsiteButton;
        private System.Windows.Forms.Label ValidityLabel;
        private System.Windows.Forms.TextBox ValidityTextBox;
        private System.Windows.Forms.Button AdminActivateButton;
        private System.Windows.Forms.Button CopyButton;
        private System.Windows.Forms.Timer RefreshTimer;
        private LicSrvcUrl serviceUrl;
        private SerialCodeFile serialCodeStore;
        /// <summary>
        /// Public and defaults to false, so callers can read or set it directly.
        /// </summary>
        public bool IsTrial = false;
        /// <summary>
        /// Static, so one value is shared by every instance of the form rather than kept per
        /// dialog.
        /// </summary>
        private static string externalIPAddress = "";
        /// <summary>
        /// Same value as the Win32 WM_QUERYENDSESSION message id (0x11), which Windows sends when
        /// the user session is ending.
        /// </summary>
        private static int WM_QUERYENDSESSION = 17;
        private bool limitsChecked=false;
        private LimitOptions currentLimits;
        private bool activationPending = false;

        private DlgPleaseWait waitDialog;
        /// <summary>
        /// Public and true by default.
        /// </summary>
        public bool _showDlgWait = true;		
		private LicStatusMode currentStatus;

        private LicStatusEventHandler licStatusHandler;        
		private int activationMode = 0;
		private string settingsFilePathInternet;
		private string settingsFilePathNetwork;
		private string appId = "";
		private string appSubId = "";
		/// <summary>
		/// Static, so one setting applies to every open instance of the form at once.
		/// </summary>
		private static bool closeAllowed = false;
		/// <summary>
		/// Created when the field is initialized, so each form gets its own instance before either
		/// constructor body runs.
		/// </summary>
		private CryptoLicenseEx cryptoLicense = new CryptoLicenseEx();
		private App.LicenseStatus lastStatusCode;


		public NetLicenseForm(string appId, string validationKey, int pwTrl = 0)
		{
			InitializeLicense(appId, validationKey, pwTrl);
		}

		public NetLicenseForm(string appId, string appSubId, string validationKey, int pwTrl = 0)
		{
			// Assigned before InitializeLicense, so the sub id is already set when that call runs.
			AppSubId = appSubId;
			InitializeLicense(appId, validationKey, pwTrl);
		}

		protected override void Dispose(bool disposing)
		{
			// True only for an explicit Dispose call; on the finalizer path managed objects may
			// already be collected and are not touched.
			if (disposing)
			{
				// The container can be null, so it is checked before it is released.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Always reached on both paths, so the base Form still releases its own resources such
			// as the window handle.
			base.Dispose(disposing);
		}
	}
}
