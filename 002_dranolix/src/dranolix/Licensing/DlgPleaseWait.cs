/*
 * The modal wait dialog has no control box, so it can only be closed in code: directly, or through
 * the CloseDlg flag that a 50 ms timer polls.
 */
using System;
using System.Windows.Forms;

namespace dranolix.Licensing
{
    /// <summary>
    /// Shown while the licence is checked. Another thread closes it by setting CloseDlg: the
    /// dialog's own timer, running on the dialog's thread, sees the flag and closes it.
    /// </summary>
    public class DlgPleaseWait : Form
    {
        private Label lblMessage;
        private Timer closeTimer;
        /// <summary>
        /// Volatile, so a write from another thread is seen by the timer's reads on the dialog
        /// thread.
        /// </summary>
        private volatile bool closeDlg;

        public DlgPleaseWait(bool topMost)
        {
            InitializeComponent();
            TopMost = topMost;
        }

        public bool CloseDlg
        {
            get { return closeDlg; }
            set { closeDlg = value; }
        }

        /// <summary>
        /// This acts on the window directly, so it belongs on the dialog's thread; other threads
        /// set CloseDlg instead.
        /// </summary>
        public void ClosePleaseWaitDialog()
        {
            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Started here, so the timer ticks on the thread that shows the dialog.
            closeTimer.Start();
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            if (closeDlg)
            {
                // Stopped first, so no later tick closes the form a second time.
                closeTimer.Stop();
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is created without a components container, so it is disposed here.
            if (disposing)
                closeTimer.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.closeTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Please wait...";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // closeTimer
            // 
            this.closeTimer.Interval = 50;
            this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
            // 
            // DlgPleaseWait
            // 
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DlgPleaseWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
