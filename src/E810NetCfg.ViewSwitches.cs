/*
 * Switches four sections of the configuration form (general parameters, serial port, Socket A,
 * Socket B) between a basic grid and an advanced panel, and reads device settings over the network
 * to fill them. Each toggle handler treats its button caption as the current-mode flag. It swaps
 * which control is parented into the section panel, then sends AT commands, either through
 * queryParam or through the dedicated query methods here. Every dedicated query builds a TCmdHead
 * from the bytes in SubmenuTUdpServer3.newBuff.Data and sends one command through
 * DeviceList.myParam.AT_QueryState. It logs the exchange into textBox3 and, on a zero result,
 * copies the reply fields into DeviceList.myParam._deviceData.xdata.xdata and sometimes into grid
 * cells. typeConfig and the Socket B handler then gray and lock, or re-enable, row 1 of the grids
 * from the stored cloud switch and protocol values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace netConfig
{
    public partial class E810NetCfg : Form
    {
        /// <summary>
        /// Handler for the general-parameters toggle. The caption is the only record of the mode.
        /// The switch-to-basic caption means the advanced view is showing, so the handler flips to
        /// basic, and the switch-to-advanced caption does the reverse. Any other caption text
        /// matches neither comparison, and the click does nothing. Editing the caption strings in
        /// the designer therefore requires editing these comparisons too.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {// 标准通用参数区域
            if (this.button22.Text == "切换为基本")
            {
                this.button22.Text = "切换为高级";
                this.Label6.Text = "通用参数--基本";
                // Setting Parent to null takes the widget out of panel4's Controls without
                // disposing it, so it keeps its cells and can be attached again on the next
                // toggle.
                this.mycomomAdvancedWidget.Parent = null;
                this.dataGridViewCfg1.Parent = this.panel4;
                // The header is rebuilt from SubmenuTUdpServer3.newBuff.Data at each click, so it
                // reflects whatever bytes that buffer holds at that moment. The same header is
                // passed to every query in the loop below.
                TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
                // The basic view refreshes a single AT command. Adding a command to the basic
                // refresh means adding a string to this array.
                foreach (string symbol in new string[]
                {
                    "AT+WANN"
                })
                {
                    this.queryParam(cmdHead, symbol);

                }
            }
            else
            {
                // Going to advanced reverses the swap. The advanced widget's values are then
                // refreshed by seven AT commands, followed by the serial-number and cloud queries.
                if (this.button22.Text == "切换为高级")
                {
                    this.button22.Text = "切换为基本";
                    this.Label6.Text = "通用参数--高级";
                    this.mycomomAdvancedWidget.Parent = this.panel4;
                    this.dataGridViewCfg1.Parent = null;
                                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
                    // These strings carry no trailing \r\n, whereas the dedicated query methods in
                    // this file build their command strings with \r\n appended before calling
                    // AT_QueryState.
                    foreach (string symbol in new string[]
                    {
                        "AT+DNS",
                        "AT+TMORST",
                        "AT+LANDISC",
                        "AT+MID",
                        "AT+E",
                        "AT+MAC",
                        "AT+EBTIOT"
                    })
                    {
                        this.queryParam(cmdHead, symbol);

                    }
                    // querySN and queryCloud run last, after every command in the list has been
                    // handed to queryParam.
                    this.querySN();
                    this.queryCloud();
                }
            }
        }

        /// <summary>
        /// Reads AT+DNS and treats the first two reply fields as the primary and backup server
        /// values. They are stored as byte arrays and shown in row 1, cells 0 and 1, of the
        /// advanced grid dataGridViewCfg2. A nonzero result leaves both the stored values and the
        /// grid untouched; only the exchange is logged.
        /// </summary>
        public void queryAllDNS()
        {
                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string text = "";
            // Five slots are allocated for the reply fields; this method reads only the first two.
            string[] array = new string[5];
            string symbol = "AT+DNS\r\n";
            // text receives the raw reply and array the reply fields, both by reference. The
            // returned netRequestErr decides whether anything is stored.
            Param.netRequestErr netRequestErr = DeviceList.myParam.AT_QueryState(1, symbol, ref text, ref array, cmdHead);
            // The sent command is logged with a > prefix and the reply with <, so textBox3 reads
            // as a transcript. symbol already ends in \r\n, so the reply starts on its own line.
            this.textBox3.AppendText(">" + symbol);
            this.textBox3.AppendText("<" + text);
            // netRequestErr is an enum. Comparing it with the literal 0 compiles because C#
            // converts the constant zero to any enum type, so this tests for the member whose
            // value is zero.
            if (0 == netRequestErr)
            {
                // Encoding.Default is the platform's default encoding, so the stored bytes depend
                // on the machine. GetBytes throws ArgumentNullException if array[0] is null.
                DeviceList.myParam._deviceData.xdata.xdata.dnsServer = Encoding.Default.GetBytes(array[0]);
                DeviceList.myParam._deviceData.xdata.xdata.dnsServerBack = Encoding.Default.GetBytes(array[1]);
                this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].Value = array[0];
                this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[1].Value = array[1];
            }
        }

        /// <summary>
        /// Reads AT+TMORST, stores its first field as time_root and shows the same text in row 1,
        /// cell 2, of dataGridViewCfg2. Cells 0 and 1 of that row are filled by queryAllDNS.
        /// </summary>
        public void queryTimeoutRestartTimer()
        {
                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string text = "";
            string[] array = new string[5];
            string symbol = "AT+TMORST\r\n";
            Param.netRequestErr netRequestErr = DeviceList.myParam.AT_QueryState(1, symbol, ref text, ref array, cmdHead);
            this.textBox3.AppendText(">" + symbol);
            this.textBox3.AppendText("<" + text);
            if (0 == netRequestErr)
            {
                // Convert.ToUInt16 returns 0 for a null string. It throws FormatException for
                // non-numeric text and OverflowException for values above 65535, such as "70000".
                // Nothing in this method catches either exception. The grid cell gets the raw
                // string, not the converted number.
                DeviceList.myParam._deviceData.xdata.xdata.time_root = Convert.ToUInt16(array[0]);
                this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[2].Value = array[0];
            }
        }
        /// <summary>
        /// Builds a new SubmenuTUdpServer4 on the search port into the static xServer4 and starts
        /// it, replacing the reference held before.
        /// </summary>
        public void UdpserverStart()
        {
            // Convert.ToInt32 throws FormatException for a non-numeric search port, which happens
            // before a new server is created, so the previous xServer4 stays in place.
            Port = Convert.ToInt32(DeviceList.search.searchPort);
            E810NetCfg.xServer4 = new SubmenuTUdpServer4(Port);
            // IPAddress.Parse throws if the deviceAddress app setting is absent or not an address.
            // In that case xServer4 already refers to the new, unstarted server, and Start is
            // never reached.
            IPEndPoint iPEndPoint = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["deviceAddress"]), Port);
            E810NetCfg.xServer4.Start();
        }
        /// <summary>
        /// Reads AT+UARTPKT1 and stores its two fields as packTimer and packLength. Unlike the
        /// other query methods here, it writes no grid cell. For a reply whose fields are "10" and
        /// "512", packTimer becomes 10 and packLength 512, and non-numeric text throws as in
        /// queryTimeoutRestartTimer.
        /// </summary>
        public void queryPack()
        {
                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string text = "";
            string[] array = new string[5];
            string symbol = "AT+UARTPKT1\r\n";
            Param.netRequestErr netRequestErr = DeviceList.myParam.AT_QueryState(1, symbol, ref text, ref array, cmdHead);
            this.textBox3.AppendText(">" + symbol);
            this.textBox3.AppendText("<" + text);
            if (0 == netRequestErr)
            {
                DeviceList.myParam._deviceData.xdata.xdata.packTimer = Convert.ToUInt16(array[0]);
                DeviceList.myParam._deviceData.xdata.xdata.packLength = Convert.ToUInt16(array[1]);
            }
        }
        // 修改串口配置的高级配置界面和基本界面的切换
        private void button23_Click(object sender, EventArgs e)
        {
            // Serial-port toggle, keyed on button23's caption in the same way as the
            // general-parameters toggle. Going to basic puts dataGridView1 into panel12 and
            // detaches the advanced grid held by serialAdvanced. It then refreshes only AT+UART1.
            if (this.button23.Text == "切换为基本")
            {
                this.button23.Text = "切换为高级";
                this.label7.Text = "串口设置-基本";
                this.dataGridView1.Parent = this.panel12;
                this.serialAdvanced.dataGridView3.Parent = null;
                                TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
                foreach (string symbol in new string[]
                {
                    "AT+UART1"
                })
                {
                    this.queryParam(cmdHead, symbol);

                }
            }
            else
            {
                if (this.button23.Text == "切换为高级")
                {
                    this.button23.Text = "切换为基本";
                    this.label7.Text = "串口设置-高级";
                    // The advanced grid is placed at (0, 0) before being parented, so it sits at
                    // panel12's top-left corner whatever its location was inside serialAdvanced.
                    this.serialAdvanced.dataGridView3.Location = new Point(0, 0);
                    this.serialAdvanced.dataGridView3.Parent = this.panel12;
                    this.dataGridView1.Parent = null;
                    // queryModbusToTCPSwitch runs before the AT+UART1 and AT+UARTPKT1 queries, and
                    // all of them run after the grids have been swapped.
                    this.queryModbusToTCPSwitch();
                                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
                    foreach (string symbol in new string[]
                    {
                        "AT+UART1",
                        "AT+UARTPKT1"
                    })
                    {
                        this.queryParam(cmdHead, symbol);
                    }
                }
            }
        }

        // 修改Socket B的基本和高级参数显示界面
        private void button25_Click(object sender, EventArgs e)
        {
            // Socket B toggle. Unlike the Socket A toggle, this handler also resizes panels.
            // panel14 takes sockBSizeBefore in basic mode and sockBSizeAfter in advanced mode, and
            // panel2's height changes by the difference between the two heights.
            if (this.button25.Text == "切换为基本")
            {
                this.button25.Text = "切换为高级";
                this.label9.Text = "SOCKET_B-基本";
                this.dataGridView3.Parent = this.panel14;
                this.socket_b_advanced.Parent = null;
                // panel14's children are copied out, the panel is emptied and resized, and the
                // same controls are added back. panel2 goes through the same cycle for its height
                // change below, so in both panels the controls return after the new size is set.
                Control[] array = new Control[this.panel14.Controls.Count];
                array[0] = this.socket_b_advanced;
                this.panel14.Controls.CopyTo(array, 0);
                this.panel14.Controls.Clear();
                this.panel14.Size = this.sockBSizeBefore;
                this.panel14.Controls.AddRange(array);
                Control[] array2 = new Control[this.panel2.Controls.Count];
                this.panel2.Controls.CopyTo(array2, 0);
                this.panel2.Controls.Clear();
                // The shrink here equals the growth applied when entering advanced mode. With a
                // before-height of 200 and an after-height of 350, panel2 grows by 150 on the way
                // in and shrinks by 150 here, returning to its starting height. If either stored
                // size changes between the two toggles, the amounts no longer cancel.
                this.panel2.Height -= this.sockBSizeAfter.Height - this.sockBSizeBefore.Height;
                this.panel2.Controls.AddRange(array2);
                                TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
                // Basic mode refreshes only the two Socket B commands shown in the basic grid
                // dataGridView3.
                foreach (string symbol in new string[]
                {
                    "AT+SOCKB1",
                    "AT+LPORTB1"
                })
                {
                    this.queryParam(cmdHead, symbol);
                }
            }
            else
            {
                if (this.button25.Text == "切换为高级")
                {
                    this.button25.Text = "切换为基本";
                    this.label9.Text = "socket_B-高级";
                    // All eight Socket B queries run before the panels are resized and swapped.
                    // queryRegisterContentAndFormat_socketB writes into socket_b_advanced's grid
                    // while that control is still detached.
                    this.queryHeartbeatType_socketB();
                    this.queryHeartbeatTimeInterval_socketB();
                    this.queryHeartbeatContentAndFormat_socketB();
                    this.queryRegisterType_socketB();
                    this.queryRegisterContentAndFormat_socketB();
                    this.queryShortConnectTimer_socketB();
                    this.queryConnectClearBufferSwitch_socketB();
                    this.queryKeepaliveParam_socketB();
                    Control[] array = new Control[this.panel14.Controls.Count];
                    array[0] = this.dataGridView3;
                    this.panel14.Controls.CopyTo(array, 0);
                    this.panel14.Controls.Clear();
                    this.panel14.Size = this.sockBSizeAfter;
                    this.panel14.Controls.AddRange(array);
                    Control[] array2 = new Control[this.panel2.Controls.Count];
                    this.panel2.Controls.CopyTo(array2, 0);
                    this.panel2.Controls.Clear();
                    this.panel2.Height += this.sockBSizeAfter.Height - this.sockBSizeBefore.Height;
                    this.panel2.Controls.AddRange(array2);
                    // Here the grids are swapped after the resize, whereas in the basic branch the
                    // swap comes first.
                    this.dataGridView3.Parent = null;
                    this.socket_b_advanced.Parent = this.panel14;
                    // Row 1 of each of socket_b_advanced's four grids is enabled or grayed
                    // according to protocolB, read from the stored device data at this moment.
                    // Enabled cells copy the background of row 0, cell 0 of a reference grid
                    // rather than a fixed color. Values of protocolB above 3 match no branch, and
                    // the cells keep their earlier state.
                    if (0 == DeviceList.myParam._deviceData.xdata.xdata.protocolB)
                    {
                        // comboxcell2 holds three items until regType1[3] and regType1[4] are
                        // appended, giving five. The count check keeps repeated toggles from
                        // adding them twice, because a second pass sees five items and skips.
                        // Toggling under protocolB 0 gives five items, a later toggle under 3
                        // removes two, and a toggle under 0 again restores five.
                        if (socket_B_advanced.comboxcell2.Items.Count == 3)
                        {
                            socket_B_advanced.comboxcell2.Items.AddRange(new object[]
                            {
                                E810NetCfg.regType1[3]
                            });
                            socket_B_advanced.comboxcell2.Items.AddRange(new object[]
                            {
                                E810NetCfg.regType1[4]
                            });
                        }
                        for (int i = 0; i < this.socket_b_advanced.dataGridView1.ColumnCount; i++)
                        {
                            this.socket_b_advanced.dataGridView1.Rows[1].Cells[i].Style.BackColor = Color.Gray;
                            this.socket_b_advanced.dataGridView1.Rows[1].Cells[i].ReadOnly = true;
                        }
                        for (int j = 0; j < this.socket_b_advanced.dataGridView2.ColumnCount; j++)
                        {
                            this.socket_b_advanced.dataGridView2.Rows[1].Cells[j].Style.BackColor = Color.Gray;
                            this.socket_b_advanced.dataGridView2.Rows[1].Cells[j].ReadOnly = true;
                        }
                        // In dataGridView3 only columns 0 and 1 of row 1 are grayed for protocolB
                        // 0. Other columns keep whatever state an earlier toggle left.
                        for (int k = 0; k < this.socket_b_advanced.dataGridView3.ColumnCount; k++)
                        {
                            if (0 == k || 1 == k)
                            {
                                this.socket_b_advanced.dataGridView3.Rows[1].Cells[k].Style.BackColor = Color.Gray;
                                this.socket_b_advanced.dataGridView3.Rows[1].Cells[k].ReadOnly = true;
                            }
                        }
                        for (int l = 0; l < this.socket_b_advanced.dataGridView4.ColumnCount; l++)
                        {
                            // dataGridView4's row 1 is re-enabled using the background copied from
                            // dataGridView3's row 0, cell 0.
                            this.socket_b_advanced.dataGridView4.Rows[1].Cells[l].Style.BackColor = this.socket_b_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                            this.socket_b_advanced.dataGridView4.Rows[1].Cells[l].ReadOnly = false;
                        }
                    }
                    else
                    {
                        // For protocolB 1, row 1 of grids 1, 2 and 4 is fully editable. In
                        // dataGridView3 only columns 0 and 1 are opened; its other columns keep
                        // their previous state.
                        if (1 == DeviceList.myParam._deviceData.xdata.xdata.protocolB)
                        {
                            if (socket_B_advanced.comboxcell2.Items.Count == 3)
                            {
                                socket_B_advanced.comboxcell2.Items.AddRange(new object[]
                                {
                                    E810NetCfg.regType1[3]
                                });
                                socket_B_advanced.comboxcell2.Items.AddRange(new object[]
                                {
                                    E810NetCfg.regType1[4]
                                });
                            }
                            for (int m = 0; m < this.socket_b_advanced.dataGridView1.ColumnCount; m++)
                            {
                                this.socket_b_advanced.dataGridView1.Rows[1].Cells[m].Style.BackColor = this.socket_b_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                                this.socket_b_advanced.dataGridView1.Rows[1].Cells[m].ReadOnly = false;
                            }
                            for (int n = 0; n < this.socket_b_advanced.dataGridView2.ColumnCount; n++)
                            {
                                this.socket_b_advanced.dataGridView2.Rows[1].Cells[n].Style.BackColor = this.socket_b_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                                this.socket_b_advanced.dataGridView2.Rows[1].Cells[n].ReadOnly = false;
                            }
                            for (int num = 0; num < this.socket_b_advanced.dataGridView3.ColumnCount; num++)
                            {
                                if (0 == num || 1 == num)
                                {
                                    this.socket_b_advanced.dataGridView3.Rows[1].Cells[num].Style.BackColor = this.socket_b_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                                    this.socket_b_advanced.dataGridView3.Rows[1].Cells[num].ReadOnly = false;
                                }
                            }
                            for (int num2 = 0; num2 < this.socket_a_advanced.dataGridView4.ColumnCount; num2++)
                            {
                                this.socket_b_advanced.dataGridView4.Rows[1].Cells[num2].Style.BackColor = this.socket_b_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                                this.socket_b_advanced.dataGridView4.Rows[1].Cells[num2].ReadOnly = false;
                            }
                        }
                        else
                        {
                            // For protocolB 2, the combo box is still extended to five items, and
                            // row 1 of all four grids is grayed and locked.
                            if (2 == DeviceList.myParam._deviceData.xdata.xdata.protocolB)
                            {
                                if (socket_B_advanced.comboxcell2.Items.Count == 3)
                                {
                                    socket_B_advanced.comboxcell2.Items.AddRange(new object[]
                                    {
                                        E810NetCfg.regType1[3]
                                    });
                                    socket_B_advanced.comboxcell2.Items.AddRange(new object[]
                                    {
                                        E810NetCfg.regType1[4]
                                    });
                                }
                                for (int num3 = 0; num3 < this.socket_b_advanced.dataGridView1.ColumnCount; num3++)
                                {
                                    this.socket_b_advanced.dataGridView1.Rows[1].Cells[num3].Style.BackColor = Color.Gray;
                                    this.socket_b_advanced.dataGridView1.Rows[1].Cells[num3].ReadOnly = true;
                                }
                                for (int num4 = 0; num4 < this.socket_b_advanced.dataGridView2.ColumnCount; num4++)
                                {
                                    this.socket_b_advanced.dataGridView2.Rows[1].Cells[num4].Style.BackColor = Color.Gray;
                                    this.socket_b_advanced.dataGridView2.Rows[1].Cells[num4].ReadOnly = true;
                                }
                                for (int num5 = 0; num5 < this.socket_b_advanced.dataGridView3.ColumnCount; num5++)
                                {
                                    this.socket_b_advanced.dataGridView3.Rows[1].Cells[num5].Style.BackColor = Color.Gray;
                                    this.socket_b_advanced.dataGridView3.Rows[1].Cells[num5].ReadOnly = true;
                                }
                                for (int num6 = 0; num6 < this.socket_b_advanced.dataGridView4.ColumnCount; num6++)
                                {
                                    this.socket_b_advanced.dataGridView4.Rows[1].Cells[num6].Style.BackColor = Color.Gray;
                                    this.socket_b_advanced.dataGridView4.Rows[1].Cells[num6].ReadOnly = true;
                                }
                            }
                            else
                            {
                                // protocolB 3 is the only value that shrinks comboxcell2. When it
                                // holds five items, the two appended entries are removed by value,
                                // returning it to three. Grids 1 and 2 are opened, each with its
                                // own row-0 color, and grids 3 and 4 are locked.
                                if (3 == DeviceList.myParam._deviceData.xdata.xdata.protocolB)
                                {
                                    if (socket_B_advanced.comboxcell2.Items.Count == 5)
                                    {
                                        socket_B_advanced.comboxcell2.Items.Remove(E810NetCfg.regType1[3]);
                                        socket_B_advanced.comboxcell2.Items.Remove(E810NetCfg.regType1[4]);
                                    }
                                    for (int num7 = 0; num7 < this.socket_b_advanced.dataGridView1.ColumnCount; num7++)
                                    {
                                        this.socket_b_advanced.dataGridView1.Rows[1].Cells[num7].Style.BackColor = this.socket_b_advanced.dataGridView1.Rows[0].Cells[0].Style.BackColor;
                                        this.socket_b_advanced.dataGridView1.Rows[1].Cells[num7].ReadOnly = false;
                                    }
                                    for (int num8 = 0; num8 < this.socket_b_advanced.dataGridView2.ColumnCount; num8++)
                                    {
                                        this.socket_b_advanced.dataGridView2.Rows[1].Cells[num8].Style.BackColor = this.socket_b_advanced.dataGridView2.Rows[0].Cells[0].Style.BackColor;
                                        this.socket_b_advanced.dataGridView2.Rows[1].Cells[num8].ReadOnly = false;
                                    }
                                    for (int num9 = 0; num9 < this.socket_b_advanced.dataGridView3.ColumnCount; num9++)
                                    {
                                        this.socket_b_advanced.dataGridView3.Rows[1].Cells[num9].Style.BackColor = Color.Gray;
                                        this.socket_b_advanced.dataGridView3.Rows[1].Cells[num9].ReadOnly = true;
                                    }
                                    for (int num10 = 0; num10 < this.socket_b_advanced.dataGridView4.ColumnCount; num10++)
                                    {
                                        this.socket_b_advanced.dataGridView4.Rows[1].Cells[num10].Style.BackColor = Color.Gray;
                                        this.socket_b_advanced.dataGridView4.Rows[1].Cells[num10].ReadOnly = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // 修改Socket A的基本和高级参数显示界面
        private void button24_Click(object sender, EventArgs e)
        {
            // Socket A toggle. Both directions end by calling typeConfig, so the lock state of row
            // 1 in the basic grid dataGridView2 and in the advanced grids is reapplied whichever
            // view is visible.
            if (this.button24.Text == "切换为基本")
            {
                this.button24.Text = "切换为高级";
                this.label8.Text = "Socket_A-基本";
                this.dataGridView2.Parent = this.panel2;
                this.socket_a_advanced.Parent = null;
                                TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
                foreach (string symbol in new string[]
                {
                    "AT+SOCKA1",
                    "AT+LPORTA1"
                })
                {
                    // In basic mode only the two commands shown in dataGridView2 are refreshed.
                    this.queryParam(cmdHead, symbol);

                }
                // typeConfig also sets row 1 of dataGridView2, which is the grid now visible, so
                // it runs in basic mode too.
                this.typeConfig();
            }
            else
            {
                if (this.button24.Text == "切换为高级")
                {
                    this.button24.Text = "切换为基本";
                    this.label8.Text = "Socket_A-高级";
                    // The basic grid's location is saved before the grid is detached and is then
                    // reused to place socket_a_advanced. The advanced panel therefore appears
                    // where the basic grid stood, and socketA_basePos is refreshed on every switch
                    // to advanced.
                    this.socketA_basePos = this.dataGridView2.Location;
                    // The ten Socket A queries run while socket_a_advanced is still detached.
                    // queryRegisterContentAndFormat_socketA, for one, writes its reply directly
                    // into that control's grid.
                    this.queryHeartbeatType_socketA();
                    this.queryHeartbeatTimeInterval_socketA();
                    this.queryHeartbeatContentAndFormat_socketA();
                    this.queryRegisterType_socketA();
                    this.queryRegisterContentAndFormat_socketA();
                    this.queryShortConnectTimer_socketA();
                    this.queryTCPServerMaxListenCount_socketA();
                    this.queryTCPCountLimitOp_socketA();
                    this.queryConnectClearBufferSwitch_socketA();
                    this.queryKeepaliveParam_socketA();
                    this.dataGridView2.Parent = null;
                    this.socket_a_advanced.Parent = this.panel2;
                    this.socket_a_advanced.Location = this.socketA_basePos;
                    this.typeConfig();
                }
            }
        }

        // 对云功能和convert类型进行配置
        public void typeConfig()
        {
            // Sets which row-1 cells of the Socket A grids accept input, using the stored
            // cloudFunSwitch and protocol. With the switch at 0, every row-1 cell of the four
            // advanced grids and of dataGridView2 is grayed and read-only, and comboxcell2 is left
            // alone. Otherwise protocol picks one of four layouts, and a protocol above 3 changes
            // nothing. Row 1 must exist in every grid, or the Rows indexer throws
            // ArgumentOutOfRangeException.
            if (DeviceList.myParam._deviceData.xdata.xdata.cloudFunSwitch == 0)
            {//云功能开关为关闭状态
                for (int i = 0; i < this.socket_a_advanced.dataGridView1.ColumnCount; i++)
                {
                    this.socket_a_advanced.dataGridView1.Rows[1].Cells[i].Style.BackColor = Color.Gray;
                    this.socket_a_advanced.dataGridView1.Rows[1].Cells[i].ReadOnly = true;
                }
                for (int j = 0; j < this.socket_a_advanced.dataGridView2.ColumnCount; j++)
                {
                    this.socket_a_advanced.dataGridView2.Rows[1].Cells[j].Style.BackColor = Color.Gray;
                    this.socket_a_advanced.dataGridView2.Rows[1].Cells[j].ReadOnly = true;
                }
                for (int k = 0; k < this.socket_a_advanced.dataGridView3.ColumnCount; k++)
                {
                    this.socket_a_advanced.dataGridView3.Rows[1].Cells[k].Style.BackColor = Color.Gray;
                    this.socket_a_advanced.dataGridView3.Rows[1].Cells[k].ReadOnly = true;
                }
                for (int l = 0; l < this.socket_a_advanced.dataGridView4.ColumnCount; l++)
                {
                    this.socket_a_advanced.dataGridView4.Rows[1].Cells[l].Style.BackColor = Color.Gray;
                    this.socket_a_advanced.dataGridView4.Rows[1].Cells[l].ReadOnly = true;
                }
                for (int m = 0; m < this.dataGridView2.ColumnCount; m++)
                {
                    this.dataGridView2.Rows[1].Cells[m].Style.BackColor = Color.Gray;
                    this.dataGridView2.Rows[1].Cells[m].ReadOnly = true;
                }
            }
            else
            {//云功能开关为打开状态
                // For protocol 0, the combo box is extended to five items. Grids 1 and 2 are
                // locked, grid 3 is locked only in column 0, and grid 4 is opened. In
                // dataGridView2, columns 1 and 3 are locked and the rest are opened.
                if (0 == DeviceList.myParam._deviceData.xdata.xdata.protocol)
                {
                    if (socket_A_advanced.comboxcell2.Items.Count == 3)
                    {
                        socket_A_advanced.comboxcell2.Items.AddRange(new object[]
                        {
                                E810NetCfg.regType1[3]
                        });
                        socket_A_advanced.comboxcell2.Items.AddRange(new object[]
                        {
                                E810NetCfg.regType1[4]
                        });
                    }
                    for (int i = 0; i < this.socket_a_advanced.dataGridView1.ColumnCount; i++)
                    {
                        this.socket_a_advanced.dataGridView1.Rows[1].Cells[i].Style.BackColor = Color.Gray;
                        this.socket_a_advanced.dataGridView1.Rows[1].Cells[i].ReadOnly = true;
                    }
                    for (int j = 0; j < this.socket_a_advanced.dataGridView2.ColumnCount; j++)
                    {
                        this.socket_a_advanced.dataGridView2.Rows[1].Cells[j].Style.BackColor = Color.Gray;
                        this.socket_a_advanced.dataGridView2.Rows[1].Cells[j].ReadOnly = true;
                    }
                    for (int k = 0; k < this.socket_a_advanced.dataGridView3.ColumnCount; k++)
                    {
                        if (0 == k)
                        {
                            this.socket_a_advanced.dataGridView3.Rows[1].Cells[k].Style.BackColor = Color.Gray;
                            this.socket_a_advanced.dataGridView3.Rows[1].Cells[k].ReadOnly = true;
                        }
                        else
                        {
                            // Opened cells copy dataGridView3's row 0, cell 0 background, which
                            // undoes the gray left by an earlier call.
                            this.socket_a_advanced.dataGridView3.Rows[1].Cells[k].Style.BackColor = this.socket_a_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                            this.socket_a_advanced.dataGridView3.Rows[1].Cells[k].ReadOnly = false;
                        }
                    }
                    for (int l = 0; l < this.socket_a_advanced.dataGridView4.ColumnCount; l++)
                    {
                        this.socket_a_advanced.dataGridView4.Rows[1].Cells[l].Style.BackColor = this.socket_a_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                        this.socket_a_advanced.dataGridView4.Rows[1].Cells[l].ReadOnly = false;
                    }
                    for (int m = 0; m < this.dataGridView2.ColumnCount; m++)
                    {
                        if (1 == m || 3 == m)
                        {
                            this.dataGridView2.Rows[1].Cells[m].Style.BackColor = Color.Gray;
                            this.dataGridView2.Rows[1].Cells[m].ReadOnly = true;
                        }
                        else
                        {
                            this.dataGridView2.Rows[1].Cells[m].Style.BackColor = this.dataGridView2.Rows[0].Cells[0].Style.BackColor;
                            this.dataGridView2.Rows[1].Cells[m].ReadOnly = false;
                        }
                    }
                }
                else
                {
                    // For protocol 1, every grid is opened except dataGridView3, where only
                    // columns 0 and 3 open and the others are grayed. The basic grid is fully
                    // editable.
                    if (1 == DeviceList.myParam._deviceData.xdata.xdata.protocol)
                    {
                        if (socket_A_advanced.comboxcell2.Items.Count == 3)
                        {
                            socket_A_advanced.comboxcell2.Items.AddRange(new object[]
                            {
                                E810NetCfg.regType1[3]
                            });
                            socket_A_advanced.comboxcell2.Items.AddRange(new object[]
                            {
                                E810NetCfg.regType1[4]
                            });
                        }
                        for (int i = 0; i < this.socket_a_advanced.dataGridView1.ColumnCount; i++)
                        {
                            this.socket_a_advanced.dataGridView1.Rows[1].Cells[i].Style.BackColor = this.socket_a_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                            this.socket_a_advanced.dataGridView1.Rows[1].Cells[i].ReadOnly = false;
                        }
                        for (int n = 0; n < this.socket_a_advanced.dataGridView2.ColumnCount; n++)
                        {
                            this.socket_a_advanced.dataGridView2.Rows[1].Cells[n].Style.BackColor = this.socket_a_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                            this.socket_a_advanced.dataGridView2.Rows[1].Cells[n].ReadOnly = false;
                        }
                        for (int num = 0; num < this.socket_a_advanced.dataGridView3.ColumnCount; num++)
                        {
                            if (0 == num || 3 == num)
                            {
                                this.socket_a_advanced.dataGridView3.Rows[1].Cells[num].Style.BackColor = this.socket_a_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                                this.socket_a_advanced.dataGridView3.Rows[1].Cells[num].ReadOnly = false;
                            }
                            else
                            {
                                this.socket_a_advanced.dataGridView3.Rows[1].Cells[num].Style.BackColor = Color.Gray;
                                this.socket_a_advanced.dataGridView3.Rows[1].Cells[num].ReadOnly = true;
                            }
                        }
                        for (int num2 = 0; num2 < this.socket_a_advanced.dataGridView4.ColumnCount; num2++)
                        {
                            this.socket_a_advanced.dataGridView4.Rows[1].Cells[num2].Style.BackColor = this.socket_a_advanced.dataGridView3.Rows[0].Cells[0].Style.BackColor;
                            this.socket_a_advanced.dataGridView4.Rows[1].Cells[num2].ReadOnly = false;
                        }
                        for (int num3 = 0; num3 < this.dataGridView2.ColumnCount; num3++)
                        {
                            this.dataGridView2.Rows[1].Cells[num3].Style.BackColor = this.dataGridView2.Rows[0].Cells[0].Style.BackColor;
                            this.dataGridView2.Rows[1].Cells[num3].ReadOnly = false;
                        }
                    }
                    else
                    {
                        // For protocol 2, all four advanced grids are locked, while the basic grid
                        // gets the same pattern as for protocol 0, with columns 1 and 3 locked.
                        if (2 == DeviceList.myParam._deviceData.xdata.xdata.protocol)
                        {
                            if (socket_A_advanced.comboxcell2.Items.Count == 3)
                            {
                                socket_A_advanced.comboxcell2.Items.AddRange(new object[]
                                {
                                    E810NetCfg.regType1[3]
                                });
                                socket_A_advanced.comboxcell2.Items.AddRange(new object[]
                                {
                                    E810NetCfg.regType1[4]
                                });
                            }
                            for (int num4 = 0; num4 < this.socket_a_advanced.dataGridView1.ColumnCount; num4++)
                            {
                                this.socket_a_advanced.dataGridView1.Rows[1].Cells[num4].Style.BackColor = Color.Gray;
                                this.socket_a_advanced.dataGridView1.Rows[1].Cells[num4].ReadOnly = true;
                            }
                            for (int num5 = 0; num5 < this.socket_a_advanced.dataGridView2.ColumnCount; num5++)
                            {
                                this.socket_a_advanced.dataGridView2.Rows[1].Cells[num5].Style.BackColor = Color.Gray;
                                this.socket_a_advanced.dataGridView2.Rows[1].Cells[num5].ReadOnly = true;
                            }
                            for (int num6 = 0; num6 < this.socket_a_advanced.dataGridView3.ColumnCount; num6++)
                            {
                                this.socket_a_advanced.dataGridView3.Rows[1].Cells[num6].Style.BackColor = Color.Gray;
                                this.socket_a_advanced.dataGridView3.Rows[1].Cells[num6].ReadOnly = true;
                            }
                            for (int num7 = 0; num7 < this.socket_a_advanced.dataGridView4.ColumnCount; num7++)
                            {
                                this.socket_a_advanced.dataGridView4.Rows[1].Cells[num7].Style.BackColor = Color.Gray;
                                this.socket_a_advanced.dataGridView4.Rows[1].Cells[num7].ReadOnly = true;
                            }
                            for (int num8 = 0; num8 < this.dataGridView2.ColumnCount; num8++)
                            {
                                if (1 == num8 || 3 == num8)
                                {
                                    this.dataGridView2.Rows[1].Cells[num8].Style.BackColor = Color.Gray;
                                    this.dataGridView2.Rows[1].Cells[num8].ReadOnly = true;
                                }
                                else
                                {
                                    this.dataGridView2.Rows[1].Cells[num8].Style.BackColor = this.dataGridView2.Rows[0].Cells[0].Style.BackColor;
                                    this.dataGridView2.Rows[1].Cells[num8].ReadOnly = false;
                                }
                            }
                        }
                        else
                        {
                            // For protocol 3, two combo entries are removed when five are present.
                            // Grids 1 and 2 and the basic grid are opened, each with its own row-0
                            // color, and grids 3 and 4 are locked.
                            if (3 == DeviceList.myParam._deviceData.xdata.xdata.protocol)
                            {
                                if (socket_A_advanced.comboxcell2.Items.Count == 5)
                                {
                                    socket_A_advanced.comboxcell2.Items.Remove(E810NetCfg.regType1[3]);
                                    socket_A_advanced.comboxcell2.Items.Remove(E810NetCfg.regType1[4]);
                                }
                                for (int num9 = 0; num9 < this.socket_a_advanced.dataGridView1.ColumnCount; num9++)
                                {
                                    this.socket_a_advanced.dataGridView1.Rows[1].Cells[num9].Style.BackColor = this.socket_a_advanced.dataGridView1.Rows[0].Cells[0].Style.BackColor;
                                    this.socket_a_advanced.dataGridView1.Rows[1].Cells[num9].ReadOnly = false;
                                }
                                for (int num10 = 0; num10 < this.socket_a_advanced.dataGridView2.ColumnCount; num10++)
                                {
                                    this.socket_a_advanced.dataGridView2.Rows[1].Cells[num10].Style.BackColor = this.socket_a_advanced.dataGridView2.Rows[0].Cells[0].Style.BackColor;
                                    this.socket_a_advanced.dataGridView2.Rows[1].Cells[num10].ReadOnly = false;
                                }
                                for (int num11 = 0; num11 < this.socket_a_advanced.dataGridView3.ColumnCount; num11++)
                                {
                                    this.socket_a_advanced.dataGridView3.Rows[1].Cells[num11].Style.BackColor = Color.Gray;
                                    this.socket_a_advanced.dataGridView3.Rows[1].Cells[num11].ReadOnly = true;
                                }
                                for (int num12 = 0; num12 < this.socket_a_advanced.dataGridView4.ColumnCount; num12++)
                                {
                                    this.socket_a_advanced.dataGridView4.Rows[1].Cells[num12].Style.BackColor = Color.Gray;
                                    this.socket_a_advanced.dataGridView4.Rows[1].Cells[num12].ReadOnly = true;
                                }
                                for (int num13 = 0; num13 < this.dataGridView2.ColumnCount; num13++)
                                {
                                    this.dataGridView2.Rows[1].Cells[num13].Style.BackColor = this.dataGridView2.Rows[0].Cells[0].Style.BackColor;
                                    this.dataGridView2.Rows[1].Cells[num13].ReadOnly = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads AT+REGDATA1. On success, the two reply fields go into row 1, cells 1 and 2, of
        /// socket_a_advanced.dataGridView2, and array[0] is stored as reg_data bytes. The format
        /// field maps "HEX" to regFormat 1 and "ASCII" to 0. The string comparison is ordinal and
        /// case-sensitive, so "hex" or any other text leaves regFormat at its previous value.
        /// </summary>
        public void queryRegisterContentAndFormat_socketA()
        {
                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string text = "";
            string[] array = new string[5];
            string symbol = "AT+REGDATA1\r\n";
            Param.netRequestErr netRequestErr = DeviceList.myParam.AT_QueryState(1, symbol, ref text, ref array, cmdHead);
            this.textBox3.AppendText(">" + symbol);
            this.textBox3.AppendText("<" + text);
            if (0 == netRequestErr)
            {
                this.socket_a_advanced.dataGridView2.Rows[1].Cells[1].Value = array[0];
                this.socket_a_advanced.dataGridView2.Rows[1].Cells[2].Value = array[1];
                DeviceList.myParam._deviceData.xdata.xdata.reg_data = Encoding.Default.GetBytes(array[0]);
                if ("HEX" == array[1])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.regFormat = 1;
                    return;
                }
                if ("ASCII" == array[1])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.regFormat = 0;
                    return;
                }
            }
            else
            {
                // Only a timeout raises a dialog, and only while the static outtime.outtimerFlag
                // is 0. Any other nonzero result appears only in the logged reply. The other
                // dedicated queries in this file show no dialog.
                if (Param.netRequestErr.TIME_OUT == netRequestErr && 0 == outtime.outtimerFlag)
                {
                    this.textBox3.AppendText("Timeout\r\n");
                    // The local reuses the class name outtime. The dialog is placed 1100 pixels
                    // right of and 768 below DeviceList.newDevice's location, so a form at (100,
                    // 50) puts it at (1200, 818). ShowDialog is modal and blocks until the dialog
                    // closes.
                    outtime outtime = new outtime();
                    Point location = DeviceList.newDevice.Location;
                    location.X += 1100;
                    location.Y += 768;
                    outtime.Location = location;
                    outtime.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same flow as the Socket A register query, but it sends AT+REGDATB1 and writes
        /// socket_b_advanced's grid and the B fields reg_dataB and regFormatB, with the same
        /// case-sensitive "HEX" and "ASCII" mapping.
        /// </summary>
        public void queryRegisterContentAndFormat_socketB()
        {
                        TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string text = "";
            string[] array = new string[5];
            string symbol = "AT+REGDATB1\r\n";
            Param.netRequestErr netRequestErr = DeviceList.myParam.AT_QueryState(1, symbol, ref text, ref array, cmdHead);
            this.textBox3.AppendText(">" + symbol);
            this.textBox3.AppendText("<" + text);
            if (0 == netRequestErr)
            {
                this.socket_b_advanced.dataGridView2.Rows[1].Cells[1].Value = array[0];
                this.socket_b_advanced.dataGridView2.Rows[1].Cells[2].Value = array[1];
                DeviceList.myParam._deviceData.xdata.xdata.reg_dataB = Encoding.Default.GetBytes(array[0]);
                if ("HEX" == array[1])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.regFormatB = 1;
                    return;
                }
                if ("ASCII" == array[1])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.regFormatB = 0;
                    return;
                }
            }
            else
            {
                // The check reads the same static outtime.outtimerFlag as the Socket A version, so
                // one flag value governs whether either register query shows its timeout dialog.
                if (Param.netRequestErr.TIME_OUT == netRequestErr && 0 == outtime.outtimerFlag)
                {
                    this.textBox3.AppendText("Timeout\r\n");
                    outtime outtime = new outtime();
                    Point location = DeviceList.newDevice.Location;
                    location.X += 1100;
                    location.Y += 768;
                    outtime.Location = location;
                    outtime.ShowDialog();
                }
            }
        }

    }
}
