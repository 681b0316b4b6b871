/*
 * Shows a device's extra network settings in a four-row, five-column grid and sends the user's
 * changes back through DeviceList. Rows 0 and 2 hold labels and rows 1 and 3 hold the values,
 * which are read once from DeviceList.myParam._deviceData in the constructor. Text cells are
 * checked in CellEndEdit by row and column, then passed as a string array to one of the
 * DeviceList.setting* methods. The cloud switch and echo combo boxes send on SelectedIndexChanged
 * instead: EditingControlShowing attaches that handler to the grid's editing control, and their
 * Leave handlers detach it again. CellClick opens those drop-downs on one click, and
 * CellMouseEnter sets tooltips picked by myLanguage.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace netConfig
{
    public partial class comomAdvancedWidget : UserControl
    {
        /// <summary>
        /// Index into PointScoreTipText and dataTipText, so only 0 or 1 is valid. Nothing in this
        /// class assigns it, so it keeps its default of 0 and the first entry of each array is
        /// used.
        /// </summary>
        private int myLanguage;
        /// <summary>
        /// Tooltip text for both DNS value cells, one entry per language index.
        /// </summary>
        private string[] PointScoreTipText = { "xxx.xxx.xxx.xxx", "Point score data up to 255" };
        /// <summary>
        /// Tooltip text for the restart timeout cell, one entry per language index.
        /// </summary>
        private string[] dataTipText = { "60~65535,0是关闭", "0~65536" };
        /// <summary>
        /// Replaced by the grid's editing control in EditingControlShowing before either echo
        /// handler reads it.
        /// </summary>
        ComboBox cbo_echo = new ComboBox();
        /// <summary>
        /// Stays null until editing starts on the cloud switch cell at row 1, column 4.
        /// </summary>
        ComboBox cbo_cloud;



        /// <summary>
        /// InitializeComponent has to run first, because widgetCommonAdvancedTable uses
        /// dataGridViewCfg2 and its designer width of 744 to size the columns.
        /// </summary>
        public comomAdvancedWidget()
        {
            InitializeComponent();
            widgetCommonAdvancedTable();
        }

        /// <summary>
        ///  附加参数设置
        /// </summary>
        private void widgetCommonAdvancedTable()
        {
            DataGridView dataGridView = dataGridViewCfg2;

            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            // The column headers are hidden later, so these header texts never show. The visible
            // labels are the cells of rows 0 and 2.
            dataGridView.Columns.Add("column1", "首选DNS");
            dataGridView.Columns.Add("column2", "备用DNS");
            dataGridView.Columns.Add("column3", "MAC地址");
            dataGridView.Columns.Add("column4", "备用DNS");
            dataGridView.Columns.Add("column5", "MAC地址");

            // Integer division gives 744 / 5 = 148. Columns 0, 1, 2 and 4 get 128 and the MAC
            // column 3 gets 228, for a total of 740, which fits the 744-wide grid that has no
            // scroll bars.
            int col_width = 5;
            dataGridView.Columns[0].Width = dataGridView.Width / col_width - 20;
            dataGridView.Columns[1].Width = dataGridView.Width / col_width - 20;
            dataGridView.Columns[2].Width = dataGridView.Width / col_width - 20;
            dataGridView.Columns[3].Width = dataGridView.Width / col_width + 80;
            dataGridView.Columns[4].Width = dataGridView.Width / col_width - 20;

            // Row 0 labels the values in row 1. CellEndEdit, CellMouseEnter and CellClick all find
            // fields by these fixed row and column indexes, so a change to the layout must be made
            // in those handlers as well.
            DataGridViewRow row0 = new DataGridViewRow();
            DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell5 = new DataGridViewTextBoxCell();

            cell1.Value = "首选DNS";
            cell2.Value = "备用DNS";
            cell3.Value = "超时重启时间";
            cell4.Value = "MAC地址";
            cell5.Value = "Fabrikam云开关";


            row0.Cells.Add(cell1);
            row0.Cells.Add(cell2);
            row0.Cells.Add(cell3);
            row0.Cells.Add(cell4);
            row0.Cells.Add(cell5);
            dataGridView.Rows.Add(row0);

            DataGridViewRow row1 = new DataGridViewRow();
            DataGridViewTextBoxCell cell6 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell7 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell8 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell9 = new DataGridViewTextBoxCell();
            // The cloud switch is the only combo box in row 1. Its items and its shown value both
            // come from E810NetCfg.switchString.
            DataGridViewComboBoxCell cell10 = new DataGridViewComboBoxCell();
            cell10.Items.AddRange(E810NetCfg.switchString);

            // The whole byte array is decoded with the system ANSI code page; the zero bytes that pad
            // it are cut off.
            cell6.Value = Encoding.Default.GetString(DeviceList.myParam._deviceData.xdata.xdata.dnsServer).TrimEnd('\0');
            cell7.Value = Encoding.Default.GetString(DeviceList.myParam._deviceData.xdata.xdata.dnsServerBack).TrimEnd('\0');
            cell8.Value = DeviceList.myParam._deviceData.xdata.xdata.time_root.ToString();
            // Each of the six MAC bytes is written as two uppercase hex digits, joined by hyphens.
            // For example, bytes 0, 26, 43, 60, 77, 94 give "00-1A-2B-3C-4D-5E".
            string mac = string.Format("{0:X2}", DeviceList.myParam._deviceData.xCmd.mac[0]) + "-"
                         + string.Format("{0:X2}", DeviceList.myParam._deviceData.xCmd.mac[1]) + "-"
                         + string.Format("{0:X2}", DeviceList.myParam._deviceData.xCmd.mac[2]) + "-"
                         + string.Format("{0:X2}", DeviceList.myParam._deviceData.xCmd.mac[3]) + "-"
                         + string.Format("{0:X2}", DeviceList.myParam._deviceData.xCmd.mac[4]) + "-"
                         + string.Format("{0:X2}", DeviceList.myParam._deviceData.xCmd.mac[5]);
            cell9.Value = mac;

            // The stored cloudFunSwitch is used directly as an index. A value outside
            // switchString's range throws while the control is being built.
            cell10.Value = E810NetCfg.switchString[DeviceList.myParam._deviceData.xdata.xdata.cloudFunSwitch];

            row1.Cells.Add(cell6);
            row1.Cells.Add(cell7);
            row1.Cells.Add(cell8);
            row1.Cells.Add(cell9);
            row1.Cells.Add(cell10);
            dataGridView.Rows.Add(row1);


            // Row 2 labels the values in row 3: echo, user device name, discovery port, discovery
            // keyword and serial number.
            DataGridViewRow row2 = new DataGridViewRow();
            DataGridViewTextBoxCell cell11 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell12 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell13 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell14 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell15 = new DataGridViewTextBoxCell();

            cell11.Value = "AT回显";
            cell12.Value = "用户设备名";
            cell13.Value = "内网发现端口";
            cell14.Value = "内网发现口令";
            cell15.Value = "SN码";

            row2.Cells.Add(cell11);
            row2.Cells.Add(cell12);
            row2.Cells.Add(cell13);
            row2.Cells.Add(cell14);
            row2.Cells.Add(cell15);

            dataGridView.Rows.Add(row2);

            DataGridViewRow row3 = new DataGridViewRow();
            // The item text, "OFF" or "ON", is the string that settingEcho later receives.
            DataGridViewComboBoxCell cell16 = new DataGridViewComboBoxCell();
            cell16.Items.AddRange(new object[] { "OFF" });
            cell16.Items.AddRange(new object[] { "ON" });

            DataGridViewTextBoxCell cell17 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell18 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell19 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell20 = new DataGridViewTextBoxCell();

            row3.Cells.Add(cell16);
            row3.Cells.Add(cell17);
            row3.Cells.Add(cell18);
            row3.Cells.Add(cell19);
            row3.Cells.Add(cell20);

            // Only 0 and 1 are mapped. Any other stored echoFun leaves the combo cell without a
            // value.
            if (DeviceList.myParam._deviceData.xdata.xdata.echoFun == 0)
            {
                cell16.Value = "OFF";
            }
            else if (DeviceList.myParam._deviceData.xdata.xdata.echoFun == 1)
            {
                cell16.Value = "ON";
            }

            cell17.Value = DeviceList.myParam._deviceData.xdata.xdata.strUserDeviceName;
            // Convert.ToUInt16 throws during construction if the stored port cannot be represented
            // in 0 to 65535.
            cell18.Value = Convert.ToUInt16(DeviceList.myParam._deviceData.xdata.xdata.searchPort);
            cell19.Value = DeviceList.myParam._deviceData.xdata.xdata.searchKeyword;
            cell20.Value = DeviceList.myParam._deviceData.xdata.xdata.snSerialNumber;
            dataGridView.Rows.Add(row3);

            // With the headers hidden, the label rows act as headers.
            dataGridView.RowHeadersVisible = false;
            dataGridView.ColumnHeadersVisible = false;
            dataGridView.ScrollBars = ScrollBars.None;

            // Four rows of 25 pixels fill exactly the control's designer height of 100, which is
            // why no scroll bars are needed.
            row0.Height = 25;
            row3.Height = 25;
            row1.Height = 25;
            row2.Height = 25;


            // 锁定一些特定列
            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                for (int j = 0; j < dataGridView.RowCount; j++)
                {
                    dataGridView.Rows[j].Frozen = true;
                    if (j % 2 == 0)
                    {
                        dataGridView.Rows[j].ReadOnly = true;
                        if (j % 2 == 0)
                        {
                            dataGridView.Rows[j].ReadOnly = true;
                        }
                    }
                }
                dataGridView.Columns[i].Frozen = true;
            }
            // The serial number value is read-only as well. The editable cells are all of row 1
            // and columns 0 to 3 of row 3.
            dataGridView.Rows[3].Cells[4].ReadOnly = true;
        }
        /// <summary>
        /// 单元格数据编辑完处理
        /// </summary>
        private void dataGridViewCfg2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = dataGridViewCfg2;

            // Row 1 holds the DNS servers, the restart timeout, the MAC address and the cloud
            // switch. Edits in row 0 or row 2 cannot reach this handler because those rows are
            // read-only.
            if (e.RowIndex == 1)     //设备配置
            {
                // Both DNS servers are sent together whichever of the two was edited, so nothing
                // is sent until both cells have a value.
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
                {
                    string[] newValue = new string[5];
                    if ((dataGridViewCfg2.Rows[1].Cells[0].Value == null)
                        || (dataGridViewCfg2.Rows[1].Cells[1].Value == null))
                    {
                        return;
                    }
                    newValue[0] = dataGridViewCfg2.Rows[1].Cells[0].Value.ToString();
                    newValue[1] = dataGridViewCfg2.Rows[1].Cells[1].Value.ToString();

                    //检测长度
                    if (newValue[0].Length > 40)
                    {
                        MessageBox.Show("长度最大40", "Error");
                        newValue[0] = dataGridViewCfg2.Rows[1].Cells[0].Value.ToString().Substring(0, 40);
                        dataGridViewCfg2.Rows[1].Cells[0].Value = newValue[0];
                    }
                    //检测格式
                    if (!funs.ValidateIPAddress(newValue[0]))
                    {
                        MessageBox.Show("DNS格式不对", "Error");
                        return;
                    }
                    //检测长度
                    if (newValue[1].Length > 40)
                    {
                        MessageBox.Show("长度最大40", "Error");
                        newValue[1] = dataGridViewCfg2.Rows[1].Cells[1].Value.ToString().Substring(0, 40);
                        dataGridViewCfg2.Rows[1].Cells[1].Value = newValue[1];
                    }
                    //检测格式
                    if (!funs.ValidateIPAddress(newValue[1]))
                    {
                        MessageBox.Show("备用DNS格式不对", "Error");
                        return;
                    }

                    // Only slots 0 and 1 are filled. The remaining three slots of the array stay
                    // null.
                    DeviceList.settingModelDns(newValue);
                    TCmdHead head = new TCmdHead();
                    head = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, head.GetType());

                }
                else if (e.ColumnIndex == 3)  //修改mac地址
                {
                    string[] newValue = new string[1];
                    if ((dataGridViewCfg2.Rows[1].Cells[3].Value == null))
                    {
                        return;
                    }
                    newValue[0] = dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    if (!funs.stringIsMac(newValue[0]))
                    {
                        MessageBox.Show("Mac地址格式不对", "Error");
                        return;
                    }
                    DeviceList.settingMacAddr(newValue);
                }
                else if (e.ColumnIndex == 2)   //超时重启时间
                {
                    string[] newValue = new string[5];
                    if ((dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null))
                    {
                        return;
                    }
                    newValue[0] = dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    // The range is 0 to 65535. A value that is too large is clamped to 65535 and
                    // one that is too small to 0; both are written back and sent. An over-long
                    // entry is set to 65535 in the cell but not sent, and text that is not a
                    // number is not sent.
                    int[] intArr = new int[2] { 0, 65535 };
                    socket_A_advanced.DATA_ERROR_TYPE dataType = socket_A_advanced.isDataValueLimit(newValue[0], intArr);
                    if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG)
                    {
                        newValue[0] = intArr[1].ToString();
                        dataGridView.Rows[1].Cells[2].Value = newValue[0];
                    }
                    else if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL)
                    {
                        newValue[0] = intArr[0].ToString();
                        dataGridView.Rows[1].Cells[2].Value = newValue[0];

                    }
                    else if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG)
                    {
                        newValue[0] = intArr[1].ToString();
                        dataGridView.Rows[1].Cells[2].Value = newValue[0];
                        return;
                    }
                    else if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_CHARACTER)
                    {
                        return;
                    }
                    DeviceList.settingOuttimeRestart(newValue);
                }

            }
            else if (e.RowIndex == 3)
            {
                // CellEndEdit also fires for this combo box cell. So an echo choice made in the
                // drop-down reaches settingEcho here as well as from
                // cbo_echo_SelectedIndexChanged.
                if (e.ColumnIndex == 0)
                {
                    string[] newValue = new string[5];
                    if ((dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null))
                    {
                        return;
                    }

                    newValue[0] = dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    DeviceList.settingEcho(newValue);
                }
                else if (e.ColumnIndex == 1)
                {
                    string[] newValue = new string[5];
                    if ((dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null))
                    {
                        return;
                    }

                    newValue[0] = dataGridViewCfg2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // Over 40 characters, only the first 40 are sent. The cell itself still shows
                    // the full text.
                    if (newValue[0].Length > 40)
                    {
                        MessageBox.Show("长度大于40", "Error");
                        newValue[0] = newValue[0].Substring(0, 40);
                    }
                    DeviceList.settingMID(newValue);
                }
                else if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
                {
                    string[] newValue = new string[2];
                    if (dataGridViewCfg2.Rows[3].Cells[2].Value == null || (dataGridViewCfg2.Rows[3].Cells[3].Value == null))
                    {
                        return;
                    }
                    newValue[0] = dataGridViewCfg2.Rows[3].Cells[2].Value.ToString();
                    newValue[1] = dataGridViewCfg2.Rows[3].Cells[3].Value.ToString();

                    // The keyword is turned into GBK bytes and read back as GBK, so it is sent as
                    // typed.
                    byte[] tmp = Encoding.GetEncoding("GBK").GetBytes(newValue[1]);
                    string strchn = Encoding.GetEncoding("GBK").GetString(tmp);
                    newValue[1] = strchn;
                    // If the port is too long or not a number, nothing is sent and the cell is
                    // left as typed. A port that is too big becomes 65535, is written back, and
                    // checking continues. A port that is too small becomes 0 and is written back,
                    // but nothing is sent.
                    int[] intArr = new int[2] { 0, 65535 };
                    socket_A_advanced.DATA_ERROR_TYPE dataType = socket_A_advanced.isDataValueLimit(newValue[0], intArr);
                    if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG)
                    {
                        return;
                    }
                    else if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_CHARACTER)
                    {
                        return;
                    }
                    else if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG)
                    {
                        newValue[0] = intArr[1].ToString();
                        dataGridView.Rows[3].Cells[2].Value = newValue[0];
                    }
                    else if (dataType == socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL)
                    {
                        newValue[0] = intArr[0].ToString();
                        dataGridView.Rows[3].Cells[2].Value = newValue[0];
                        return;
                    }
                    // If isCharacterLimit rejects the keyword against 40, the cell is cut to its
                    // first 40 characters and nothing is sent. Assigning the cell does not end an
                    // edit, so the shortened keyword goes out only after the next edit of cell 2
                    // or cell 3.
                    if (!socket_A_advanced.isCharacterLimit(newValue[1], 40))
                    {
                        dataGridView.Rows[3].Cells[3].Value = newValue[1].Substring(0, 40);
                        return;
                    }

                    DeviceList.settingSearchPortAndKeyword(newValue);
                }
            }
        }

        /// <summary>
        /// 工具栏提示
        /// </summary>
        private void dataGridViewCfg2_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = dataGridViewCfg2;

            if (e.RowIndex == 1)
            {
                if (e.ColumnIndex == 0)
                {
                    // Both DNS cells get the same address-format tip.
                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = PointScoreTipText[myLanguage];
                }
                else if (e.ColumnIndex == 1)
                {
                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = PointScoreTipText[myLanguage];
                }
                else if (e.ColumnIndex == 2)
                {
                    // The restart timeout tip is taken from dataTipText, not from
                    // PointScoreTipText.
                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = dataTipText[myLanguage];
                }
            }
            else if (e.RowIndex == 3)
            {
                if (e.ColumnIndex == 3)
                {
                    // Tooltip for the discovery keyword cell.
                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "最大40字节";
                }
                else if (e.ColumnIndex == 2)
                {
                    // Tooltip for the discovery port cell.
                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "1~65535";
                }
            }
        }
        //点击下拉菜单
        private void dataGridViewCfg2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Lets a combo box open with a single click instead of one click to select and another
            // to edit.
            DataGridView dataGridView = dataGridViewCfg2;
            if (e.RowIndex == 3 || e.RowIndex == 1)
            {
                if (e.ColumnIndex == 2 || e.ColumnIndex == 4 || e.ColumnIndex == 0)
                {
                    // Of the listed positions, only the cloud switch at row 1, column 4 and echo
                    // at row 3, column 0 are combo boxes. The text cells at the other positions
                    // pass through unchanged.
                    if (dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell)
                    {
                        // BeginEdit works on the current cell, so the clicked cell has to become
                        // current first. The editing control exists only after BeginEdit.
                        dataGridView.CurrentCell = dataGridView[e.ColumnIndex, e.RowIndex];
                        dataGridView.BeginEdit(true);
                        ComboBox comboBox = dataGridView.EditingControl as DataGridViewComboBoxEditingControl;

                        if (comboBox != null)
                        {
                            // Opens the list at once, so the choice fires SelectedIndexChanged on
                            // the handler attached in EditingControlShowing.
                            comboBox.DroppedDown = true;
                        }
                    }
                }
            }
        }

        private void dataGridViewCfg2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// 当DataGridView的编辑控件显示出来后添加下拉菜单的处理事件句柄
        /// </summary>
        private void dataGridViewCfg2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid can reuse one editing control for every combo box cell. Both handlers are
            // therefore taken off when editing starts on the cloud or echo cell and only that
            // cell's handler is attached, so a change in one cell does not reach the other cell's
            // handler, however often the cell is opened.
            if (dataGridViewCfg2.CurrentCell.RowIndex == 1)
            {
                if (dataGridViewCfg2.CurrentCell.ColumnIndex == 4)
                {
                    // Here e.Control is the grid's combo box editing control for the cloud switch
                    // cell. Text cells in rows 1 and 3 match neither branch and get no handler.
                    cbo_cloud = e.Control as ComboBox;
                    cbo_cloud.SelectedIndexChanged -= new EventHandler(cbo_echo_SelectedIndexChanged);
                    cbo_cloud.SelectedIndexChanged -= new EventHandler(cbo_cloud_SelectedIndexChanged);
                    cbo_cloud.SelectedIndexChanged += new EventHandler(cbo_cloud_SelectedIndexChanged);
                }
            }
            else if (dataGridViewCfg2.CurrentCell.RowIndex == 3)
            {
                if (dataGridViewCfg2.CurrentCell.ColumnIndex == 0)
                {
                    // The same pattern is used for the echo cell. Removing the handler before
                    // adding it keeps at most one echo subscription.
                    cbo_echo = e.Control as ComboBox;
                    cbo_echo.SelectedIndexChanged -= new EventHandler(cbo_cloud_SelectedIndexChanged);
                    cbo_echo.SelectedIndexChanged -= new EventHandler(cbo_echo_SelectedIndexChanged);
                    cbo_echo.SelectedIndexChanged += new EventHandler(cbo_echo_SelectedIndexChanged);
                }
            }
        }
        //处理ComboBox变化的函数
        private void cbo_echo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only slot 0 carries the chosen text, "OFF" or "ON". The other four slots stay null.
            string[] newValue = new string[5];
            // The sender is the grid's shared editing control, so the field is pointed at the
            // control that actually raised the event.
            cbo_echo = sender as ComboBox;
            newValue[0] = cbo_echo.Text;
            DeviceList.settingEcho(newValue);

            // A Leave handler is added on each selection change; the Leave call removes it and the
            // SelectedIndexChanged subscription.
            cbo_echo.Leave += new EventHandler(cbo_echo_Leave);   //指定cb失去焦点后事件
            try
            {
                // Blocks the UI thread for 100 ms after each echo setting is sent.
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //cbo 离开文本编辑框事件处理代码
        public void cbo_echo_Leave(object sender, EventArgs e)
        {
            // After this Leave handler runs, the echo combo box sends nothing more until
            // EditingControlShowing attaches the handler again on the next edit.
            cbo_echo = sender as ComboBox;
            cbo_echo.SelectedIndexChanged -= new EventHandler(cbo_echo_SelectedIndexChanged);   //取消ComboBox的事件
            cbo_echo.Leave -= new EventHandler(cbo_echo_Leave);
        }
        //处理ComboBox变化的函数
        private void cbo_cloud_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The sender is the grid's shared editing control, so the field is pointed at the
            // control that actually raised the event.
            cbo_cloud = sender as ComboBox;

            // Sends the selected switch text in slot 0 and null in slot 1, then calls queryCloud
            // on DeviceList.newDevice right after the setting.
            DeviceList.settingCloudTrans(new string[2] { cbo_cloud.Text, null });
            DeviceList.newDevice.queryCloud();

            cbo_cloud.Leave += new EventHandler(cbo_cloud_Leave);   //指定cb失去焦点后事件
            try
            {
                // Blocks the UI thread for 100 ms after each cloud setting is sent and queried.
                Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        //cbo 离开文本编辑框事件处理代码
        public void cbo_cloud_Leave(object sender, EventArgs e)
        {
            // Detaching both handlers means a later value change in the shared editing control,
            // such as one made while editing the echo cell, does not trigger a cloud send.
            cbo_cloud = sender as ComboBox;
            cbo_cloud.SelectedIndexChanged -= new EventHandler(cbo_cloud_SelectedIndexChanged);   //取消ComboBox的事件
            cbo_cloud.Leave -= new EventHandler(cbo_cloud_Leave);
        }
    }
}
