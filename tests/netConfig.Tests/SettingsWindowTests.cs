/*
 * Opens the settings window after a search and checks each of its actions against module 1 or 2
 * served by Ui. The actions cover the values shown, grid edits, the advanced views, the command
 * box, save, restore and restart, closing, and a timeout. Edit works a grid cell as a user does.
 * The window logs each command and reply in textBox3, and Exchanges turns that log back into
 * "command reply" pairs. Ask reads a module's values directly, so a test can tell what the module
 * holds apart from what the window shows. Open, Edit, Values and Exchanges are used by
 * SettingsRulesTests too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace netConfig.Tests
{
    /// <summary>
    /// The settings window (DeviceList.newDevice) as "配置设备" opens it after a search, against
    /// the stand-in module: one test per action of the window.
    /// </summary>
    public class SettingsWindowTests
    {
        [Fact]
        public void OpensShowingTheSelectedModulesValues()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    ui.List.listView1.Items[1].Selected = true;
                    // Module 2 opens by a double-click on its row, module 1 by the button.
                    typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(ui.List.listView1, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 50, 30, 0) });
                    // The window is a single instance held in DeviceList.newDevice and reused for
                    // each module opened.
                    E810NetCfg w = DeviceList.newDevice;
                    Assert.True(w.Visible);
                    // The label joins the model and version from the search row with a dash.
                    Assert.Equal("NETCFG-T1-V1.2", w.label1.Text);
                    // The section markers point down: wider than tall, widest above the middle.
                    Bitmap marker = new Bitmap(12, 12);
                    w.myControl4.DrawToBitmap(marker, new Rectangle(0, 0, 12, 12));
                    // rows[y] counts dark pixels (red below 100) in row y, and cols[x] does the
                    // same for column x. Fewer non-empty rows than columns means wider than tall,
                    // and a widest row above y 6 means it points down.
                    int[] rows = Enumerable.Range(0, 12).Select(y => Enumerable.Range(0, 12).Count(x => marker.GetPixel(x, y).R < 100)).ToArray();
                    int[] cols = Enumerable.Range(0, 12).Select(x => Enumerable.Range(0, 12).Count(y => marker.GetPixel(x, y).R < 100)).ToArray();
                    Assert.True(rows.Count(n => n > 0) < cols.Count(n => n > 0) && Array.IndexOf(rows, rows.Max()) < 6);
                    // Servers: no target shown. Module 2's cloud is on: socket A is locked (queryCloud).
                    Assert.Equal(new[] { "STATIC|192.168.1.102|255.255.255.0|192.168.1.1", "9600|8|EVEN|1", "TCPS||8887|", "UDPS||9002|" }, Basic(w));
                    Assert.True(w.dataGridView2.Rows[1].Cells[0].ReadOnly);
                    // The same window is reopened for module 1 by the button, with row 2
                    // unselected first so only module 1 is chosen.
                    w.Close();
                    ui.List.listView1.Items[1].Selected = false;
                    ui.List.listView1.Items[0].Selected = true;
                    ui.Click("配置设备");
                    Assert.True(w.Visible);
                    // Module 1 is a client, so its targets are shown, and socket A's first cell is
                    // editable.
                    Assert.Equal(new[] { "STATIC|192.168.1.101|255.255.255.0|192.168.1.1", "115200|8|NONE|1", "TCPC|192.168.1.100|8887|8886", "UDPC|192.168.1.200|9001|9000" }, Basic(w));
                    Assert.False(w.dataGridView2.Rows[1].Cells[0].ReadOnly);
                });
            }
        }

        [Fact]
        public void EditedBasicValuesAreSentLoggedCountedAndStored()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = Open(ui, 1);
                    // The log is cleared so Exchanges sees only this test's commands.
                    w.textBox3.Clear();
                    Edit(w.dataGridViewCfg1, 1, 1, "192.168.1.150");
                    Edit(w.dataGridView1, 1, 0, "57600");
                    Edit(w.dataGridView1, 1, 2, "ODD");
                    Edit(w.dataGridView2, 1, 3, "9999");
                    Edit(w.dataGridView3, 1, 2, "9100");
                    // Each edit sends one command except the socket B port edit, which sends
                    // LPORTB1 and then SOCKB1, so five edits give six writes.
                    string[] sent =
                    {
                        "AT+WANN=STATIC,192.168.1.150,255.255.255.0,192.168.1.1 +OK", "AT+UART1=57600,8,1,NONE,NFC +OK",
                        "AT+UART1=57600,8,1,ODD,NFC +OK", "AT+SOCKA1=TCPC,192.168.1.100,9999 +OK", "AT+LPORTB1=9100 +OK",
                        "AT+SOCKB1=UDPC,192.168.1.200,9000 +OK",
                    };
                    string[] stored = { "STATIC,192.168.1.150,255.255.255.0,192.168.1.1", "57600,8,1,ODD,NFC", "TCPC,192.168.1.100,9999", "9100" };
                    Assert.Equal(sent, Exchanges(w));
                    // writeCmdCnt counts the writes sent, six here.
                    Assert.Equal(sent.Length, E810NetCfg.writeCmdCnt);
                    // Ask queries the module itself, proving that it holds the values and not only
                    // the window.
                    Assert.Equal(stored, Ask(ui, 1, "WANN UART1 SOCKA1 LPORTB1"));

                    // An invalid address is refused before sending: one error dialog, while the
                    // log, the count and the module stay unchanged.
                    Edit(w.dataGridViewCfg1, 1, 1, "300.1.1.1");
                    Assert.Equal(new[] { "Error|IP地址格式不对|OK|" }, ui.Dialogs);
                    Assert.Equal(sent, Exchanges(w));
                    Assert.Equal(sent.Length, E810NetCfg.writeCmdCnt);
                    Assert.Equal(stored, Ask(ui, 1, "WANN UART1 SOCKA1 LPORTB1"));
                });
            }
        }

        /// <summary>
        /// Section: 0 general, 1 serial, 2 socket A, 3 socket B. Module 1 is set first
        /// ("COMMAND=value"); the section's button shows the advanced view with its value rows as
        /// read ({port}, {text}: the search port and text); the edits ("grid:row:col=value") are
        /// sent and the module holds the values; socket A's heartbeat row is then locked or not as
        /// typeConfig sets it for the cloud switch and the protocol; the button switches back.
        /// </summary>
        [Theory]
        [InlineData(0, "", "192.168.1.1|192.168.1.254|0|00-12-34-56-78-01|OFF ; ON|module1|{port}|{text}|NC20240001",
            "0:1:0=8.8.8.8 0:1:2=600 0:1:3=00-12-34-56-78-99 0:3:1=name1 0:3:2=1093 0:3:0=OFF 0:1:4=ON",
            "DNS=8.8.8.8,192.168.1.254 TMORST=600 USERMAC=001234567899 MID=name1 LANDISC=1093,{text} E=OFF EBTIOT=ON", true)]
        [InlineData(1, "", "NFC|50|512|OFF", "0:1:0=FC 0:1:1=100 0:1:3=ON", "UART1=115200,8,1,NONE,FC UARTPKT1=512,100 MODBUS=ON", false)]
        [InlineData(2, "", "30|网络心跳包|heartbeat|ASCII ; 关闭|register|ASCII ; 0|4|ON|OFF ; 15|3|1",
            "0:1:0=45 0:1:1=串口心跳包 0:1:2=AABB 0:1:3=HEX 1:1:0=每包带MAC 1:1:1=reg 2:1:0=5 2:1:3=ON 3:1:1=9",
            "HRTTIMA1=45 HRTMODA1=COM HRTDATA1=AABB,HEX REGMODA1=EMBMAC REGDATA1=reg,ASCII SHORTMA1=5 UARTCLRA1=ON KEPALVA1=15,9,1", false)]
        [InlineData(2, "SOCKA1=TCPS,192.168.1.100,8887", "30|网络心跳包|heartbeat|ASCII ; 关闭|register|ASCII ; 0|4|ON|OFF ; 15|3|1",
            "2:1:1=3 2:1:2=OFF", "CONMAXA1=3 KEPNEWA1=OFF", true)]
        [InlineData(3, "SOCKB1=TCPC,192.168.1.200,9000 HRTDATB1=AABB,HEX", "30|网络心跳包|AABB|HEX ; 关闭|register|ASCII ; 0|OFF ; 15|3|1",
            "0:1:0=46 0:1:1=串口心跳包 0:1:2=CCDD 0:1:3=ASCII 1:1:0=每包带MAC 1:1:1=regb 2:1:0=7 2:1:1=ON 3:1:0=20",
            "HRTTIMB1=46 HRTMODB1=COM HRTDATB1=CCDD,ASCII REGMODB1=EMBMAC REGDATB1=regb,ASCII SHORTMB1=7 UARTCLRB1=ON KEPALVB1=20,3,1", false)]
        public void AdvancedViewsReadAndSendTheirValues(int section, string set, string shown, string edits, string stored, bool heartbeatALocked)
        {
            using (Ui ui = new Ui())
            {
                // These settings go to module 1 before the window opens, so the search and the
                // advanced view read them.
                foreach (string setting in set.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Assert.Equal("+OK", ui.Module.Ask(1, "AT+" + setting));
                }
                ui.Run(() =>
                {
                    E810NetCfg w = Open(ui, 1);
                    // The section index picks the button, the basic grid it hides and the advanced
                    // grids it shows.
                    Button button = new[] { w.button22, w.button23, w.button24, w.button25 }[section];
                    DataGridView basic = new[] { w.dataGridViewCfg1, w.dataGridView1, w.dataGridView2, w.dataGridView3 }[section];
                    socket_A_advanced a = w.socket_a_advanced;
                    socket_B_advanced b = w.socket_b_advanced;
                    DataGridView[] view = new[]
                    {
                        new[] { w.mycomomAdvancedWidget.dataGridViewCfg2 }, new[] { w.serialAdvanced.dataGridView3 },
                        new[] { a.dataGridView1, a.dataGridView2, a.dataGridView3, a.dataGridView4 },
                        new[] { b.dataGridView1, b.dataGridView2, b.dataGridView3, b.dataGridView4 },
                    }[section];
                    button.PerformClick();
                    // The advanced view replaces the basic grid in the window rather than
                    // appearing beside it.
                    Assert.True(w.Contains(view[0]) && !w.Contains(basic));
                    shown = shown.Replace("{port}", ui.Port.ToString()).Replace("{text}", ui.Module.Modules[0].Keyword);
                    // Only odd rows hold values, so rows 1, 3 and so on of each grid are joined
                    // with '|' and the grids with " ; ".
                    Assert.Equal(shown, string.Join(" ; ", view.SelectMany(g => Enumerable.Range(0, g.RowCount).Where(r => r % 2 == 1).Select(r => Values(g, r)))));
                    foreach (string edit in edits.Split(' '))
                    {
                        string[] at = edit.Split(':', '=');
                        Edit(view[int.Parse(at[0])], int.Parse(at[1]), int.Parse(at[2]), at[3]);
                    }
                    // No edit may raise a dialog.
                    Assert.Empty(ui.Dialogs);
                    string[] values = stored.Replace("{text}", ui.Module.Modules[0].Keyword).Split(' ');
                    Assert.Equal(values.Select(v => v.Substring(v.IndexOf('=') + 1)), Ask(ui, 1, string.Join(" ", values.Select(v => v.Remove(v.IndexOf('='))))));
                    // The edits run typeConfig too; socket A's heartbeat cell must be locked
                    // exactly where the inline data says.
                    Assert.Equal(heartbeatALocked, a.dataGridView1.Rows[1].Cells[0].ReadOnly);
                    // A second press of the same button returns to the basic view.
                    button.PerformClick();
                    Assert.True(w.Contains(basic) && !w.Contains(view[0]));
                });
            }
        }

        [Fact]
        public void CommandSaveRestoreLogAndLinkCheckButtonsWork()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = Open(ui, 1);
                    // textBox2 is the command box and button19 sends it. checkBox1 on and off lays
                    // the exchange out differently, and both layouts are compared exactly.
                    Ui.Field<TextBox>(w, "textBox2").Text = "AT+MID";
                    Ui.Field<Button>(w, "button19").PerformClick();
                    Ui.Field<CheckBox>(w, "checkBox1").Checked = false;
                    Ui.Field<TextBox>(w, "textBox2").Text = "AT+VER";
                    Ui.Field<Button>(w, "button19").PerformClick();
                    Assert.EndsWith("\r\n>AT+MID\r\n<AT+MID\r\n\r\n+OK=module1\r\n>AT+VER<AT+VER\r\n+OK=V1.2\r\n", w.textBox3.Text);
                    // button20 clears the log.
                    Ui.Field<Button>(w, "button20").PerformClick();
                    Assert.Equal("", w.textBox3.Text);

                    Edit(w.dataGridView1, 1, 0, "57600");
                    // button18 saves, and afterwards writeCmdCnt is back at 0.
                    Ui.Field<Button>(w, "button18").PerformClick();
                    Assert.Equal(0, E810NetCfg.writeCmdCnt);
                    // A reboot drops unsaved values, so reading 57600 afterwards proves the save
                    // stored it.
                    ui.Module.Ask(1, "AT+REBT");
                    Assert.Equal(new[] { "57600,8,1,NONE,NFC" }, Ask(ui, 1, "UART1"));
                    // button15 restores the module, and the baud returns to 115200.
                    Ui.Field<Button>(w, "button15").PerformClick();
                    Assert.Equal("AT+RESTORE +OK", Exchanges(w).Last());
                    Assert.Equal(new[] { "115200,8,1,NONE,NFC" }, Ask(ui, 1, "UART1"));

                    // A short interval makes the timer's link check run soon. Bytes 2 to 7 of the
                    // buffer must equal module 1's MAC 00-12-34-56-78-01.
                    w.timer1.Interval = 10;
                    Assert.True(Ui.Pump(() => SubmenuTUdpServer3.newBuff.Data[1] == 0x00));
                    Assert.Equal(new byte[] { 0xED, 0x00, 0x00, 0x12, 0x34, 0x56, 0x78, 0x01 }, SubmenuTUdpServer3.newBuff.Data.Take(8));
                    // Back to one second, so the check stops firing often for the rest of the
                    // test.
                    w.timer1.Interval = 1000;
                    Assert.Empty(ui.Dialogs);
                });
            }
        }

        [Fact]
        public void ClosingWithUnsavedWritesAsksToSaveThenHidesInTheBasicViews()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = Open(ui, 1);
                    w.button23.PerformClick();
                    // An advanced edit leaves a write unsaved.
                    Edit(w.serialAdvanced.dataGridView3, 1, 3, "ON");
                    w.Close();
                    // The save notice appears only after Close returns, hence the wait. The first
                    // Close is refused and the window stays on the advanced view.
                    Assert.True(Ui.Pump(() => ui.Dialogs.Count > 0));
                    Assert.Equal(new[] { "提示|参数已修改但未保存，请先点击保存参数|确定|" }, ui.Dialogs);
                    Assert.True(w.Visible && w.Contains(w.serialAdvanced.dataGridView3));
                    // The second Close hides the window without a second notice and puts the basic
                    // grids back.
                    w.Close();
                    Assert.False(w.Visible);
                    Assert.True(new[] { w.dataGridViewCfg1, w.dataGridView1, w.dataGridView2, w.dataGridView3 }.All(w.Contains));
                    Assert.False(w.Contains(w.serialAdvanced.dataGridView3));
                    Assert.Single(ui.Dialogs);
                });
            }
        }

        [Fact]
        public void SavedValuesAreShownAfterTheRebootAndANewSearch()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = Open(ui, 1);
                    Edit(w.dataGridView1, 1, 0, "57600");
                    // Only the baud edit is saved; the port edit after it is not.
                    Ui.Field<Button>(w, "button18").PerformClick();
                    Edit(w.dataGridView2, 1, 3, "9999");
                    // With a write unsaved, button17 first shows the save notice and leaves the
                    // window and the list as they were.
                    Ui.Field<Button>(w, "button17").PerformClick();
                    Assert.True(Ui.Pump(() => ui.Dialogs.Count > 0));
                    Assert.Equal(new[] { "提示|参数已修改但未保存，请先点击保存参数|确定|" }, ui.Dialogs);
                    Assert.True(w.Visible);
                    Assert.Equal(2, ui.Rows().Count);
                    // The second press restarts the module, hides the window and empties the list.
                    Ui.Field<Button>(w, "button17").PerformClick();
                    Assert.Equal("AT+REBT +OK", Exchanges(w).Last());
                    Assert.False(w.Visible);
                    Assert.Empty(ui.Rows());

                    // Opening again searches and reuses the same window. The target port is back
                    // at 8886 because 9999 was never saved.
                    Assert.Same(w, Open(ui, 1));
                    Assert.Equal("57600|8|NONE|1", Values(w.dataGridView1, 1));
                    Assert.Equal("TCPC|192.168.1.100|8887|8886", Values(w.dataGridView2, 1));
                });
            }
        }

        [Fact]
        public void AQueryToAStoppedModuleShowsTheTimeoutNoticeOnce()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    E810NetCfg w = Open(ui, 1);
                    // Stopping the module leaves the next query unanswered.
                    ui.Module.Stop();
                    // Opening the serial advanced view queries the module, which times out.
                    w.button23.PerformClick();
                    Assert.Equal(new[] { "Timeout|设备无响应，请检查设备和网络|确定|" }, ui.Dialogs);
                    // The timeout is shown once and logged on exactly one line.
                    Assert.Single(w.textBox3.Lines, line => line.Contains("Timeout"));
                });
            }
        }

        /// <summary>Searches, selects module n's row and presses "配置设备".</summary>
        internal static E810NetCfg Open(Ui ui, int module)
        {
            // Each call searches again, so the rows and the window's values come from fresh
            // reports.
            ui.Click("搜索设备");
            ui.List.listView1.Items[module - 1].Selected = true;
            ui.Click("配置设备");
            Assert.True(DeviceList.newDevice.Visible);
            return DeviceList.newDevice;
        }

        /// <summary>Edits a cell as a user does: edit mode, the editing control, end of edit.</summary>
        internal static void Edit(DataGridView grid, int row, int col, string value)
        {
            // Mono creates a container's BindingContext when first asked and ends the edit then.
            object created = grid.BindingContext;
            // The current cell must be set first, so that BeginEdit opens this cell.
            grid.CurrentCell = grid.Rows[row].Cells[col];
            // BeginEdit(true) returns false for a cell that cannot be edited, such as a read-only
            // one, and the assert turns that into a failure.
            Assert.True(grid.BeginEdit(true));
            ComboBox combo = grid.EditingControl as ComboBox;
            if (combo != null)
            {
                // A combo cell takes only items it lists; for any other value the text stays
                // unchanged and the assert fails.
                combo.SelectedItem = value;
                Assert.Equal(value, combo.Text);
            }
            else
            {
                grid.EditingControl.Text = value;
            }
            // EndEdit commits the text and runs the grid's end-of-edit handling, where the window
            // checks and sends the value.
            grid.EndEdit();
        }

        internal static string Values(DataGridView grid, int row)
        {
            // Null values join as empty strings, which is why server targets read "TCPS||8887|".
            return string.Join("|", grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        }

        private static string[] Basic(E810NetCfg w)
        {
            // Row 1 of each basic grid is its value row.
            return new[] { w.dataGridViewCfg1, w.dataGridView1, w.dataGridView2, w.dataGridView3 }.Select(g => Values(g, 1)).ToArray();
        }

        /// <summary>The log's exchanges: each ">" line whose "<" echo follows, with the reply after it.</summary>
        internal static List<string> Exchanges(E810NetCfg w)
        {
            // Empty lines are dropped, so a blank line between an echo and its reply does not
            // break the three-line match.
            string[] lines = w.textBox3.Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            List<string> exchanges = new List<string>();
            // An exchange spans three lines, so i stops two lines before the end. A command
            // without its echo, or a last one without a reply, is not counted.
            for (int i = 0; i + 2 < lines.Length; i++)
            {
                if (lines[i].StartsWith(">") && lines[i + 1] == "<" + lines[i].Substring(1))
                {
                    // The lines ">AT+RESTORE", "<AT+RESTORE" and "+OK" give "AT+RESTORE +OK".
                    exchanges.Add(lines[i].Substring(1) + " " + lines[i + 2]);
                }
            }
            return exchanges;
        }

        /// <summary>Module n's values of the commands, as its query answers them after "+OK=".</summary>
        internal static IEnumerable<string> Ask(Ui ui, int module, string commands)
        {
            // "UART1" asks AT+UART1 and turns "+OK=115200,8,1,NONE,NFC" into
            // "115200,8,1,NONE,NFC". ToList runs the queries at once rather than on enumeration.
            return commands.Split(' ').Select(c => ui.Module.Ask(module, "AT+" + c).Replace("+OK=", "")).ToList();
        }
    }
}
