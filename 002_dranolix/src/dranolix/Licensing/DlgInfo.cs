/*
 * A fixed-size, centered dialog shows read-only multiline text; callers set the public strInfo
 * field after construction and before the form loads, and the Load handler copies it into the text
 * box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using App;

namespace dranolix.Licensing
{
    public class DlgInfo : Form
    {
        private IContainer components = null;
        public TextBox txtInfo;
        public string strInfo = "";

        public DlgInfo()
        {
            InitializeComponent();
        }

        private void DlgInfo_Load(object sender, EventArgs e)
        {
            // An empty strInfo keeps whatever text the designer gave the box.
            if (strInfo != "")
                txtInfo.Text = strInfo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            // txtInfo
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Font = new System.Drawing.Font(StringTable.Get(14117), 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.Location = new System.Drawing.Point(4, 12);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = StringTable.Get(14132);
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(954, 199);
            this.txtInfo.TabIndex = 0;
            
            //
            // DlgInfo
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(956, 217);
            this.Controls.Add(this.txtInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Get(14147);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Get(14147);
            this.Load += new System.EventHandler(this.DlgInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
