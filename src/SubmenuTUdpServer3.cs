/*
 * Handles incoming UDP packets by recording each sender's MAC in the shared DeviceList table.
 * Packets with commands 0x01ee or 0x7777 stop after that step. For all other packets, the sender's
 * IP goes into the device parameters and the packet is handed to other code through static fields.
 * dataRecvFlag is set here but never cleared here.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
namespace netConfig
{
    public  class SubmenuTUdpServer3 : udpserver
    {
        public static UDPPacketBuffer newBuff;
        public static bool dataRecvFlag = false;
        public static int requestCnt = 3;
        public static  int firstRecv3Flag = 0;
        public static byte haveMac = 0;
        public SubmenuTUdpServer3(int port)
            : base(port)
        {
            newBuff = new UDPPacketBuffer();
            System.Console.WriteLine("Server Start...@" + port);
        }

        protected override void PacketReceived(UDPPacketBuffer buffer)
        {
            // The MAC from this header is compared as text against the stored list.
            TCmdHead head = (TCmdHead)funs.ByteToStruct(buffer.Data, typeof(TCmdHead));//数据转结构体

            haveMac = 0;
            for (int i = 0; i < DeviceList.macCnt; i++)
            {
                if (funs.Byte2Mac(head.mac) == DeviceList.macList[i]
                    || funs.Byte2Mac(head.mac) == "77-2E-63-64-65-62"
                    )
                {
                    haveMac = 1;
                    break;
                }
            }
            // A MAC is appended only if it is not yet listed, is not the fixed excluded MAC, and a
            // free slot remains. Once the list is full, further new MACs are dropped.
            if (haveMac == 0
                && funs.Byte2Mac(head.mac) != "77-2E-63-64-65-62"
                && DeviceList.macCnt >= 0
                && DeviceList.macCnt < DeviceList.macList.Length
                )
            {
                DeviceList.macList[DeviceList.macCnt] = funs.Byte2Mac(head.mac);
                DeviceList.macCnt += 1;
            }

            // These commands return after MAC recording, so they never set the flag, IP or buffer.
            if (head.cmd == 0x01ee //广播
                || head.cmd == 0x7777
                )
            {
                return;
            }

            IPEndPoint Remoteip = (IPEndPoint)buffer.RemoteEndPoint;
            // The IP is overwritten on every non-broadcast packet, so only the latest sender is
            // kept.
            DeviceList.myParam._deviceData.xdata.IP = Remoteip.Address.GetAddressBytes();
            dataRecvFlag = true;
            // The stored buffer is replaced by the received one.
            newBuff = buffer;
        }

        protected override void PacketSent(UDPPacketBuffer buffer, int bytesSent) { }
    }


}
