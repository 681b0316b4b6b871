/*
 * Handles editing of the form's configuration grids. Row 1 of each grid holds the editable values,
 * and row 0's first cell supplies the normal back colour. Clicking chosen combo cells starts
 * editing and drops their list at once; BeginEdit raises EditingControlShowing, which hooks a
 * SelectedIndexChanged handler onto the grid's combo editor, and a later Leave detaches it again.
 * The selection and end-of-edit handlers read row 1 into a string array, range-check numeric
 * fields, and in the socket and WAN grids grey out and lock the cells a mode does not use. They
 * then hand the array to a DeviceList setting method, and the socket handlers follow that with a
 * DeviceList query built from a TCmdHead.
 */
namespace netConfig
{
    public partial class E810NetCfg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Drops the list of the combo in row 1, column 0 as soon as it is clicked. CurrentCell
        /// must be set first because BeginEdit acts on the current cell, and BeginEdit(true) raises
        /// EditingControlShowing, which hooks the selection handler before the list opens.
        /// </summary>
        private void dataGridView2_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView dgv = dataGridView2;
            if (1 == e.RowIndex)
            {
                if ((0 == e.ColumnIndex) && (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is System.Windows.Forms.DataGridViewComboBoxCell))
                {
                    dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
                    dgv.BeginEdit(true);
                    // EditingControl is the control the grid shows for the cell; if it is not a
                    // ComboBox the as-cast yields null and the list is simply not dropped.
                    System.Windows.Forms.ComboBox cbo = dgv.EditingControl as System.Windows.Forms.ComboBox;
                    if (null != cbo)
                    {
                        cbo.DroppedDown = true;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Gives the same one-click drop-down to two combo cells: row 1 column 0 and row 3 column
        /// 2. Any other cell keeps the grid's normal click behaviour.
        /// </summary>
        private void dataGridViewCfg1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView dgv = dataGridViewCfg1;
            if (1 == e.RowIndex)
            {
                if ((0 == e.ColumnIndex) && (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is System.Windows.Forms.DataGridViewComboBoxCell))
                {
                    dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
                    dgv.BeginEdit(true);
                    System.Windows.Forms.ComboBox cbo = dgv.EditingControl as System.Windows.Forms.ComboBox;
                    if (null != cbo)
                    {
                        cbo.DroppedDown = true;
                    }
                }
            }
            else if (3 == e.RowIndex)
            {
                if ((2 == e.ColumnIndex) && (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is System.Windows.Forms.DataGridViewComboBoxCell))
                {
                    dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
                    dgv.BeginEdit(true);
                    System.Windows.Forms.ComboBox combox = dgv.EditingControl as System.Windows.Forms.ComboBox;
                    if (null != combox)
                    {
                        combox.DroppedDown = true;
                    }
                }
            }
            return;
        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            timer2_cnt++;
        }

        #region
        /// <summary>
        /// Drops the list on the first click for row 1, columns 1 to 3, the three combos whose
        /// selection cbo_SelectedIndexChanged turns into serial settings. Column 0 is left out and
        /// edits normally.
        /// </summary>
        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView dgv = dataGridView1;
            if (1 == e.RowIndex)
            {
                if ((1 == e.ColumnIndex || 2 == e.ColumnIndex || 3 == e.ColumnIndex) && (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] is System.Windows.Forms.DataGridViewComboBoxCell))
                {
                    dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
                    dgv.BeginEdit(true);
                    System.Windows.Forms.ComboBox combox = dgv.EditingControl as System.Windows.Forms.ComboBox;
                    if (null != combox)
                    {
                        combox.DroppedDown = true;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Runs when editing of a row 1 cell of dataGridView3 ends. An edit to column 2 first sends
        /// that column alone through settingUart1SocketBPortParam and then also falls into the
        /// second block, which lists column 2 too, so it produces two device calls. Edits to
        /// columns 1 and 3 only run the second block, and column 0 runs neither.
        /// </summary>
        private void dataGridView3_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView dgvsocketA = dataGridView3;
            if (1 == e.RowIndex) 
            {
                if (2 == e.ColumnIndex)
                {
                    // A cleared cell has a null Value; returning here also skips the second block.
                    if (null == dataGridView3.Rows[1].Cells[2].Value)
                    {
                        return;
                    }

                    // Only str[0] is filled; the other four slots are passed on as null.
                    string[] str = new string[5];
                    str[0] = dataGridView3.Rows[1].Cells[2].Value.ToString();
                    // tmp holds the allowed range as {minimum, maximum}, here 0 to 65535, and also
                    // supplies the replacement value.
                    int[] tmp = new int[2];
                    tmp[0] = 0;
                    tmp[1] = 65535;
                    socket_A_advanced.DATA_ERROR_TYPE type = socket_A_advanced.isDataValueLimit(str[0], tmp);
                    // Out-of-range input is clamped and written back to the cell, so the grid
                    // shows what is sent. A value reported too big or too long becomes "65535",
                    // and one reported too small becomes "0". Any other result leaves the entered
                    // text unchanged, and it is sent as is.
                    if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type || 
                        socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                    {
                        str[0] = tmp[1].ToString();
                        dgvsocketA.Rows[1].Cells[2].Value = str[0];
                    }
                    else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                    {
                        str[0] = tmp[0].ToString();
                        dgvsocketA.Rows[1].Cells[2].Value = str[0];
                    }

                    DeviceList.settingUart1SocketBPortParam(str);
                }
                // Sends the complete row 1 setting after any change to columns 1, 2 or 3. All four
                // cells must hold a value, otherwise nothing is sent.
                if (1 == e.ColumnIndex || 3 == e.ColumnIndex || 2 == e.ColumnIndex)
                { 
                    string[] strings = new string[5];
                    if (null == dataGridView3.Rows[1].Cells[0].Value ||
                        null == dataGridView3.Rows[1].Cells[1].Value ||
                        null == dataGridView3.Rows[1].Cells[2].Value ||
                        null == dataGridView3.Rows[1].Cells[3].Value)
                    {
                        return;
                    }

                    strings[0] = dataGridView3.Rows[1].Cells[0].Value.ToString();
                    // The fourth character of the column 0 text picks the mode. Substring(3, 1)
                    // throws ArgumentOutOfRangeException when the text is shorter than four
                    // characters. With "C", columns 1 and 3 are unlocked and supply strings[1] and
                    // strings[2].
                    if ("C" == strings[0].Substring(3, 1))
                    {
                        // Row 0 column 0's back colour serves as the normal cell colour, undoing
                        // the gray set by the "S" branch.
                        dataGridView3.Rows[1].Cells[1].Style.BackColor = dataGridView3.Rows[0].Cells[0].Style.BackColor;
                        dataGridView3.Rows[1].Cells[3].Style.BackColor = dataGridView3.Rows[0].Cells[0].Style.BackColor;
                        dataGridView3.Rows[1].Cells[3].ReadOnly = false;
                        dataGridView3.Rows[1].Cells[1].ReadOnly = false;

                        object valueSocketbModel = dataGridView3.Rows[1].Cells[1].Value;
                        object valueSocketbPort = dataGridView3.Rows[1].Cells[3].Value;
                        if (null == valueSocketbModel || null == valueSocketbPort)
                        {
                            return;
                        }
                        strings[1] = valueSocketbModel.ToString();
                        strings[2] = valueSocketbPort.ToString();

                        int[] tmp = new int[2];
                        tmp[0] = 0;
                        tmp[1] = 65535;
                        // In "C" mode the port comes from column 3 and is clamped there; column 2
                        // keeps whatever the first block left in it.
                        socket_A_advanced.DATA_ERROR_TYPE type = socket_A_advanced.isDataValueLimit(strings[2], tmp);
                        if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type ||
                            socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                        {
                            strings[2] = tmp[1].ToString();
                            dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                        }
                        else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                        {
                            strings[2] = tmp[0].ToString();
                            dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                        }
                    }
                    // With "S", columns 1 and 3 are grayed and locked. strings[1] becomes the
                    // device's own IP address, converted from the bytes DeviceList stores, and the
                    // port is taken from column 2 instead of column 3. A fourth character other
                    // than "C" or "S" leaves strings[1] and strings[2] null when the array is
                    // sent.
                    if ("S" == strings[0].Substring(3, 1))
                    {
                        dataGridView3.Rows[1].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
                        dataGridView3.Rows[1].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                        dataGridView3.Rows[1].Cells[3].ReadOnly = true;
                        dataGridView3.Rows[1].Cells[1].ReadOnly = true;
                        strings[1] = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.IP);
                        strings[2] = dataGridView3.Rows[1].Cells[2].Value.ToString();
                        // Column 2 gets the same 0 to 65535 clamp as the first block, so a value
                        // already clamped there passes through unchanged.
                        int[] tmp = new int[2];
                        tmp[0] = 0;
                        tmp[1] = 65535;
                        socket_A_advanced.DATA_ERROR_TYPE type = socket_A_advanced.isDataValueLimit(strings[2], tmp);
                        if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type ||
                            socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                        {
                            strings[2] = tmp[1].ToString();
                            dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                        }
                        else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                        {
                            strings[2] = tmp[0].ToString();
                            dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                        }
                    }
                    // Sends strings[0] as the mode text, strings[1] as the address and strings[2]
                    // as the port; slots 3 and 4 stay null.
                    DeviceList.settingUart1SocketBParam(strings);
                    // cHandle starts as a new TCmdHead only so its type can be passed to
                    // ByteToStruct. The cast result replaces it, built from the bytes in
                    // SubmenuTUdpServer3.newBuff.Data, and goes to querySocket_B1 after the
                    // setting call.
                    TCmdHead cHandle;
                    cHandle = new TCmdHead();
                    cHandle = (TCmdHead)(funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cHandle.GetType()));
                    DeviceList.querySocket_B1(cHandle);
                }
            }
        }

        /// <summary>
        /// Counterpart of dataGridView3_CellEndEdit for dataGridView2, ending in
        /// settingUart1SocketAPortParam, settingUart1SocketAParam and querySocket_A1. Before the
        /// second block only column 0 must be filled; each mode then checks just the cells it
        /// reads. The three error results are separate branches but map as before: too big or too
        /// long to 65535, too small to 0.
        /// </summary>
        private void dataGridView2_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView dgvsocketA = dataGridView2;
            socket_A_advanced.DATA_ERROR_TYPE type;
            if (1 == e.RowIndex)
            {
                if (2 == e.ColumnIndex)
                {
                    string[] str = new string[5];
                    if (null == dataGridView2.Rows[1].Cells[2].Value)
                    {
                        return;
                    }
                    str[0] = dataGridView2.Rows[1].Cells[2].Value.ToString();
                 
                    int[] tmp = new int[2];
                    tmp[0] = 0;
                    tmp[1] = 65535;
                    dgvsocketA = dataGridView2;
                    type = socket_A_advanced.isDataValueLimit(str[0], tmp);
                    if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type)
                    {
                        str[0] = tmp[1].ToString();
                        dgvsocketA.Rows[1].Cells[2].Value = str[0];
                    }
                    else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                    {
                        str[0] = tmp[0].ToString();
                        dgvsocketA.Rows[1].Cells[2].Value = str[0];
                    }
                    else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                    {
                        str[0] = tmp[1].ToString();
                        dgvsocketA.Rows[1].Cells[2].Value = str[0];
                    }
                    DeviceList.settingUart1SocketAPortParam(str);
                }
                if (1 == e.ColumnIndex || 2 == e.ColumnIndex || 3 == e.ColumnIndex)
                {
                    string[] strings = new string[5];
                    if (null == dataGridView2.Rows[1].Cells[0].Value)
                    {
                        return;
                    }
                    strings[0] = dataGridView2.Rows[1].Cells[0].Value.ToString();
                    // In "C" mode the null check comes before unlocking, so an empty column 1 or 3
                    // returns with those cells' colour and lock left as they were.
                    if ("C" == strings[0].Substring(3, 1))
                    {
                        if (null == dataGridView2.Rows[1].Cells[1].Value || null == dataGridView2.Rows[1].Cells[3].Value)
                        {
                            return;
                        }
                        dataGridView2.Rows[1].Cells[1].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                        dataGridView2.Rows[1].Cells[3].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                        dataGridView2.Rows[1].Cells[3].ReadOnly = false;
                        dataGridView2.Rows[1].Cells[1].ReadOnly = false;

                        object valueSocket = dataGridView2.Rows[1].Cells[1].Value;
                        object valuePort = dataGridView2.Rows[1].Cells[3].Value;
                        if (null == valueSocket || null == valuePort)
                        {
                            return;
                        }
                        strings[1] = valueSocket.ToString();
                        strings[2] = valuePort.ToString();
                        int[] tmp = new int[2];
                        tmp[0] = 0;
                        tmp[1] = 65535;
                        dgvsocketA = dataGridView2;
                        type = socket_A_advanced.isDataValueLimit(strings[2], tmp);
                        if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type)
                        {
                            strings[2] = tmp[1].ToString();
                            dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                        }
                        else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                        {
                            strings[2] = tmp[0].ToString();
                            dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                        }
                        else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                        {
                            strings[2] = tmp[1].ToString();
                            dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                        }
                    }
                    // In "S" mode the address is not read from the grid, so only column 2 must be
                    // filled; the cells are grayed after that check.
                    if ("S" == strings[0].Substring(3, 1))
                    {
                        if (null == dataGridView2.Rows[1].Cells[2].Value)
                        {
                            return;
                        }

                        dataGridView2.Rows[1].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
                        dataGridView2.Rows[1].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                        dataGridView2.Rows[1].Cells[3].ReadOnly = true;
                        dataGridView2.Rows[1].Cells[1].ReadOnly = true;
                        strings[1] = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.IP);
                        strings[2] = dataGridView2.Rows[1].Cells[2].Value.ToString();
                        int[] tmp = new int[2];
                        tmp[0] = 0;
                        tmp[1] = 65535;
                        dgvsocketA = dataGridView2;
                        type = socket_A_advanced.isDataValueLimit(strings[2], tmp);
                        if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type)
                        {
                            strings[2] = tmp[1].ToString();
                            dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                        }
                        else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                        {
                            strings[2] = tmp[0].ToString();
                            dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                        }
                        else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                        {
                            strings[2] = tmp[1].ToString();
                            dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                        }
                    }
                    // strings[1] is the address from column 1 or the device IP, and strings[2] is
                    // the clamped port.
                    DeviceList.settingUart1SocketAParam(strings);
                    _ = new string[] { "AT+SOCKA1" };
                    // Built the same way as in dataGridView3_CellEndEdit and passed to
                    // querySocket_A1.
                    TCmdHead cHandle;
                    cHandle = new TCmdHead();
                    cHandle = (TCmdHead)(funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cHandle.GetType()));
                    DeviceList.querySocket_A1(cHandle);
                }
            }
        }
        #endregion

        /// <summary>
        /// Hooks cbo2_SelectedIndexChanged to the combo editor of row 1, column 0. The grid reuses
        /// its editing control for later edits, so the handler is removed before it is added,
        /// keeping one subscription. e.Control must be a ComboBox; for any other control the
        /// as-cast gives null and the next line throws.
        /// </summary>
        private void dataGridView2_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView2.CurrentCell.RowIndex == 1 && dataGridView2.CurrentCell.ColumnIndex == 0)
            {
                cbo2 = e.Control as System.Windows.Forms.ComboBox;
                cbo2.SelectedIndexChanged -= new System.EventHandler(cbo2_SelectedIndexChanged);
                cbo2.SelectedIndexChanged += new System.EventHandler(cbo2_SelectedIndexChanged);
            } 
        }

        /// <summary>
        /// Applies a new socket A mode as soon as it is picked, before the cell value is committed,
        /// so the mode comes from the combo's Text rather than from the cell. The same "C" and "S"
        /// rules as dataGridView2_CellEndEdit unlock or lock columns 1 and 3 and pick the address
        /// and port; then the setting and the query are sent.
        /// </summary>
        private void cbo2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The sender is kept in combox_socketa, the control the Leave handler is attached to
            // below.
            combox_socketa = sender as System.Windows.Forms.ComboBox;

            string[] strings = new string[5];
            strings[0] = combox_socketa.Text;
            if ("C" == strings[0].Substring(3, 1))
            {
                dataGridView2.Rows[1].Cells[1].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                dataGridView2.Rows[1].Cells[3].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                dataGridView2.Rows[1].Cells[3].ReadOnly = false;
                dataGridView2.Rows[1].Cells[1].ReadOnly = false;

                // When a needed cell is empty nothing is sent, but the Leave handler is still
                // attached, so the selection handler is detached once focus leaves the combo.
                if (null == dataGridView2.Rows[1].Cells[1].Value || null == dataGridView2.Rows[1].Cells[3].Value)
                {
                    this.combox_socketa.Leave += new System.EventHandler(this.combox_socketa_Leave);
                    try
                    {
                        // Blocks the UI thread for 100 ms before returning; any exception from the
                        // wait is shown in a message box.
                        System.Threading.Thread.Sleep(100);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                    return;
                }

                strings[1] = dataGridView2.Rows[1].Cells[1].Value.ToString();
                strings[2] = dataGridView2.Rows[1].Cells[3].Value.ToString();
                int[] tmp = new int[2];
                tmp[0] = 0;
                tmp[1] = 65535;
                System.Windows.Forms.DataGridView dgvsocketA = dataGridView2;
                socket_A_advanced.DATA_ERROR_TYPE type = socket_A_advanced.isDataValueLimit(strings[2], tmp);
                if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type)
                {
                    strings[2] = tmp[1].ToString();
                    dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                }
                else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                {
                    strings[2] = tmp[0].ToString();
                    dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                }
                else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                {
                    strings[2] = tmp[1].ToString();
                    dgvsocketA.Rows[1].Cells[3].Value = strings[2];
                }
            }

            if ("S" == strings[0].Substring(3, 1))
            {
                dataGridView2.Rows[1].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
                dataGridView2.Rows[1].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                dataGridView2.Rows[1].Cells[3].ReadOnly = true;
                dataGridView2.Rows[1].Cells[1].ReadOnly = true;
                if (null == dataGridView2.Rows[1].Cells[2].Value)
                {
                    this.combox_socketa.Leave += new System.EventHandler(this.combox_socketa_Leave);
                    try
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                    return;
                }
                strings[1] = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.IP);
                strings[2] = dataGridView2.Rows[1].Cells[2].Value.ToString();
                int[] tmp = new int[2];
                tmp[0] = 0;
                tmp[1] = 65535;
                System.Windows.Forms.DataGridView dgvsocketA = dataGridView2;
                socket_A_advanced.DATA_ERROR_TYPE type = socket_A_advanced.isDataValueLimit(strings[2], tmp);
                if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type)
                {
                    strings[2] = tmp[1].ToString();
                    dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                }
                else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
                {
                    strings[2] = tmp[0].ToString();
                    dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                }
                else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type)
                {
                    strings[2] = tmp[1].ToString();
                    dgvsocketA.Rows[1].Cells[2].Value = strings[2];
                }
            }

            // Reached with strings[1] and strings[2] null when the fourth character is neither "C"
            // nor "S".
            DeviceList.settingUart1SocketAParam(strings);
            TCmdHead cHandle;
            cHandle = new TCmdHead();
            cHandle = (TCmdHead)(funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cHandle.GetType()));
            DeviceList.querySocket_A1(cHandle);

            // The early returns above and this end all attach combox_socketa_Leave, and each
            // selection change adds one more subscription.
            this.combox_socketa.Leave += new System.EventHandler(this.combox_socketa_Leave);
            try
            {
                System.Threading.Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            
            return;
        }

        /// <summary>
        /// Undoes the hooks when focus leaves the combo. It removes cbo2_SelectedIndexChanged, so
        /// later selection changes send nothing until EditingControlShowing hooks it again, and
        /// removes one subscription of itself.
        /// </summary>
        public void combox_socketa_Leave(object sender, System.EventArgs e)
        {
            // sender is the combo that lost focus; the as-cast must succeed, since the next lines
            // dereference it.
            this.combox_socketa = sender as System.Windows.Forms.ComboBox;
            this.combox_socketa.SelectedIndexChanged -= new System.EventHandler(cbo2_SelectedIndexChanged);
            this.combox_socketa.Leave -= new System.EventHandler(this.combox_socketa_Leave);
        }

        /// <summary>
        /// Does the same hook as dataGridView2_EditingControlShowing for the socket B mode combo in
        /// dataGridView3, storing the editor in combox_socketb.
        /// </summary>
        private void dataGridView3_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView3.CurrentCell.RowIndex == 1 && dataGridView3.CurrentCell.ColumnIndex == 0)
            {
                combox_socketb = e.Control as System.Windows.Forms.ComboBox;
                combox_socketb.SelectedIndexChanged -= new System.EventHandler(combox_socketb_SelectedIndexChanged);
                combox_socketb.SelectedIndexChanged += new System.EventHandler(combox_socketb_SelectedIndexChanged);
            } 
        }

        /// <summary>
        /// Detaches the socket B selection handler and one Leave subscription from the combo that
        /// lost focus.
        /// </summary>
        public void combox_socketb_Leave(object sender, System.EventArgs e)
        {
            this.combox_socketb = sender as System.Windows.Forms.ComboBox;
            this.combox_socketb.SelectedIndexChanged -= new System.EventHandler(this.combox_socketb_SelectedIndexChanged);
            this.combox_socketb.Leave -= new System.EventHandler(this.combox_socketb_Leave);
        }

        /// <summary>
        /// Applies a new socket B mode straight from the combo text. In "C" mode columns 1 and 3
        /// are sent as they stand in the cells. In "S" mode the port from column 2 is checked by
        /// parsing rather than through isDataValueLimit.
        /// </summary>
        private void combox_socketb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            combox_socketb = sender as System.Windows.Forms.ComboBox;

            string[] strings = new string[5];
            strings[0] = combox_socketb.Text;

            if ("C" == strings[0].Substring(3, 1))
            {
                dataGridView3.Rows[1].Cells[1].Style.BackColor = dataGridView3.Rows[0].Cells[0].Style.BackColor;
                dataGridView3.Rows[1].Cells[3].Style.BackColor = dataGridView3.Rows[0].Cells[0].Style.BackColor;
                dataGridView3.Rows[1].Cells[3].ReadOnly = false;
                dataGridView3.Rows[1].Cells[1].ReadOnly = false;

                if (null == dataGridView3.Rows[1].Cells[1].Value || null == dataGridView3.Rows[1].Cells[3].Value)
                {
                    this.combox_socketb.Leave += new System.EventHandler(this.combox_socketb_Leave);
                    try
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                    return;
                }

                strings[1] = dataGridView3.Rows[1].Cells[1].Value.ToString();
                strings[2] = dataGridView3.Rows[1].Cells[3].Value.ToString();
            }

            if ("S" == strings[0].Substring(3, 1))
            {
                dataGridView3.Rows[1].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
                dataGridView3.Rows[1].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                dataGridView3.Rows[1].Cells[3].ReadOnly = true;
                dataGridView3.Rows[1].Cells[1].ReadOnly = true;

                if (null == dataGridView3.Rows[1].Cells[2].Value)
                {
                    this.combox_socketb.Leave += new System.EventHandler(this.combox_socketb_Leave);
                    try
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                    return;
                }

                strings[1] = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.IP);
                strings[2] = dataGridView3.Rows[1].Cells[2].Value.ToString();
                // Keeps at most six characters before parsing. For "1234567", "123456" is parsed,
                // exceeds 65535, and is sent as "65535" with a message, while column 2 itself
                // keeps the typed text.
                if (strings[2].Length >= 6)
                {
                    strings[2] = strings[2].Substring(0, 6);
                }
                uint port;
                // Text that is not an unsigned number, such as "-5" or "80a", shows the range
                // message and returns without sending and without attaching the Leave handler.
                if (!System.UInt32.TryParse(strings[2], out port))
                {
                    System.Windows.Forms.MessageBox.Show("数据范围0~65535", "Error");
                    return;
                }
                if (port > 65535)
                {
                    strings[2] = "65535";
                    System.Windows.Forms.MessageBox.Show("数据范围0~65535", "Error");
                }
            }
            // As with socket A, a fourth character other than "C" or "S" sends strings[1] and
            // strings[2] as null.
            DeviceList.settingUart1SocketBParam(strings);
            TCmdHead cHandle;
            cHandle = new TCmdHead();
            cHandle = (TCmdHead)(funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cHandle.GetType()));
            // Rebuilt from SubmenuTUdpServer3.newBuff.Data on each completed selection and passed
            // to querySocket_B1.
            DeviceList.querySocket_B1(cHandle);

            this.combox_socketb.Leave += new System.EventHandler(this.combox_socketb_Leave);
            try
            {
                System.Threading.Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return;
        }

        /// <summary>
        /// Hooks cbo_SelectedIndexChanged for the three serial combos in row 1, columns 1 to 3; the
        /// three branches do the same thing. Other cells, including column 0, get no handler.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView1.CurrentCell.RowIndex == 1)
            {
                if (dataGridView1.CurrentCell.ColumnIndex == 1)
                {
                    cbo = e.Control as System.Windows.Forms.ComboBox;
                    cbo.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
                    cbo.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
                }
                else if (dataGridView1.CurrentCell.ColumnIndex == 2)
                {
                    cbo = e.Control as System.Windows.Forms.ComboBox;
                    cbo.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
                    cbo.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
                }
                else if (dataGridView1.CurrentCell.ColumnIndex == 3)
                {
                    cbo = e.Control as System.Windows.Forms.ComboBox;
                    cbo.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
                    cbo.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
                }
            }
        }

        /// <summary>
        /// True while a serial cell of row 1 (data bits, parity, stop bits) other than the edited
        /// column, or the flow control cell, is empty: nothing is sent then.
        /// </summary>
        private bool serialCellEmpty(int editedColumn)
        {
            // The loop skips the edited column because its new value is in the combo text, not yet
            // in the cell.
            for (int col = 1; col < 4; col++)
            {
                if (col != editedColumn && null == dataGridView1.Rows[1].Cells[col].Value)
                {
                    return true;
                }
            }
            return null == this.serialAdvanced.dataGridView3.Rows[1].Cells[0].Value;
        }

        /// <summary>
        /// Sends the serial setting when one of the three combos changes. The changed column's
        /// value comes from the combo text and the other two from their cells: column 1 goes to
        /// strings[1], column 3 to strings[2] and column 2 to strings[3]. strings[4] comes from row
        /// 1, column 0 of serialAdvanced's dataGridView3, and strings[0] from column 0.
        /// </summary>
        private void cbo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            combox = sender as System.Windows.Forms.ComboBox;
            string[] strings = new string[5];
            // Guarantees the cells read below are not null; returning here attaches no Leave
            // handler.
            if (serialCellEmpty(dataGridView1.CurrentCell.ColumnIndex))
            {
                return;
            }
            if (dataGridView1.CurrentCell.ColumnIndex == 1)
            {
                strings[1] = cbo.Text;
                strings[2] = dataGridView1.Rows[1].Cells[3].Value.ToString();
                strings[3] = dataGridView1.Rows[1].Cells[2].Value.ToString();
            }
            else if (dataGridView1.CurrentCell.ColumnIndex == 2)
            {
                strings[3] = cbo.Text;
                strings[1] = dataGridView1.Rows[1].Cells[1].Value.ToString();
                strings[2] = dataGridView1.Rows[1].Cells[3].Value.ToString();
            }
            else if (dataGridView1.CurrentCell.ColumnIndex == 3)
            {
                strings[2] = cbo.Text;
                strings[1] = dataGridView1.Rows[1].Cells[1].Value.ToString();
                strings[3] = dataGridView1.Rows[1].Cells[2].Value.ToString();
            }
            strings[4] = this.serialAdvanced.dataGridView3.Rows[1].Cells[0].Value.ToString();
            if (null == dataGridView1.Rows[1].Cells[0].Value)
            {
                return;
            }
            // para is the allowed range {300, 3000000} for column 0. A result of too long or a bad
            // character aborts with nothing sent. Too big becomes "3000000" and too small becomes
            // "300", written back to column 0 before sending; if isDataValueLimit reports
            // VALUE_SMALL for, say, "110", the cell turns into "300".
            int[] para = new int[2];
            para[0] = 300;
            para[1] = 3000000;
            strings[0] = dataGridView1.Rows[1].Cells[0].Value.ToString();
            socket_A_advanced.DATA_ERROR_TYPE type = socket_A_advanced.isDataValueLimit(strings[0], para);
            if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_LENGTH_LONG == type || socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_CHARACTER == type)
            {
                return;
            }
            else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_BIG == type)
            {
                strings[0] = para[1].ToString();
                dataGridView1.Rows[1].Cells[0].Value = strings[0];
            }
            else if (socket_A_advanced.DATA_ERROR_TYPE.DATA_ERR_VALUE_SMALL == type)
            {
                strings[0] = para[0].ToString();
                dataGridView1.Rows[1].Cells[0].Value = strings[0];
            }
            DeviceList.settingSerialParam(strings);

            // combox, the sender, gets the Leave handler that later detaches this selection
            // handler.
            this.combox.Leave += new System.EventHandler(this.combox_Leave);
            try
            {
                System.Threading.Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return;
        }

        /// <summary>
        /// Detaches cbo_SelectedIndexChanged and one Leave subscription from the combo that lost
        /// focus.
        /// </summary>
        public void combox_Leave(object sender, System.EventArgs e)
        {
            this.combox = sender as System.Windows.Forms.ComboBox;
            this.combox.SelectedIndexChanged -= new System.EventHandler(this.cbo_SelectedIndexChanged);
            this.combox.Leave -= new System.EventHandler(this.combox_Leave);
        }

        /// <summary>
        /// Hooks cbo4_SelectedIndexChanged for the IP mode combo in row 1, column 0 of
        /// dataGridViewCfg1, removing it first so it stays attached once.
        /// </summary>
        private void dataGridViewCfg1_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridViewCfg1.CurrentCell.RowIndex == 1 && dataGridViewCfg1.CurrentCell.ColumnIndex == 0)
            {
                cbo4 = e.Control as System.Windows.Forms.ComboBox;
                cbo4.SelectedIndexChanged -= new System.EventHandler(cbo4_SelectedIndexChanged);
                cbo4.SelectedIndexChanged += new System.EventHandler(cbo4_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Sends the WAN address setting when the mode combo changes: strings[0] is the combo text,
        /// and strings[1] to strings[3] come from columns 1 to 3. All three cells must hold values
        /// even in DHCP mode; otherwise only the Leave handler is attached and nothing is sent.
        /// </summary>
        private void cbo4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            combox_wann_way = sender as System.Windows.Forms.ComboBox;
            string[] strings = new string[4];
            if (null == dataGridViewCfg1.Rows[1].Cells[1].Value ||
                null == dataGridViewCfg1.Rows[1].Cells[2].Value ||
                null == dataGridViewCfg1.Rows[1].Cells[3].Value)
            {
                this.combox_wann_way.Leave += new System.EventHandler(this.combox_wann_way_Leave);
                try
                {
                    System.Threading.Thread.Sleep(100);
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                return;
            }

            strings[0] = combox_wann_way.Text;
            // DHCP grays and locks the three cells but still sends their current values.
            if ("DHCP" == strings[0])//DHCP动态IP
            {
                dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = System.Drawing.Color.Gray;
                dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = true;

                dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = System.Drawing.Color.Gray;
                dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = true;

                dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = true;
                strings[1] = dataGridViewCfg1.Rows[1].Cells[1].Value.ToString();
                strings[2] = dataGridViewCfg1.Rows[1].Cells[2].Value.ToString();
                strings[3] = dataGridViewCfg1.Rows[1].Cells[3].Value.ToString();
            }
            else if ("STATIC" == strings[0])//静态IP
            {
                dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = false;

                dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = false;

                dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = false;
                strings[1] = dataGridViewCfg1.Rows[1].Cells[1].Value.ToString();
                strings[2] = dataGridViewCfg1.Rows[1].Cells[2].Value.ToString();
                strings[3] = dataGridViewCfg1.Rows[1].Cells[3].Value.ToString();
                dataGridViewCfg1.Rows[1].Cells[1].Value = strings[1];
                dataGridViewCfg1.Rows[1].Cells[2].Value = strings[2];
                dataGridViewCfg1.Rows[1].Cells[3].Value = strings[3];
                if (strings[1].Length > 40)
                {
                    System.Windows.Forms.MessageBox.Show("长度最大40", "Error");
                    strings[1] = dataGridViewCfg1.Rows[1].Cells[1].Value.ToString().Substring(0, 40);
                    dataGridViewCfg1.Rows[1].Cells[1].Value = strings[1];
                }
                if (!funs.ValidateIPAddress(strings[1]))
                {
                    System.Windows.Forms.MessageBox.Show("IP地址格式不对", "Error");
                    return;
                }
                if (strings[2].Length > 40)
                {
                    System.Windows.Forms.MessageBox.Show("长度最大40", "Error");
                    strings[2] = dataGridViewCfg1.Rows[1].Cells[2].Value.ToString().Substring(0, 40);
                    dataGridViewCfg1.Rows[1].Cells[2].Value = strings[2];
                }
                if (!funs.ValidateMask(strings[2]))
                {
                    System.Windows.Forms.MessageBox.Show("掩码格式不对", "Error");
                    return;
                }
                if (strings[3].Length > 40)
                {
                    System.Windows.Forms.MessageBox.Show("长度最大40", "Error");
                    strings[3] = dataGridViewCfg1.Rows[1].Cells[3].Value.ToString().Substring(0, 40);
                    dataGridViewCfg1.Rows[1].Cells[3].Value = strings[3];
                }
                if (!funs.ValidateIPAddress(strings[3]))
                {
                    System.Windows.Forms.MessageBox.Show("网关格式不对", "Error");
                    return;
                }
            }
            // Text other than "DHCP" or "STATIC" skips both branches, so strings[1] to strings[3]
            // are sent as null.
            DeviceList.settingWanIpParam(strings);
            this.combox_wann_way.Leave += new System.EventHandler(this.combox_wann_way_Leave);
            try
            {
                System.Threading.Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return;
        }

        /// <summary>
        /// Detaches cbo4_SelectedIndexChanged and one Leave subscription from the combo that lost
        /// focus.
        /// </summary>
        public void combox_wann_way_Leave(object sender, System.EventArgs e)
        {
            this.combox_wann_way = sender as System.Windows.Forms.ComboBox;
            this.combox_wann_way.SelectedIndexChanged -= new System.EventHandler(this.cbo4_SelectedIndexChanged);
            this.combox_wann_way.Leave -= new System.EventHandler(this.combox_wann_way_Leave);
        }
    }
}
