/*
 * Connects the device configuration grids on this form to a device that is driven by text
 * commands. The cell-edit handlers check what the user typed, clamp or trim it, and pass string
 * arrays to DeviceList setting calls. The query methods send a command ending in CR LF through
 * DeviceList.myParam.AT_QueryState and copy the returned fields into grid cells, and sometimes
 * into DeviceList.myParam._deviceData. Each exchange is echoed into textBox3, with '>' before the
 * sent command and '<' before the raw reply. In every grid, row 1 holds the editable values. When
 * a gray, locked cell is unlocked, row 0 cell 0's back colour is reused as the normal colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace netConfig
{
    public partial class E810NetCfg : Form
    {
    /// <summary>
    /// Runs when an edit in dataGridViewCfg1 ends. Only edits to row 1, columns 1 to 3, reach the
    /// send path, and row 1 cell 0 holds the mode that decides which address cells stay editable.
    /// DeviceList.xcmdFlag chooses the buffer the header is parsed from: 0 uses TUdpServer.buff and
    /// 1 uses SubmenuTUdpServer3.newBuff. Any other flag value keeps the newly constructed header.
    /// </summary>
    private void dataGridViewCfg1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        TCmdHead xCmd = new TCmdHead();
        if (DeviceList.xcmdFlag == 0)
        {
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
        }
        else if(1 == DeviceList.xcmdFlag)
        {
            xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
        }
        if (1 == e.RowIndex)
        {
            if (1 == e.ColumnIndex || 2 == e.ColumnIndex || 3 == e.ColumnIndex)
            {
                // The four slots are mode, IP address, mask and gateway, in that order, matching
                // cells 0 to 3 of row 1. The whole array is handed to
                // DeviceList.settingWanIpParam.
                string[] value = new string[4];
                // Nothing is sent until the mode and all three address cells hold a value.
                if (null == this.dataGridViewCfg1.Rows[1].Cells[0].Value || null == this.dataGridViewCfg1.Rows[1].Cells[1].Value || null == this.dataGridViewCfg1.Rows[1].Cells[2].Value || null == this.dataGridViewCfg1.Rows[1].Cells[3].Value)
                    return;
                value[0] = dataGridViewCfg1.Rows[1].Cells[0].Value.ToString();
                // DHCP grays and locks the three address cells, and also row 1 cells 0 and 1 of
                // the advanced widget's grid. STATIC gives them back row 0 cell 0's colour and
                // unlocks them. Any other mode text leaves styles and read-only flags as they
                // were.
                if (value[0] == "DHCP")
                {
                    this.dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                    this.dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = true;
                    this.dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = Color.Gray;
                    this.dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = true;
                    this.dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = Color.Gray;
                    this.dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = true;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].Style.BackColor = Color.Gray;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].ReadOnly = true;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[1].ReadOnly = true;
                }
                else if ("STATIC" == value[0])
                {
                    this.dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = this.dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                    this.dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = false;
                    this.dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = this.dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                    this.dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = false;
                    this.dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = this.dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                    this.dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = false;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].Style.BackColor = this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[0].Cells[0].Style.BackColor;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[1].Style.BackColor = this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[0].Cells[0].Style.BackColor;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].ReadOnly = false;
                    this.mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[1].ReadOnly = false;
                }
                // The address texts are read whatever the mode is, so a DHCP row still sends the
                // addresses its cells currently show.
                value[1] = dataGridViewCfg1.Rows[1].Cells[1].Value.ToString();
                value[2] = dataGridViewCfg1.Rows[1].Cells[2].Value.ToString();
                value[3] = dataGridViewCfg1.Rows[1].Cells[3].Value.ToString();
                // A field longer than 40 characters is cut to its first 40, written back into the
                // cell, and still has to pass the format check that follows. For example, a
                // 45-character entry keeps characters 0 to 39.
                if (value[1].Length > 40)
                {
                    System.Windows.Forms.MessageBox.Show("长度最大40", "Error");
                    value[1] = dataGridViewCfg1.Rows[1].Cells[1].Value.ToString().Substring(0,40);
                    dataGridViewCfg1.Rows[1].Cells[1].Value = value[1];
                }
                // The checks run in the order IP, mask, gateway. The first failure shows its
                // message and returns, so later fields are not checked and nothing is sent.
                if (!funs.ValidateIPAddress(value[1])) 
                {
                    System.Windows.Forms.MessageBox.Show("IP地址格式不对", "Error");
                    return;
                }
                if (value[2].Length > 40)
                {
                    System.Windows.Forms.MessageBox.Show("长度最大40", "Error");
                    value[2] = dataGridViewCfg1.Rows[1].Cells[2].Value.ToString().Substring(0, 40);
                    dataGridViewCfg1.Rows[1].Cells[2].Value = value[2];
                }
                if (!funs.ValidateMask(value[2]))
                {
                    System.Windows.Forms.MessageBox.Show("掩码格式不对", "Error");
                    return;
                }
                if (value[3].Length > 40)
                {
                    System.Windows.Forms.MessageBox.Show("长度最大40", "Error");
                    value[3] = dataGridViewCfg1.Rows[1].Cells[3].Value.ToString().Substring(0, 40);
                    dataGridViewCfg1.Rows[1].Cells[3].Value = value[3];
                }
                if (!funs.ValidateIPAddress(value[3]))
                {
                    System.Windows.Forms.MessageBox.Show("网关格式不对", "Error");
                    return;
                }
                // Reached only when all three address fields pass. The array may hold truncated
                // values, which were already written back into the grid.
                DeviceList.settingWanIpParam(value);

            }
        }
    }
        /// <summary>
        /// Sends the Socket B query. On an OK result it copies the first three reply fields
        /// straight into dataGridView3 row 1, cells 0 to 2, without touching DeviceList.myParam.
        /// The AT+SOCKB1 branch of queryParam, by contrast, also records the protocol, address and
        /// port and restyles the cells.
        /// </summary>
        public void queryUart1SocketBParam(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+SOCKB1\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            // The first argument, 1, is passed the same way by every query in this file. The reply
            // text comes back in strUDPRxData and its fields in UDPRxValue, which has room for
            // six.
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            // The echo is written after the call returns. The methods from queryModeMac onward
            // instead append the '>' line to textBox3.Text before sending.
            textBox3.AppendText(">" + sendCmd.ToString());
            textBox3.AppendText("<" + strUDPRxData);
            if (Param.netRequestErr.OK == netRequestErr)
            {
                dataGridView3.Rows[1].Cells[0].Value = UDPRxValue[0];
                dataGridView3.Rows[1].Cells[1].Value = UDPRxValue[1];
                dataGridView3.Rows[1].Cells[2].Value = UDPRxValue[2];
                
            }
        }
        /// <summary>
        /// On OK only the first reply field is used, and it goes to row 1 cell 2 of the advanced
        /// widget's grid. The AT+TMORST branch of queryParam fills the same cell.
        /// </summary>
        public void queryOuttimeRestart(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+TMORST\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.AppendText(">" + sendCmd.ToString());
            textBox3.AppendText("<" + strUDPRxData);
            if (Param.netRequestErr.OK == netRequestErr)
            {
                mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[2].Value = UDPRxValue[0];
            }
        }
        /// <summary>
        /// On OK it fills only row 1 cell 0 of the advanced grid. The AT+DNS branch of queryParam
        /// also fills cell 1 from the second reply field.
        /// </summary>
        public void queryModelDns(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+DNS\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.AppendText(">" + sendCmd.ToString());
            textBox3.AppendText("<" + strUDPRxData);
            if (Param.netRequestErr.OK == netRequestErr)
            {
                 mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].Value = UDPRxValue[0];
            }
        }
        /// <summary>
        /// Logs the command and the raw reply to textBox3. The AT+INFO branch of queryParam is
        /// where this reply is split into dataGridViewCfg1 cells.
        /// </summary>
        public void queryModelInfo(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+INFO\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.AppendText(">" + sendCmd.ToString());
            textBox3.AppendText("<" + strUDPRxData);
        }
        /// <summary>
        /// Sends AT+VER and logs the exchange in textBox3, with no grid update.
        /// </summary>
        public void queryModeVer(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+VER\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.AppendText(">" + sendCmd.ToString());
            textBox3.AppendText("<" + strUDPRxData);
        }
        /// <summary>
        /// Adds the '&gt;' line to textBox3.Text by concatenation before the call, so the command
        /// is logged even if the reply text is empty.
        /// </summary>
        public void queryModeMac(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+MAC\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
        }
        /// <summary>
        /// Sends AT+UARTCLR with the same log-first pattern as queryModeMac; no grid or stored
        /// value changes.
        /// </summary>
        public void queryModeUartclr(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+UARTCLR\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
        }
        /// <summary>
        /// Sends AT+MODBUS and logs both sides; no grid or stored value changes.
        /// </summary>
        public void queryModbusConvertTcp(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+MODBUS\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
        }
        /// <summary>
        /// Logs only. Calling queryParam with "AT+WANN" is the path that updates dataGridViewCfg1
        /// and the stored IP, mask and gateway.
        /// </summary>
        public void queryWANN(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+WANN\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
        }
        /// <summary>
        /// Sends AT+REGMODA1 and logs the exchange in textBox3.
        /// </summary>
        public void querySocketARegmoda(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+REGMODA1\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
        }
        /// <summary>
        /// Sends AT+REGDATA1 and logs the exchange in textBox3.
        /// </summary>
        public void querySocketARegData(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+REGDATA1\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
        }
        /// <summary>
        /// Only an edit of row 1 cell 0, the baud rate, sends the serial settings. Here the header
        /// always comes from TUdpServer.buff and is not switched on DeviceList.xcmdFlag.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());

            if (1 == e.RowIndex && e.ColumnIndex == 0) //串口参数设置
            {
                // The slots are filled as follows: slot 0 from cell 0, slot 1 from cell 1, slot 2
                // from cell 3, slot 3 from cell 2, and slot 4 from serialAdvanced.dataGridView3
                // row 1 cell 0. Cells 2 and 3 are crossed because queryParam's AT+UART1 branch
                // fills them in that crossed order.
                string[] value = new string[5];
                // Returns early when serialCellEmpty reports an empty cell for the edited column,
                // before any .Value is read.
                if (serialCellEmpty(e.ColumnIndex))
                    return;
                value[1] = dataGridView1.Rows[1].Cells[1].Value.ToString();
                value[2] = dataGridView1.Rows[1].Cells[3].Value.ToString();
                value[3] = dataGridView1.Rows[1].Cells[2].Value.ToString();
                value[4] = serialAdvanced.dataGridView3.Rows[1].Cells[0].Value.ToString();
                if (null == dataGridView1.Rows[1].Cells[0].Value)
                    return;
                // The accepted range is 300 to 3000000, the same bounds shown by the tooltip in
                // dataGridView1_CellMouseEnter.
                int[] range = new int[2];
                range[0] = 300;
                range[1] = 3000000;
                value[0] = dataGridView1.Rows[1].Cells[0].Value.ToString();
                // A length or character error returns without sending. A value reported too big is
                // replaced by 3000000, and one reported too small by 300. The replacement is
                // written back into the cell and then sent.
                socket_A_advanced.DATA_ERROR_TYPE result = socket_A_advanced.isDataValueLimit(value[0], range);
                if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == result
                    || socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_CHARACTER == result)
                {
                    return;
                }
                if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == result)
                {
                    value[0] = range[1].ToString();
                    dataGridView1.Rows[1].Cells[0].Value = value[0];
                }
                else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == result)
                {
                    value[0] = (range[0]).ToString();
                    dataGridView1.Rows[1].Cells[0].Value = value[0];
                }
                DeviceList.settingSerialParam(value);

            }
        }
        /// <summary>
        /// General query dispatcher. It appends CR LF to sendStr, sends it, logs both sides, and on
        /// OK picks a branch by exact comparison with the full command. A caller must therefore
        /// pass "AT+..." with no line ending of its own, or no branch matches. On a timeout it
        /// opens the outtime dialog, but only while outtime.outtimerFlag is 0. Any other result is
        /// only logged.
        /// </summary>
        public void queryParam(TCmdHead xCmd, string sendStr)
        {
            string strUDPRxData = "";
            string[] UDPRxValue = new string[6];
            sendStr += "\r\n";
            Param.netRequestErr netRequestErr;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendStr, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.AppendText(">" + sendStr);
            textBox3.AppendText("<" + strUDPRxData);
            if (Param.netRequestErr.OK == netRequestErr)
            {
                if ("AT+UART1\r\n" == sendStr)
                {
                    // The AT+UART1 reply fields are: 0 baud rate, 1 data bits, 2 stop bits, 3
                    // parity, 4 flow control. The text fields become positions through the Param
                    // lookups. Flow control is stored as 0 for "NFC" and as 1 for any other text.
                    DeviceList.myParam._deviceData.xdata.xdata.baudrateA = Convert.ToUInt32(UDPRxValue[0]);
                    DeviceList.myParam._deviceData.xdata.xdata.data_bits = DeviceList.myParam.getdatabitsPos(UDPRxValue[1]);
                    DeviceList.myParam._deviceData.xdata.xdata.stop_bit = DeviceList.myParam.getStopBitPos(UDPRxValue[2]);
                    DeviceList.myParam._deviceData.xdata.xdata.parity_bit = DeviceList.myParam.getparityPos(UDPRxValue[3]);
                    if ("NFC" == UDPRxValue[4])
                        DeviceList.myParam._deviceData.xdata.xdata.flowctrl = 0;
                        else
                            DeviceList.myParam._deviceData.xdata.xdata.flowctrl = 1;
                    // Stop bits go to cell 3 and parity to cell 2. dataGridView1_CellEndEdit reads
                    // the row back with the same crossing.
                    dataGridView1.Rows[1].Cells[0].Value = UDPRxValue[0];
                    dataGridView1.Rows[1].Cells[1].Value = UDPRxValue[1];
                    dataGridView1.Rows[1].Cells[3].Value = UDPRxValue[2];
                    dataGridView1.Rows[1].Cells[2].Value = UDPRxValue[3];
                    serialAdvanced.dataGridView3.Rows[1].Cells[0].Value = UDPRxValue[4];
                         if ("NFC" == UDPRxValue[4])
                        DeviceList.myParam._deviceData.xdata.xdata.flowctrl = 0;
                    else
                        DeviceList.myParam._deviceData.xdata.xdata.flowctrl = 1;
                         
                    
                }
                else if ("AT+MID\r\n" == sendStr)
                {
                    // The device name is shown in row 3 cell 1 and also kept in strUserDeviceName.
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[1].Value = UDPRxValue[0];
                     DeviceList.myParam._deviceData.xdata.xdata.strUserDeviceName = UDPRxValue[0];
                }
                else if ("AT+UARTPKT1\r\n" == sendStr)
                {
                    // Reply field 0 is the pack length and field 1 the pack timer. In the grid the
                    // timer goes to cell 1 and the length to cell 2.
                    DeviceList.myParam._deviceData.xdata.xdata.packTimer = Convert.ToUInt16(UDPRxValue[1]);
                    DeviceList.myParam._deviceData.xdata.xdata.packLength = Convert.ToUInt16(UDPRxValue[0]);
                    
                    serialAdvanced.dataGridView3.Rows[1].Cells[1].Value = UDPRxValue[1];
                    serialAdvanced.dataGridView3.Rows[1].Cells[2].Value = UDPRxValue[0];
                }
                else if ("AT+WANN\r\n" == sendStr)
                {
                    // The mode text goes into cell 0 whatever it is. Only DHCP and STATIC change
                    // the address cells.
                    dataGridViewCfg1.Rows[1].Cells[0].Value = UDPRxValue[0];
                    
                    if ("DHCP" == UDPRxValue[0])
                    {
                        this.dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                        this.dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = true;
                        this.dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = Color.Gray;
                        this.dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = true;
                        this.dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = Color.Gray;
                        this.dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = true;
                        // In DHCP mode the reply's address fields are not read. Each cell shows
                        // the stored value from _deviceData, or a fixed default when the stored
                        // value reads 0.0.0.0. For example, a zero mask is shown as 255.255.255.0.
                        if ("0.0.0.0" == funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.IP))
                            dataGridViewCfg1.Rows[1].Cells[1].Value = "192.168.4.23";
                        else
                            dataGridViewCfg1.Rows[1].Cells[1].Value = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.IP);

                        if ("0.0.0.0" == funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.mask))
                            dataGridViewCfg1.Rows[1].Cells[2].Value = "255.255.255.0";
                        else
                            dataGridViewCfg1.Rows[1].Cells[2].Value = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.mask);

                        if ("0.0.0.0" == funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.gateway))
                            dataGridViewCfg1.Rows[1].Cells[3].Value = "192.168.4.1";
                        else
                            dataGridViewCfg1.Rows[1].Cells[3].Value = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.gateway);
                    }
                    else if ("STATIC" == UDPRxValue[0])
                    {

                        // STATIC first stores the three reply addresses as bytes, then shows the
                        // same texts and unlocks the cells, so the stored values and the grid
                        // agree.
                        DeviceList.myParam._deviceData.xdata.xdata.IP = funs.IpToByte(UDPRxValue[1]);
                        DeviceList.myParam._deviceData.xdata.xdata.mask = funs.IpToByte(UDPRxValue[2]);
                        DeviceList.myParam._deviceData.xdata.xdata.gateway = funs.IpToByte(UDPRxValue[3]);
                        this.dataGridViewCfg1.Rows[1].Cells[1].Value = UDPRxValue[1];
                        this.dataGridViewCfg1.Rows[1].Cells[2].Value = UDPRxValue[2];
                        this.dataGridViewCfg1.Rows[1].Cells[3].Value = UDPRxValue[3];
                        this.dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = this.dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                        this.dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = false;
                        this.dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = this.dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                        this.dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = false;
                        this.dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = this.dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                        this.dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = false;
                    }
                }
                else if ("AT+MAC\r\n" == sendStr)
                {
                    // The MAC reply is read as a hex string, converted to bytes and shown in row 1
                    // cell 3 in the form Byte2Mac produces.
                    byte[] tmpMac = funs.HexString2Bytes(UDPRxValue[0]);
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[3].Value = funs.Byte2Mac(tmpMac);
                }
                else if ("AT+E\r\n" == sendStr)
                {
                    // The first reply field is shown in row 3 cell 0 of the advanced grid.
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[0].Value = UDPRxValue[0];
                }
                else if ("AT+DNS\r\n" == sendStr)
                {
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[0].Value = UDPRxValue[0];
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[1].Value = UDPRxValue[1];
                }
                else if ("AT+TMORST\r\n" == sendStr)
                {
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[2].Value =  UDPRxValue[0];
                }
                else if ("AT+LANDISC\r\n" == sendStr)
                {
                    // The two reply fields go to row 3 cells 2 and 3 of the advanced grid.
                    // querySearchPortAndKeyword sends the same command but writes row 3 cells 0
                    // and 1 of dataGridViewCfg1.
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[2].Value = UDPRxValue[0];
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[3].Value = UDPRxValue[1];
                }
                else if ("AT+EBTIOT\r\n" == sendStr)
                {
                    // cloudFunSwitch becomes the index of the switchString entry equal to the
                    // reply. If no entry matches it keeps its old value, and if several match the
                    // last one wins. typeConfig runs after the loop, so it sees the new value.
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[1].Cells[4].Value = UDPRxValue[0];
                    for (byte i = 0; i < switchString.Length; i++)
                    {
                        
                        if (UDPRxValue[0] == switchString[i])
                            DeviceList.myParam._deviceData.xdata.xdata.cloudFunSwitch = i;

                    }
                    typeConfig();

                }
                else if ("AT+LPORTB1\r\n" == sendStr)
                {
                    // The cell is filled from the stored ushort rather than the reply text, so a
                    // reply of "0080" shows as "80".
                    DeviceList.myParam._deviceData.xdata.xdata.localportB = Convert.ToUInt16(UDPRxValue[0]);
                    dataGridView3.Rows[1].Cells[2].Value = DeviceList.myParam._deviceData.xdata.xdata.localportB.ToString();
                }
                else if ("AT+LPORTA1\r\n" == sendStr)
                {
                    DeviceList.myParam._deviceData.xdata.xdata.localport = Convert.ToUInt16(UDPRxValue[0]);
                    dataGridView2.Rows[1].Cells[2].Value = DeviceList.myParam._deviceData.xdata.xdata.localport.ToString();
                }
                else if ("AT+SOCKA1\r\n" == sendStr)
                {
                    // The protocol text becomes a position through getProtocolPos, and the address
                    // and port are stored through the setSocketA helpers. The cells are then
                    // filled from _deviceData, not from the raw reply.
                    DeviceList.myParam._deviceData.xdata.xdata.protocol = DeviceList.myParam.getProtocolPos(UDPRxValue[0]);
                    DeviceList.myParam.setSocketAIpAddr(UDPRxValue[1]);
                    DeviceList.myParam.setSocketAPort(UDPRxValue[2]);
                    // An even position locks and grays the remote address and port cells and shows
                    // the local port. An odd position unlocks them and shows the remote address
                    // and objport. The address appears as strDesc when domain_type is 1, or as
                    // dotted bytes when it is 0.
                    if (DeviceList.myParam._deviceData.xdata.xdata.protocol % 2 == 0)
                    {
                        dataGridView2.Rows[1].Cells[1].ReadOnly = true;
                        dataGridView2.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                        dataGridView2.Rows[1].Cells[3].Style.BackColor = Color.Gray;
                        dataGridView2.Rows[1].Cells[3].ReadOnly = true;
                        dataGridView2.Rows[1].Cells[2].Value = DeviceList.myParam._deviceData.xdata.xdata.localport.ToString();
                    }
                    else if (DeviceList.myParam._deviceData.xdata.xdata.protocol % 2 == 1)
                    {

                        dataGridView2.Rows[1].Cells[1].ReadOnly = false;
                        dataGridView2.Rows[1].Cells[3].ReadOnly = false;
                        dataGridView2.Rows[1].Cells[1].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                        dataGridView2.Rows[1].Cells[3].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                        if(1 == DeviceList.myParam._deviceData.xdata.xdata.domain_type)
                            dataGridView2.Rows[1].Cells[1].Value = DeviceList.myParam._deviceData.xdata.xdata.strDesc;
                        else if(DeviceList.myParam._deviceData.xdata.xdata.domain_type == 0)
                            dataGridView2.Rows[1].Cells[1].Value = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.desc);
                        dataGridView2.Rows[1].Cells[3].Value = DeviceList.myParam._deviceData.xdata.xdata.objport.ToString();
                    }
                    // Cell 0 is refilled with the name getProtocol returns for the stored
                    // position.
                    dataGridView2.Rows[1].Cells[0].Value = DeviceList.myParam.getProtocol(DeviceList.myParam._deviceData.xdata.xdata.protocol);
                }
                else if ("AT+SOCKB1\r\n" == sendStr)
                {
                    // Same handling as AT+SOCKA1, but on the B fields (protocolB, domain_typeB,
                    // strDescB, descB, objportB, localportB) and on dataGridView3.
                    DeviceList.myParam._deviceData.xdata.xdata.protocolB = DeviceList.myParam.getProtocolPos(UDPRxValue[0]);
                    DeviceList.myParam.setSocketBIpAddr(UDPRxValue[1]);
                    DeviceList.myParam.setSocketBPort(UDPRxValue[2]);
                    if (DeviceList.myParam._deviceData.xdata.xdata.protocolB % 2 == 0)
                    {
                        dataGridView3.Rows[1].Cells[1].ReadOnly = true;
                        dataGridView3.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                        dataGridView3.Rows[1].Cells[3].Style.BackColor = Color.Gray;
                        dataGridView3.Rows[1].Cells[3].ReadOnly = true;
                        dataGridView3.Rows[1].Cells[2].Value = DeviceList.myParam._deviceData.xdata.xdata.localportB.ToString();
                    }
                    else if (DeviceList.myParam._deviceData.xdata.xdata.protocolB % 2 == 1)
                    {

                        dataGridView3.Rows[1].Cells[1].ReadOnly = false;
                        dataGridView3.Rows[1].Cells[3].ReadOnly = false;
                        dataGridView3.Rows[1].Cells[1].Style.BackColor = dataGridView3.Rows[0].Cells[0].Style.BackColor;
                        dataGridView3.Rows[1].Cells[3].Style.BackColor = dataGridView3.Rows[0].Cells[0].Style.BackColor;
                        if (1 == DeviceList.myParam._deviceData.xdata.xdata.domain_typeB)
                            dataGridView3.Rows[1].Cells[1].Value = DeviceList.myParam._deviceData.xdata.xdata.strDescB;
                        else if (DeviceList.myParam._deviceData.xdata.xdata.domain_typeB == 0)
                            dataGridView3.Rows[1].Cells[1].Value = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.descB);
                        dataGridView3.Rows[1].Cells[3].Value = DeviceList.myParam._deviceData.xdata.xdata.objportB.ToString();

                    }

                    dataGridView3.Rows[1].Cells[0].Value = DeviceList.myParam.getProtocol(DeviceList.myParam._deviceData.xdata.xdata.protocolB);
                }
                else if ("AT+INFO\r\n" == sendStr)
                {
                    // The first field is split on '-' with empty pieces dropped, and the first two
                    // pieces fill cells 0 and 1. For example, "A--B-C" gives "A" and "B".
                    string strFeature = UDPRxValue[0];
                    string[] strFeature2 = strFeature.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    dataGridViewCfg1.Rows[1].Cells[0].Value = strFeature2[0];
                    dataGridViewCfg1.Rows[1].Cells[1].Value = strFeature2[1];
                }
                else if ("AT+SN\r\n" == sendStr)
                {
                    // The serial number is stored first, and row 3 cell 4 is then filled from the
                    // stored value.
                    DeviceList.myParam._deviceData.xdata.xdata.snSerialNumber = UDPRxValue[0];
                    mycomomAdvancedWidget.dataGridViewCfg2.Rows[3].Cells[4].Value = DeviceList.myParam._deviceData.xdata.xdata.snSerialNumber;
                }
            }
            else if (Param.netRequestErr.TIME_OUT == netRequestErr &&0 == outtime.outtimerFlag)
            {
                // The dialog is placed 1100 to the right of and 768 below DeviceList.newDevice's
                // location. ShowDialog blocks this method until the dialog closes.
                textBox3.AppendText("Timeout\r\n" );
                outtime outM = new outtime();
                Point location = DeviceList.newDevice.Location;
                location.X += 1100;
                location.Y += 768;
                outM.Location = location;
                outM.ShowDialog();
            }
        }

        /// <summary>
        /// Sends AT+LANDISC, logs it, and on OK writes the two reply fields into dataGridViewCfg1
        /// row 3 cells 0 and 1.
        /// </summary>
        public void querySearchPortAndKeyword(TCmdHead xCmd)
        {
            string strUDPRxData = "";
            string sendCmd = "AT+LANDISC\r\n";
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            textBox3.Text += ">" + sendCmd;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.Text += "<" + strUDPRxData;
            if (Param.netRequestErr.OK == netRequestErr)
            {
                dataGridViewCfg1.Rows[3].Cells[0].Value = UDPRxValue[0];
                dataGridViewCfg1.Rows[3].Cells[1].Value = UDPRxValue[1];
            }
        }
        
        /// <summary>
        /// Clears the exchange log that every query appends to.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            this.textBox3.Text = "";
            
        }

        //配置确认键
        private void button18_Click(object sender, EventArgs e)
        {
            // Resets writeCmdCnt before DeviceList.settingEnsure1 runs. The two-slot array passed
            // to it holds null entries.
            writeCmdCnt = 0;
            DeviceList.settingEnsure1(new string[2]);
            
        }


        //发送Cmd命令
        private void button19_Click(object sender, EventArgs e)
        {
            // Sends whatever is in textBox2, using the header from SubmenuTUdpServer3.newBuff
            // whatever DeviceList.xcmdFlag is. With checkBox1 ticked, CR LF is appended; otherwise
            // the text is sent exactly as typed. The reply is only logged.
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
            string strUDPRxData = "";
            string sendCmd = "";
            if (checkBox1.Checked)
                sendCmd = textBox2.Text + "\r\n";
            else if (!checkBox1.Checked)
                sendCmd = textBox2.Text;
            string[] UDPRxValue = new string[6];
            Param.netRequestErr netRequestErr;
            netRequestErr = DeviceList.myParam.AT_QueryState(1, sendCmd, ref strUDPRxData, ref UDPRxValue, xCmd);
            textBox3.AppendText(">" + sendCmd.ToString());
            textBox3.AppendText("<" + strUDPRxData);

        }
        
        /// <summary>
        /// Row 1 columns 1 to 3, the IP, mask and gateway cells, get a dotted-address tooltip when
        /// the mouse enters them.
        /// </summary>
        private void dataGridViewCfg1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (1 == e.RowIndex)
            {
                if (1 == e.ColumnIndex)
                {
                    dataGridViewCfg1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "xxx.xxx.xxx.xxx";
                }
                if (2 == e.ColumnIndex)
                {
                    dataGridViewCfg1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "xxx.xxx.xxx.xxx";
                }
                if (3 == e.ColumnIndex)
                {
                    dataGridViewCfg1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "xxx.xxx.xxx.xxx";
                }
            }
        }

        /// <summary>
        /// Only row 1 cell 0 gets a tooltip, and it states the same 300 to 3000000 range that
        /// dataGridView1_CellEndEdit enforces.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if(1==e.RowIndex && e.ColumnIndex == 0)
            {
                dataGridView1.Rows[1].Cells[0].ToolTipText = "输入范围300~3000000";
            }
        }

        /// <summary>
        /// Row 1 cell 1 gets an address-or-domain tooltip, and cells 2 and 3 get the 0 to 65535
        /// port range.
        /// </summary>
        private void dataGridView2_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (1 == e.RowIndex)
            {
                if (1 == e.ColumnIndex)
                {
                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "xxx.xxx.xxx.xxx/域名";
                }
                if (2 == e.ColumnIndex || 3 == e.ColumnIndex)
                {
                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "0~65535";
                }
            }

            
        }

        /// <summary>
        /// A single click on row 1 cell 0 of dataGridView3, when that cell is a combo box, makes it
        /// current and starts editing with its text selected. It then opens the drop-down, so one
        /// click shows the list instead of two.
        /// </summary>
        private void dataGridView3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = dataGridView3;
            if (1 == e.RowIndex)
            {
                if (0 == e.ColumnIndex)
                {
                    if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell)
                    {
                        dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
                        dgv.BeginEdit(true);
                        DataGridViewComboBoxEditingControl ctrl = dgv.EditingControl as DataGridViewComboBoxEditingControl;

                        if (ctrl != null)
                        {
                            ctrl.DroppedDown = true;
                            // Blocks the UI thread for 100 ms after the list is opened.
                            Thread.Sleep(100);
                        }
                    }
                }
            }
        }
    }
}
