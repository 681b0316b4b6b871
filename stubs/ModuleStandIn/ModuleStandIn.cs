// Stands in for the hardware serial-to-Ethernet module on this machine; not part of the tool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ModuleStandIn
{
    /// <summary>
    /// Two emulated modules behind one address. Each module listens on its search port, answers
    /// the search text and the AT frames addressed to its MAC (new protocol), or with the old
    /// protocol's binary report and acknowledgements (old). Replies go to the sender's address at
    /// the search port. One thread receives and answers everything.
    /// </summary>
    public class ModuleStandIn
    {
        public const string DiscoveryText = "www.ixlator.comwww.ixlator.com";
        private const ushort OldReport = 1020;
        private const ushort OldSettings = 1021;
        private const ushort OldRestart = 1022;
        private const ushort OldMacChange = 766;
        private static readonly Encoding Gbk = GetGbk();

        private readonly IPAddress address;
        private readonly int port;
        private readonly bool old;
        private readonly List<Module> modules = new List<Module>();
        private readonly Dictionary<int, Socket> sockets = new Dictionary<int, Socket>();
        private readonly HashSet<int> unbound = new HashSet<int>();
        private readonly object gate = new object();
        private Thread thread;
        private volatile bool running;

        public ModuleStandIn(string bindAddress, int port, bool old)
        {
            address = IPAddress.Parse(bindAddress);
            this.port = port;
            this.old = old;
            for (int i = 1; i <= 2; i++)
            {
                Module m = new Module(i, port);
                m.OldBlock = OldBlock(m, (byte)i);
                modules.Add(m);
            }
        }

        public IList<Module> Modules
        {
            get { return modules; }
        }

        /// <summary>Binds the search port(s) at once, then answers on a background thread.</summary>
        public void Start()
        {
            SyncSockets();
            running = true;
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
            Log("stand-in for " + (old ? "old" : "new") + "-protocol modules on " + address + ":" + port + ", MACs "
                + string.Join(", ", modules.Select(m => BitConverter.ToString(m.Mac))));
        }

        /// <summary>Stops answering and closes every socket before it returns.</summary>
        public void Stop()
        {
            running = false;
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
            thread = null;
            foreach (Socket s in sockets.Values)
            {
                s.Close();
            }
            sockets.Clear();
        }

        /// <summary>
        /// Runs a command line on module 1 or 2 as if it came in an AT frame, and gives the reply
        /// line; lets a test read or set a module's settings directly.
        /// </summary>
        public string Ask(int module, string line)
        {
            lock (gate)
            {
                bool restart;
                string reply = modules[module - 1].Run(line, out restart);
                if (restart)
                {
                    modules[module - 1].Restart();
                }
                return reply;
            }
        }

        private void Loop()
        {
            byte[] buffer = new byte[2048];
            while (running)
            {
                // A restart may have moved a module to another search port.
                SyncSockets();
                List<Socket> ready = sockets.Values.ToList();
                if (ready.Count == 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                Socket.Select(ready, null, null, 50000);
                foreach (Socket s in ready)
                {
                    try
                    {
                        EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        int n = s.ReceiveFrom(buffer, ref from);
                        byte[] frame = buffer.Take(n).ToArray();
                        int at = ((IPEndPoint)s.LocalEndPoint).Port;
                        Log("<- " + from + " on port " + at + ": " + Show(frame));
                        IPEndPoint to = new IPEndPoint(((IPEndPoint)from).Address, at);
                        lock (gate)
                        {
                            if (old)
                            {
                                OldFrame(s, to, frame);
                            }
                            else
                            {
                                NewFrame(s, to, frame);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Log("   failed: " + e.Message);
                    }
                }
            }
        }

        private void NewFrame(Socket s, IPEndPoint to, byte[] frame)
        {
            int at = to.Port;
            if (frame.Length >= 8 && frame[0] == 0xEE && (frame[1] == 0x00 || frame[1] == 0x01))
            {
                byte[] mac = frame.Skip(2).Take(6).ToArray();
                Module m = modules.FirstOrDefault(x => x.Port == at && x.Mac.SequenceEqual(mac));
                if (m == null)
                {
                    Log("   no module here has MAC " + BitConverter.ToString(mac));
                    return;
                }
                if (frame[1] == 0x00)
                {
                    Send(s, to, Head(0xED, 0x00, m.Mac), new byte[0]);
                    return;
                }
                // The command line runs to its CRLF; the echo is the line exactly as received.
                int end = Find(frame, 8, new byte[] { 0x0D, 0x0A });
                int stop = end < 0 ? frame.Length : end;
                while (end < 0 && stop > 8 && frame[stop - 1] == 0)
                {
                    stop--;
                }
                byte[] echo = frame.Skip(8).Take((end < 0 ? stop : end + 2) - 8).ToArray();
                string line = Gbk.GetString(frame, 8, stop - 8);
                bool echoOn = m.Echo;
                bool restart;
                string reply = m.Run(line, out restart);
                byte[] text = Gbk.GetBytes("\r\n" + reply + "\r\n");
                Send(s, to, Head(0xED, 0x01, m.Mac), echoOn ? echo.Concat(text).ToArray() : text);
                if (restart)
                {
                    m.Restart();
                    Log("   module " + m.Number + " restarted: MAC " + BitConverter.ToString(m.Mac) + ", search port "
                        + m.Port + ", search text \"" + m.Keyword + "\"");
                }
                return;
            }
            string search = Gbk.GetString(frame).TrimEnd('\0');
            foreach (Module m in modules.Where(x => x.Port == at && x.Keyword == search))
            {
                Send(s, to, Head(0xED, 0x01, m.Mac), Gbk.GetBytes("\r\n+OK=" + Module.Name + "-V" + Module.Version + "\r\n"));
            }
        }

        private void OldFrame(Socket s, IPEndPoint to, byte[] frame)
        {
            string text = Encoding.ASCII.GetString(frame).TrimEnd('\0');
            if (text == modules[0].Keyword || text == DiscoveryText)
            {
                foreach (Module m in modules)
                {
                    Send(s, to, OldHead(OldReport, m.Mac), m.OldBlock);
                }
                return;
            }
            ushort cmd = frame.Length >= 8 ? BitConverter.ToUInt16(frame, 0) : (ushort)0;
            Module mod = frame.Length >= 8 ? modules.FirstOrDefault(x => x.Mac.SequenceEqual(frame.Skip(2).Take(6))) : null;
            if (mod == null || (cmd != OldSettings && cmd != OldRestart && cmd != OldMacChange))
            {
                Log("   ignored (not a frame for these old-protocol modules)");
                return;
            }
            if (cmd == OldSettings)
            {
                byte[] b = frame.Skip(8).Take(32).ToArray();
                if (b.Length < 32 || b[0] > 3 || b[1] > 1 || b[22] > 1 || b[27] > 2 || b[28] > 2 || b[29] > 1
                    || BitConverter.ToUInt32(b, 23) == 0)
                {
                    Log("   settings block rejected");
                    return;
                }
                // The module keeps its own model (Version) and firmware version (E_Version).
                Array.Copy(b, 0, mod.OldBlock, 0, 30);
            }
            else if (cmd == OldMacChange)
            {
                if (frame.Length < 14)
                {
                    Log("   MAC change without a new MAC ignored");
                    return;
                }
                mod.Mac = frame.Skip(8).Take(6).ToArray();
            }
            Send(s, to, OldHead(cmd, mod.Mac), new byte[0]);
        }

        /// <summary>
        /// Old-protocol settings block (32 bytes, little-endian unless said): 0 protocol (0 TCP
        /// Client, 1 TCP Server, 2 UDP Client, 3 UDP Server), 1 domain_type (0), 2-5 target IP,
        /// 6-7 target port (big-endian), 8-9 local port (big-endian), 10-13 IP, 14-17 mask,
        /// 18-21 gateway, 22 DHCP, 23-26 baud rate, 27 data bits code (7, 8, 9), 28 parity code
        /// (NONE, ODD, EVEN), 29 stop bits code (1, 2), 30 Version (model, from 1), 31 E_Version
        /// (0x12 is V1.2). Built from the module's default settings.
        /// </summary>
        private static byte[] OldBlock(Module m, byte model)
        {
            string[] sock = m.Get("SOCKA1");
            string[] wann = m.Get("WANN");
            string[] uart = m.Get("UART1");
            List<byte> b = new List<byte>();
            b.Add((byte)Array.IndexOf(new[] { "TCPC", "TCPS", "UDPC", "UDPS" }, sock[0]));
            b.Add(0);
            b.AddRange(IPAddress.Parse(sock[1]).GetAddressBytes());
            b.AddRange(BigEndian(int.Parse(sock[2])));
            b.AddRange(BigEndian(int.Parse(m.Get("LPORTA1")[0])));
            for (int i = 1; i <= 3; i++)
            {
                b.AddRange(IPAddress.Parse(wann[i]).GetAddressBytes());
            }
            b.Add((byte)(wann[0] == "DHCP" ? 1 : 0));
            b.AddRange(BitConverter.GetBytes(uint.Parse(uart[0])));
            b.Add((byte)Array.IndexOf(new[] { "7", "8", "9" }, uart[1]));
            b.Add((byte)Array.IndexOf(new[] { "NONE", "ODD", "EVEN" }, uart[3]));
            b.Add((byte)Array.IndexOf(new[] { "1", "2" }, uart[2]));
            b.Add(model);
            b.Add(0x12);
            return b.ToArray();
        }

        /// <summary>Binds each search port the modules use, and closes those no module uses.</summary>
        private void SyncSockets()
        {
            HashSet<int> ports = new HashSet<int>(old ? new[] { port } : modules.Select(m => m.Port));
            foreach (int p in sockets.Keys.Where(k => !ports.Contains(k)).ToList())
            {
                sockets[p].Close();
                sockets.Remove(p);
                Log("   closed port " + p);
            }
            foreach (int p in ports.Where(k => !sockets.ContainsKey(k) && !unbound.Contains(k)).ToList())
            {
                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                try
                {
                    s.Bind(new IPEndPoint(address, p));
                }
                catch (SocketException e)
                {
                    s.Close();
                    // Start reports it; later a module that moved there stays unreachable.
                    if (!running)
                    {
                        throw;
                    }
                    unbound.Add(p);
                    Log("   cannot listen on " + address + ":" + p + ": " + e.Message);
                    continue;
                }
                sockets[p] = s;
                Log("   listening on " + address + ":" + p);
            }
        }

        private static byte[] Head(byte a, byte b, byte[] mac)
        {
            return new[] { a, b }.Concat(mac).ToArray();
        }

        private static byte[] OldHead(ushort cmd, byte[] mac)
        {
            return BitConverter.GetBytes(cmd).Concat(mac).ToArray();
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>Sends head + body; a new-protocol reply gets 8 zero bytes of padding.</summary>
        private void Send(Socket s, IPEndPoint to, byte[] head, byte[] body)
        {
            byte[] frame = head.Concat(body).Concat(new byte[old ? 0 : 8]).ToArray();
            s.SendTo(frame, to);
            Log("-> " + to + ": " + Show(frame));
        }

        private static int Find(byte[] data, int from, byte[] what)
        {
            for (int i = from; i + what.Length <= data.Length; i++)
            {
                if (data.Skip(i).Take(what.Length).SequenceEqual(what))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Hex, then the printable text ("\r", "\n" spelled out, other bytes as ".").</summary>
        private static string Show(byte[] frame)
        {
            int len = frame.Length;
            while (len > 0 && frame[len - 1] == 0)
            {
                len--;
            }
            StringBuilder text = new StringBuilder();
            foreach (byte b in frame.Take(len))
            {
                text.Append(b == 0x0D ? "\\r" : b == 0x0A ? "\\n" : b >= 0x20 && b < 0x7F ? ((char)b).ToString() : ".");
            }
            string pad = len < frame.Length ? " +" + (frame.Length - len) + " zero bytes" : "";
            return BitConverter.ToString(frame, 0, len).Replace("-", " ") + pad + " | " + text;
        }

        private static void Log(string line)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
        }

        private static Encoding GetGbk()
        {
            try
            {
                return Encoding.GetEncoding("GBK");
            }
            catch (Exception)
            {
                return Encoding.ASCII;
            }
        }
    }
}
