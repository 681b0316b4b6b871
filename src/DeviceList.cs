/*
 * Runs the main device list window. It finds devices over UDP, lists one row per MAC and holds the
 * static AT-command helpers that the configuration window calls. Two paths exist, picked by the
 * "newOrOldCmdFlag" entry in ht. The old path sends binary frames through udpclient. The new path
 * sends AT text through myParam.AT_QueryState or AT_requestWriteParam, with a TCmdHead header read
 * from a receive buffer or built for one MAC. Most state is static and shared: myParam, firstMac,
 * xcmdFlag, macList, macCnt and the two listeners. A search has to run before configure, restart
 * or MAC change can address a device on the new path.
 */
using System;
using System.Drawing;
using System.Data;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Collections;
namespace netConfig
{
    public partial class DeviceList : Form
    {
        /// <summary>
        /// Listener on the search port for old-path replies. The constructor starts it. A
        /// successful old-path search stops it before the new-path listener starts. The old
        /// configure dialog also stops it while it is open and restarts it afterwards.
        /// </summary>
        public static TUdpServer xServer;
        /// <summary>
        /// New-path listener. UdpserverStart replaces it on each call. It is first created only
        /// after an old-path search succeeds, so it stays null until then.
        /// </summary>
        public static SubmenuTUdpServer3 xServer1;
        /// <summary>
        /// The one Param instance that every static helper shares. Query helpers parse replies into
        /// its _deviceData, and doAddItem1 and the configure window read them back. The queries for
        /// one device must finish before another device's queries begin, or their fields mix.
        /// </summary>
        public static Param myParam;
        /// <summary>
        /// Protocol names indexed by the protocol byte in doAddItem. Only indices 0 to 3 exist.
        /// </summary>
        private string[] protocol_info;
        /// <summary>
        /// Text of the last MAC handled. Both add-row methods and each newDataHandle iteration
        /// overwrite it, and the duplicate-row check compares against it.
        /// </summary>
        public string _curMac;
        public netdata _curData;
        private RF Rf = new RF();

        /// <summary>
        /// Captured in the constructor on the UI thread, and null until then. Every _do* method
        /// posts through it, so those methods must not be called before construction ends.
        /// </summary>
        public SynchronizationContext _syncContext = null;
        /// <summary>
        /// Set to 1 or 0 after the old configure dialog, depending on OK or cancel, and to 2 before
        /// an old-path restart.
        /// </summary>
        public int flag = 0;
        /// <summary>
        /// The port that the most recent UdpserverStart used to create xServer1.
        /// </summary>
        private int Port;
        /// <summary>
        /// Holds the key "newOrOldCmdFlag" with the value "old" or "new". The constructor seeds
        /// "old". The search click waits for it to become "new", and configure, restart and MAC
        /// change branch on it.
        /// </summary>
        public System.Collections.Hashtable ht = new System.Collections.Hashtable();

        /// <summary>
        /// Set to 0 by each new-path search and to 1 once the configuration window opens. Further
        /// configure clicks then neither reopen the window nor re-query until the next search.
        /// </summary>
        public byte doubleBeatFlag = 0;
        /// <summary>
        /// Holds one static flag. The search button sets it to true. doAddItem reads it to decide
        /// whether a Version 9 row is refused, and the old configure path passes it to
        /// E830_BaudVisibleSet.
        /// </summary>
        public static class E830_ETH2A
        {
            public static bool E830ETH_Flag = false;
        }

        //新设备配置界面
        public static E810NetCfg newDevice;

        //新旧协议指令响应串口标志
        //0:老指令
        //1:新指令
        public static int firstFlag = 0;
        /// <summary>
        /// Chooses which receive buffer supplies the TCmdHead for the selector-aware helpers. 0
        /// reads TUdpServer.buff and 1 reads SubmenuTUdpServer3.newBuff. Search sets it to 0 on the
        /// old path and to 1 once firstFlag is 1.
        /// </summary>
        public static int xcmdFlag = 0;
        //mac地址数组
        public static string[] macList = new string[256];

        /// <summary>
        /// One shared search-settings window. Its searchPort and searchCmd are read again at every
        /// search and at every listener start, so edits there apply to the next search.
        /// </summary>
        public static SearchOrder search = new SearchOrder();
        

        /// <summary>
        /// Count of leading macList entries that newDataHandle walks. The search button resets it
        /// to 0 together with clearing all 256 macList slots.
        /// </summary>
        public static int macCnt = 0;
        /// <summary>
        /// Marks that a search request has already been sent during the current click. The new-path
        /// block then skips a second query right after the first successful old-path search.
        /// </summary>
        private byte sendCntFlag = 0;

        /// <summary>
        /// The MAC currently addressed. Set for each MAC in newDataHandle and from the selected row
        /// on the new-protocol configure, restart and MAC change paths.
        /// </summary>
        public static byte[] firstMac = null;
        /// <summary>
        /// Called only where firstFlag is 1, and by then UdpserverStart has created xServer1.
        /// </summary>
        public static void UdpserverStop1()
        {
            xServer1.Stop();
        }
        /// <summary>
        /// Winsock ntohs converts a 16-bit value from network byte order to host order. On a
        /// little-endian host it swaps the two bytes: a stored 0x901F comes back as 0x1F90, which
        /// is 8080. Only the low 16 bits of the int argument count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ws2_32.dll", EntryPoint = "ntohs")]
        private static extern UInt16 ntohs(int netshort);

        /// <summary>
        /// The order of steps matters here. Controls must exist before GetIP and the column setup.
        /// The language tables must load before ChangeLanguage. _syncContext must be captured on
        /// the UI thread before any listener can post rows.
        /// </summary>
        public DeviceList()
        {
            InitializeComponent();
            // Starts in old mode, so configure, restart and MAC change use the old binary path
            // until a search switches the entry to "new".
            ht.Add("newOrOldCmdFlag", "old");
            myParam = new Param();
            // Filling the combo box and selecting index 0 fires
            // toolStripComboBox1_SelectedIndexChanged. That sets udpclient.LocalIPEndPoint, and it
            // needs no further setup here.
            GetIP();
            translate.doInit();
            int rport = Convert.ToInt32(search.searchPort);
            // The remote endpoint is the "deviceAddress" app setting plus the search port.
            // IPAddress.Parse throws if the setting is missing or is not an address, and the form
            // then fails to construct.
            udpclient.RemoteIPEndPoint = new System.Net.IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["deviceAddress"]), rport);
            protocol_info = new string[4];
            protocol_info[0] = "TCP Client";
            protocol_info[1] = "TCP Server";
            protocol_info[2] = "UDP Client";
            protocol_info[3] = "UDP Server";
            // Ten columns. Other code depends on their indices: 1 is the MAC, 4 the target port
            // and 7 the model, used by the duplicate check and the configure guards.
            listView1.Columns.Add("序号", 40, HorizontalAlignment.Center);
            listView1.Columns.Add("Mac地址", 120, HorizontalAlignment.Center);
            listView1.Columns.Add("网络协议", 100, HorizontalAlignment.Center);
            listView1.Columns.Add("目标IP", 100, HorizontalAlignment.Center);
            listView1.Columns.Add("目标端口", 60, HorizontalAlignment.Center);
            listView1.Columns.Add("本地IP", 100, HorizontalAlignment.Center);
            listView1.Columns.Add("本地端口", 60, HorizontalAlignment.Center);
            listView1.Columns.Add("型号", 100, HorizontalAlignment.Center);
            listView1.Columns.Add("版本", 80, HorizontalAlignment.Center);
            listView1.Columns.Add("用户名", 60, HorizontalAlignment.Center);
            // Must be read on the UI thread, which the constructor runs on, so that later Post
            // calls land on that thread.
            _syncContext = SynchronizationContext.Current;
            rport = Convert.ToInt32(search.searchPort);
            // Bound to the same search port used for the remote endpoint just above.
            xServer = new TUdpServer(rport);
            xServer.UIForm = this;
            xServer.Start();
            // Overwrites the column titles just added for columns 0 to 8 with the text of the
            // current language.
            ChangeLanguage(translate.cur_language);
            //udp参数初始化
            myParam._deviceData.xCmd.mac = new byte[6 * 2];
            myParam._deviceData.xdata.xdata.mask = new byte[4];
            myParam._deviceData.xdata.xdata.gateway = new byte[4];


