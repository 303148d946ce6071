/*
 * A modal dialog that collects a license server IP address and TCP port and accepts them only
 * after the server answers a test call. Callers set strIp and strPort before showing it. The Load
 * handler copies them into the controls. OK copies the checked values back only when ValidateData
 * succeeds. ValidateData checks the address and port formats, builds a service URL from them, and
 * calls a web method through a CryptoLicenseEx set up with the product's validation key. It then
 * parses the reply as a boolean. The test button runs the same check without closing the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using dranolix.Licensing.General;
using App;

namespace dranolix.Licensing
{
    public class DlgNetworkServerAddress : Form
    {
        private IContainer components;
        private Button btnCancel;
        private Label lblDiscription;
        private Button btnOk;
        private TextBox txtPortNum;
        private Label lblPortNum;
        private Button btnHelp;
        private Button btnTestConnection;
        private GroupBox groupBox1;
        private IPAddressControl txtServerAddress;
        /// <summary>
        /// These fields serve as both input and output: Load reads them to fill the controls, and
        /// OK overwrites them only after a successful check, so Cancel leaves the caller's values
        /// unchanged.
        /// </summary>
        public string strIp = "";
        public string strPort = "";
        /// <summary>
        /// This is the product id. It is used to look up the validation key in ProductRegistry and,
        /// once encoded, as the single argument of the test call.
        /// </summary>
        private string appId = "";

        public DlgNetworkServerAddress(string appId)
        {
            this.appId = appId;
            InitializeComponent();
        }

        #region Event Handlers
        private void DlgNetworkServerAddress_Load(object sender, EventArgs e)
        {
            // An empty strIp clears the address control, replacing the "..." text that
            // InitializeComponent puts there.
            if (strIp == "")
            {
                txtServerAddress.Text = "";
            }
            else
            {
                txtServerAddress.Text = strIp;
            }
            txtPortNum.Text = strPort;
        }

        private bool ValidateData()
        {
            if (!ActivationCodeDecoder.ValidateIPaddress(txtServerAddress.Text))
            {
                MessageBox.Show(Strings.S_IPADDRESS_ISNOTVALID2, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // The trimmed value is written back into the box, so the port that OK stores has no
            // surrounding spaces.
            txtPortNum.Text = txtPortNum.Text.Trim();
            if (!ActivationCodeDecoder.ValidatePort(txtPortNum.Text))
            {
                MessageBox.Show(Strings.S_TCPIPPORTNUM_OUTOFRANGE, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // Update paints the wait dialog before the web call blocks the UI thread.
            DlgPleaseWait dpw = new DlgPleaseWait(false);
            dpw.Show();
            dpw.Update();

            string serviceUrl = ActivationCodeDecoder.ConvertIpAndPortToUrl(txtServerAddress.Text, txtPortNum.Text) + Strings.S_CLIENTINFO;
            // The result starts as the false string, so a WebException leaves a value that reports
            // failure; Destroy in the finally block runs whether or not the call throws.
            string resultString = Strings.S_FALSE;
            CryptoLicenseEx serviceLicense = new CryptoLicenseEx();
            ProductInfo product = ProductRegistry.FindProduct(appId);
            serviceLicense.ValidationKey = product.ValidationKey;
            serviceLicense.LicenseServiceUrl = serviceUrl;
            try
            {
                resultString = serviceLicense.CallWebMethod(Strings.S_URLEXECUTENETWORK,
                    new string[] { Strings.S_PARAMTESTCONNECTION },
                    new string[] { ActivationCodeDecoder.Encode(appId) });
            }
            catch (System.Net.WebException)
            {
                resultString = Strings.S_FALSE;
            }
            finally
            {
                serviceLicense.Destroy();
            }
            dpw.ClosePleaseWaitDialog();

            // The reply text is parsed as a boolean, and only a true reply lets the check pass.
            if (!Boolean.Parse(resultString))
            {
                MessageBox.Show(Strings.S_UNABLETOCONNECTTOSERVER,
                    Strings.S_TESTCONNECTION,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            MessageBox.Show(Strings.S_CONNECTEDTOSERVERSUCCESSFULLY,
                Strings.S_TESTCONNECTION,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return true;
        }

        /// <summary>
        /// If any step of ValidateData fails, the dialog stays open with the user's input; the
        /// fields are updated only after the address, port and live connection all pass.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }

            strIp = txtServerAddress.Text;
            strPort = txtPortNum.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// This runs the full check, message boxes included, but ignores the result and leaves
        /// strIp and strPort untouched.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            ValidateData();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            DocumentLauncher.OpenDocument("");
        }

        /// <summary>
        /// The port box starts read-only; Ctrl+P makes it editable and white, and nothing in this
        /// dialog locks it again.
        /// </summary>
        private void txtPortNum_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Modifiers & Keys.Control) == Keys.Control)
            {
                if (e.KeyCode == Keys.P)
                {
                    txtPortNum.BackColor = Color.White;
                    txtPortNum.ReadOnly = false;
                }
            }
        }

        private void btnCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Modifiers & Keys.Control) == Keys.Control)
            {
                if (e.KeyCode == Keys.I)
                {
                    DlgInfo dlgInfo = new DlgInfo();
                    dlgInfo.strInfo = ConnectivityChecker.GetHardwareSummary();
                    dlgInfo.Show();
                }
            }
        }

        #endregion

        #region Visual Components

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDiscription = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtPortNum = new System.Windows.Forms.TextBox();
            this.lblPortNum = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtServerAddress = new dranolix.Licensing.General.IPAddressControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(221, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = Strings.S_CANCEL;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancel_KeyDown);
            // 
            // lblDiscription
            // 
            this.lblDiscription.AutoSize = true;
            this.lblDiscription.Location = new System.Drawing.Point(11, 22);
            this.lblDiscription.Name = "lblDiscription";
            this.lblDiscription.Size = new System.Drawing.Size(201, 13);
            this.lblDiscription.TabIndex = 0;
            this.lblDiscription.Text = Strings.S_ENTERLICENSESERVERADDRESS;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(110, 88);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(93, 29);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = Strings.S_OK;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtPortNum
            // 
            this.txtPortNum.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPortNum.Location = new System.Drawing.Point(438, 19);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.ReadOnly = true;
            this.txtPortNum.Size = new System.Drawing.Size(55, 20);
            this.txtPortNum.TabIndex = 4;
            this.txtPortNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPortNum_KeyDown);
            // 
            // lblPortNum
            // 
            this.lblPortNum.AutoSize = true;
            this.lblPortNum.Location = new System.Drawing.Point(403, 22);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(29, 13);
            this.lblPortNum.TabIndex = 3;
            this.lblPortNum.Text = Strings.S_PORT;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(332, 88);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(93, 29);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = Strings.S_HELP;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(339, 19);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(47, 22);
            this.btnTestConnection.TabIndex = 2;
            this.btnTestConnection.Text = Strings.S_TESTCONNECTION;
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtServerAddress);
            this.groupBox1.Controls.Add(this.txtPortNum);
            this.groupBox1.Controls.Add(this.btnTestConnection);
            this.groupBox1.Controls.Add(this.lblDiscription);
            this.groupBox1.Controls.Add(this.lblPortNum);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(511, 59);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.AllowInternalTab = false;
            this.txtServerAddress.AutoHeight = true;
            this.txtServerAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtServerAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtServerAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtServerAddress.Location = new System.Drawing.Point(218, 19);
            this.txtServerAddress.MinimumSize = new System.Drawing.Size(108, 20);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.ReadOnly = false;
            this.txtServerAddress.Size = new System.Drawing.Size(115, 20);
            this.txtServerAddress.TabIndex = 4;
            this.txtServerAddress.Text = "...";
            // 
            // DlgNetworkServerAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 133);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNetworkServerAddress";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Strings.S_FLOATING_NETWORK_LICENSE;
            this.Load += new System.EventHandler(this.DlgNetworkServerAddress_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
