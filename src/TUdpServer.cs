using System;
using System.Net;

namespace netConfig
{
    /// <summary>
    /// The first listener. It keeps the last datagram for the search, tells a new-protocol module
    /// (cmd 0x01ED) from an old-protocol one, and lists old-protocol modules as they report.
    /// </summary>
    public class TUdpServer : udpserver
    {
        public static UDPPacketBuffer buff = new UDPPacketBuffer();
        public static bool dataRecvFlag = false;
        public DeviceList UIForm;

        public TUdpServer(int port)
            : base(port)
        {
            System.Console.WriteLine("Server Start...@" + port);
        }

        protected override void PacketReceived(UDPPacketBuffer buffer)
        {
            TCmdHead head = (TCmdHead)funs.ByteToStruct(buffer.Data, typeof(TCmdHead));
            // The tool's own AT frames and search text come back on a broadcast.
            if (head.cmd == 0x01ee || head.cmd == 0x7777)
            {
                return;
            }
            if (head.cmd == 0x01ED)
            {
                UIForm.ht["newOrOldCmdFlag"] = "new";
                string mac = funs.Byte2Mac(head.mac);
                if (Array.IndexOf(DeviceList.macList, mac, 0, DeviceList.macCnt) < 0 && DeviceList.macCnt < DeviceList.macList.Length)
                {
                    DeviceList.macList[DeviceList.macCnt++] = mac;
                }
            }
            else if (head.cmd == udpclient.OLD_REPORT)
            {
                IPEndPoint remote = (IPEndPoint)buffer.RemoteEndPoint;
                DeviceList.myParam._deviceData.xCmd = head;
                DeviceList.myParam._deviceData.xdata.xdata = udpclient.unpack(buffer.Data);
                DeviceList.myParam._deviceData.xdata.IP = remote.Address.GetAddressBytes();
                DeviceList.myParam._deviceData.xdata.ipEndPoint = remote;
                UIForm._doAddItem(DeviceList.myParam._deviceData);
            }
            else if (head.cmd == udpclient.OLD_SETTINGS || head.cmd == udpclient.OLD_RESTART)
            {
                // The module restarts with its new settings: list the modules again.
                UIForm._doClearList(0);
                UIForm._doPatchUI(1000);
            }
            buff = buffer;
            dataRecvFlag = true;
        }

        protected override void PacketSent(UDPPacketBuffer buffer, int bytesSent) { }
    }
}
