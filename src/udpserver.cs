using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace netConfig
{
    /// <summary>
    /// One received datagram, zero padded to the buffer's fixed size.
    /// </summary>
    public class UDPPacketBuffer
    {
        public const int BUFFER_SIZE = 2048;
        public byte[] Data = new byte[BUFFER_SIZE];
        public EndPoint RemoteEndPoint;
    }

    /// <summary>
    /// Listens on a port on all addresses and hands each datagram, in a fresh buffer, to
    /// PacketReceived on its own thread. Other listeners may share the port.
    /// </summary>
    public abstract class udpserver
    {
        private int port;
        private Socket socket;

        public udpserver(int port)
        {
            this.port = port;
        }

        public void Start()
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            s.Bind(new IPEndPoint(IPAddress.Any, port));
            socket = s;
            Thread thread = new Thread(() => ReceiveLoop(s));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }

        private void ReceiveLoop(Socket s)
        {
            while (true)
            {
                UDPPacketBuffer buffer = new UDPPacketBuffer();
                buffer.RemoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    s.ReceiveFrom(buffer.Data, ref buffer.RemoteEndPoint);
                }
                catch (Exception)
                {
                    // Stop closed the socket.
                    return;
                }
                PacketReceived(buffer);
            }
        }

        protected abstract void PacketReceived(UDPPacketBuffer buffer);

        protected abstract void PacketSent(UDPPacketBuffer buffer, int bytesSent);
    }
}
