/*
 * Dialog for one old-protocol module. SetInfo fills the fields from a netdata, OK checks the
 * texts, and GetInfo returns the stored netdata with the edited fields replaced. SetInfo must run
 * before GetInfo, because GetInfo starts from the stored copy. GetInfo converts the texts without
 * checking them, so it belongs after a DialogResult of OK.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Shows and edits an old-protocol module's settings. Ports are kept in network order, as the
    /// module reports them.
    /// </summary>
    public class netForm_Eth : Form
    {
        public string _Mac;
        public IPEndPoint IPEndPoint;
        /// <summary>
        /// The settings as they were given to SetInfo.
        /// </summary>
        public netdata _Netdata;

        private ComboBox comboBox1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private Label label5;
        private Button button1;
        private Button button2;

        public netForm_Eth()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox4 = new TextBox();
            this.label5 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            string[] titles = { "网络协议", "目标IP", "目标端口", "本地端口" };
            Control[] fields = { this.comboBox1, this.textBox1, this.textBox2, this.textBox3 };
            for (int i = 0; i < fields.Length; i++)
            {
                Label label = new Label();
                label.Text = titles[i];
                label.Location = new Point(20, 23 + i * 30);
                label.Size = new Size(80, 20);
                fields[i].Location = new Point(110, 20 + i * 30);
                fields[i].Size = new Size(150, 21);
                this.Controls.Add(label);
                this.Controls.Add(fields[i]);
            }
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "TCP Client", "TCP Server", "UDP Client", "UDP Server" });
            this.label5.Text = "波特率(bps)";
            this.label5.Location = new Point(20, 143);
            this.label5.Size = new Size(80, 20);
            this.textBox4.Location = new Point(110, 140);
            this.textBox4.Size = new Size(150, 21);
            this.button1.Location = new Point(60, 180);
            this.button1.Text = "确定";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(160, 180);
            this.button2.Text = "取消";
            this.button2.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(290, 220);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "配置设备";
        }

        public void SetInfo(netdata data)
        {
            _Netdata = data;
            // Setting SelectedIndex throws if protocol is above 3, the last of the four listed
            // modes.
            comboBox1.SelectedIndex = data.protocol;
            textBox1.Text = funs.ByteArrayToIPAddress(data.desc);
            // Ports arrive in network order. On a little-endian host, port 8080 (0x1F90) is stored
            // as 0x901F, and swap turns it back into 8080.
            textBox2.Text = swap(data.objport).ToString();
            textBox3.Text = swap(data.localport).ToString();
            textBox4.Text = data.baudrate.ToString();
        }

        /// <summary>
        /// The settings given to SetInfo with the edited fields.
        /// </summary>
        public netdata GetInfo()
        {
            // netdata is a struct, so this copies its value fields, while array fields not
            // replaced below still refer to the same arrays as _Netdata.
            netdata data = _Netdata;
            data.protocol = (byte)comboBox1.SelectedIndex;
            // 0 marks the target as a dotted IP, the only form the OK check lets textBox1 hold.
            data.domain_type = 0;
            data.desc = funs.IpToByte(textBox1.Text);
            data.objport = swap(Convert.ToUInt16(textBox2.Text));
            data.localport = swap(Convert.ToUInt16(textBox3.Text));
            data.baudrate = Convert.ToUInt32(textBox4.Text);
            return data;
        }

        /// <summary>
        /// Only some models let the baud rate be set here.
        /// </summary>
        public void E830_BaudVisibleSet(bool visible)
        {
            label5.Visible = visible;
            textBox4.Visible = visible;
        }

        private static ushort swap(ushort port)
        {
            // HostToNetworkOrder swaps the bytes on a little-endian host and is its own inverse,
            // so one call serves both reading and writing. The short casts keep the 16-bit
            // pattern.
            return (ushort)IPAddress.HostToNetworkOrder((short)port);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ushort port;
            uint baud;
            if (!funs.ValidateIPAddress(textBox1.Text))
            {
                MessageBox.Show("IP地址格式不对", "Error");
                return;
            }
            // These parses only check the ranges. Both ports reuse one out variable, the results
            // are discarded, and GetInfo parses the texts again.
            if (!ushort.TryParse(textBox2.Text, out port) || !ushort.TryParse(textBox3.Text, out port) || !uint.TryParse(textBox4.Text, out baud))
            {
                MessageBox.Show("数据超出范围", "Error");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
