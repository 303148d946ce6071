namespace dranolix.Licensing
{
    partial class DlgProductKey
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OK_btn = new System.Windows.Forms.Button();
            this.Clear_btn = new System.Windows.Forms.Button();
            this.tb__0 = new System.Windows.Forms.TextBox();
            this.tb__1 = new System.Windows.Forms.TextBox();
            this.tb__2 = new System.Windows.Forms.TextBox();
            this.tb__3 = new System.Windows.Forms.TextBox();
            this.tb__4 = new System.Windows.Forms.TextBox();
            this.tb__5 = new System.Windows.Forms.TextBox();
            this.tb__6 = new System.Windows.Forms.TextBox();
            this.tb__7 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.OK_btn.Location = new System.Drawing.Point(290, 50);
            this.OK_btn.Name = "button1";
            this.OK_btn.Size = new System.Drawing.Size(75, 23);
            this.OK_btn.TabIndex = 9;
            this.OK_btn.Text = "OK";
            this.OK_btn.UseVisualStyleBackColor = true;
            this.OK_btn.Click += new System.EventHandler(this.OK_btn_Click);
            // 
            // button2
            // 
            this.Clear_btn.Location = new System.Drawing.Point(205, 50);
            this.Clear_btn.Name = "button2";
            this.Clear_btn.Size = new System.Drawing.Size(75, 23);
            this.Clear_btn.TabIndex = 8;
            this.Clear_btn.Text = "Clear";
            this.Clear_btn.UseVisualStyleBackColor = true;
            this.Clear_btn.Click += new System.EventHandler(this.Clear_btn_Click);
            // 
            // textBox1
            // 
            this.tb__0.Location = new System.Drawing.Point(12, 12);
            this.tb__0.Name = "textBox1";
            this.tb__0.Size = new System.Drawing.Size(60, 20);
            this.tb__0.TabIndex = 0;
            this.tb__0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__0.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // textBox2
            // 
            this.tb__1.Location = new System.Drawing.Point(82, 12);
            this.tb__1.Name = "textBox2";
            this.tb__1.Size = new System.Drawing.Size(60, 20);
            this.tb__1.TabIndex = 1;
            this.tb__1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__1.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.tb__1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_tbKeyDown);
            // 
            // textBox3
            // 
            this.tb__2.Location = new System.Drawing.Point(152, 12);
            this.tb__2.Name = "textBox3";
            this.tb__2.Size = new System.Drawing.Size(60, 20);
            this.tb__2.TabIndex = 2;
            this.tb__2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__2.TextChanged += new System.EventHandler(this.textBox3_TextChanged);
            this.tb__2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox3_tbKeyDown);
            // 
            // textBox4
            // 
            this.tb__3.Location = new System.Drawing.Point(222, 12);
            this.tb__3.Name = "textBox4";
            this.tb__3.Size = new System.Drawing.Size(60, 20);
            this.tb__3.TabIndex = 3;
            this.tb__3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__3.TextChanged += new System.EventHandler(this.textBox4_TextChanged);
            this.tb__3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox4_tbKeyDown);
            // 
            // textBox5
            // 
            this.tb__4.Location = new System.Drawing.Point(292, 12);
            this.tb__4.Name = "textBox5";
            this.tb__4.Size = new System.Drawing.Size(60, 20);
            this.tb__4.TabIndex = 4;
            this.tb__4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__4.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
            this.tb__4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox5_tbKeyDown);
            // 
            // textBox6
            // 
            this.tb__5.Location = new System.Drawing.Point(362, 12);
            this.tb__5.Name = "textBox6";
            this.tb__5.Size = new System.Drawing.Size(60, 20);
            this.tb__5.TabIndex = 5;
            this.tb__5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__5.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
            this.tb__5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox6_tbKeyDown);
            // 
            // textBox7
            // 
            this.tb__6.Location = new System.Drawing.Point(432, 12);
            this.tb__6.Name = "textBox7";
            this.tb__6.Size = new System.Drawing.Size(60, 20);
            this.tb__6.TabIndex = 6;
            this.tb__6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__6.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            this.tb__6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox7_tbKeyDown);
            // 
            // textBox8
            // 
            this.tb__7.Location = new System.Drawing.Point(502, 12);
            this.tb__7.Name = "textBox8";
            this.tb__7.Size = new System.Drawing.Size(60, 20);
            this.tb__7.TabIndex = 7;
            this.tb__7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb__7.TextChanged += new System.EventHandler(this.textBox8_TextChanged);
            this.tb__7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox8_tbKeyDown);
            // 
            // DlgProductKey
            // 
            this.AcceptButton = this.OK_btn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 94);
            this.Controls.Add(this.OK_btn);
            this.Controls.Add(this.Clear_btn);
            this.Controls.Add(this.tb__7);
            this.Controls.Add(this.tb__6);
            this.Controls.Add(this.tb__5);
            this.Controls.Add(this.tb__4);
            this.Controls.Add(this.tb__3);
            this.Controls.Add(this.tb__2);
            this.Controls.Add(this.tb__1);
            this.Controls.Add(this.tb__0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgProductKey";
            this.ShowIcon = false;
            this.Text = "Enter Product Key";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button OK_btn;
        private System.Windows.Forms.Button Clear_btn;
        private System.Windows.Forms.TextBox tb__0;
        private System.Windows.Forms.TextBox tb__1;
        private System.Windows.Forms.TextBox tb__2;
        private System.Windows.Forms.TextBox tb__3;
        private System.Windows.Forms.TextBox tb__4;
        private System.Windows.Forms.TextBox tb__5;
        private System.Windows.Forms.TextBox tb__6;
        private System.Windows.Forms.TextBox tb__7;

    }
}