            // One configuration window is created up front and reused. The new configure path
            // shows it, and every helper's Timeout log writes to its textBox3.
            newDevice = new E810NetCfg();
            // Six zero bytes until a search or a selected row sets a real MAC.
            firstMac = new byte[6];
        }

        //新指令接收线程
        public void UdpserverStart()
        {
            // Reads the search port on every call, so a port changed in the search window applies
            // to the new listener and to the frames sent at the next search. The previous xServer1
            // is not stopped here; the search button calls UdpserverStop1 first.
            Port = Convert.ToInt32(search.searchPort);
            xServer1 = new SubmenuTUdpServer3(Port);
            int rport = Convert.ToInt32(search.searchPort);
            udpclient.RemoteIPEndPoint = new System.Net.IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["deviceAddress"]), rport);
            xServer1.Start();
        }
        public System.Net.IPEndPoint IPEndPoint { get; set; }
            
        /// <summary>
        /// Stores the index first, because every getInfo call below looks up text in the language
        /// now selected.
        /// </summary>
        public void ChangeLanguage(int index)
        {
            translate.cur_language = index;
            //遍历所有的窗体变量，翻译变量
            this.Text = translate.getInfo("form1", "caption");
            toolStripButton1.Text = translate.getInfo("form1", "toolStripButton1");
            toolStripButton2.Text = translate.getInfo("form1", "toolStripButton2");
            toolStripButton3.Text = translate.getInfo("form1", "toolStripButton3");
            toolStripButton4.Text = translate.getInfo("form1", "toolStripButton4");
            toolStripButton5.Text = translate.getInfo("form1", "toolStripButton5");
            toolStripButton6.Text = translate.getInfo("form1", "toolStripButton6");
            // Translates columns 0 to 8 only. Column 9, the user name, keeps the title set in the
            // constructor, and toolStripButton7 keeps its designer text.
            for (int i = 0; i < 9; i++)
            {
                listView1.Columns[i].Text = translate.getInfo("form1", string.Format("Columns{0}", i));
                listView1.GridLines = true;
            }
        }
        /// <summary>
        /// Runs on the UI thread through Post. It unboxes the int and arms timer_PatchUI, whose
        /// tick clears the list, sends one request and disables itself. For example,
        /// _doPatchUI(2000) gives one tick about 2 s later.
        /// </summary>
        public void PatchUI(object timer)
        {
            int t = (int)timer;
            timer_PatchUI.Enabled = true;
            timer_PatchUI.Interval = t;
        }
     
        /// <summary>
        /// Can be called from any thread. Post queues PatchUI on the UI thread and returns at once.
        /// </summary>
        public void _doPatchUI(int timer)
        {
            _syncContext.Post(PatchUI, timer);
        }
        /// <summary>
        /// The int goes through Post unchanged, and doClearList ignores it.
        /// </summary>
        public void _doClearList(int timer)
        {
            _syncContext.Post(doClearList, timer);
        }
        public void doClearList(object t)
        {

            listView1.Items.Clear();
        }
        /// <summary>
        /// Builds a row from the new-path query results. Port values appear exactly as stored, with
        /// no byte swap, unlike doAddItem. It is the only path that fills column 9 with the user
        /// name.
        /// </summary>
        private void doAddItem1(object itemData)
        {
           netdata_new xdata =  ((netdata_ex_new)itemData).xdata;
             // The MAC comes from myParam._deviceData.xCmd.mac, not from itemData. The caller
             // must store the module's header there first.
             string strMac = funs.Byte2Mac(myParam._deviceData.xCmd.mac);
            _curMac = strMac;
            foreach (ListViewItem lvi1 in listView1.Items)
            {
                // Rows are matched by the exact MAC text in column 1, so two renderings of the
                // same MAC would count as two devices.
                if (lvi1.SubItems[1].Text == _curMac)
                {
                    // A module already listed (same MAC text in column 1) only has its target-port
                    // column, index 4, rewritten, in host order as below. The row is not added again
                    // and keeps its number.
                    lvi1.SubItems[4].Text = xdata.xdata.objport.ToString() ;
                    return;
                }
            }
            ListViewItem lvi = new ListViewItem();
           
            // The old configure path casts this Tag back to netdata_new, so the Tag must keep that
            // type.
            lvi.Tag = xdata;
            // The row number is the count before adding plus one. With three rows the new one
            // shows "4". Numbers are not renumbered if rows are removed.
            lvi.Text = (listView1.Items.Count + 1).ToString();
            lvi.SubItems.Add(_curMac);
            // Indexes Param.protocolList with the protocol value that querySocket_A1 stored.
            lvi.SubItems.Add(Param.protocolList[xdata.xdata.protocol]);

            // domain_type 0 means the first four desc bytes are shown as an IP address, and a
            // leading 0 byte shows "- -".
            if (xdata.xdata.domain_type  == 0)
            {
                byte[] b = new byte[4];
                    b[0] = xdata.xdata.desc[0];
                    b[1] = xdata.xdata.desc[1];
                    b[2] = xdata.xdata.desc[2];
                    b[3] = xdata.xdata.desc[3];
                    if (b[0] == 0)
                    {
                        lvi.SubItems.Add("- -");
                    }
                    else
                    {
                        lvi.SubItems.Add(funs.ByteArrayToIPAddress(b));
                    }
                
                
            }
            else if (1 == xdata.xdata.domain_type)
            {
                // domain_type 1 shows the parsed text; any other type falls to the "- -" branch.
                lvi.SubItems.Add(xdata.xdata.strDesc);
            }
            else
            {
                lvi.SubItems.Add("- -");
            }
            // Zero counts as unset and shows "- -", as does the local port below. On even
            // protocols the local port stays at the 0 that newDataHandle set, because LPORTA1 is
            // skipped.
            if (xdata.xdata.objport == 0)
            {
                lvi.SubItems.Add("- -");
            }
            else
            {
                lvi.SubItems.Add(xdata.xdata.objport.ToString());
            }
            
            // Reads xdata.IP, which queryWannIp fills, and not xdata.xdata.IP, which newDataHandle
            // resets.
            lvi.SubItems.Add(funs.ByteArrayToIPAddress(xdata.IP));
            if (xdata.xdata.localport == 0)
            {
                lvi.SubItems.Add("- -");
            }
            else
            {
                lvi.SubItems.Add(xdata.xdata.localport.ToString());
            }
            //型号
            lvi.SubItems.Add(xdata.xdata.strDeviceName);

            // Column 8 shows the version string that the search reply's split gave.
            lvi.SubItems.Add(xdata.xdata.strVersion);

            // Column 9 gets the name that queryModeMID stored.
            lvi.SubItems.Add(xdata.xdata.strUserDeviceName);
            // Runs on whatever thread called doAddItem1. newDataHandle calls it directly from the
            // click handler, which is on the UI thread.
            listView1.Items.Add(lvi);
        }
        private void doAddItem(object itemData)
        {
            // The row is built from itemData, the copy that _doAddItem posted, so each report
            // gives its own module's row even when the next report has already reached myParam.
            netdata_new xdata = ((netdata_ex_new)itemData).xdata;

            string strMac = funs.Byte2Mac(((netdata_ex_new)itemData).xCmd.mac);
            _curMac = strMac;
            foreach (ListViewItem lvi1 in listView1.Items)
            {
                if (lvi1.SubItems[1].Text == _curMac)
                {
                    // Duplicate rows only have their target port refreshed, byte-swapped with
                    // ntohs as in a new row.
                    lvi1.SubItems[4].Text = ntohs(xdata.xdata.objport).ToString();
                    return;
                }
            }
            ListViewItem lvi = new ListViewItem();

            lvi.Tag = xdata;
            // Numbered the same way as in doAddItem1: the count before adding plus one.
            lvi.Text = (listView1.Items.Count + 1).ToString();
            lvi.SubItems.Add(_curMac);
            // Protocol values 0 to 3 map to the four names set in the constructor.
            lvi.SubItems.Add(protocol_info[xdata.xdata.protocol]);

            
            // A type of 0 shows the first four desc bytes as an address. Any other type decodes
            // the whole desc array as text.
            if (xdata.xdata.domain_type == 0)
            {
                byte[] b = new byte[4];
                
                b[0] = xdata.xdata.desc[0];
                b[1] = xdata.xdata.desc[1];
                b[2] = xdata.xdata.desc[2];
                b[3] = xdata.xdata.desc[3];
                lvi.SubItems.Add(funs.ByteArrayToIPAddress(b));
               
            }
            else
            {
                // Encoding.Default is the system code page. Any zero bytes in desc become '\0'
                // characters in the cell text.
                lvi.SubItems.Add(System.Text.Encoding.Default.GetString(xdata.xdata.desc));
            }

            // Both ports arrive in network order, so ntohs turns them into host order before
            // display. A stored 0x5000 becomes 0x0050, which is 80.
            lvi.SubItems.Add(ntohs(xdata.xdata.objport).ToString());

            lvi.SubItems.Add(funs.ByteArrayToIPAddress(xdata.IP));
            lvi.SubItems.Add(ntohs(xdata.xdata.localport).ToString());
            // Version is 1-based into Rf.Models. 0 shows "- -"; with five models, Version 3 shows
            // Models[2] and Version 6 shows "unknown". The configure button refuses "unknown"
            // rows.
            if (xdata.xdata.Version == 0)
            {
                lvi.SubItems.Add("- -");
            }
            else if (Rf.Models.Length >= xdata.xdata.Version)
            {
                lvi.SubItems.Add(Rf.Models[xdata.xdata.Version - 1]);
            }
            else
            {
                lvi.SubItems.Add("unknown");
            }

            // With the flag false, a Version 9 reply raises a message box and adds no row. The
            // version cell below is then added to a row that is never shown.
            if (E830_ETH2A.E830ETH_Flag == false)
            {
                if (xdata.xdata.Version == 9)
                {
                  
                    MessageBox.Show("型号选择错误，请重新选择");
                }
                else
                {
                    listView1.Items.Add(lvi);
                }
            }
            else
            {
                listView1.Items.Add(lvi);
            }

            // The version byte's hex digits are read as a decimal number and divided by ten. 0x12
            // gives "12", then 12, then 1.2, shown as "V1.2". This works only while each hex digit
            // is 0 to 9.
            float Et = (Convert.ToSingle(Convert.ToDouble(Convert.ToString(xdata.xdata.E_Version, 16)))) / 10;//十六进制转换

           
            // Added after the row is in the list, so it lands in column 8 as the ninth sub-item.
            lvi.SubItems.Add("V"+string.Format("{0:F1}", Et));

        }
        /// <summary>
        /// Queues the row on the UI thread. It returns before the row exists, and each call posts
        /// its own itemData.
        /// </summary>
        public void _doAddItem(netdata_ex_new itemData)
        {
            _syncContext.Post(doAddItem, itemData);
        }
        /// <summary>
        /// The UI-thread entry to doAddItem1. That method still reads the MAC from myParam, which
        /// may change before the post runs.
        /// </summary>
        public void _doAddItem1(netdata_ex_new itemData)
        {
            _syncContext.Post(doAddItem1, itemData);
        }
        //搜索设备列表
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Clears every macList slot and resets macCnt, so newDataHandle walks only the MACs
            // gathered during this search.
            for (int i = 0; i < macList.Length; i++)
            {
                macList[i] = null;
            }

            macCnt = 0;
            // A search click always sets this flag to true, so doAddItem will not refuse Version 9
            // rows after it.
            E830_ETH2A.E830ETH_Flag = true;
            listView1.Items.Clear();

            // Disarms any pending one-shot refresh so that it cannot clear the list while this
            // search fills it.
            timer_PatchUI.Enabled = false;
            sendCntFlag = 0;
            // The header starts with a zeroed 6-byte MAC for the broadcast search.
            TCmdHead cmdHead = new TCmdHead();
            cmdHead.mac = new byte[6];
            // Resetting the flag lets the Timeout dialog appear again for the commands that
            // follow.
            outtime.outtimerFlag = 0;
            Param.netRequestErr _err = Param.netRequestErr.TIME_OUT;
            string[] rtn = new string[6];
            // First search in old mode. It restarts xServer and waits 100 ms so the listener is
            // open before the request goes out.
            if (firstFlag == 0)
            {
                string _cmd = "";
                string _sendcmd = search.searchCmd;
                xServer.Stop();
                xServer.Start();
                System.Threading.Thread.Sleep(100);
                // Sends the text from the search window. rtn[0] carries the model and version.
                _err = myParam.AT_SearchState(0, _sendcmd, ref _cmd, ref rtn, cmdHead);

                if (Param.netRequestErr.NO_ERR  == _err)
                {
                    string[] ip = new string[2];
                    // Split on "-V": "ABC-V2.1" gives ["ABC","2.1"], stored as the name "ABC" and
                    // the version "V2.1". A reply without "-V" leaves ip with one element.
                    ip = rtn[0].Split(new string[] { "-V" }, StringSplitOptions.RemoveEmptyEntries);
                    myParam._deviceData.xdata.xdata.strDeviceName = ip[0];
                    myParam._deviceData.xdata.xdata.strVersion = "V" + ip[1];
                    // After success the new path takes over: the old listener stops, the new one
                    // starts, and later clicks go straight to the block below.
                    firstFlag = 1;
                    xServer.Stop();
                    UdpserverStart();
                    sendCntFlag = 1;
                    // Keeps the header from the reply that the old listener buffered, for use by
                    // newDataHandle.
                    cmdHead = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, cmdHead.GetType());
                    

                }
                // Runs after every old-mode attempt, whether or not it succeeded, so later helpers
                // read TUdpServer.buff until the block below sets 1.
                xcmdFlag = 0;
            }
            // Also runs in the same click right after the first success, because firstFlag is now
            // 1.
            if (1 == firstFlag)
            {
                doubleBeatFlag = 0;
                xcmdFlag = 1;
                // Restarts the new listener, picking up any port change, then waits 500 ms before
                // sending.
                UdpserverStop1();
                UdpserverStart();
                System.Threading.Thread.Sleep(500);
                // Skipped in the click where the old-mode search just succeeded, because
                // sendCntFlag is already 1 and the search was already sent.
                if (sendCntFlag == 0)
                {
                    sendCntFlag = 1;
                    string _cmd = "";
                    string _sendcmd = search.searchCmd;
                    _err = myParam.AT_QueryState(0, _sendcmd, ref _cmd, ref rtn, cmdHead);

                    if (Param.netRequestErr.NO_ERR == _err)
                    {
                        string[] ip = new string[2];
                        ip = rtn[0].Split(new string[] { "-V" }, StringSplitOptions.RemoveEmptyEntries);
                        myParam._deviceData.xdata.xdata.strDeviceName = ip[0];
                        myParam._deviceData.xdata.xdata.strVersion = "V" + ip[1];
                        // On success the header comes from the reply that the new listener
                        // buffered.
                        cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cmdHead.GetType());

                    }

                }

            }
            int cnt = 0;
            // Waits at most four times 100 ms, 400 ms in all, for the entry to become "new". cnt++
            // < 4 allows the passes for cnt 0 to 3.
            while (cnt++ < 4 && "old" == (string)ht["newOrOldCmdFlag"])
            {
                Thread.Sleep(100);
            }
            // Only the new path fills the list here. Old-path rows arrive later through
            // _doAddItem.
            if ("new" == (string)ht["newOrOldCmdFlag"])
            {
                int s = 0;
                s = Marshal.SizeOf(cmdHead);

                // Walks the MACs gathered so far, using the header from the last new-path reply.
                newDataHandle(SubmenuTUdpServer3.newBuff, cmdHead, s);
            }

        }

        /// <summary>
        /// Acts only on the header's cmd field. For a matching reply it queries each collected MAC
        /// in turn and adds a row only when every required query succeeds.
        /// </summary>
        public void newDataHandle(UDPPacketBuffer buffer, TCmdHead xCmd, int len)
        {
            {
                UInt16 cmd = xCmd.cmd;
                // Only cmd 0x1ED, which is 493, starts the per-MAC queries; any other value
                // returns with no rows.
                if (0x1ED == cmd)
                {
                    // A 100 ms pause before the first query to the listed MACs.
                    Thread.Sleep(100);
                    
                    for (int i = 0; i < macCnt; i++)
                    {
                        // Resets the fields that the query chain may skip, so values from the
                        // previous MAC do not show up in this MAC's row.
                        myParam._deviceData.xdata.xdata.protocol = 0;
                        myParam._deviceData.xdata.xdata.IP[0] = 0;
                        myParam._deviceData.xdata.xdata.IP[1] = 0;
                        myParam._deviceData.xdata.xdata.IP[2] = 0;
                        myParam._deviceData.xdata.xdata.IP[3] = 0;
                        myParam._deviceData.xdata.xdata.desc[0] = 0;
                        myParam._deviceData.xdata.xdata.desc[1] = 0;
                        myParam._deviceData.xdata.xdata.desc[2] = 0;
                        myParam._deviceData.xdata.xdata.desc[3] = 0;
                        myParam._deviceData.xdata.xdata.objport = 0;
                        myParam._deviceData.xdata.xdata.localport = 0;
                        string mac = macList[i];
                        _curMac = macList[i];
                        // The header is readdressed to this MAC, so each query below reaches one
                        // device.
                        xCmd.mac = funs.Mac2Byte(mac);
                        firstMac = xCmd.mac;
                        if (false != querySocket_A1(xCmd))
                        {
                            // This reads as even OR (odd AND LPORTA1 succeeds). Protocol 1 queries
                            // LPORTA1 and must get a reply; protocol 2 skips it.
                            if (0 == (myParam._deviceData.xdata.xdata.protocol % 2) || 1 == (myParam._deviceData.xdata.xdata.protocol % 2) && (true == querySocket_A1_Port(xCmd)))
                            {
                                // The opposite split: odd protocols skip AT+WANN and even ones
                                // must get it. Protocol 2 queries WANN, protocol 1 does not.
                                if (myParam._deviceData.xdata.xdata.protocol % 2 != 0 || queryWannIp(xCmd) != false)
                                {
                                    // The MID query is the last gate. A device that does not
                                    // answer it gets no row.
                                    if (queryModeMID(xCmd))
                                    {
                                        // doAddItem1 reads the MAC from myParam._deviceData.xCmd,
                                        // so this header must be stored before the call.
                                        myParam._deviceData.xCmd = xCmd;
                                        doAddItem1(myParam._deviceData);
                                    }
                                }
                            }


                        }
                    }

                }

            }
        }

        /// <summary>
        /// Sends AT+MID with mode 1. On success it stores the first reply field as the user device
        /// name that column 9 shows.
        /// </summary>
        public static bool queryModeMID(TCmdHead xCmd)
        {
         string _strSendString = "";
            string _commandString = "AT+MID\r\n";
            string[] rtn = new string[6];
            // rtn is filled through ref, and rtn[0] is read only when the result is NO_ERR.
            Param.netRequestErr _err = myParam.AT_QueryState(1, _commandString, ref _strSendString, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                
                   myParam._deviceData.xdata.xdata.strUserDeviceName = rtn[0];
                   
                
                return true; 
            }
            return false;
        }

        /// <summary>
        /// Reads the second socket's settings into myParam's B fields. It returns nothing, and on
        /// any error those fields keep their old values.
        /// </summary>
        public static void querySocket_B1(TCmdHead xCmd)
        {
            string _cmd = "";
            string _sendstring = "";
            string[] rtn = new string[6];

            _sendstring = "AT+SOCKB1\r\n";
            Param.netRequestErr _err = myParam.AT_QueryState(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                //协议
                if (3 <= rtn.Length)
                {
                    if ("WWW" == rtn[1].Substring(0, 3))
                    {
                        myParam._deviceData.xdata.xdata.domain_typeB = 1;
                    }
                    else
                    {
                        myParam._deviceData.xdata.xdata.domain_typeB = 0;
                    }
                    myParam._deviceData.xdata.xdata.protocolB = myParam.getProtocolPos(rtn[0]);

                    //IP
                    myParam.setSocketBIpAddr(rtn[1]);

                    //端口文件
                    myParam.setSocketBPort(rtn[2]);
                }
            }
        }
        /// <summary>
        /// Returns true on any NO_ERR reply. It updates the protocol, address and port only when
        /// the reply has at least three fields, so a shorter reply leaves the reset values and
        /// still passes.
        /// </summary>
        public static bool querySocket_A1(TCmdHead xCmd)
        {
            string _cmd = "";
            string _sendstring = "";
            string[] rtn = new string[6];

            _sendstring = "AT+SOCKA1\r\n";
            Param.netRequestErr _err = myParam.AT_QueryState(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                //协议
                if (3 <= rtn.Length)
                {
                    // newDataHandle's parity tests read this stored protocol, so it must be set
                    // before those tests run.
                    myParam._deviceData.xdata.xdata.protocol = myParam.getProtocolPos(rtn[0]);

                    //IP
                    myParam.setSocketAIpAddr(rtn[1]);

                    //端口文件
                    myParam.setSocketAPort(rtn[2]);
                }
                return true ;
            }

            return false;
        }
        /// <summary>
        /// Reads the first socket's local port. A reply that is not a number in 0 to 65535 makes
        /// Convert.ToUInt16 throw instead of returning false.
        /// </summary>
        public bool querySocket_A1_Port(TCmdHead xCmd)
        {
            string _cmd = "";
            string _sendstring = "";
            string[] rtn = new string[6];

            _sendstring = "AT+LPORTA1\r\n";
            Param.netRequestErr _err = myParam.AT_QueryState(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                myParam._deviceData.xdata.xdata.localport = Convert.ToUInt16(rtn[0]);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Expects the fields in this order: mode, then IP, mask and gateway. A mode other than
        /// DHCP or STATIC leaves the DHCP field unchanged, and the addresses are still stored.
        /// </summary>
        public bool queryWannIp(TCmdHead xCmd)
        {//AT+WANN
            string _cmd = "";
            string _sendstring = "";
            string[] rtn = new string[6];

            _sendstring = "AT+WANN\r\n";
            Param.netRequestErr _err = myParam.AT_QueryState(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {if ("DHCP" == rtn[0])
            {
                myParam._deviceData.xdata.xdata.DHCP = 1;

            }
            else if ("STATIC" == rtn[0])
            {
                myParam._deviceData.xdata.xdata.DHCP = 0;
            }

               
                // The device IP goes to xdata.IP. doAddItem1 shows this in the local IP column.
                myParam._deviceData.xdata.IP = funs.IpToByte(rtn[1]);
                myParam._deviceData.xdata.xdata.mask = funs.IpToByte(rtn[2]);
                myParam._deviceData.xdata.xdata.gateway = funs.IpToByte(rtn[3]);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the echo setting: OFF stores 0, ON stores 1, any other text changes nothing. A
        /// timeout logs and may show the Timeout dialog.
        /// </summary>
        public void queryEchoFunc(TCmdHead xCmd)
        {
            string _cmd = "";
            string _sendstring = "";
            string[] rtn = new string[6];

            _sendstring = "AT+E\r\n";
            Param.netRequestErr _err = myParam.AT_QueryState(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                if (rtn[0] == "OFF")
                {
                    myParam._deviceData.xdata.xdata.echoFun = 0;
         

                }
                else if ("ON" == rtn[0])
                {
                    myParam._deviceData.xdata.xdata.echoFun = 1;
          

                }
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                // outtimerFlag 0 lets the dialog appear. ShowDialog blocks the caller until the
                // dialog closes, and it is placed 1100 by 768 pixels from the config window's
                // corner.
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Stores the search port and keyword from the reply. A port outside 0 to 65535 makes
        /// Convert.ToUInt16 throw, and nothing happens on a non-OK result.
        /// </summary>
        public static void searchPortAndKeyword(TCmdHead xCmd)
        {
            string _cmd = "";
            string _sendstring = "";
            string[] rtn = new string[6];

            _sendstring = "AT+LANDISC\r\n";
            Param.netRequestErr _err = myParam.AT_QueryState(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                myParam._deviceData.xdata.xdata.searchPort = Convert.ToUInt16(rtn[0]);
                myParam._deviceData.xdata.xdata.searchKeyword = rtn[1];
            }
        }
        /// <summary>
        /// Needs four entries in param. {"a","b","c","d"} sends "AT+WANN=a,b,c,d\r\n". The header
        /// always comes from TUdpServer.buff, whatever xcmdFlag says.
        /// </summary>
        public static void settingWanIpParam(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+WANN=" + param[0] + "," + param[1] + "," + param[2] + "," + param[3] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            // Both the sent text and the reply go to the config window's log, prefixed ">" and
            // "<".
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                // E810NetCfg.writeCmdCnt counts successful writes. Only NO_ERR raises it; any
                // other error leaves it as it was.
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        //设置A1第二步
        public static void settingEnsure1(string[] param)
        {
            // Sends AT+STORE with a header picked by xcmdFlag, and param is not read. Nothing is
            // logged, and success does not raise writeCmdCnt.
            string _cmd = "";
            string _sendstring = "AT+STORE\r\n";
            TCmdHead xCmd = new TCmdHead();
            // With xcmdFlag 0 the old listener's buffer supplies the header, with 1 the new one's.
            // Any other value leaves a default header.
            if (xcmdFlag == 0)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            }
            else if (1 == xcmdFlag)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
            }
            string[] rtn = new string[6];

            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);

            if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        //设置A2-A6第二步
        public static void settingEnsure(string[] param)
        {
            // Same command and header choice as settingEnsure1, but the exchange is written to the
            // log. Success still does not raise writeCmdCnt.
            string _cmd = "";
            string _sendstring = "AT+STORE" + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            if (xcmdFlag == 0)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            }
            else if (1 == xcmdFlag)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
            }
            string[] rtn = new string[6];

            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Needs two entries in param. {"a","b"} sends "AT+UARTPKT1=a,b\r\n". The header comes from
        /// TUdpServer.buff.
        /// </summary>
        public static void settingSubpackage(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+UARTPKT1=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        //设置模块DNS地址
        public static void settingModelDns(string[] param)
        {
            // Needs two entries in param and sends "AT+DNS=" followed by both, joined by a comma.
            // The header comes from TUdpServer.buff.
            string _cmd = "";
            string _sendstring = "AT+DNS=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);

            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 600;
                    ptn.Y = ptn.Y + 350;
                    out_form.Location = ptn;
                    // Show is modeless here, unlike most helpers. The method returns at once, and
                    // the dialog sits 600 by 350 pixels from the config window.
                    out_form.Show();
                }
            }
        }
        /// <summary>
        /// Needs five entries in param. {"a","b","c","d","e"} sends "AT+UART1=a,b,c,d,e\r\n". On
        /// timeout it opens the same modeless dialog as settingModelDns.
        /// </summary>
        public static void settingSerialParam(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+UART1=" + param[0] + "," + param[1] + "," + param[2] + "," + param[3] + "," + param[4] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 600;
                    ptn.Y = ptn.Y + 350;
                    out_form.Location = ptn;
                    out_form.Show();
                }
            }
        }


        /// <summary>
        /// Needs two entries in param and sends "AT+LANDISC=" followed by both. It passes mode 3 to
        /// AT_requestWriteParam where the other writes pass 1.
        /// </summary>
        public static void settingSearchPortAndKeyword(string[] param )
        {
            string _cmd = "";
            string _sendstring = "AT+LANDISC=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(3, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+UARTCLR=" with param[0]. It writes nothing to the log, though success still
        /// raises writeCmdCnt.
        /// </summary>
        public static void settingUart1BufferClear(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+UARTCLR=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Needs three entries in param. {"a","b","c"} sends "AT+SOCKA1=a,b,c\r\n", the write that
        /// matches querySocket_A1's three-field reply.
        /// </summary>
        public static void settingUart1SocketAParam(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+SOCKA1=" + param[0] + "," + param[1] + "," + param[2] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }

        }
        /// <summary>
        /// Sends "AT+LPORTA1=" with param[0], the write that matches querySocket_A1_Port.
        /// </summary>
        public static void settingUart1SocketAPortParam(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+LPORTA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+LPORTB1=" with param[0]. The header, logging and counting are the same as in
        /// the other write helpers.
        /// </summary>
        public static void settingUart1SocketBPortParam(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+LPORTB1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Needs three entries in param and sends "AT+SOCKB1=" with them comma-joined, the write
        /// that matches querySocket_B1.
        /// </summary>
        public static void settingUart1SocketBParam(string[] param)
        {
            TCmdHead xCmd = new TCmdHead();
            string _cmd = "";
            string _sendstring = "AT+SOCKB1=" + param[0] + "," + param[1] + "," + param[2] + "\r\n";
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+REGMODA1=" with param[0], using the header from TUdpServer.buff.
        /// </summary>
        public static void settingRegisterMode_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+REGMODA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+REGMODB1=" with param[0]; otherwise the same as the socket A version.
        /// </summary>
        public static void settingRegisterMode_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+REGMODB1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Needs two entries in param. {"a","b"} sends "AT+REGDATA1=a,b\r\n".
        /// </summary>
        public static void settingRegisterData_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+REGDATA1=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Needs two entries in param and sends "AT+REGDATB1=" with them comma-joined.
        /// </summary>
        public static void settingRegisterData_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+REGDATB1=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+HRTMODA1=" with param[0]. On timeout it shows the modal dialog.
        /// </summary>
        public static void settingHeartbeatMode_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+HRTMODA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+HRTMODB1=" with param[0].
        /// </summary>
        public static void settingHeartbeatMode_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+HRTMODB1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Needs two entries in param and sends "AT+HRTDATA1=" with them comma-joined.
        /// </summary>
        public static void settingHeartbeatContentAndFormat_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+HRTDATA1=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Needs two entries in param and sends "AT+HRTDATB1=" with them comma-joined.
        /// </summary>
        public static void settingHeartbeatContentAndFormat_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+HRTDATB1=" + param[0] + "," + param[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+HRTTIMA1=" with param[0]. The value text is sent exactly as given.
        /// </summary>
        public static void settingHeartbeatTime_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+HRTTIMA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+HRTTIMB1=" with param[0].
        /// </summary>
        public static void settingHeartbeatTime_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+HRTTIMB1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+SHORTMA1=" with param[0].
        /// </summary>
        public static void settingShortConnTime_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+SHORTMA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+SHORTMB1=" with param[0].
        /// </summary>
        public static void settingShortConnTime_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+SHORTMB1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+MODBUS=" with param[0], using the header from TUdpServer.buff.
        /// </summary>
        public static void settingModbusToTCPSwitch(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+MODBUS=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+UARTCLRA1=" with param[0], and logs the exchange, unlike
        /// settingUart1BufferClear.
        /// </summary>
        public static void settingUartClr_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+UARTCLRA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+UARTCLRB1=" with param[0].
        /// </summary>
        public static void settingUartClr_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+UARTCLRB1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Needs three entries in param. {"a","b","c"} sends "AT+KEPALVA1=a,b,c\r\n".
        /// </summary>
        public static void settingKeepalive_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+KEPALVA1=" + param[0] + "," + param[1] + "," + param[2] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Needs three entries in param and sends "AT+KEPALVB1=" with them comma-joined.
        /// </summary>
        public static void settingKeepalive_SocketB(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+KEPALVB1=" + param[0] + "," + param[1] + "," + param[2] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+CONMAXA1=" with param[0]. Only socket A has this write.
        /// </summary>
        public static void settingMaxCon_SocketA(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+CONMAXA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+EBTIOT=" with param[0].
        /// </summary>
        public static void settingCloudTrans(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+EBTIOT=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+KEPNEWA1=" with param[0].
        /// </summary>
        public static void settingKickAwayOldConnect(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+KEPNEWA1=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends "AT+TMORST=" with param[0].
        /// </summary>
        public static void settingOuttimeRestart(string[] param)
        {
            string _cmd = "";
            string _sendstring = "AT+TMORST=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+MID=" with param[0], the write that matches queryModeMID.
        /// </summary>
        public static void settingMID(string[] param)
        {
            string _cmd = "";
            // Replaces a null log text with an empty string before the AppendText calls below.
            newDevice.textBox3.Text = newDevice.textBox3.Text ?? "";
            string _sendstring = "AT+MID=" + param[0] + "\r\n";
            // The header here is a fresh TCmdHead and is not read from either receive buffer.
            TCmdHead xCmd = new TCmdHead();
            string[] rtn = new string[6];
            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Sends "AT+E=" with param[0], the write that matches queryEchoFunc.
        /// </summary>
        public static void settingEcho(string[] param)
        {
            string _cmd = "";
            newDevice.textBox3.Text = newDevice.textBox3.Text ?? "";
            string _sendstring = "AT+E=" + param[0] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _sendstring, ref _cmd, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _sendstring);
            newDevice.textBox3.AppendText("<" + _cmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The MAC text goes through Mac2Byte and byteToHexStr before sending. On error nothing is
        /// logged or shown, and the caller goes on to AT+STORE and restart regardless.
        /// </summary>
        public static void settingMacAddr1(string[] strParam)
        {
            string _strSendString = "";
            string strMac = funs.byteToHexStr(funs.Mac2Byte(strParam[0]));
            string _commandString = "AT+USERMAC=" + strMac + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            // The header comes from the buffer that xcmdFlag selects, as in settingEnsure1.
            if (xcmdFlag == 0)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            }
            else if (1 == xcmdFlag)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
            }
            string[] rtn = new string[6];
            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _commandString, ref _strSendString, ref rtn, xCmd);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
            }
        }

        /// <summary>
        /// Same command and header choice as settingMacAddr1, but it logs the exchange and may show
        /// the Timeout dialog.
        /// </summary>
        public static void settingMacAddr(string[] strParam)
        {
            string _strSendString = "";
            string strMac = funs.byteToHexStr(funs.Mac2Byte( strParam[0]));
            string _commandString = "AT+USERMAC=" + strMac + "\r\n";
            TCmdHead xCmd = new TCmdHead();

            if (xcmdFlag == 0)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            }
            else if (1 == xcmdFlag)
            {
                xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
            }
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _commandString, ref _strSendString, ref rtn, xCmd);
            newDevice.textBox3.AppendText(">" + _commandString);
            newDevice.textBox3.AppendText("<" + _strSendString);
            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Needs two entries in param and sends "AT+WEBPORT=" with them comma-joined. The exchange
        /// is not logged; only a timeout writes to the log.
        /// </summary>
        public static void settingWebPort(string[] strParam)
        {
            string _strSendString = "";
            string _commandString = "AT+WEBPORT=" + strParam[0] + "," + strParam[1] + "\r\n";
            TCmdHead xCmd = new TCmdHead();
            xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
            string[] rtn = new string[6];


            Param.netRequestErr _err = myParam.AT_requestWriteParam(1, _commandString, ref _strSendString, ref rtn, xCmd);

            if (Param.netRequestErr.NO_ERR == _err)
            {
                E810NetCfg.writeCmdCnt++;
                return;
            }
            else if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends AT+REBT through AT_QueryState with the caller's header. Only a timeout is handled,
        /// and other errors are silent.
        /// </summary>
        public static void requestRestart(TCmdHead xCmd)
        {
            string _strSendString = "";
            string _commandString = "AT+REBT\r\n";
            string[] rtn = new string[6];
            Param.netRequestErr _err = myParam.AT_QueryState(1, _commandString, ref _strSendString, ref rtn, xCmd);

            if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }

        }
        /// <summary>
        /// Sends AT+RESTORE the same way as requestRestart, with the same timeout handling.
        /// </summary>
        public static void requestRestore(TCmdHead xCmd)
        {
            string _strSendString = "";
            string _commandString = "AT+RESTORE\r\n";
            string[] rtn = new string[6];
            Param.netRequestErr _err = myParam.AT_QueryState(1, _commandString, ref _strSendString, ref rtn, xCmd);

            if (Param.netRequestErr.TIME_OUT == _err)
            {
                if (outtime.outtimerFlag == 0)
                {
                    newDevice.textBox3.AppendText("Timeout" + "\r\n");
                    outtime out_form = new outtime();
                    Point ptn = newDevice.Location;
                    ptn.X = ptn.X + 1100;
                    ptn.Y = ptn.Y + 768;
                    out_form.Location = ptn;
                    out_form.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Picks the local address that udpclient sends from, with a fresh random port on each
        /// change.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Random r = new Random();
            // Random.Next(5000, 60000) gives 5000 to 59999. Parse throws if the combo text is not
            // an address.
            udpclient.LocalIPEndPoint = new System.Net.IPEndPoint(IPAddress.Parse(toolStripComboBox1.Text), r.Next(5000, 60000));

        }
        /// <summary>
        /// Stops the old-path listener.
        /// </summary>
        public void UdpserverStop()
        {
            xServer.Stop();
        }
        /// <summary>
        /// 获取主机的IP 地址
        /// </summary>

        private void GetIP()
        {
            // Lists the host's own addresses from DNS.
            string name = Dns.GetHostName();
            toolStripComboBox1.Items.Clear(); //清除历史记录
            IPAddress[] addr = Dns.GetHostAddresses(name);

            for (int i = 0; i < addr.Length; i++)
            {
                // Keeps only 4-byte addresses, which are IPv4.
                if (addr[i].GetAddressBytes().Length == 4)
                {
                    toolStripComboBox1.Items.Add(addr[i].ToString());
                }
            }
            // Selecting index 0 triggers the endpoint handler. With no IPv4 address the index is
            // out of range, the exception is swallowed and no local endpoint is set.
            try { toolStripComboBox1.SelectedIndex = 0; }
            catch (Exception)
            {
            }           


        }
        //修改MAC地址
        private void toolStripButton4_Click(object sender, EventArgs e)
        {         
            // With no selected row it shows a message and stops. Otherwise only the first selected
            // row is used.
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(translate.getInfo("form1", "btn5_show"));
                return;
            }
            ListView.SelectedIndexCollection idx = listView1.SelectedIndices;
            netForm_Mac mac = new netForm_Mac();
            // The dialog opens holding the row's current MAC text.
            mac.setMac(listView1.Items[idx[0]].SubItems[1].Text);
            mac.ShowDialog();
            if (mac.DialogResult == DialogResult.OK)
            {
                if ("new" == (string)ht["newOrOldCmdFlag"])
                {
                    // Addresses the selected device before the three commands below go out.
                    firstMac = funs.Mac2Byte(listView1.Items[idx[0]].SubItems[1].Text);
                    settingMacAddr1(new string[] { mac.GetMac() });
                    // The new MAC is stored before the restart, and the 3 s sleep after restarting
                    // blocks the UI thread.
                    settingEnsure1(new string[2]);
                    TCmdHead xCmd = new TCmdHead();

                    if (xcmdFlag == 0)
                    {
                        xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
                    }
                    else if (1 == xcmdFlag)
                    {
                        xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
                    }
                    requestRestart(xCmd);
                    Thread.Sleep(3000);
                }
                else
                {
                    TCmdHead cmdHead = new TCmdHead();

                    // Old path: a header with cmd 766 and the row's current MAC, followed by the
                    // bytes of the new MAC.
                    cmdHead.cmd = 766;
                    cmdHead.mac = funs.Mac2Byte(listView1.Items[idx[0]].SubItems[1].Text);
                    byte[] key = new byte[12];
                    key = funs.Mac2Byte(mac.GetMac());
                    int buffer_size = Marshal.SizeOf(cmdHead);
                    // The frame is the struct bytes of the header followed by the key bytes, so
                    // its length is Marshal.SizeOf of the header plus the length that Mac2Byte
                    // returns.
                    byte[] data = funs.copybyte(funs.StructToBytes(cmdHead, buffer_size), key);
                    netdata_new _data = (netdata_new)listView1.Items[idx[0]].Tag;
                    udpclient.send(data);
                    // The row shows the new MAC at once, before any reply. The search that follows
                    // clears and rebuilds the list.
                    listView1.Items[idx[0]].SubItems[1].Text = mac.GetMac();
                }
                // Both paths finish with a full search, so the list reflects the device after the
                // change.
                toolStripButton1_Click(sender, e);
            }
        }
        //新设备配置页面
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Old path: it needs a selected row whose model column is not "unknown". The Tag must
            // hold a netdata_new.
            if ("old" == (string)ht["newOrOldCmdFlag"])
            {
                ListView listtemp = listView1;
                
                if (listView1.SelectedItems.Count == 0)
                {
                    MessageBox.Show(translate.getInfo("form1", "btn2_show"));
                    return;
                }
                ListView.SelectedIndexCollection idx = listView1.SelectedIndices;
                string mac = listtemp.Items[idx[0]].SubItems[1].Text;
              
                // Column 7 holds the model text, and "unknown" comes from doAddItem when Version
                // is past the Models table.
                if ("unknown" == listtemp.Items[idx[0]].SubItems[7].Text)
                {
                    MessageBox.Show(translate.getInfo("form1", "cmd_error"));
                    return;
                }
                netdata_new xdata = (netdata_new)listtemp.Items[idx[0]].Tag;

                netForm_Eth net_eth = new netForm_Eth();

                //串口监控的时候要关掉udp通讯
                xServer.Stop();
                net_eth._Mac = mac;
                // The dialog takes the row's endpoint and parsed settings.
                net_eth.IPEndPoint = xdata.ipEndPoint;
                net_eth.SetInfo(xdata.xdata);

                net_eth.E830_BaudVisibleSet(E830_ETH2A.E830ETH_Flag);
                net_eth.ShowDialog();

                // The old listener is restarted after the modal dialog closes.
                xServer.Start();
                netdata xdatatemp = xdata.xdata;
                // OK sends the edited settings. Cancel sends the dialog's _Netdata. Either way one
                // frame goes to the device.
                if (net_eth.DialogResult == DialogResult.OK)
                {
                    xdatatemp = net_eth.GetInfo();
                    flag = 1;
                }
                else
                {
                    xdatatemp = net_eth._Netdata;
                    flag = 0;
                }

                udpclient.send(mac, xdatatemp);

            }
            else
            {
                // New path: the selected row's model must equal the name from the last search
                // reply, so rows from another model do not open the window.
                if (listView1.SelectedItems.Count > 0 && listView1.SelectedItems[0].SubItems[7].Text == myParam._deviceData.xdata.xdata.strDeviceName)
                {
                    TCmdHead cmdHead = new TCmdHead();
                    if (xcmdFlag == 0)
                    {
                        cmdHead = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, cmdHead.GetType());
                    }
                    else if (1 == xcmdFlag)
                    {
                        cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cmdHead.GetType());
                    }
                    if (listView1.SelectedIndices != null && listView1.SelectedIndices.Count > 0)
                    {
                        ListView.SelectedIndexCollection idx = listView1.SelectedIndices;
                        // firstMac is set only when a row is selected, which the condition above
                        // already requires.
                        firstMac = funs.Mac2Byte(listView1.Items[idx[0]].SubItems[1].Text);
                    }
                    string _cmd = "";
                    string _sendstring = "";
                    string[] rtn = new string[3];
                    // The header for the query below comes from TUdpServer.buff whatever xcmdFlag
                    // is. It replaces the header chosen just above.
                    cmdHead = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, cmdHead.GetType());
                    // Mode 2 sends an empty command string with this header.
                    Param.netRequestErr _err = myParam.AT_QueryState(2, _sendstring, ref _cmd, ref rtn, cmdHead);
                  
                    if (Param.netRequestErr.NO_ERR == _err)
                    {
                        
                        // Opens and fills the window only once per search. A second double-click
                        // does nothing until a new search resets the flag.
                        if (0 == doubleBeatFlag)
                        {
                            doubleBeatFlag = 1;

                            newDevice.Show();
                            newDevice.timer1.Enabled = true;
                            cmdHead = new TCmdHead();
                            // The parameter queries use the new listener's header.
                            cmdHead = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, cmdHead.GetType());

                            // The six queries run in this order, each through
                            // newDevice.queryParam.
                            string[] tempString = new string[] { "AT+UART1", "AT+SOCKA1", "AT+SOCKB1", "AT+LPORTB1", "AT+LPORTA1", "AT+WANN" };

                            foreach (string i in tempString)
                            {
                                newDevice.queryParam(cmdHead, i);
                            }

                            newDevice.queryCloud();
                            newDevice.label1.Text = myParam._deviceData.xdata.xdata.strDeviceName + "-" + myParam._deviceData.xdata.xdata.strVersion;
                            // The window label joins the device name and version with "-", giving
                            // for example "ABC-V2.1".
                            newDevice.typeConfig();
                        }

                    }
                }
            }
        }



        /// <summary>
        /// A double-click on a row acts exactly like the configure button.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            toolStripButton2_Click(sender, e);
        }

        /// <summary>
        /// One-shot refresh: PatchUI arms the timer, and this tick clears the list, sends a fixed
        /// request and disables the timer until the next PatchUI.
        /// </summary>
        private void timer_PatchUI_Tick(object sender, EventArgs e)
        {
            listView1.Items.Clear();

            // The request is a fixed text encoded with Encoding.Default.
            udpclient.send(Encoding.Default.GetBytes("www.ixlator.comwww.ixlator.com"));

            timer_PatchUI.Enabled = false;



        }
        //重启设备
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // With no selected row it shows a message and stops. Otherwise only the first selected
            // row is used.
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(translate.getInfo("form1", "btn6_show"));
                return;
            }
            if ("new" == (string)ht["newOrOldCmdFlag"])
            {
                // Addresses the selected device, with the header from the buffer that xcmdFlag
                // selects.
                firstMac = funs.Mac2Byte(listView1.SelectedItems[0].SubItems[1].Text);
                TCmdHead xCmd = new TCmdHead();

                if (xcmdFlag == 0)
                {
                    xCmd = (TCmdHead)funs.ByteToStruct(TUdpServer.buff.Data, xCmd.GetType());
                }
                else if (1 == xcmdFlag)
                {
                    xCmd = (TCmdHead)funs.ByteToStruct(SubmenuTUdpServer3.newBuff.Data, xCmd.GetType());
                }

                requestRestart(xCmd);
                // Blocks the UI thread 3 s after the restart command and skips the old path below.
                Thread.Sleep(3000);
                return;
            }

            flag = 2;
            ListView.SelectedIndexCollection idx = listView1.SelectedIndices;
            // Old path: sends the udpclient.OLD_RESTART frame to the row's MAC text.
            udpclient.send(listView1.Items[idx[0]].SubItems[1].Text, udpclient.OLD_RESTART);
        }

        

        //清空所有设备
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Clears only the rows. macList and macCnt stay until the next search clears them.
            listView1.Items.Clear();
        }

        private void DeviceList_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {

            // Shows the shared search-settings window. Its port and command take effect at the
            // next search.
            search.Show();
        }

       
    }
}
