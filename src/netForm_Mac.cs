/*
 * Modal dialog for editing a MAC text. setMac fills the box, and OK closes the dialog only for an
 * accepted form. GetMac returns the text as typed, with its separators.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Asks for a module's new MAC. OK is taken only for a text that funs.stringIsMac accepts.
    /// </summary>
    public class netForm_Mac : Form
    {
        private TextBox textBox1;
        private Button button1;
        private Button button2;

        public netForm_Mac()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.textBox1.Location = new Point(20, 20);
            this.textBox1.Size = new Size(200, 21);
            this.button1.Location = new Point(40, 60);
            this.button1.Text = "确定";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(130, 60);
            this.button2.Text = "取消";
            this.button2.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(240, 100);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改MAC地址";
        }

        public void setMac(string mac)
        {
            textBox1.Text = mac;
        }

        public string GetMac()
        {
            // Either separator suits funs.Mac2Byte, which skips everything but the hex digits.
            return textBox1.Text;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!funs.stringIsMac(textBox1.Text))
            {
                MessageBox.Show("Mac地址格式不对", "Error");
                return;
            }
            // Cancel needs no handler because button2 carries DialogResult.Cancel.
            this.DialogResult = DialogResult.OK;
        }
    }
}
