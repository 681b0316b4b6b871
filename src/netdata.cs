/*
 * Plain value types that carry a module's settings between frames and forms. netdata holds
 * numbers, byte arrays for addresses and strings. netdata_new adds the address the module answered
 * from, and netdata_ex_new adds the frame head. Because these are structs, copies share their
 * arrays and IPEndPoint, so changing an array's contents through one copy shows in the others.
 */
using System;
using System.Net;

namespace netConfig
{
    /// <summary>
    /// Settings of one module. Fields ending in B belong to socket B. In old-protocol frames the
    /// ports are kept in network order (see udpclient.pack).
    /// </summary>
    public struct netdata
    {
        public byte DHCP;
        /// <summary>
        /// The model number, counted from 1: RF.Models[Version - 1] names it, so 1 gives NET-TTL-1.
        /// </summary>
        public byte Version;
        public byte E_Version;
        public byte HearFormat;
        public byte HearFormatB;
        public byte HeartStatus;
        public byte HeartStatusB;
        public byte clear;
        public byte clearB;
        public byte cloudFunSwitch;
        public byte data_bits;
        public byte parity_bit;
        public byte stop_bit;
        public byte domain_type;
        public byte domain_typeB;
        public byte echoFun;
        /// <summary>
        /// 0 is shown as no flow control (NFC); serialAdvancedWidget shows any other value as FC.
        /// </summary>
        public byte flowctrl;
        public byte kickAwayOldConnect;
        /// <summary>
        /// serialAdvancedWidget shows 1 as ON and any other value as OFF.
        /// </summary>
        public byte modbusRtuConvertTcpSwitch;
        public byte protocol;
        public byte protocolB;
        public byte regFormat;
        public byte regFormatB;
        public byte reg_send_mode;
        public byte reg_send_modeB;

        public ushort localport;
        public ushort localportB;
        public ushort objport;
        public ushort objportB;
        public ushort HeartTime;
        public ushort HeartTimeB;
        public ushort keepaliveFailCnt;
        public ushort keepaliveFailCntB;
        public ushort keepaliveMessageIntervalTimer;
        public ushort keepaliveMessageIntervalTimerB;
        public ushort keepaliveSwitchAndTimer;
        public ushort keepaliveSwitchAndTimerB;
        public ushort maxConnectCount;
        public ushort packLength;
        public ushort packTimer;
        public ushort searchPort;
        public ushort shortConnectTimer;
        public ushort shortConnectTimerB;
        public ushort time_root;

        /// <summary>
        /// Bits per second; netForm_Eth edits it as a plain number with no byte swapping.
        /// </summary>
        public uint baudrate;
        public uint baudrateA;

        /// <summary>
        /// Arrays are null in a default value. The code that fills them sets their length, such as
        /// the four bytes funs.IpToByte gives for desc.
        /// </summary>
        public byte[] IP;
        public byte[] IPB;
        public byte[] desc;
        public byte[] descB;
        public byte[] mask;
        public byte[] gateway;
        public byte[] Heartbeat;
        public byte[] HeartbeatB;
        public byte[] dnsServer;
        public byte[] dnsServerBack;
        public byte[] reg_data;
        public byte[] reg_dataB;
        public byte[] dnsIP;

        public string strDesc;
        public string strDescB;
        public string strDeviceName;
        public string strVersion;
        public string strUserDeviceName;
        public string searchKeyword;
        public string snSerialNumber;
        public string[] wannDhcpStr;
    }

    /// <summary>
    /// A module's settings with the address it answered from.
    /// </summary>
    public struct netdata_new
    {
        public netdata xdata;
        /// <summary>
        /// TUdpServer sets this from the sender address of the datagram, apart from any IP inside
        /// xdata.
        /// </summary>
        public byte[] IP;
        /// <summary>
        /// The full sender endpoint, port included, as the listener received it.
        /// </summary>
        public IPEndPoint ipEndPoint;
    }

    /// <summary>
    /// A module's frame head with its settings.
    /// </summary>
    public struct netdata_ex_new
    {
        /// <summary>
        /// As TUdpServer fills it, mac holds the reporting module's MAC.
        /// </summary>
        public TCmdHead xCmd;
        public netdata_new xdata;
    }
}
