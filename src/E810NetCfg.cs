/*
 * Builds a device configuration form whose grids show settings read from
 * DeviceList.myParam._deviceData.xdata.xdata, and lays out a parameter panel beside a log text
 * box. The constructor runs InitializeComponent first. It then has widgetCommonBaseTable fill
 * dataGridViewCfg1 with address mode, IP, mask and gateway. Next, widgetSerialBaseTable fills
 * dataGridView1 with serial settings and dataGridView2 and dataGridView3 with network type,
 * destination and port columns. Each grid has two rows: row 0 holds captions and is made
 * read-only, and row 1 holds the values. mainWin works out panel, button and log geometry from the
 * form's current size and records it in posAndSize.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Threading;
namespace netConfig
{
    public partial class E810NetCfg : Form
    {
        /// <summary>
        /// Panel that mainWin creates inside panelLeft, placed under the title label and sized to
        /// fill the rest of panelLeft; it stays null until mainWin runs.
        /// </summary>
        private Panel allParamWin = null;
        public static EndPoint EndPoint;
        /// <summary>
        /// Set in the constructor to HomePage.netform, so it refers to the same object that
        /// HomePage holds.
        /// </summary>
        public DeviceList UIForm;
        /// <summary>
        /// The data bits, parity and stop bits combo cells in row 1 of dataGridView1. They are
        /// created in widgetSerialBaseTable and remain null before that call.
        /// </summary>
        public DataGridViewComboBoxCell comboxcell2_1 = null;
        public DataGridViewComboBoxCell comboxcell3_1 = null;
        public DataGridViewComboBoxCell comboxcell4_1 = null;
        /// <summary>
        /// Receives every width, height and position that mainWin computes from the form size.
        /// </summary>
        public allPosAndSize posAndSize = new allPosAndSize();
        public Panel panelLeft;
        /// <summary>
        /// mainWin sets this to triangleX + 15, so with the default triangleX of 5 the title label
        /// and allParamWin start at x = 20.
        /// </summary>
        public int allParamPosX;
        /// <summary>
        /// X position of the small triangle control that mainWin places at the top left of
        /// panelLeft.
        /// </summary>
        public int triangleX = 5;

        /// <summary>
        /// Starts as the title label's y of 5. mainWin adds allParamHeight after placing the label,
        /// so it becomes 25, which is allParamWin's y. A second mainWin call would begin from 25
        /// and shift everything down by another 20.
        /// </summary>
        private int allParamPosY = 5;
        /// <summary>
        /// Height of the title label in mainWin, and also the step by which allParamPosY moves down
        /// to reach allParamWin.
        /// </summary>
        private int allParamHeight = 20;


        private int leftDistance = 20;
        private int tableUpDistance = 25;
        /// <summary>
        /// The nested widths shrink by 20 per level: 965, 945, 925, 905.
        /// </summary>
        private int totalWidth = 965;
        private int firstWidth = 945;
        private int secondWidth = 925;
        private int threeWidth = 905;
        private int distance = 5;
        private int upDistance = 5;
        private int triangleSize = 12;
        private int lbWidth = 200;
        private int tableHeight = 25;
        /// <summary>
        /// mainWin sets this to LightGray before invalidating each panel whose Paint handler it
        /// attaches.
        /// </summary>
        private Color panelBorderColor = Color.LightGray;
        private int triangleCommonLogo = 1;
        public comomAdvancedWidget mycomomAdvancedWidget = new comomAdvancedWidget();
        private Panel plCommonParamWin = null;
        private Panel plCommonBaseParamWin = null;
        private Panel plCommonAdvancedParamWin = null;

        public newposAndSize posOrSize = new newposAndSize();


        private int commonBasePanelHeight;

        private int commonAdvancedPanelPos;
        private int commomParamHeight;

        private int triangleAdvancedBaseLogo = 1;

        public serialAdvancedWidget serialAdvanced = new serialAdvancedWidget();
        public socket_B_advanced socket_b_advanced = new socket_B_advanced();
        /// <summary>
        /// The two socket B sizes share the 905 width and differ only in height, 277 against 55.
        /// </summary>
        private System.Drawing.Size sockBSizeAfter = new Size(905, 277);
        private System.Drawing.Size sockBSizeBefore = new Size(905, 55);

        public socket_A_advanced socket_a_advanced = new socket_A_advanced();

        private Panel plSerialBaseParamWin = null;
        private Panel plSerialAdvancedParamWin = null;
        private Panel plSerialParamWin = null;

        private Rectangle mRect;

        private byte winFlag11;
        private Size win11Size;
        private Size winSize1;
        private Point myPos1;
        private Point myPos2;
        private byte winFlag12;

        private int moveLength;
        private Size commonAdvancedSize;

        private Point serialPoint;
        private Point RFPoint;

        private string[] paramCmd = new string[] { "AT+HRTDATA1", "AT+HRTDATB1", "AT+HRTTIMA1", "AT+HRTTIMB1",
                                                   "AT+SHORTMA1","AT+SHORTMB1","AT+UARTCLRA1","AT+UARTCLRB1",
                                                   "AT+CONMAXA1","AT+KEPALVA1","AT+KEPALVB1","AT+KEPNEWA1"};

        public int Port;
        public static SubmenuTUdpServer4 xServer4;
        /// <summary>
        /// The same message in two languages: index 0 holds the Chinese text and index 1 holds
        /// "Data out of range".
        /// </summary>
        private string[] displayMessageError = new string[2] { "数据超出范围", "Data out of range" };
        private Point panelSerialUartPoint;



        private Point socketA_basePos;
        private Size myCommonBaseSize;
        private Size myCommonAdvancedSize;
        private Size myCommonSize;

        private Point mySerialParamPoint;


        private Point myRFParamPoint;

        private rfBaseWidget rfBase = new rfBaseWidget();
        private ComboBox cbo2 = new ComboBox();
        private ComboBox combox_socketb = new ComboBox();
        private ComboBox cbo = new ComboBox();
        private ComboBox combox = new ComboBox();
        private ComboBox cbo4 = new ComboBox();
        private ComboBox combox_socketa;
        private ComboBox combox_wann_way;
        private int net_rw_cnt;
        private int net_rw_cnt_old;
        private int timer1_cnt;
        private int myFlag;

        private System.ComponentModel.IContainer components;
        private TextBox textBox2;
        private Panel panel7;
        private Button button15;
        private Button button18;
        private Button button17;
        private Panel panel11;
        private CheckBox checkBox1;
        private Button button19;
        private Button button20;
        private Panel panel1;
        public TextBox textBox3;
        private Panel panel6;
        private Panel panel9;
        public myControl myControl12;
        private Panel panelWin12;
        public myControl myControl5;
        private Panel panel5;
        public myControl myControl7;
        private Label label5;
        private Label label2;
        public myControl myControl11;
        private Panel panel10;
        public myControl myControl13;
        public DataGridView dataGridView1;
        private myControl myControl1;
        private Panel panel3;
        public myControl myControl4;
        private Button button16;
        private Button button14;
        public System.Windows.Forms.Timer timer2;
        private Button button8;
        private Button button11;
        private Button button10;
        private Button button9;
        private Button button7;
        private Button button1;
        private Button button6;
        private Button button5;
        private Button button4;
        private Button button3;
        private Button button2;
        private ListView listView15;
        private ListView listView14;
        private ListView listView11;
        private Label label16;
        private Button button12;
        private Button button13;
        private PictureBox pictureBox16;
        public Label label1;
        public System.Windows.Forms.Timer timer1;
        public Button button22;
        public Label Label6;
        public DataGridView dataGridViewCfg1;
        public Panel panel4;
        public Button button23;
        public Label label7;
        public Panel panel12;
        public DataGridView dataGridView2;
        public Button button24;
        public Label label8;
        public Panel panel14;
        public DataGridView dataGridView3;
        public Button button25;
        public Label label9;
        public Panel panel2;

        /// <summary>
        /// The tables below are built from DeviceList.myParam's device data, so that data and
        /// HomePage.netform must be in place before the form is created.
        /// </summary>
        public E810NetCfg()
        {
            // Has to run first, because it creates every grid, panel and timer that the following
            // lines use.
            InitializeComponent();
            outtime.outtimerFlag = 0;
     

            // The textBox3 field is public, but the user cannot type into this box.
            textBox3.ReadOnly = true;
            UIForm = HomePage.netform;
            myControl1.myTriangle.Rotate(180);
            myControl4.myTriangle.Rotate(180);
            myControl5.myTriangle.Rotate(180);
            myControl11.myTriangle.Rotate(180);
            myControl12.myTriangle.Rotate(180);
            myControl13.myTriangle.Rotate(180);


          
            panel6.VerticalScroll.Visible = true;

            // Keeps timer1 from ticking while the form is still being set up.
            timer1.Enabled = false;


            // The table builders must run before the freeze and read-only loops below. Those loops
            // walk RowCount, which is zero until the rows are added, so running them earlier would
            // leave nothing frozen or locked.
            widgetCommonBaseTable();
            widgetSerialBaseTable();
            // Records panel12's location as it stands after InitializeComponent and the table
            // builders.
            panelSerialUartPoint = panel12.Location;
            // Locks the grids against resizing, adding and deleting rows so that the fixed
            // caption-plus-value layout stays as built. Turning off AllowUserToAddRows also
            // removes the blank new-row line at the bottom.
            dataGridView2.AllowUserToResizeColumns = false;
            dataGridView2.AllowUserToResizeRows = false;
            dataGridView2.AllowUserToAddRows = false;
            dataGridView3.AllowUserToAddRows = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView3.AllowUserToDeleteRows = false;
            dataGridView2.AllowUserToResizeColumns = false;
            dataGridView3.AllowUserToResizeColumns = false;
            dataGridView2.AllowUserToDeleteRows = false;
            dataGridView3.AllowUserToDeleteRows = false;
            dataGridViewCfg1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToAddRows = false;
            // dataGridView1's two 25-pixel rows fit without scrolling, so its scroll bars are
            // hidden.
            dataGridView1.ScrollBars = ScrollBars.None;
            dataGridView1.AllowUserToOrderColumns = true;

            // Every row is frozen, and even-indexed rows become read-only. With the two rows built
            // here, y = 0 (captions) is locked and y = 1 (values) stays editable. The inner loop
            // repeats once per column with the same outcome, and each column is frozen in turn.
            for (int x = 0; x < dataGridView1.ColumnCount; x++)
            {
                for (int y = 0; y < dataGridView1.RowCount; y++)
                {
                    dataGridView1.Rows[y].Frozen = true;
                    if (y % 2 == 0)
                    {
                        dataGridView1.Rows[y].ReadOnly = true;

                    }
                }
                dataGridView1.Columns[x].Frozen = true;
            }
            dataGridView2.ScrollBars = ScrollBars.None;
            dataGridView2.AllowUserToOrderColumns = true;

            // Same freeze and lock pass for dataGridView2: caption row 0 becomes read-only, and
            // row 1 keeps the per-cell ReadOnly values set by the protocol check in
            // widgetSerialBaseTable.
            for (int x = 0; x < dataGridView2.ColumnCount; x++)
            {
                for (int y = 0; y < dataGridView2.RowCount; y++)
                {
                    dataGridView2.Rows[y].Frozen = true;
                    if (y % 2 == 0)
                    {
                        dataGridView2.Rows[y].ReadOnly = true;

                    }
                }
                dataGridView2.Columns[x].Frozen = true;
            }

            dataGridView3.ScrollBars = ScrollBars.None;
            dataGridView3.AllowUserToOrderColumns = true;

            // Same pass for dataGridView3, locking its caption row and freezing every row and
            // column.
            for (int x = 0; x < dataGridView3.ColumnCount; x++)
            {
                for (int y = 0; y < dataGridView3.RowCount; y++)
                {
                    dataGridView3.Rows[y].Frozen = true;
                    if (y % 2 == 0)
                    {
                        dataGridView3.Rows[y].ReadOnly = true;

                    }
                }
                dataGridView3.Columns[x].Frozen = true;
            }

            // Gives descB a new four-byte array and wannDhcpStr three null strings on the shared
            // device data. This happens after the tables have already read their values from that
            // data.
            DeviceList.myParam._deviceData.xdata.xdata.descB = new byte[4];
            DeviceList.myParam._deviceData.xdata.xdata.wannDhcpStr = new string[3];
        }
        /// <summary>
        /// Fills three grids in turn. dataGridView1 gets serial port settings, dataGridView2 gets
        /// network type, destination and ports with four type choices, and dataGridView3 gets the
        /// same captions with three type choices. Each grid receives four equal columns, a caption
        /// row and a value row.
        /// </summary>
        private void widgetSerialBaseTable()  //串口参数表
        {
            DataGridView mtable1 = dataGridView1;

            mtable1.AllowUserToResizeColumns = false;
            mtable1.AllowUserToResizeRows = false;
            mtable1.Columns.Add("column1", "");
            mtable1.Columns.Add("column2", "");
            mtable1.Columns.Add("column3", "数据位");
            mtable1.Columns.Add("column4", "停止位");
            int num = 4;
            // Integer division shares the grid width equally. For example, a width of 450 gives
            // columns of 112 and leaves 2 pixels unused at the right edge.
            mtable1.Columns[0].Width = mtable1.Width / num;
            mtable1.Columns[1].Width = mtable1.Width / num;
            mtable1.Columns[2].Width = mtable1.Width / num;
            mtable1.Columns[3].Width = mtable1.Width / num;
            // Caption row: baud rate, data bits, parity and stop bits, in the column order of the
            // value row below.
            DataGridViewRow table1Row1 = new DataGridViewRow();
            DataGridViewTextBoxCell rowTitle1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell rowTitle2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell rowTitle3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell rowTitle4 = new DataGridViewTextBoxCell();
            rowTitle1.Value = "波特率(bps)";
            rowTitle2.Value = "数据位";
            rowTitle3.Value = "效验位";
            rowTitle4.Value = "停止位";
            table1Row1.Cells.Add(rowTitle1);
            table1Row1.Cells.Add(rowTitle2);
            table1Row1.Cells.Add(rowTitle3);
            table1Row1.Cells.Add(rowTitle4);

            DataGridViewRow table1Row2 = new DataGridViewRow();
            // The baud rate is a plain text cell, so any number can be entered, while the other
            // three settings are picked from combo lists.
            DataGridViewTextBoxCell table1Row2BoundRate = new DataGridViewTextBoxCell();
            comboxcell2_1 = new System.Windows.Forms.DataGridViewComboBoxCell();
            comboxcell3_1 = new System.Windows.Forms.DataGridViewComboBoxCell();
            comboxcell4_1 = new System.Windows.Forms.DataGridViewComboBoxCell();
            // Items are added before Value is set. A DataGridViewComboBoxCell whose value is not
            // among its items raises a DataError when it is shown, so the results of the get
            // methods below must match entries in Param's lists.
            comboxcell2_1.Items.AddRange(Param.databitsList);
            comboxcell3_1.Items.AddRange(Param.parityList);
            comboxcell4_1.Items.AddRange(Param.stopbitsList);
            table1Row2BoundRate.Value = DeviceList.myParam._deviceData.xdata.xdata.baudrate.ToString();
            // Each stored setting passes through the matching myParam get method, and the result
            // becomes the combo cell's selection.
            comboxcell2_1.Value = DeviceList.myParam.getDataBits(DeviceList.myParam._deviceData.xdata.xdata.data_bits);
            comboxcell3_1.Value = DeviceList.myParam.getParityBit(DeviceList.myParam._deviceData.xdata.xdata.parity_bit);
            comboxcell4_1.Value = DeviceList.myParam.getStopBit(DeviceList.myParam._deviceData.xdata.xdata.stop_bit);


            table1Row2.Cells.Add(table1Row2BoundRate);
            table1Row2.Cells.Add(comboxcell2_1);
            table1Row2.Cells.Add(comboxcell3_1);
            table1Row2.Cells.Add(comboxcell4_1);

            // Caption row first, then value row, so index 0 is the one the constructor's even-row
            // pass makes read-only.
            mtable1.Rows.Add(table1Row1);
            mtable1.Rows.Add(table1Row2);
            table1Row1.Height = 25;
            table1Row2.Height = 25;
            // Row 0 already acts as the header, so the grid's own column and row headers are
            // hidden.
            mtable1.RowHeadersVisible = false;
            mtable1.ColumnHeadersVisible = false;
            mtable1.ScrollBars = ScrollBars.None;






            // Network grid: its caption row names the type, destination IP or domain, local port
            // and destination port.
            DataGridView mtable2 = dataGridView2;
            mtable2.Columns.Add("column1", "");
            mtable2.Columns.Add("column2", "");
            mtable2.Columns.Add("column3", "");
            mtable2.Columns.Add("column4", "");
            num = 4;
            mtable2.Columns[0].Width = mtable2.Width / num;
            mtable2.Columns[1].Width = mtable2.Width / num;
            mtable2.Columns[2].Width = mtable2.Width / num;
            mtable2.Columns[3].Width = mtable2.Width / num;
            DataGridViewRow table2Row1 = new DataGridViewRow();
            DataGridViewTextBoxCell table2row1CELL1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell table2row1CELL2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell table2row1CELL3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell table2row1CELL4 = new DataGridViewTextBoxCell();
            table2row1CELL1.Value = "网络类型";
            table2row1CELL2.Value = "目的IP/域名";
            table2row1CELL3.Value = "本地端口";
            table2row1CELL4.Value = "目的端口";
            table2Row1.Cells.Add(table2row1CELL1);
            table2Row1.Cells.Add(table2row1CELL2);
            table2Row1.Cells.Add(table2row1CELL3);
            table2Row1.Cells.Add(table2row1CELL4);
            mtable2.Rows.Add(table2Row1);

            DataGridViewRow table2Row2 = new DataGridViewRow();
            DataGridViewTextBoxCell cell2row2CELL1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell2row2CELL2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell cell2row2CELL3 = new DataGridViewTextBoxCell();
            // Offers four network types, TCPS, TCPC, UDPS and UDPC, in the first value cell.
            DataGridViewComboBoxCell comboxcell1 = new DataGridViewComboBoxCell();

            // 将ComboBoxCell添加到DataGridViewComboBoxCell中
            comboxcell1.Items.AddRange(new object[] { "TCPS", });
            comboxcell1.Items.AddRange(new object[] { "TCPC", });
            comboxcell1.Items.AddRange(new object[] { "UDPS", });
            comboxcell1.Items.AddRange(new object[] { "UDPC", });
            table2Row2.Cells.Add(comboxcell1);
            table2Row2.Cells.Add(cell2row2CELL1);
            table2Row2.Cells.Add(cell2row2CELL2);
            table2Row2.Cells.Add(cell2row2CELL3);
            mtable2.Rows.Add(table2Row2);
            // The protocol's parity decides the layout of the destination columns. An even value
            // such as 0 greys out destination IP (cell 1) and destination port (cell 3), makes
            // them read-only and leaves them empty. An odd value such as 1 makes them editable and
            // fills them from desc and objport.
            if (DeviceList.myParam._deviceData.xdata.xdata.protocol % 2 == 0)
            {
                dataGridView2.Rows[1].Cells[1].ReadOnly = true;
                dataGridView2.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                dataGridView2.Rows[1].Cells[3].Style.BackColor = Color.Gray;
                dataGridView2.Rows[1].Cells[3].ReadOnly = true;

            }
            else
            {
                dataGridView2.Rows[1].Cells[1].ReadOnly = false;
                dataGridView2.Rows[1].Cells[3].ReadOnly = false;
                // Copies the caption cell's own style back color, which takes away the grey that
                // the even case would have applied.
                dataGridView2.Rows[1].Cells[1].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                dataGridView2.Rows[1].Cells[3].Style.BackColor = dataGridView2.Rows[0].Cells[0].Style.BackColor;
                // Formats the stored desc bytes as an address string through
                // funs.ByteArrayToIPAddress.
                dataGridView2.Rows[1].Cells[1].Value = funs.ByteArrayToIPAddress(DeviceList.myParam._deviceData.xdata.xdata.desc);
                dataGridView2.Rows[1].Cells[3].Value = DeviceList.myParam._deviceData.xdata.xdata.objport.ToString();
            }
            // Whatever the parity, the type cell shows myParam.getProtocol's name for the stored
            // protocol and the local port is filled.
            dataGridView2.Rows[1].Cells[0].Value = DeviceList.myParam.getProtocol(DeviceList.myParam._deviceData.xdata.xdata.protocol);
            dataGridView2.Rows[1].Cells[2].Value = DeviceList.myParam._deviceData.xdata.xdata.localport.ToString();
            mtable2.RowHeadersVisible = false;
            mtable2.ColumnHeadersVisible = false;
            mtable2.ScrollBars = ScrollBars.None;

            // Second network grid with the same captions. Its value row gets TCPC, UDPS and UDPC
            // choices but no values from the device data, unlike dataGridView2.
            DataGridView mtable3 = dataGridView3;
            mtable3.Columns.Add("column1", "");
            mtable3.Columns.Add("column2", "");
            mtable3.Columns.Add("column3", "数据位");
            mtable3.Columns.Add("column4", "停止位");
            num = 4;
            mtable3.Columns[0].Width = mtable3.Width / num;
            mtable3.Columns[1].Width = mtable3.Width / num;
            mtable3.Columns[2].Width = mtable3.Width / num;
            mtable3.Columns[3].Width = mtable3.Width / num;
            DataGridViewRow table3Row1 = new DataGridViewRow();
            DataGridViewTextBoxCell row3cell1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell row3cell2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell row3cell3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell row3cell4 = new DataGridViewTextBoxCell();
            row3cell1.Value = "网络类型";
            row3cell2.Value = "目的IP/域名";
            row3cell3.Value = "本地端口";
            row3cell4.Value = "目的端口";
            table3Row1.Cells.Add(row3cell1);
            table3Row1.Cells.Add(row3cell2);
            table3Row1.Cells.Add(row3cell3);
            table3Row1.Cells.Add(row3cell4);
            mtable3.Rows.Add(table3Row1);
            DataGridViewRow row3_2 =new DataGridViewRow();
            DataGridViewTextBoxCell row3_2cell1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell row3_2cell2= new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell row3_2cell3= new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell row3_2cell4 = new DataGridViewTextBoxCell();
            DataGridViewComboBoxCell comboxcell2 = new DataGridViewComboBoxCell();
            comboxcell2.Items.AddRange(new object[] { "TCPC", });
            comboxcell2.Items.AddRange(new object[] { "UDPS", });
            comboxcell2.Items.AddRange(new object[] { "UDPC",});
            row3_2.Cells.Add(comboxcell2);
            
            row3_2.Cells.Add(row3_2cell2);
            row3_2.Cells.Add(row3_2cell3);
            row3_2.Cells.Add(row3_2cell4);
            row3_2.Height = 25;
            mtable3.Rows.Add(row3_2);
            // Row heights are assigned once the rows are in their grids, giving every caption and
            // value row 25 pixels.
            table1Row1.Height = 25;
            table1Row2.Height = 25;
            table2Row1.Height = 25;
            table3Row1.Height = 25;
            mtable3.AllowUserToAddRows = false;
            mtable3.RowHeadersVisible = false;
            mtable3.ColumnHeadersVisible = false;
            mtable3.ScrollBars = ScrollBars.None;


        }

        private void widgetSerialAdvanceTable()
        {


        }

        /// <summary>
        /// Fills dataGridViewCfg1 with a caption row and a value row for address mode, IP, subnet
        /// mask and gateway. It then locks and freezes the caption row itself instead of relying on
        /// the constructor's loops.
        /// </summary>
        private void widgetCommonBaseTable()
        {
            DataGridView mtable1 = dataGridViewCfg1;
            mtable1.AllowUserToResizeColumns = false;
            mtable1.AllowUserToResizeRows = false;
            mtable1.Columns.Add("column1", "设备名");
            mtable1.Columns.Add("column2", "版本号");
            mtable1.Columns.Add("column3", "MAC地址");
            mtable1.Columns.Add("column4", "获取方式");
            // The width is divided once and reused. A 600-pixel grid, for instance, gives four
            // 150-pixel columns.
            int num = mtable1.Width / 4;
            mtable1.Columns[0].Width = num;
            mtable1.Columns[1].Width = num;
            mtable1.Columns[2].Width = num;
            mtable1.Columns[3].Width = num;

            DataGridViewRow table1Row1 = new DataGridViewRow();
            DataGridViewTextBoxCell rowTitle1 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell rowTitle2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell rowTitle3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell rowTitle4 = new DataGridViewTextBoxCell();
            rowTitle1.Value = "获取方式";
            rowTitle2.Value = "IP地址";
            rowTitle3.Value = "子网掩码";
            rowTitle4.Value = "网关";
            table1Row1.Cells.Add(rowTitle1);
            table1Row1.Cells.Add(rowTitle2);
            table1Row1.Cells.Add(rowTitle3);
            table1Row1.Cells.Add(rowTitle4);
            mtable1.Rows.Add(table1Row1);

            DataGridViewRow table1Row2 = new DataGridViewRow();
            DataGridViewComboBoxCell comboxcell2 = new DataGridViewComboBoxCell();
            DataGridViewTextBoxCell table1Row2CELL2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell table1Row2CELL3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell table1Row2CELL4 = new DataGridViewTextBoxCell();
            // 将ComboBoxCell添加到DataGridViewComboBoxCell中
            comboxcell2.Items.AddRange(new object[] { "DHCP"});
            comboxcell2.Items.AddRange(new object[] { "STATIC" });

            string ip = DeviceList.myParam._deviceData.xdata.xdata.IP[0].ToString() + "." +
                     DeviceList.myParam._deviceData.xdata.xdata.IP[1].ToString() + "." +
                     DeviceList.myParam._deviceData.xdata.xdata.IP[2].ToString() + "." +
                     DeviceList.myParam._deviceData.xdata.xdata.IP[3].ToString();
            table1Row2CELL2.Value = ip;
            string subMask = DeviceList.myParam._deviceData.xdata.xdata.mask[0].ToString() + "." +
                        DeviceList.myParam._deviceData.xdata.xdata.mask[1].ToString() + "." +
                        DeviceList.myParam._deviceData.xdata.xdata.mask[2].ToString() + "." +
                        DeviceList.myParam._deviceData.xdata.xdata.mask[3].ToString();

            table1Row2CELL3.Value = subMask;
            string gate = DeviceList.myParam._deviceData.xdata.xdata.gateway[0].ToString() + "." +
                       DeviceList.myParam._deviceData.xdata.xdata.gateway[1].ToString() + "." +
                       DeviceList.myParam._deviceData.xdata.xdata.gateway[2].ToString() + "." +
                       DeviceList.myParam._deviceData.xdata.xdata.gateway[3].ToString();
            table1Row2CELL4.Value = gate;
            // 添加到第2行
            table1Row2.Cells.Add(comboxcell2);
            table1Row2.Cells.Add(table1Row2CELL2);
            table1Row2.Cells.Add(table1Row2CELL3);
            table1Row2.Cells.Add(table1Row2CELL4);
            // The value row is added before the DHCP check, because the check reaches its cells
            // through dataGridViewCfg1.Rows[1].
            mtable1.Rows.Add(table1Row2);
            // Only a DHCP value of exactly 1 chooses "DHCP", which greys out IP, mask and gateway
            // and makes them read-only. Any other value, including 0, chooses "STATIC" and leaves
            // those cells editable with the caption row's back color.
            if (1 == DeviceList.myParam._deviceData.xdata.xdata.DHCP)
            {
                comboxcell2.Value = "DHCP";
                dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = Color.Gray;
                dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = true;
                dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = Color.Gray;
                dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = true;
                dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = Color.Gray;
                dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = true;
            }
            else
            {
                comboxcell2.Value = "STATIC";
                dataGridViewCfg1.Rows[1].Cells[1].Style.BackColor = dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                dataGridViewCfg1.Rows[1].Cells[1].ReadOnly = false;
                dataGridViewCfg1.Rows[1].Cells[2].Style.BackColor = dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                dataGridViewCfg1.Rows[1].Cells[2].ReadOnly = false;
                dataGridViewCfg1.Rows[1].Cells[3].Style.BackColor = dataGridViewCfg1.Rows[0].Cells[0].Style.BackColor;
                dataGridViewCfg1.Rows[1].Cells[3].ReadOnly = false;
            }

            mtable1.ColumnHeadersVisible = false;   // 隐藏 DataGridView 的列标题
            mtable1.RowHeadersVisible = false;      // 隐藏 DataGridView 的行标题
            mtable1.ScrollBars = ScrollBars.None;   // 隐藏 DataGridView 的滚动条


            //不能排序
            mtable1.AllowUserToOrderColumns = true;
            // For every column, each row is frozen and even rows are made read-only, so row 0
            // (captions) is locked while row 1 keeps the DHCP-based settings made above.
            for (int x = 0; x < mtable1.ColumnCount; x++)
            {
                for (int y = 0; y < mtable1.RowCount; y++)
                {
                    mtable1.Rows[y].Frozen = true;
                    if (y % 2 == 0)
                    {
                        mtable1.Rows[y].ReadOnly = true;

                    }
                }
                mtable1.Columns[x].Frozen = true;
            }
            // Both rows are set to 25 pixels after they have been added to the grid.
            table1Row2.Height = 25;
            table1Row1.Height = 25;
        }
        /// <summary>
        /// Swaps the designer's panel1 for a layout built at runtime. A header button pair sits
        /// above a left parameter panel and a right multiline log box. The left panel holds a
        /// triangle control, a title label and allParamWin, with every size derived from the form's
        /// current Size.
        /// </summary>
        private void mainWin()
        {
            //为了易于看清程序的界面，以下代码不采用循环的方式实现
            posAndSize.allSizeHeight = this.Size.Height;
            posAndSize.allSizeWidth = this.Size.Width;

            System.Drawing.Point mypos = this.ClientRectangle.Location;
            // Removes panel1 from the form so that the new full-size panel takes its place at the
            // client origin.
            panel1.Parent = null;
            Panel allPanelWin = new Panel();
            allPanelWin.Location = new System.Drawing.Point(mypos.X, mypos.Y);//位置设置
            allPanelWin.Size = new System.Drawing.Size(posAndSize.allSizeWidth, posAndSize.allSizeHeight);
            allPanelWin.Parent = this;
            allPanelWin.Show();

            Button buttonLeft = new System.Windows.Forms.Button();
            Button buttonRight = new System.Windows.Forms.Button();
            // The left area takes three quarters of the width and the right area one quarter, each
            // minus 20. For example, a width of 1200 gives a left width of 880, a right width of
            // 280, and puts the right button at x = 900.
            posAndSize.buttonLeftWidth = posAndSize.allSizeWidth * 3 / 4 - 20;
            posAndSize.buttonLeftHeight = 20;
            posAndSize.buttonRightWidth = posAndSize.allSizeWidth / 4 - 20;
            posAndSize.buttonRightHeight = 20;

            posAndSize.buttonRightPosX = posAndSize.allSizeWidth * 3 / 4;
            buttonLeft.Size = new System.Drawing.Size(posAndSize.buttonLeftWidth, posAndSize.buttonLeftHeight);
            buttonRight.Size = new System.Drawing.Size(posAndSize.buttonRightWidth, posAndSize.buttonRightHeight);
            buttonLeft.Location = new System.Drawing.Point(mypos.X + 10, mypos.Y);
            buttonRight.Location = new System.Drawing.Point(posAndSize.buttonRightPosX, 0);
            buttonLeft.Text = "参数及操作区";
            buttonRight.Text = "日志";
            buttonLeft.Parent = allPanelWin;
            buttonRight.Parent = allPanelWin;

            //panelLeft分配大小，lable分配大小，panelLeft填充
            panelLeft = new System.Windows.Forms.Panel();
            panelLeft.Parent = allPanelWin;
            panelLeft.Location = new System.Drawing.Point(mypos.X + 10, mypos.Y + 30);


            posAndSize.textBoxRightWidth = posAndSize.buttonRightWidth;
            // The log box and panelLeft share the same height, the form height minus 150; for
            // instance, 800 gives 650.
            posAndSize.textBoxRightHeight = posAndSize.allSizeHeight - 150;

            posAndSize.panelLeftWidth = posAndSize.buttonLeftWidth;
            posAndSize.panelLeftHeight = posAndSize.allSizeHeight - 150;


            panelLeft.Size = new Size(posAndSize.panelLeftWidth, posAndSize.panelLeftHeight);
            panelBorderColor = Color.LightGray;
            panelLeft.Invalidate();
            panelLeft.Update();

            // The panel border comes from panelLeft_Paint, which applies on repaints after this
            // line.
            panelLeft.Paint += new PaintEventHandler(panelLeft_Paint);
            panelLeft.Show();

            //装置日志
            TextBox textBoxRight = new System.Windows.Forms.TextBox();

            textBoxRight.Size = new System.Drawing.Size(posAndSize.textBoxRightWidth, posAndSize.textBoxRightHeight);
            textBoxRight.Parent = allPanelWin;
            textBoxRight.Multiline = true;
            // The log box begins with this command line. "\r\n" is the line break a multiline
            // TextBox needs.
            textBoxRight.Text = "AT+ECHO\r\n";
            textBoxRight.Show();

            // Places the log box 30 pixels past the left button's width, so a left width of 880
            // puts it at x = 910.
            posAndSize.textBoxRightX = posAndSize.buttonLeftWidth + 30;
            textBoxRight.Location = new System.Drawing.Point(posAndSize.textBoxRightX, mypos.Y + 30);

            allPanelWin.Controls.Add(textBoxRight);
            allPanelWin.Controls.Add(panelLeft);


            // A 12 by 12 triangle control at (triangleX, 5), to the left of the title label.
            myControl smallTriangle = new myControl();
            smallTriangle.Size = new System.Drawing.Size(12, 12);
            smallTriangle.Location = new System.Drawing.Point(triangleX, 5);
            smallTriangle.Parent = panelLeft;
            panelLeft.Controls.Add(smallTriangle);

            // Leaves 15 pixels beyond triangleX, enough room for the 12-pixel triangle and a gap
            // before the label.
            allParamPosX = triangleX + 15;

            Label labelTitle = new Label();
            labelTitle.Size = new System.Drawing.Size(300, allParamHeight);
            labelTitle.Location = new System.Drawing.Point(allParamPosX, allParamPosY);
            labelTitle.Text = "从设备[E810-TTL-03]读取到的参数：";
            labelTitle.Parent = panelLeft;
            panelLeft.Controls.Add(labelTitle);
            // The width and height are computed before allParamPosY is increased, so the height
            // subtracts the original 5 plus 20. With a 880 by 650 panelLeft and allParamPosX of
            // 20, allParamWin becomes 860 by 625.
            int width = posAndSize.panelLeftWidth - allParamPosX;
            int height = posAndSize.panelLeftHeight - (allParamHeight + allParamPosY);
            allParamPosY = allParamPosY + allParamHeight;
            allParamWin = new System.Windows.Forms.Panel();
            allParamWin.Location = new System.Drawing.Point(allParamPosX, allParamPosY);
            allParamWin.Size = new Size(width, height);
            allParamWin.Parent = panelLeft;
            panelLeft.Controls.Add(allParamWin);

            panelBorderColor = Color.LightGray;
            allParamWin.Invalidate();
            allParamWin.Update();
            // The handler is attached after Update, so the border drawn by panelallParamWin_Paint
            // only appears on later repaints of allParamWin.
            allParamWin.Paint += new PaintEventHandler(panelallParamWin_Paint);
        }
    }
}
