/*
 * Queries single settings from a networked device with AT commands, one method per setting, and
 * copies each reply into the advanced-settings grids and into the shared record
 * DeviceList.myParam._deviceData.xdata.xdata. Every query method follows the same path: build a
 * TCmdHead from the bytes in SubmenuTUdpServer3.newBuff, call DeviceList.myParam.AT_QueryState,
 * and on OK move replyParams into grid cells and fields. Most methods also echo the command and
 * the reply into textBox3. Most of them open a modal outtime dialog on TIME_OUT while
 * outtime.outtimerFlag is 0, but querySN, querySearch, queryCloud, queryDomainIp and
 * queryModbusToTCPSwitch have no timeout branch. The button handlers send restore, AT+H and reboot
 * commands through queryParam. The reboot handler also puts every panel back to its basic view and
 * hides the form.
 */
using netConfig.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    public partial class E810NetCfg : Form
    {
        /// <summary>
        /// Reads socket A's short-connection timer with AT+SHORTMA1. On OK it stores the value in
        /// socket_a_advanced grid row 1 cell 0 and in shortConnectTimer. Most methods below repeat
        /// this sequence with a different command, cell and field.
        /// </summary>
        public void queryShortConnectTimer_socketA()
        {
            // The header is parsed from the last packet in SubmenuTUdpServer3.newBuff and passed
            // with the query. These methods therefore expect that buffer to hold a received device
            // packet.
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            // Passed by ref, so AT_QueryState may replace it with the raw reply. If it stays
            // empty, the log line below shows a bare "<".
            string cmdDataResp = "";
            // Five slots are passed by ref. The methods in this file read at most indices 0 to 2,
            // and any slot the query leaves unset stays null.
            string[] replyParams = new string[5];//存储每条返回的数据
            // The trailing CR LF ends the AT line and is also echoed to textBox3. That is why the
            // "<" reply line that follows starts on a new log line.
            string cmdData = "AT+SHORTMA1\r\n";
            // The first argument is 1 in every query here. The returned enum alone decides which
            // branch runs below.
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            // The exchange is logged before the result is checked, so it is recorded for OK,
            // timeout and any other error alike.
            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // The grid gets the raw text. The field gets Convert.ToUInt16 of the same text:
                // "30" gives 30, a null slot gives 0, "abc" throws FormatException and "70000"
                // throws OverflowException. An exception comes after the cell is already written.
                socket_a_advanced.dataGridView3.Rows[1].Cells[0].Value = replyParams[0];
                DeviceList.myParam._deviceData.xdata.xdata.shortConnectTimer = Convert.ToUInt16(replyParams[0]);
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                // Only TIME_OUT with outtime.outtimerFlag at 0 reaches this branch. Any other
                // error code ends the method with nothing but the two log lines.
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                // The dialog is placed relative to DeviceList.newDevice, not relative to this
                // form. A Location of (100, 50) becomes (1200, 818).
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                // ShowDialog is modal, so this method does not return to its caller until the
                // timeout dialog is closed.
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Socket B version of the short-connection timer query: AT+SHORTMB1, socket_b_advanced row
        /// 1 cell 0, field shortConnectTimerB.
        /// </summary>
        public void queryShortConnectTimer_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+SHORTMB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                socket_b_advanced.dataGridView3.Rows[1].Cells[0].Value = replyParams[0];
                // Same conversion rules as socket A. The cell is written first, so if the
                // conversion throws, the grid shows text that the field does not hold.
                DeviceList.myParam._deviceData.xdata.xdata.shortConnectTimerB = Convert.ToUInt16(replyParams[0]);
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads socket A's TCP server connection limit with AT+CONMAXA1. It goes into
        /// socket_a_advanced row 1 cell 1 and into maxConnectCount.
        /// </summary>
        public void queryTCPServerMaxListenCount_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+CONMAXA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                socket_a_advanced.dataGridView3.Rows[1].Cells[1].Value = replyParams[0];
                // Converted like the timer above. A reply of "8" stores 8; an empty or non-numeric
                // reply throws after the cell is already set.
                DeviceList.myParam._deviceData.xdata.xdata.maxConnectCount = Convert.ToUInt16(replyParams[0]);
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }

        /// <summary>
        /// Reads socket A's kick-old-connection switch with AT+KEPNEWA1 and shows it in row 1 cell
        /// 2.
        /// </summary>
        public void queryTCPCountLimitOp_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+KEPNEWA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // The cell always takes parameter 0, whatever its text. The field below changes
                // only for an exact match.
                socket_a_advanced.dataGridView3.Rows[1].Cells[2].Value = replyParams[0];

                // The comparison is an ordinal, case-sensitive string ==. "OFF" stores 0 and "ON"
                // stores 1. "on", an empty reply or a null slot leave kickAwayOldConnect unchanged
                // and throw nothing.
                if ("OFF" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.kickAwayOldConnect = 0;
                }
                else if ("ON" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.kickAwayOldConnect = 1;
                }
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }

        /// <summary>
        /// Reads socket A's clear-serial-buffer-on-connect switch with AT+UARTCLRA1. It goes into
        /// row 1 cell 3 and the field clear.
        /// </summary>
        public void queryConnectClearBufferSwitch_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+UARTCLRA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                socket_a_advanced.dataGridView3.Rows[1].Cells[3].Value = replyParams[0];

                // Same OFF/ON rule as above. Any other text reaches the cell but leaves clear at
                // its previous value.
                if ("OFF" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.clear = 0;
                }
                else if ("ON" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.clear = 1;
                }
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Socket B version with AT+UARTCLRB1, field clearB, but the cell is socket_b_advanced row
        /// 1 cell 1, not cell 3.
        /// </summary>
        public void queryConnectClearBufferSwitch_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+UARTCLRB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // Unlike socket A, the cell is written inside each branch. A reply other than
                // exact "OFF" or "ON" updates neither the grid nor clearB.
                if ("OFF" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.clearB = 0;
                    socket_b_advanced.dataGridView3.Rows[1].Cells[1].Value = replyParams[0];
                }
                else if ("ON" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.clearB = 1;
                    socket_b_advanced.dataGridView3.Rows[1].Cells[1].Value = replyParams[0];
                }

            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads the Modbus RTU-to-TCP switch with AT+MODBUS. The command has no socket letter, and
        /// the result is shown in the serialAdvanced grid row 1 cell 3.
        /// </summary>
        public void queryModbusToTCPSwitch()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+MODBUS\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            // Only the OK path is handled. On a timeout this method leaves just the log lines and
            // never opens the outtime dialog.
            if (err == Param.netRequestErr.OK)
            {
                serialAdvanced.dataGridView3.Rows[1].Cells[3].Value = replyParams[0];

                // Same mapping as the socket switches: "OFF" stores 0, "ON" stores 1, and any
                // other text changes only the grid cell.
                if ("OFF" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.modbusRtuConvertTcpSwitch = 0;
                }
                else if ("ON" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.modbusRtuConvertTcpSwitch = 1;
                }
            }
        }
        /// <summary>
        /// Reads socket B's keepalive settings with AT+KEPALVB1. The reply has three parameters,
        /// which go into socket_b_advanced dataGridView4 row 1 cells 0 to 2 and three B fields.
        /// </summary>
        public void queryKeepaliveParam_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+KEPALVB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // Cells 0 and 1 take the raw text before any conversion. Cell 2 is written only
                // after all three conversions succeed, so a bad parameter leaves cell 2 at its
                // older value.
                socket_b_advanced.dataGridView4.Rows[1].Cells[0].Value = replyParams[0];
                socket_b_advanced.dataGridView4.Rows[1].Cells[1].Value = replyParams[1];
                DeviceList.myParam._deviceData.xdata.xdata.keepaliveMessageIntervalTimerB = Convert.ToUInt16(replyParams[0]);
                DeviceList.myParam._deviceData.xdata.xdata.keepaliveFailCntB = Convert.ToUInt16(replyParams[1]);
                // The third parameter is stored as a number too. A null or missing slot converts
                // to 0; non-numeric text throws.
                DeviceList.myParam._deviceData.xdata.xdata.keepaliveSwitchAndTimerB = Convert.ToUInt16(replyParams[2]);
                socket_b_advanced.dataGridView4.Rows[1].Cells[2].Value = replyParams[2];
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Socket A keepalive query with AT+KEPALVA1. It converts the three parameters first and
        /// then fills the grid from the stored fields.
        /// </summary>
        public void queryKeepaliveParam_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+KEPALVA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                /* 第一个str是心跳包发送间隔
                 * 第二个str是心跳包无应答断开次数
                 *第三个str是心跳包是否打开
                 **/
                DeviceList.myParam._deviceData.xdata.xdata.keepaliveMessageIntervalTimer = Convert.ToUInt16(replyParams[0]);
                // Conversions run in order. If parameter 1 or 2 throws, the fields before it are
                // already updated, but no grid cell in this row is touched.
                DeviceList.myParam._deviceData.xdata.xdata.keepaliveFailCnt = Convert.ToUInt16(replyParams[1]);
                DeviceList.myParam._deviceData.xdata.xdata.keepaliveSwitchAndTimer = Convert.ToUInt16(replyParams[2]);
                // The cells show the numbers read back from the fields, not the reply text. A
                // reply "05" therefore appears as 5, unlike socket B, which shows the raw text.
                socket_a_advanced.dataGridView4.Rows[1].Cells[0].Value = Convert.ToUInt16(DeviceList.myParam._deviceData.xdata.xdata.keepaliveMessageIntervalTimer);
                socket_a_advanced.dataGridView4.Rows[1].Cells[1].Value = Convert.ToUInt16(DeviceList.myParam._deviceData.xdata.xdata.keepaliveFailCnt);
                socket_a_advanced.dataGridView4.Rows[1].Cells[2].Value = Convert.ToUInt16(DeviceList.myParam._deviceData.xdata.xdata.keepaliveSwitchAndTimer);

            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads a value with AT+SN into mycomomAdvancedWidget.dataGridViewCfg2 row 3 cell 4.
        /// Nothing is logged, and a non-OK result returns silently.
        /// </summary>
        public void querySN()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+SN\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);
            // Only parameter 0 is used. A null slot clears the cell's displayed value.
            if (err == Param.netRequestErr.OK)
            {
                mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[4].Value = replyParams[0];
            }
        }

        /// <summary>
        /// Reads a setting with AT+LANDISC. The exchange is logged, and on OK the value goes into
        /// dataGridViewCfg2 row 3 cell 2. There is no timeout dialog.
        /// </summary>
        public void querySearch()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+LANDISC\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);
            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[2].Value = replyParams[0];
            }
        }

        /// <summary>
        /// Reads the cloud-function setting with AT+EBTIOT without logging. On OK it updates
        /// dataGridViewCfg2 row 1 cell 4 and cloudFunSwitch, then calls typeConfig.
        /// </summary>
        public void queryCloud()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+EBTIOT\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);
            if (err == Param.netRequestErr.OK)
            {
                mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[4].Value = replyParams[0];

                // The byte counter can be cast straight into the field. The loop has no break, so
                // if the text appears more than once in switchString the last index wins. With no
                // match, cloudFunSwitch keeps its previous value.
                byte i = 0;
                for (i = 0; i < switchString.Length; i++)
                {
                    if (replyParams[0] == switchString[i])
                    {
                        DeviceList.myParam._deviceData.xdata.xdata.cloudFunSwitch = (byte)i;
                    }
                }
                // The same cell gets the same text again, so the grid shows the reply whether or
                // not it matched an entry in switchString.
                mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[4].Value = replyParams[0];
                // typeConfig runs only on OK, and only after both the field and the cell hold the
                // new value.
                typeConfig();
            }
        }

        /// <summary>
        /// Reads the DNS setting with AT+DNS. The exchange is logged, and on OK it stores parameter
        /// 0 into dnsIP. No grid cell is updated and there is no timeout branch.
        /// </summary>
        public void queryDomainIp()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+DNS\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);
            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core and later. The new array is exactly the encoded length and replaces
                // dnsIP. A null parameter makes GetBytes throw ArgumentNullException.
                DeviceList.myParam._deviceData.xdata.xdata.dnsIP = System.Text.Encoding.Default.GetBytes(replyParams[0]);

            }
        }

        /// <summary>
        /// Reads socket B's register-packet send mode with AT+REGMODB1. It maps the reply text to
        /// an index through regType and shows the display text from regType1.
        /// </summary>
        public void queryRegisterType_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+REGMODB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // Declared as a byte so the index can be assigned to reg_send_modeB without a
                // cast.
                byte i;
                // With no match, reg_send_modeB keeps its previous value. When protocolB is 3, a
                // mode of 3 or above is then moved to 2.
                for (i = 0; i < regType.Length; i++)
                {
                    // An exact, case-sensitive match. The break keeps the first matching index.
                    if (replyParams[0] == regType[i])
                    {
                        DeviceList.myParam._deviceData.xdata.xdata.reg_send_modeB = i;
                        break;
                    }
                }
                //out switch
                if (DeviceList.myParam._deviceData.xdata.xdata.protocolB == 3 && DeviceList.myParam._deviceData.xdata.xdata.reg_send_modeB >= 3)
                    DeviceList.myParam._deviceData.xdata.xdata.reg_send_modeB = 2;

                // regType1 is indexed by the final mode, so it must have an entry for every value
                // reachable here. A reply matching regType[4] with protocolB 3 becomes mode 2 and
                // shows regType1[2].
                socket_b_advanced.dataGridView2.Rows[1].Cells[0].Value = regType1[DeviceList.myParam._deviceData.xdata.xdata.reg_send_modeB];
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Socket A version of the register-mode query (AT+REGMODA1). It uses the same first-match
        /// lookup, the same clamp to 2 when protocol is 3 and the mode is 3 or more, and the same
        /// regType1 display, applied to reg_send_mode.
        /// </summary>
        public void queryRegisterType_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));
            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+REGMODA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                byte i;
                // With no match, reg_send_mode keeps its earlier value. That earlier value then
                // passes through the clamp and the regType1 lookup.
                for (i = 0; i < regType.Length; i++)
                {
                    if (replyParams[0] == regType[i])
                    {
                        DeviceList.myParam._deviceData.xdata.xdata.reg_send_mode = i;
                        break;
                    }
                }
                //out switch
                if (DeviceList.myParam._deviceData.xdata.xdata.protocol == 3 && DeviceList.myParam._deviceData.xdata.xdata.reg_send_mode >= 3)
                    DeviceList.myParam._deviceData.xdata.xdata.reg_send_mode = 2;

                socket_a_advanced.dataGridView2.Rows[1].Cells[0].Value = regType1[DeviceList.myParam._deviceData.xdata.xdata.reg_send_mode];
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads socket A's heartbeat content and format with AT+HRTDATA1. They go into
        /// socket_a_advanced dataGridView1 row 1 cells 2 and 3, and into Heartbeat and HearFormat.
        /// </summary>
        public void queryHeartbeatContentAndFormat_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+HRTDATA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                // Cells 2 and 3 take parameters 0 and 1 as raw text. Heartbeat stores parameter 0
                // as Encoding.Default bytes, and a null parameter 0 throws there.
                socket_a_advanced.dataGridView1.Rows[1].Cells[2].Value = replyParams[0];
                socket_a_advanced.dataGridView1.Rows[1].Cells[3].Value = replyParams[1];
                DeviceList.myParam._deviceData.xdata.xdata.Heartbeat = System.Text.Encoding.Default.GetBytes(replyParams[0]);

                // The test reads parameter 0, the same text just stored as Heartbeat. HearFormat
                // therefore changes only when that text is exactly "HEX" (1) or "ASCII" (0).
                if ("HEX" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.HearFormat = 1;
                }
                else if ("ASCII" == replyParams[0])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.HearFormat = 0;
                }
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads socket B's heartbeat content and format with AT+HRTDATB1. It updates
        /// socket_b_advanced dataGridView1 row 1 cells 2 and 3, HeartbeatB and HearFormatB.
        /// </summary>
        public void queryHeartbeatContentAndFormat_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+HRTDATB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                socket_b_advanced.dataGridView1.Rows[1].Cells[2].Value = replyParams[0];
                // Parameter 0 is the content, stored as Encoding.Default bytes. The format tests
                // below read parameter 1.
                DeviceList.myParam._deviceData.xdata.xdata.HeartbeatB = System.Text.Encoding.Default.GetBytes(replyParams[0]);
                // Cell 3 is written only when parameter 1 is exactly "HEX" or "ASCII". Otherwise
                // it keeps its earlier text.
                if ("HEX" == replyParams[1])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.HearFormatB = 1;

                    socket_b_advanced.dataGridView1.Rows[1].Cells[3].Value = replyParams[1];
                }
                else if ("ASCII" == replyParams[1])
                {
                    DeviceList.myParam._deviceData.xdata.xdata.HearFormatB = 0;

                    socket_b_advanced.dataGridView1.Rows[1].Cells[3].Value = replyParams[1];
                }
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads socket B's heartbeat interval with AT+HRTTIMB1 into row 1 cell 0 and HeartTimeB.
        /// </summary>
        public void queryHeartbeatTimeInterval_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+HRTTIMB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                socket_b_advanced.dataGridView1.Rows[1].Cells[0].Value = replyParams[0];
                // Same Convert.ToUInt16 rules: null gives 0, non-numeric text or values above
                // 65535 throw after the cell is set.
                DeviceList.myParam._deviceData.xdata.xdata.HeartTimeB = Convert.ToUInt16(replyParams[0]);
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads socket A's heartbeat interval with AT+HRTTIMA1 into socket_a_advanced
        /// dataGridView1 row 1 cell 0 and HeartTime.
        /// </summary>
        public void queryHeartbeatTimeInterval_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+HRTTIMA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                socket_a_advanced.dataGridView1.Rows[1].Cells[0].Value = replyParams[0];
                DeviceList.myParam._deviceData.xdata.xdata.HeartTime = Convert.ToUInt16(replyParams[0]);
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Reads socket A's heartbeat mode with AT+HRTMODA1. The reply is matched against
        /// heartType, and the display text comes from heartType1 at the same index.
        /// </summary>
        public void queryHeartbeatType_socketA()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+HRTMODA1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                byte i;
                // The first exact match wins. With no match, HeartStatus keeps its old value, and
                // the cell below shows heartType1 at that old index.
                for (i = 0; i < heartType.Length; i++)
                {
                    if (replyParams[0] == heartType[i])
                    {
                        DeviceList.myParam._deviceData.xdata.xdata.HeartStatus = i;
                        break;
                    }
                }
                // heartType1 is indexed in parallel with heartType. An index outside heartType1
                // throws before the cell changes.
                socket_a_advanced.dataGridView1.Rows[1].Cells[1].Value = heartType1[DeviceList.myParam._deviceData.xdata.xdata.HeartStatus];

            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }
        /// <summary>
        /// Socket B version of the heartbeat-mode lookup (AT+HRTMODB1). It sets HeartStatusB and
        /// socket_b_advanced row 1 cell 1.
        /// </summary>
        public void queryHeartbeatType_socketB()
        {
            //接收的命令包
            TCmdHead cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, typeof(TCmdHead));

            string cmdDataResp = "";
            string[] replyParams = new string[5];//存储每条返回的数据
            string cmdData = "AT+HRTMODB1\r\n";
            Param.netRequestErr err = DeviceList.myParam.AT_QueryState(1, cmdData, ref cmdDataResp, ref replyParams, cmdHead);

            textBox3.AppendText(">" + cmdData);
            textBox3.AppendText("<" + cmdDataResp);
            if (err == Param.netRequestErr.OK)
            {
                byte i;
                for (i = 0; i < heartType.Length; i++)
                {
                    if (replyParams[0] == heartType[i])
                    {
                        DeviceList.myParam._deviceData.xdata.xdata.HeartStatusB = i;
                        break;
                    }
                }
                socket_b_advanced.dataGridView1.Rows[1].Cells[1].Value = heartType1[DeviceList.myParam._deviceData.xdata.xdata.HeartStatusB];
            }
            else if (Param.netRequestErr.TIME_OUT == err && outtime.outtimerFlag == 0)
            {
                textBox3.AppendText("Timeout\r\n");
                outtime out_form = new outtime();
                Point p = new Point();
                p = DeviceList.newDevice.Location;
                p.X = p.X + 1100;
                p.Y = p.Y + 768;
                out_form.Location = p;
                out_form.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the header from TUdpServer.buff rather than SubmenuTUdpServer3.newBuff. It then
        /// calls DeviceList.requestRestore and sends AT+RESTORE through queryParam, in that order.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            TCmdHead remoteRecv = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, typeof(TCmdHead));


            DeviceList.requestRestore(remoteRecv);


            // Unlike the query commands above, this string has no trailing CR LF.
            string cmdData = "AT+RESTORE";
            queryParam(remoteRecv, cmdData);
        }
        /// <summary>
        /// Same sequence as button15_Click: header from TUdpServer.buff, then requestRestore, but
        /// the command sent is AT+H.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            //恢复出厂
            TCmdHead remoteRecv = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, typeof(TCmdHead));
            DeviceList.requestRestore(remoteRecv);
            string cmdData = "AT+H";
            queryParam(remoteRecv, cmdData);
        }
        /// <summary>
        /// Sends a reboot command and resets every panel to its basic view, unless unsaved writes
        /// are pending.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            // Starts as a default struct. xcmdFlag 0 reads TUdpServer.buff and 1 reads
            // SubmenuTUdpServer3.newBuff. Any other value sends this default header.
            TCmdHead remoteRecv = new TCmdHead();
            if (DeviceList.xcmdFlag == 0)
                remoteRecv = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, remoteRecv.GetType());
            else if (DeviceList.xcmdFlag == 1)
                remoteRecv = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, remoteRecv.GetType());

            // When writeCmdCnt is above 0, the method shows the non-modal SaveHint, zeroes the
            // count and returns before rebooting. A second click then goes on to the reboot.
            if (writeCmdCnt > 0)
            {
                SaveHint saveHint = new SaveHint();
                saveHint.Show();
                Point p = new Point();
                p = HomePage.netform.Location;
                // The hint is offset from HomePage.netform, so a form at (100, 50) places it at
                // (400, 290). Show does not block, so the code after it runs at once.
                p.X = p.X + 300;
                p.Y = p.Y + 240;
                saveHint.Location = p;
                writeCmdCnt = 0;
                return;
            }



            // Sent only after the pending-write check, through the same queryParam path as the
            // restore buttons.
            string cmdData = "AT+REBT";
            queryParam(remoteRecv, cmdData);

            // Clears the HomePage device list. The following lines then give each section back its
            // basic caption and basic grid.
            HomePage.netform.listView1.Items.Clear();
            //恢复启动前的界面
            DeviceList.newDevice.button22.Text = "切换为高级";
            DeviceList.newDevice.Label6.Text = "通用参数--基本";
            // Setting Parent to null takes the advanced control out of its container. Assigning a
            // panel as Parent puts the basic grid back in view.
            DeviceList.newDevice.mycomomAdvancedWidget.Parent = null;
            DeviceList.newDevice.dataGridViewCfg1.Parent = DeviceList.newDevice.panel4;
            DeviceList.newDevice.button23.Text = "切换为高级";
            DeviceList.newDevice.label7.Text = "串口设置-基本";
            DeviceList.newDevice.dataGridView1.Parent = panel12;
            DeviceList.newDevice.serialAdvanced.dataGridView3.Parent = null;

            // Sockets A and B are reset on this form itself, because their controls belong to this
            // instance.
            this.button24.Text = "切换为高级";
            this.label8.Text = "Socket_A-基本";
            this.dataGridView2.Parent = panel2;
            this.socket_a_advanced.Parent = null;

            this.button25.Text = "切换为高级";
            this.label9.Text = "SOCKET_B-基本";
            this.dataGridView3.Parent = panel14;
            this.socket_b_advanced.Parent = null;

            // Hide, not Close, so this form and all its controls stay in memory and can be shown
            // again.
            this.Hide();
        }
    }
}
