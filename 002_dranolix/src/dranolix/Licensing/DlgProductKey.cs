/*
 * A Windows Forms dialog collects a product key split across eight text boxes. The constructor
 * sets the window title, gives every box the same maximum length, and can pre-fill the boxes from
 * an existing key. As the user types, focus moves forward each time a box fills, and the last box
 * hands focus to the OK button. Pressing Backspace in an empty box moves focus back to the
 * previous box. OK accepts the dialog only when every box is full, and the caller can then read
 * the key as one hyphen-joined string or as an array of its parts.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace dranolix.Licensing
{
    public partial class DlgProductKey : Form
    {
        /// <summary>
        /// Expected length of each segment, copied from partLength. OK_btn_Click compares every box
        /// against this value.
        /// </summary>
        private int LenghtOfTextboxs;

        public DlgProductKey(int partLength, string dialogTitle, string productKey)
        {
            InitializeComponent();
            Text = dialogTitle;
            // Chained assignment gives all eight boxes the same MaxLength and stores that value in
            // LenghtOfTextboxs, so the typing limit and the OK check use one number.
            LenghtOfTextboxs = tb__0.MaxLength = tb__1.MaxLength = tb__2.MaxLength = tb__3.MaxLength = tb__4.MaxLength = tb__5.MaxLength = tb__6.MaxLength = tb__7.MaxLength = partLength;

            // When productKey is null or empty, the setter is skipped and the boxes start blank.
            if (!string.IsNullOrEmpty(productKey))
            {
                ProductKey = productKey;
            }
        }

        #region properties

        public string[] ProductKeyParts
        {
            set { }
            // Reads the current box texts in order, so the result reflects what is on screen at
            // the moment of the call.
            get
            {
                string[] parts = new string[8];
                parts[0] = tb__0.Text;
                parts[1] = tb__1.Text;
                parts[2] = tb__2.Text;
                parts[3] = tb__3.Text;
                parts[4] = tb__4.Text;
                parts[5] = tb__5.Text;
                parts[6] = tb__6.Text;
                parts[7] = tb__7.Text;

                return parts;
            }
        }

        public string ProductKey
        {
            set
            {
                // Keeps only letters and digits, which removes separators. For example,
                // "ABCD-EFGH-IJKL-MNOP-QRST-UVWX-YZ12-3456" becomes 32 characters.
                string key = new string(value.Where(x => char.IsLetterOrDigit(x)).ToArray());
                // Any other cleaned length leaves every box unchanged, with no message shown.
                // Exactly 32 characters are sliced into eight fixed 4-character pieces at offsets
                // 0, 4, 8 and so on up to 28.
                if (key.Length == 32)
                {
                    tb__0.Text = key.Substring(0, 4);
                    tb__1.Text = key.Substring(4, 4);
                    tb__2.Text = key.Substring(8, 4);
                    tb__3.Text = key.Substring(12, 4);
                    tb__4.Text = key.Substring(16, 4);
                    tb__5.Text = key.Substring(20, 4);
                    tb__6.Text = key.Substring(24, 4);
                    tb__7.Text = key.Substring(28, 4);                  
                }
            }
            get
            {
                // Always joins the eight boxes with seven hyphens, even when boxes are empty. With
                // all boxes blank, the result is "-------".
                return tb__0.Text + "-" + tb__1.Text + "-" + tb__2.Text + "-" + tb__3.Text + "-" + tb__4.Text + "-" + tb__5.Text + "-" + tb__6.Text + "-" + tb__7.Text;
            }
        }
        #endregion


        #region event handlers

        private void Clear_btn_Click(object sender, EventArgs e)
        {
            // Empties all eight boxes in one chained assignment and leaves focus wherever it was.
            tb__0.Text = tb__1.Text = tb__2.Text = tb__3.Text = tb__4.Text = tb__5.Text = tb__6.Text = tb__7.Text = "";
        }

        private void OK_btn_Click(object sender, EventArgs e)
        {
            // Every box must hold exactly LenghtOfTextboxs characters. One short or empty box
            // sends control to the error message instead.
            if (tb__0.Text.Length == LenghtOfTextboxs &&
                tb__1.Text.Length == LenghtOfTextboxs &&
              tb__2.Text.Length == LenghtOfTextboxs &&
              tb__3.Text.Length == LenghtOfTextboxs &&
              tb__4.Text.Length == LenghtOfTextboxs &&
              tb__5.Text.Length == LenghtOfTextboxs &&
              tb__6.Text.Length == LenghtOfTextboxs &&
              tb__7.Text.Length == LenghtOfTextboxs)
            {
                // Setting DialogResult on a modal form closes it and returns OK to the caller of
                // ShowDialog.
                DialogResult = DialogResult.OK;
                string[] a = { tb__0.Text, tb__1.Text, tb__2.Text, tb__3.Text, tb__4.Text, tb__5.Text, tb__6.Text, tb__7.Text };
                ProductKeyParts = a;
                return;
            }
            // The dialog stays open after this message so the user can correct the key.
            System.Windows.Forms.MessageBox.Show("Invalid product Key format");
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Moves focus to the next box once this box reaches its MaxLength. Each following
            // TextChanged handler repeats the same step one box further along.
            if (tb__0.Text.Length == tb__0.MaxLength)
            {
                tb__1.Focus();
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (tb__1.Text.Length == tb__1.MaxLength)
            {
                tb__2.Focus();
            }
        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            if (tb__2.Text.Length == tb__2.MaxLength)
            {
                tb__3.Focus();
            }
        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {
            if (tb__3.Text.Length == tb__3.MaxLength)
            {
                tb__4.Focus();
            }
        }

        private void textBox5_TextChanged(object sender, EventArgs e)
        {
            if (tb__4.Text.Length == tb__4.MaxLength)
            {
                tb__5.Focus();
            }
        }

        private void textBox6_TextChanged(object sender, EventArgs e)
        {
            if (tb__5.Text.Length == tb__5.MaxLength)
            {
                tb__6.Focus();
            }
        }

        private void textBox7_TextChanged(object sender, EventArgs e)
        {
            if (tb__6.Text.Length == tb__6.MaxLength)
            {
                tb__7.Focus();
            }
        }

        private void textBox8_TextChanged(object sender, EventArgs e)
        {
            if (tb__7.Text.Length == tb__7.MaxLength)
            {
                // The last box has no following box, so a full entry hands focus to the OK button
                // instead.
                OK_btn.Focus();
            }
        }

        private void textBox2_tbKeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before the Backspace is applied, so a length of zero means the box was
            // already empty. Backspace in a box that still has text deletes normally and does not
            // move focus.
            if (tb__1.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    // Focus returns to the previous box, so repeated Backspace presses can walk
                    // back through the segments. The other KeyDown handlers do the same for boxes
                    // further along.
                    tb__0.Focus();
                }
            }
        }

        private void textBox3_tbKeyDown(object sender, KeyEventArgs e)
        {
            if (tb__2.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    tb__1.Focus();
                }
            }
        }

        private void textBox4_tbKeyDown(object sender, KeyEventArgs e)
        {
            if (tb__3.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    tb__2.Focus();
                }
            }
        }

        private void textBox5_tbKeyDown(object sender, KeyEventArgs e)
        {
            if (tb__4.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    tb__3.Focus();
                }
            }
        }

        private void textBox6_tbKeyDown(object sender, KeyEventArgs e)
        {
            if (tb__5.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    tb__4.Focus();
                }
            }
        }

        private void textBox7_tbKeyDown(object sender, KeyEventArgs e)
        {
            if (tb__6.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    tb__5.Focus();
                }
            }
        }

        private void textBox8_tbKeyDown(object sender, KeyEventArgs e)
        {
            if (tb__7.Text.Length == 0)
            {
                if (e.KeyCode == Keys.Back)
                {
                    tb__6.Focus();
                }
            }
        }

        #endregion
    }
}
