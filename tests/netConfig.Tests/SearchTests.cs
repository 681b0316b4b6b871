/*
 * Checks the device search against the modules served by Ui. It covers new-protocol rows with
 * their names, old-protocol rows from reports, an empty list when nobody answers, the port and
 * text set in the search window, and sending from a chosen adapter address. Each test presses
 * "搜索设备" through ui.Click and compares ui.Rows, the '|'-joined columns of each list row.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace netConfig.Tests
{
    public class SearchTests
    {
        [Fact]
        public void SearchListsBothModulesOnceEach()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    // Module 2 is a server, so its target address and port show "- -";
                    // new-protocol rows carry the module name as a tenth column.
                    Assert.Equal(new[]
                    {
                        "1|00-12-34-56-78-01|TCPC|192.168.1.100|8886|127.0.0.2|8887|NETCFG-T1|V1.2|module1",
                        "2|00-12-34-56-78-02|TCPS|- -|- -|127.0.0.2|8887|NETCFG-T1|V1.2|module2",
                    }, ui.Rows());
                    // A second search replaces the rows rather than adding to them, so the count
                    // stays at two.
                    ui.Click("搜索设备");
                    Assert.Equal(2, ui.Rows().Count);
                });
            }
        }

        [Fact]
        public void SearchWithNoModuleListsNothing()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    // With the module stopped, the search gets no answer.
                    ui.Module.Stop();
                    ui.Click("搜索设备");
                    Assert.Empty(ui.Rows());
                    // Once the new protocol is in use, a search that nobody answers leaves the list empty too.
                    ui.Module.Start();
                    ui.Click("搜索设备");
                    ui.Module.Stop();
                    ui.Click("搜索设备");
                    Assert.Empty(ui.Rows());
                });
            }
        }

        [Fact]
        public void SearchListsOldProtocolModulesFromTheirReports()
        {
            using (Ui ui = new Ui(old: true))
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    // Old-protocol rows arrive after the click returns, hence the wait.
                    Assert.True(Ui.Pump(() => ui.Rows().Count == 2));
                    Assert.Equal(new[]
                    {
                        "1|00-12-34-56-78-01|TCP Client|192.168.1.100|8886|127.0.0.2|8887|NET-TTL-1|V1.2",
                        "2|00-12-34-56-78-02|TCP Server|192.168.1.100|8886|127.0.0.2|8887|NET-TTL-2|V1.2",
                    }, ui.Rows());
                });
            }
        }

        [Fact]
        public void SearchSettingsPickTheModulesPortAndText()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    // A port 500 above the search port in use, so the modules move off it.
                    int port = ui.Port + 500;
                    for (int m = 1; m <= 2; m++)
                    {
                        // Each module gets the new search port and text, stores them and reboots,
                        // so they apply to the next search.
                        ui.Module.Ask(m, "AT+LANDISC=" + port + ",find.me");
                        ui.Module.Ask(m, "AT+STORE");
                        ui.Module.Ask(m, "AT+REBT");
                    }
                    // "内网搜索" shows DeviceList.search, whose two text boxes set the port and text
                    // the next search uses.
                    ui.Click("内网搜索");
                    SearchOrder order = DeviceList.search;
                    Ui.Field<TextBox>(order, "textBox1").Text = port.ToString();
                    Ui.Field<TextBox>(order, "textBox2").Text = "find.me";
                    Ui.Field<Button>(order, "button1").PerformClick();
                    // button1 accepts the values and hides the search window.
                    Assert.False(order.Visible);
                    ui.Click("搜索设备");
                    Assert.Equal(2, ui.Rows().Count);
                    // The search went to the module address on the new port, as kept in
                    // udpclient.RemoteIPEndPoint.
                    Assert.Equal(new IPEndPoint(IPAddress.Parse("127.0.0.2"), port), udpclient.RemoteIPEndPoint);
                });
            }
        }

        [Fact]
        public void ChosenAdapterSendsFromItsAddress()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    // Selecting an item in the adapter combo rebinds the client to that address,
                    // checked through udpclient.LocalIPEndPoint before searching.
                    ToolStripComboBox adapters = Ui.Field<ToolStripComboBox>(ui.List, "toolStripComboBox1");
                    adapters.Items.Add("127.0.0.1");
                    adapters.SelectedItem = "127.0.0.1";
                    Assert.Equal(IPAddress.Loopback, udpclient.LocalIPEndPoint.Address);
                    ui.Click("搜索设备");
                    Assert.Equal(2, ui.Rows().Count);
                });
            }
        }
    }
}
