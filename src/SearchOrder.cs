/*
 * Keeps the port and keyword of the next search in two public fields, which start at 1092 and a
 * default text. They change only when OK passes its checks. Closing by the user only hides the
 * form, so the same instance and its values stay usable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// The port and text of the next search. It is hidden, not closed, so that it can be shown
    /// again.
    /// </summary>
    public class SearchOrder : Form
    {
        public string searchPort = "1092";
        public string searchCmd = "www.ixlator.com";

        private TextBox textBox1;
        private TextBox textBox2;
        private Button button1;

        public SearchOrder()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label label1 = new Label();
            Label label2 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            label1.Text = "搜索端口";
            label1.Location = new Point(20, 23);
            label1.Size = new Size(70, 20);
            label2.Text = "搜索关键字";
            label2.Location = new Point(20, 53);
            label2.Size = new Size(70, 20);
            this.textBox1.Location = new Point(100, 20);
            this.textBox1.Size = new Size(160, 21);
            this.textBox1.Text = searchPort;
            this.textBox2.Location = new Point(100, 50);
            this.textBox2.Size = new Size(160, 21);
            this.textBox2.Text = searchCmd;
            this.button1.Location = new Point(100, 85);
            this.button1.Text = "确定";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.Controls.Add(label1);
            this.Controls.Add(label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.AcceptButton = this.button1;
            this.ClientSize = new Size(280, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "内网搜索";
            this.FormClosing += new FormClosingEventHandler(this.SearchOrder_FormClosing);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ushort port;
            // The port must parse as 0 to 65535 and the keyword must not be empty. For example,
            // "70000" is refused and both fields keep their old values.
            if (!ushort.TryParse(textBox1.Text, out port) || textBox2.Text.Length == 0)
            {
                MessageBox.Show("数据超出范围", "Error");
                return;
            }
            searchPort = textBox1.Text;
            searchCmd = textBox2.Text;
            this.Hide();
        }

        private void SearchOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close by the user is cancelled; closes for other reasons, such as
                // application exit, still go through.
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
