using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace netConfig
{
    /// <summary>
    /// Sends every frame from LocalIPEndPoint to RemoteIPEndPoint, the device address at the
    /// search port. Old-protocol frames are a TCmdHead followed, for a report or new settings, by
    /// the settings block that pack and unpack define.
    /// </summary>
    public static class udpclient
    {
        public const ushort OLD_REPORT = 1020;
        public const ushort OLD_SETTINGS = 1021;
        public const ushort OLD_RESTART = 1022;

        public static IPEndPoint RemoteIPEndPoint;
        public static IPEndPoint LocalIPEndPoint;

        public static void send(byte[] data)
        {
            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                s.EnableBroadcast = true;
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                s.Bind(LocalIPEndPoint);
                s.SendTo(data, RemoteIPEndPoint);
            }
        }

        /// <summary>
        /// New settings for the old-protocol module with this MAC.
        /// </summary>
        public static void send(string mac, netdata data)
        {
            send(funs.copybyte(head(mac, OLD_SETTINGS), pack(data)));
        }

        /// <summary>
        /// A bare old-protocol command, such as OLD_RESTART, for the module with this MAC.
        /// </summary>
        public static void send(string mac, ushort cmd)
        {
            send(head(mac, cmd));
        }

        private static byte[] head(string mac, ushort cmd)
        {
            TCmdHead cmdHead = new TCmdHead();
            cmdHead.cmd = cmd;
            cmdHead.mac = funs.Mac2Byte(mac);
            return funs.StructToBytes(cmdHead, Marshal.SizeOf(cmdHead));
        }

        /// <summary>
        /// The 32-byte settings block: protocol, domain_type, desc[4], objport, localport (both
        /// kept in network order), IP[4], mask[4], gateway[4], DHCP, baudrate, data_bits,
        /// parity_bit, stop_bit, Version, E_Version.
        /// </summary>
        public static byte[] pack(netdata data)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(data.protocol);
            w.Write(data.domain_type);
            w.Write(data.desc, 0, 4);
            w.Write(data.objport);
            w.Write(data.localport);
            w.Write(data.IP, 0, 4);
            w.Write(data.mask, 0, 4);
            w.Write(data.gateway, 0, 4);
            w.Write(data.DHCP);
            w.Write(data.baudrate);
            w.Write(data.data_bits);
            w.Write(data.parity_bit);
            w.Write(data.stop_bit);
            w.Write(data.Version);
            w.Write(data.E_Version);
            return stream.ToArray();
        }

        /// <summary>
        /// Reads the settings block that follows the TCmdHead of an old-protocol report.
        /// </summary>
        public static netdata unpack(byte[] frame)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(frame, 8, frame.Length - 8));
            netdata data = new netdata();
            data.protocol = r.ReadByte();
            data.domain_type = r.ReadByte();
            data.desc = r.ReadBytes(4);
            data.objport = r.ReadUInt16();
            data.localport = r.ReadUInt16();
            data.IP = r.ReadBytes(4);
            data.mask = r.ReadBytes(4);
            data.gateway = r.ReadBytes(4);
            data.DHCP = r.ReadByte();
            data.baudrate = r.ReadUInt32();
            data.data_bits = r.ReadByte();
            data.parity_bit = r.ReadByte();
            data.stop_bit = r.ReadByte();
            data.Version = r.ReadByte();
            data.E_Version = r.ReadByte();
            return data;
        }
    }
}
