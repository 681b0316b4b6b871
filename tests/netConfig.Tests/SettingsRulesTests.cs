using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace netConfig.Tests
{
    /// <summary>
    /// The rules the settings window's actions rest on: the value checks of its grids, the socket
    /// address rules of Param and the cell locks of typeConfig.
    /// </summary>
    public class SettingsRulesTests
    {
        /// <summary>
        /// Socket, protocol (0 TCPS, 1 TCPC, 2 UDPS, 3 UDPC), address; then the address type (9: left
        /// as it was), the local address, the target address and the target name that are stored.
        /// </summary>
        [Theory]
        [InlineData('A', 1, "192.168.1.7", "0 0.0.0.0 192.168.1.7 ")]
        [InlineData('A', 0, "192.168.1.7", "0 192.168.1.7 0.0.0.0 ")]
        [InlineData('A', 3, "www.example.com", "1 0.0.0.0 0.0.0.0 www.example.com")]
        [InlineData('A', 2, "www.example.com", "1 0.0.0.0 0.0.0.0 - -")]
        [InlineData('A', 1, "300.1.1.1", "3 0.0.0.0 0.0.0.0 ")]
        [InlineData('A', 1, "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa.com.cn", "9 0.0.0.0 0.0.0.0 ")]
        [InlineData('B', 3, "192.168.1.8", "0 0.0.0.0 192.168.1.8 ")]
        [InlineData('B', 2, "192.168.1.8", "0 192.168.1.8 0.0.0.0 ")]
        [InlineData('B', 1, "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa.com.cn", "1 0.0.0.0 0.0.0.0 aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa.com")]
        [InlineData('B', 0, "www.example.com", "1 0.0.0.0 0.0.0.0 ")]
        [InlineData('B', 1, "my_host.com", "3 0.0.0.0 0.0.0.0 ")]
        public void SocketAddressesAreStoredByTypeAndProtocol(char socket, byte protocol, string address, string stored)
        {
            // Param reads DeviceList's search window, so it is made where the program makes it.
            Ui.OnUiThread(() =>
            {
                Param param = new Param();
                param._deviceData.xdata.xdata.domain_type = 9;
                param._deviceData.xdata.xdata.domain_typeB = 9;
                param._deviceData.xdata.xdata.protocol = protocol;
                param._deviceData.xdata.xdata.protocolB = protocol;
                if (socket == 'A')
                {
                    param.setSocketAIpAddr(address);
                }
                else
                {
                    param.setSocketBIpAddr(address);
                }
                netdata d = param._deviceData.xdata.xdata;
                Assert.Equal(stored, socket == 'A'
                    ? d.domain_type + " " + funs.ByteArrayToIPAddress(d.IP) + " " + funs.ByteArrayToIPAddress(d.desc) + " " + d.strDesc
                    : d.domain_typeB + " " + funs.ByteArrayToIPAddress(d.IPB) + " " + funs.ByteArrayToIPAddress(d.descB) + " " + d.strDescB);
            });
        }

        /// <summary>
        /// Cloud switch (0 on, 1 off) and socket A protocol, set after TCPC; then the locked cells
        /// ("1") of the value rows of the heartbeat, register, connection and keepalive grids and of
        /// the basic grid, and the number of register types offered.
        /// </summary>
        [Theory]
        [InlineData(0, 1, "1111 111 1111 111 1111 3")]
        [InlineData(1, 0, "1111 111 1000 000 0101 5")]
        [InlineData(1, 1, "0000 000 0110 000 0000 5")]
        [InlineData(1, 2, "1111 111 1111 111 0101 5")]
        [InlineData(1, 3, "0000 000 1111 111 0000 3")]
        public void TypeConfigLocksSocketACellsByCloudAndProtocol(byte cloud, byte protocol, string locks)
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = DeviceList.newDevice;
                    socket_A_advanced a = w.socket_a_advanced;
                    DeviceList.myParam._deviceData.xdata.xdata.cloudFunSwitch = cloud;
                    DeviceList.myParam._deviceData.xdata.xdata.protocol = 1;
                    w.typeConfig();
                    DeviceList.myParam._deviceData.xdata.xdata.protocol = protocol;
                    w.typeConfig();
                    DataGridView[] grids = { a.dataGridView1, a.dataGridView2, a.dataGridView3, a.dataGridView4, w.dataGridView2 };
                    Assert.Equal(locks, string.Join(" ", grids.Select(g => string.Concat(g.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.ReadOnly ? "1" : "0"))))
                        + " " + socket_A_advanced.comboxcell2.Items.Count);
                });
            }
        }

        /// <summary>
        /// An edit of the grid's value row (A1, A3: socket A's advanced heartbeat and connection
        /// grids; C2: the general advanced grid) with the text typed; then the cell, the messages
        /// shown and the exchanges logged.
        /// </summary>
        [Theory]
        [InlineData("Cfg1", 2, "255.0.255.0", "255.0.255.0", "掩码格式不对", "")]
        [InlineData("Cfg1", 3, "192.168.1", "192.168.1", "网关格式不对", "")]
        [InlineData("Cfg1", 1, "192.168.1.150.192.168.1.150.192.168.1.150", "192.168.1.150.192.168.1.150.192.168.1.15", "长度最大40;IP地址格式不对", "")]
        [InlineData("1", 0, "5000000", "3000000", "", "AT+UART1=3000000,8,1,NONE,NFC +OK")]
        [InlineData("1", 0, "100", "300", "", "AT+UART1=300,8,1,NONE,NFC +OK")]
        [InlineData("1", 0, "96k", "96k", "", "")]
        [InlineData("2", 2, "70000", "65535", "", "AT+LPORTA1=65535 +OK;AT+SOCKA1=TCPC,192.168.1.100,8886 +OK")]
        [InlineData("3", 2, "123456", "65535", "", "AT+LPORTB1=65535 +OK;AT+SOCKB1=UDPC,192.168.1.200,9000 +OK")]
        [InlineData("A1", 0, "3O", "3O", "数据范围0~65535", "")]
        [InlineData("A3", 0, "70000", "65535", "", "AT+SHORTMA1=65535 +OK")]
        [InlineData("C2", 2, "6O", "6O", "", "")]
        [InlineData("A1", 2, "0123456789012345678901234567890123456789x", "0123456789012345678901234567890123456789", "长度最大40",
            "AT+HRTDATA1=0123456789012345678901234567890123456789,ASCII +OK")]
        public void EditedValuesAreCheckedBeforeTheyAreSent(string grid, int col, string typed, string cell, string messages, string sent)
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = SettingsWindowTests.Open(ui, 1);
                    if (grid.StartsWith("A"))
                    {
                        w.button24.PerformClick();
                    }
                    else if (grid == "C2")
                    {
                        w.button22.PerformClick();
                    }
                    DataGridView g = grid == "Cfg1" ? w.dataGridViewCfg1 : grid == "1" ? w.dataGridView1 : grid == "2" ? w.dataGridView2
                        : grid == "3" ? w.dataGridView3 : grid == "A1" ? w.socket_a_advanced.dataGridView1
                        : grid == "C2" ? w.mycomomAdvancedWidget.dataGridViewCfg2 : w.socket_a_advanced.dataGridView3;
                    w.textBox3.Clear();
                    SettingsWindowTests.Edit(g, 1, col, typed);
                    Assert.Equal(cell, g.Rows[1].Cells[col].Value);
                    Assert.Equal(messages, string.Join(";", ui.Dialogs.Select(d => d.Split('|')[1])));
                    Assert.Equal(sent, string.Join(";", SettingsWindowTests.Exchanges(w)));
                });
            }
        }

        /// <summary>
        /// An edit of a basic grid while another cell of it is empty sends nothing; so does socket B
        /// switched to a server while its local port is not a number, with the range notice.
        /// </summary>
        [Fact]
        public void EditsBesideAnEmptyOrBadCellSendNothing()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = SettingsWindowTests.Open(ui, 1);
                    // The grid, its emptied cell, the edited cell and the value typed there.
                    Tuple<DataGridView, int, int, string>[] edits =
                    {
                        Tuple.Create(w.dataGridViewCfg1, 0, 1, "192.168.1.150"), Tuple.Create(w.dataGridView1, 2, 0, "57600"),
                        Tuple.Create(w.dataGridView1, 3, 1, "7"), Tuple.Create(w.dataGridView2, 0, 3, "9999"), Tuple.Create(w.dataGridView3, 0, 3, "9100"),
                    };
                    foreach (Tuple<DataGridView, int, int, string> edit in edits)
                    {
                        object value = edit.Item1.Rows[1].Cells[edit.Item2].Value;
                        edit.Item1.Rows[1].Cells[edit.Item2].Value = null;
                        w.textBox3.Clear();
                        SettingsWindowTests.Edit(edit.Item1, 1, edit.Item3, edit.Item4);
                        Assert.Empty(SettingsWindowTests.Exchanges(w));
                        edit.Item1.Rows[1].Cells[edit.Item2].Value = value;
                    }
                    Assert.Empty(ui.Dialogs);

                    SettingsWindowTests.Edit(w.dataGridView3, 1, 2, "-1");
                    ui.Dialogs.Clear();
                    w.textBox3.Clear();
                    SettingsWindowTests.Edit(w.dataGridView3, 1, 0, "UDPS");
                    Assert.Equal(new[] { "Error|数据范围0~65535|OK|" }, ui.Dialogs);
                    Assert.Empty(SettingsWindowTests.Exchanges(w));
                });
            }
        }
    }
}
