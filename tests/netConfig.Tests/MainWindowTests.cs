/*
 * Drives the device list window through a Ui helper, on the UI thread, against the modules served
 * by ui.Module. It checks restart, MAC change, old-protocol configure and clear on the listed
 * rows. Each test makes its own Ui (true for old-protocol modules) and runs its steps inside
 * ui.Run. It presses toolbar buttons by their text and reads the list back through ui.Rows as
 * '|'-joined columns. Message boxes are recorded in ui.Dialogs as '|'-separated strings, and a
 * callback given to ui.OnDialog receives forms as they are shown and answers them. Old-protocol
 * replies arrive after the click returns, so those tests poll with Ui.Pump for the row count they
 * expect.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace netConfig.Tests
{
    /// <summary>The device list's actions on a listed module: restart, MAC change, old-protocol configure, clear.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Expected old-protocol rows. The columns are index, MAC, mode, target address, target
        /// port, module address, local port, model and version.
        /// </summary>
        private const string Row1 = "1|00-12-34-56-78-01|TCP Client|192.168.1.100|8886|127.0.0.2|8887|NET-TTL-1|V1.2";
        private const string Row2 = "2|00-12-34-56-78-02|TCP Server|192.168.1.100|8886|127.0.0.2|8887|NET-TTL-2|V1.2";

        /// <summary>
        /// Clears any earlier selection first, so exactly one row is selected when a button acts on
        /// the selection.
        /// </summary>
        private static void Select(Ui ui, int row)
        {
            ui.List.listView1.SelectedItems.Clear();
            ui.List.listView1.Items[row].Selected = true;
        }

        /// <summary>
        /// Joins every recorded dialog into one string and looks for the message between '|'
        /// delimiters, so it matches a whole message field rather than part of a longer one.
        /// </summary>
        private static void AssertShown(Ui ui, string message)
        {
            Assert.Contains("|" + message + "|", string.Join("\n", ui.Dialogs));
        }

        /// <summary>Searches old-protocol modules and waits for both rows.</summary>
        private static void SearchOld(Ui ui)
        {
            ui.Click("搜索设备");
            // Old-protocol rows come from the modules' reports after the click has returned, so
            // the list is polled until both rows are in.
            Assert.True(Ui.Pump(() => ui.Rows().Count == 2));
        }

        [Fact]
        public void RestartDropsTheSelectedModulesUnsavedValues()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    // Nothing is selected yet, so the button only shows its notice.
                    ui.Click("重启设备");
                    AssertShown(ui, "请先选择要重启的设备");
                    // AT+MID=renamed changes module 1's name without AT+STORE, so only a real
                    // restart of module 1 brings back the stored name module1.
                    Assert.Equal("+OK", ui.Module.Ask(1, "AT+MID=renamed"));
                    Select(ui, 0);
                    ui.Click("重启设备");
                    Assert.Equal("+OK=module1", ui.Module.Ask(1, "AT+MID"));
                });
            }
        }

        [Fact]
        public void RestartOfAnOldModuleListsTheModulesAgainAfterItsAnswer()
        {
            using (Ui ui = new Ui(true))
            {
                ui.Run(() =>
                {
                    SearchOld(ui);
                    // What module 2 will report from now on: local port 8888.
                    ui.Module.Modules[1].OldBlock[9] = 0xB8;
                    Select(ui, 1);
                    ui.Click("重启设备");
                    // The list is emptied when the restart answer arrives and filled again by a
                    // fresh search, so both waits are needed, in this order.
                    Assert.True(Ui.Pump(() => ui.Rows().Count == 0));
                    Assert.True(Ui.Pump(() => ui.Rows().Count == 2));
                    // Row2 holds "8887" only once, in the local port column. 8887 is 0x22B7, so
                    // 0xB8 in that byte reads as 0x22B8, which is 8888.
                    Assert.Equal(new[] { Row1, Row2.Replace("8887", "8888") }, ui.Rows());
                });
            }
        }

        [Fact]
        public void MacChangeStoresTheNewMacAndTheSearchShowsIt()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    // Without a selection only the notice appears.
                    ui.Click("修改MAC地址");
                    AssertShown(ui, "请先选择要修改MAC地址的设备");
                    string shown = null;
                    // Starts as OK, so the later assert of None proves the refused click left
                    // DialogResult unset.
                    DialogResult refused = DialogResult.OK;
                    ui.OnDialog(f =>
                    {
                        netForm_Mac mac = f as netForm_Mac;
                        // The callback handles only netForm_Mac and declines any other form by
                        // returning false.
                        if (mac == null)
                        {
                            return false;
                        }
                        // Captures the MAC the form opened with; it must be the selected row's
                        // MAC.
                        shown = mac.GetMac();
                        // Posted, so that the notice of the refused MAC is answered too.
                        mac.BeginInvoke(new Action(() =>
                        {
                            // A five-group MAC is refused with the format notice, and DialogResult
                            // stays None so the form stays open. The six-group MAC that follows
                            // closes it.
                            mac.setMac("00-12-34-56-78");
                            Ui.Field<Button>(mac, "button1").PerformClick();
                            refused = mac.DialogResult;
                            mac.setMac("00-12-34-56-78-11");
                            Ui.Field<Button>(mac, "button1").PerformClick();
                        }));
                        return true;
                    });
                    Select(ui, 0);
                    ui.Click("修改MAC地址");
                    Assert.Equal("00-12-34-56-78-01", shown);
                    AssertShown(ui, "Mac地址格式不对");
                    Assert.Equal(DialogResult.None, refused);
                    // Takes the MAC column of each row: row 1 has the new MAC and row 2 keeps its
                    // own.
                    Assert.Equal(new[] { "00-12-34-56-78-11", "00-12-34-56-78-02" }, ui.Rows().ConvertAll(r => r.Split('|')[1]));
                });
            }
        }

        [Fact]
        public void MacChangeOfAnOldModuleSendsTheNewMacAndCancelSendsNothing()
        {
            using (Ui ui = new Ui(true))
            {
                ui.Run(() =>
                {
                    SearchOld(ui);
                    // Chooses the button the handler presses: false presses button2, which sends
                    // nothing; true presses button1.
                    bool ok = false;
                    ui.OnDialog(f =>
                    {
                        ((netForm_Mac)f).setMac("00-12-34-56-78-22");
                        // The same MAC is typed each time; only the button pressed differs.
                        Ui.Field<Button>(f, ok ? "button1" : "button2").PerformClick();
                        return true;
                    });
                    Select(ui, 1);
                    ui.Click("修改MAC地址");
                    // After the cancel the rows are unchanged, and no wait is needed since nothing
                    // was sent.
                    Assert.Equal(new[] { Row1, Row2 }, ui.Rows());
                    ok = true;
                    // With ok set the MAC is sent and the list is rebuilt from the modules'
                    // reports, so the test polls for two rows before comparing.
                    ui.Click("修改MAC地址");
                    Assert.True(Ui.Pump(() => ui.Rows().Count == 2));
                    Assert.Equal(new[] { Row1, Row2.Replace("00-12-34-56-78-02", "00-12-34-56-78-22") }, ui.Rows());
                });
            }
        }

        [Fact]
        public void ConfigureOfAnOldModuleShowsItsSettingsAndSendsTheEditedOnes()
        {
            using (Ui ui = new Ui(true))
            {
                ui.Run(() =>
                {
                    // Module 1 reports a model past the known ones.
                    ui.Module.Modules[0].OldBlock[30] = 10;
                    SearchOld(ui);
                    ui.Click("配置设备");
                    // No selection yet, so only the notice appears.
                    AssertShown(ui, "请先选择要配置的设备");
                    Select(ui, 0);
                    ui.Click("配置设备");
                    // With model byte 10, configuring module 1 gives the unsupported-model notice.
                    AssertShown(ui, "不支持该型号的设备");

                    // These are the form's fields for mode, target address, target port, local
                    // port and baud rate, matched by index with shown and edit.
                    string[] names = { "comboBox1", "textBox1", "textBox2", "textBox3", "textBox4" };
                    string[] shown = null;
                    string[] edit = { "UDP Client", "10.0.0.7", "9000", "9001", "57600" };
                    bool ok = true;
                    ui.OnDialog(f =>
                    {
                        // A hidden field is recorded as null, so the assert also proves that all
                        // five fields are visible.
                        shown = Array.ConvertAll(names, n => Ui.Field<Control>(f, n).Visible ? Ui.Field<Control>(f, n).Text : null);
                        for (int i = 0; i < names.Length; i++)
                        {
                            Ui.Field<Control>(f, names[i]).Text = edit[i];
                        }
                        // button1 accepts the form and button2 cancels it.
                        Ui.Field<Button>(f, ok ? "button1" : "button2").PerformClick();
                        return true;
                    });
                    // A double-click on the row does what the button does.
                    Select(ui, 1);
                    // OnMouseDoubleClick is protected, so it is called by reflection to raise the
                    // list's double-click without a real mouse.
                    typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(ui.List.listView1, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 30, 0) });
                    // The handler saw module 2's reported values before any edit.
                    Assert.Equal(new[] { "TCP Server", "192.168.1.100", "8886", "8887", "9600" }, shown);
                    string row2 = "2|00-12-34-56-78-02|UDP Client|10.0.0.7|9000|127.0.0.2|9001|NET-TTL-2|V1.2";
                    // The edited values appear in row 2 once the module reports again; the module
                    // address column stays 127.0.0.2.
                    Assert.True(Ui.Pump(() => ui.Rows().Contains(row2)));

                    // Cancel sends the values as they were, whatever the fields hold.
                    edit = new[] { "TCP Client", "10.0.0.8", "1", "2", "300" };
                    ok = false;
                    Select(ui, 1);
                    ui.Click("配置设备");
                    // The form opens with the values stored by the first edit, so shown holds
                    // those and not the new edit array.
                    Assert.Equal(new[] { "UDP Client", "10.0.0.7", "9000", "9001", "57600" }, shown);
                    // Even a cancel makes the list clear and refill, so the test waits for empty
                    // and then for both rows. Row 2 still holds the first edit.
                    Assert.True(Ui.Pump(() => ui.Rows().Count == 0));
                    Assert.True(Ui.Pump(() => ui.Rows().Count == 2));
                    Assert.Equal(row2, ui.Rows()[1]);
                });
            }
        }

        /// <summary>The model column counts Version from 1 into the known models; 0 names none.</summary>
        [Fact]
        public void OldRowShowsModelAndVersion()
        {
            using (Ui ui = new Ui(true))
            {
                // Set before ui.Run and before any search, so module 1's first report already
                // carries model 0.
                ui.Module.Modules[0].OldBlock[30] = 0;
                ui.Run(() =>
                {
                    SearchOld(ui);
                    // Skip(7) leaves the model and version columns: model 0 shows "- -" while the
                    // version is unaffected.
                    Assert.Equal(new[] { "- -", "V1.2" }, ui.Rows()[0].Split('|').Skip(7));
                });
            }
        }

        [Fact]
        public void ClearEmptiesTheList()
        {
            using (Ui ui = new Ui(true))
            {
                ui.Run(() =>
                {
                    SearchOld(ui);
                    // The clear takes effect at once, so no Pump is needed before checking.
                    ui.Click("清空设备");
                    Assert.Empty(ui.Rows());
                });
            }
        }
    }
}
