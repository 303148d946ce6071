/*
 * The constructor sets the title and message, gives one line for an online serial or several for a
 * manual code, and can lock the text against editing.
 */
using System.Windows.Forms;

namespace dranolix.Licensing
{
    /// <summary>
    /// Asks for, or shows, an online serial (one line) or a manual activation code (several lines).
    /// </summary>
    public class DlgActivationCode : Form
    {
        private Label lblMessage;
        private TextBox txtCode;
        private Button btnOk;
        private Button btnCancel;

        public DlgActivationCode(bool online, string title, string message, bool readOnly)
        {
            InitializeComponent();
            Text = title;
            lblMessage.Text = message;
            txtCode.Multiline = !online;
            txtCode.ReadOnly = readOnly;
        }

        public string ActivationCode
        {
            // Trimmed, so spaces or line breaks pasted around a code are dropped.
            get { return txtCode.Text.Trim(); }
            set { txtCode.Text = value; }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 40);
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(12, 52);
            this.txtCode.Name = "txtCode";
            this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCode.Size = new System.Drawing.Size(400, 60);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(236, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 28);
            this.btnOk.Text = Strings.S_OK;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(327, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.Text = Strings.S_CANCEL;
            // 
            // DlgActivationCode
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 160);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgActivationCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
