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
    /// settingSubpackage or settingModbusToTcPSwitch.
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
            dataGridView.Columns.Add("column1", "流控");
            dataGridView.Columns.Add("column2", "打包时间(ms)");
            dataGridView.Columns.Add("column3", "打包长度(字节)");
            dataGridView.Columns.Add("column4", "Modbus RTU转TCP");

            DataGridViewRow row0 = new DataGridViewRow();
            DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
            cell1.Value = "流控";
            cell2.Value = "打包时间(ms)";
            cell3.Value = "打包长度(字节)";
            cell4.Value = "Modbus RTU转TCP";
            row0.Cells.Add(cell1);
            row0.Cells.Add(cell2);
            row0.Cells.Add(cell3);
            row0.Cells.Add(cell4);
            dataGridView.Rows.Add(row0);

            DataGridViewRow row1 = new DataGridViewRow();
            DataGridViewComboBoxCell cell5 = new DataGridViewComboBoxCell();
            DataGridViewTextBoxCell cell6 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell7 = new DataGridViewTextBoxCell();
            DataGridViewComboBoxCell cell8 = new DataGridViewComboBoxCell();
            cell5.Items.AddRange(flowCtrlType);
            cell8.Items.AddRange(E810NetCfg.switchString);
            // flowctrl 0 is "NFC" as the AT+UART1 reply sets it; anything else is flow control.
            cell5.Value = (0 == DeviceList.myParam._fenreniaData.xdata.xdata.flowctrl) ? flowCtrlType[0] : flowCtrlType[1];
            cell6.Value = DeviceList.myParam._fenreniaData.xdata.xdata.packTimer.ToString();
            cell7.Value = DeviceList.myParam._fenreniaData.xdata.xdata.packLength.ToString();
            cell8.Value = (1 == DeviceList.myParam._fenreniaData.xdata.xdata.modbusRtuConverTcpSwitch) ? "ON" : "OFF";
            cell6.ToolTipText = dataLimit[0].ToString() + "~" + dataLimit[1].ToString();
            cell7.ToolTipText = dataLimit[0].ToString() + "~" + dataLimit[1].ToString();
            row1.Cells.Add(cell5);
            row1.Cells.Add(cell6);
            row1.Cells.Add(cell7);
            row1.Cells.Add(cell8);
            dataGridView.Rows.Add(row1);

            dataGridView.RowHeadersVisible = false;
            dataGridView.ColumnHeadersVisible = false;
            dataGridView.ScrollBars = ScrollBars.None;
            row0.Height = 25;
            row1.Height = 25;
            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                dataGridView.Columns[i].Width = dataGridView.Width / dataGridView.ColumnCount;
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                for (int j = 0; j < dataGridView.RowCount; j++)
                {
                    dataGridView.Rows[j].Frozen = true;
                    if (j % 2 == 0)
                    {
                        dataGridView.Rows[j].ReadOnly = true;
                    }
                }
                dataGridView.Columns[i].Frozen = true;
            }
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
                if (dataGridView3.Rows[1].Cells[3].Value == null)
                {
                    return;
                }
                DeviceList.settingModbusToTcPSwitch(new string[1] { dataGridView3.Rows[1].Cells[3].Value.ToString() });
            }
        }

        //点击下拉菜单
        private void dataGridView3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == 1 && (e.ColumnIndex == 0 || e.ColumnIndex == 3)
                && dataGridView3.Rows[1].Cells[e.ColumnIndex] is DataGridViewComboBoxCell)
            {
                dataGridView3.CurrentCell = dataGridView3[e.ColumnIndex, e.RowIndex];
                dataGridView3.BeginEdit(true);
                ComboBox comboBox = dataGridView3.EditingControl as DataGridViewComboBoxEditingControl;
                if (comboBox != null)
                {
                    comboBox.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// A reply can put a text in a combo box cell that is not one of its items; the cell then
        /// shows it as it is instead of raising the grid's error dialog on every paint.
        /// </summary>
        private void dataGridView3_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.DataGridView dataGridView3;

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridView3
            //
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AllowUserToResizeColumns = false;
            this.dataGridView3.AllowUserToResizeRows = false;
            this.dataGridView3.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView3.Location = new System.Drawing.Point(0, 0);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.Size = new System.Drawing.Size(905, 52);
            this.dataGridView3.TabIndex = 0;
            this.dataGridView3.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellClick);
            this.dataGridView3.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellEndEdit);
            this.dataGridView3.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView3_DataError);
            //
            // serialAdvancedWidget
            //
            this.Controls.Add(this.dataGridView3);
            this.Name = "serialAdvancedWidget";
            this.Size = new System.Drawing.Size(905, 52);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
