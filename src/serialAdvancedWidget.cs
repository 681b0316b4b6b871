using System;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Advanced serial parameters. E810NetCfg lifts dataGridView3 out of this control and puts it
    /// in panel12 in place of its basic serial grid, so the grid carries its own handlers.
    /// Row 0 titles, row 1 values: flow control (field 4 of AT+UART1), packing time and packing
    /// length (AT+UARTPKT1, reply fields 1 and 0), Modbus RTU to TCP (AT+MODBUS). The queries of
    /// E810NetCfg fill row 1; an edited value is checked and sent with DeviceList.settingSerialParam,
    /// settingSubpackage or settingModbusToTCPSwitch.
    /// </summary>
    public partial class serialAdvancedWidget : UserControl
    {
        /// <summary>
        /// NFC: no flow control, FC: hardware flow control.
        /// </summary>
        private string[] flowCtrlType = new string[] { "NFC", "FC" };
        private int[] dataLimit = new int[2] { 0, 65535 };

        public serialAdvancedWidget()
        {
            InitializeComponent();
            widgetSerialAdvancedTable();
        }

        /// <summary>
        /// 串口高级参数
        /// </summary>
        private void widgetSerialAdvancedTable()
        {
            DataGridView dataGridView = dataGridView3;
            socket_A_advanced.addTitles(dataGridView, "流控", "打包时间(ms)", "打包长度(字节)", "Modbus RTU转TCP");

            DataGridViewRow row1 = new DataGridViewRow();
            DataGridViewComboBoxCell cell5 = new DataGridViewComboBoxCell();
            DataGridViewTextBoxCell cell6 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell7 = new DataGridViewTextBoxCell();
            DataGridViewComboBoxCell cell8 = new DataGridViewComboBoxCell();
            cell5.Items.AddRange(flowCtrlType);
            cell8.Items.AddRange(E810NetCfg.switchString);
            // flowctrl 0 is "NFC" as the AT+UART1 reply sets it; anything else is flow control.
            cell5.Value = (0 == DeviceList.myParam._deviceData.xdata.xdata.flowctrl) ? flowCtrlType[0] : flowCtrlType[1];
            cell6.Value = DeviceList.myParam._deviceData.xdata.xdata.packTimer.ToString();
            cell7.Value = DeviceList.myParam._deviceData.xdata.xdata.packLength.ToString();
            cell8.Value = (1 == DeviceList.myParam._deviceData.xdata.xdata.modbusRtuConvertTcpSwitch) ? "ON" : "OFF";
            cell6.ToolTipText = dataLimit[0].ToString() + "~" + dataLimit[1].ToString();
            cell7.ToolTipText = dataLimit[0].ToString() + "~" + dataLimit[1].ToString();
            row1.Cells.Add(cell5);
            row1.Cells.Add(cell6);
            row1.Cells.Add(cell7);
            row1.Cells.Add(cell8);
            dataGridView.Rows.Add(row1);

            socket_A_advanced.setTableStyle(dataGridView);
        }

        /// <summary>
        /// 单元格数据编辑完处理
        /// </summary>
        private void dataGridView3_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != 1)
            {
                return;
            }
            if (e.ColumnIndex == 0)         //流控: AT+UART1 carries it with the basic serial values
            {
                DataGridView dgvSerial = DeviceList.newDevice.dataGridView1;
                if (dataGridView3.Rows[1].Cells[0].Value == null)
                {
                    return;
                }
                for (int i = 0; i < 4; i++)
                {
                    if (dgvSerial.Rows[1].Cells[i].Value == null)
                    {
                        return;
                    }
                }
                // The same order as E810NetCfg.dataGridView1_CellEndEdit: baud rate, data bits,
                // stop bits (cell 3), parity (cell 2), flow control.
                string[] value = new string[5];
                value[0] = dgvSerial.Rows[1].Cells[0].Value.ToString();
                value[1] = dgvSerial.Rows[1].Cells[1].Value.ToString();
                value[2] = dgvSerial.Rows[1].Cells[3].Value.ToString();
                value[3] = dgvSerial.Rows[1].Cells[2].Value.ToString();
                value[4] = dataGridView3.Rows[1].Cells[0].Value.ToString();
                DeviceList.settingSerialParam(value);
            }
            else if (e.ColumnIndex == 1 || e.ColumnIndex == 2)    //打包时间和打包长度
            {
                // AT+UARTPKT1 takes the values in its reply order: length (cell 2), then time
                // (cell 1).
                string[] newValue = new string[2];
                if (!socket_A_advanced.getLimitedValue(dataGridView3, 2, dataLimit, ref newValue[0]))
                {
                    return;
                }
                if (!socket_A_advanced.getLimitedValue(dataGridView3, 1, dataLimit, ref newValue[1]))
                {
                    return;
                }
                DeviceList.settingSubpackage(newValue);
            }
            else if (e.ColumnIndex == 3)    //Modbus RTU转TCP ON/OFF
            {
                socket_A_advanced.sendText(dataGridView3, 3, DeviceList.settingModbusToTCPSwitch);
            }
        }

        #region Windows Form Designer generated code

        public System.Windows.Forms.DataGridView dataGridView3;

        private void InitializeComponent()
        {
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            socket_A_advanced.layGrids(this, new DataGridView[] { this.dataGridView3 },
                new DataGridViewCellEventHandler[] { this.dataGridView3_CellEndEdit });
            this.Name = "serialAdvancedWidget";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
