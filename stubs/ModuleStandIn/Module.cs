// Stands in for the hardware serial-to-Ethernet module on this machine; not part of the tool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ModuleStandIn
{
    /// <summary>
    /// One emulated module: its settings as they are now, as saved by AT+STORE, and the MAC,
    /// search port and search text it runs with since its last start. A write changes the
    /// settings at once (AT+E too: the echo follows it from the next command); AT+USERMAC and
    /// AT+LANDISC only take effect when the module starts again, so they need AT+STORE then
    /// AT+REBT. AT+RESTORE puts the defaults in both the current and the saved settings, and
    /// AT+REBT then starts with them (factory MAC, search port and text).
    /// </summary>
    public class Module
    {
        public const string Name = "NETCFG-T1";
        public const string Version = "1.2";

        /// <summary>
        /// Command, the kinds of its fields (see Valid), module 1's default, module 2's default.
        /// Each of these commands is a stored setting: a query returns the values, a write checks
        /// and stores them. AT+SOCKA1/B1 are stored here too but answered by SocketReply.
        /// </summary>
        private static readonly string[][] Table =
        {
            new[] { "WANN", "DHCP|STATIC ip mask ip", "STATIC,192.168.1.101,255.255.255.0,192.168.1.1", "STATIC,192.168.1.102,255.255.255.0,192.168.1.1" },
            new[] { "DNS", "ip ip", "192.168.1.1,192.168.1.254", "192.168.1.1,192.168.1.254" },
            new[] { "UART1", "n:300:3000000 7|8|9 1|2 NONE|ODD|EVEN NFC|FC", "115200,8,1,NONE,NFC", "9600,8,1,EVEN,NFC" },
            new[] { "UARTPKT1", "n:0:65535 n:0:65535", "512,50", "1024,20" },
            new[] { "SOCKA1", "TCPS|TCPC|UDPS|UDPC addr port", "TCPC,192.168.1.100,8886", "TCPS,192.168.1.100,8886" },
            new[] { "SOCKB1", "TCPS|TCPC|UDPS|UDPC addr port", "UDPC,192.168.1.200,9000", "UDPS,192.168.1.200,9000" },
            new[] { "LPORTA1", "port", "8887", "8887" },
            new[] { "LPORTB1", "port", "9001", "9002" },
            new[] { "REGMODA1", "OFF|EMBMAC|EMBCSTM|OLIMAC|OLICSTM", "OFF", "OLIMAC" },
            new[] { "REGMODB1", "OFF|EMBMAC|EMBCSTM|OLIMAC|OLICSTM", "OFF", "OFF" },
            new[] { "REGDATA1", "text:64 HEX|ASCII", "register,ASCII", "7265676973746572,HEX" },
            new[] { "REGDATB1", "text:64 HEX|ASCII", "register,ASCII", "register,ASCII" },
            new[] { "HRTMODA1", "COM|NET", "NET", "COM" },
            new[] { "HRTMODB1", "COM|NET", "NET", "NET" },
            new[] { "HRTDATA1", "text:40 HEX|ASCII", "heartbeat,ASCII", "AABBCC,HEX" },
            new[] { "HRTDATB1", "text:40 HEX|ASCII", "heartbeat,ASCII", "heartbeat,ASCII" },
            new[] { "HRTTIMA1", "n:0:65535", "30", "60" },
            new[] { "HRTTIMB1", "n:0:65535", "30", "30" },
            new[] { "SHORTMA1", "n:0:65535", "0", "10" },
            new[] { "SHORTMB1", "n:0:65535", "0", "0" },
            new[] { "UARTCLR", "ON|OFF", "OFF", "OFF" },
            new[] { "UARTCLRA1", "ON|OFF", "OFF", "ON" },
            new[] { "UARTCLRB1", "ON|OFF", "OFF", "OFF" },
            new[] { "CONMAXA1", "n:1:8", "4", "8" },
            new[] { "KEPALVA1", "n:0:65535 n:0:65535 n:0:65535", "15,3,1", "30,5,0" },
            new[] { "KEPALVB1", "n:0:65535 n:0:65535 n:0:65535", "15,3,1", "15,3,1" },
            new[] { "KEPNEWA1", "ON|OFF", "ON", "OFF" },
            new[] { "MODBUS", "ON|OFF", "OFF", "ON" },
            new[] { "TMORST", "n:0:65535", "0", "3600" },
            new[] { "EBTIOT", "ON|OFF", "OFF", "ON" },
            new[] { "MID", "text:40", "module1", "module2" },
            new[] { "E", "ON|OFF", "ON", "ON" },
            new[] { "LANDISC", "uport text:40", "{port},www.ixlator.com", "{port},www.ixlator.com" },
            new[] { "WEBPORT", "uport text:40", "80,admin", "8080,admin" },
            new[] { "USERMAC", "mac", "{mac}", "{mac}" },
        };
        private static readonly string[] ReadOnly = { "MAC", "VER", "INFO", "SN", "H" };

        public readonly int Number;
        /// <summary>In use since the last start; AT+USERMAC and AT+LANDISC change them at a restart.</summary>
        public byte[] Mac;
        public int Port;
        public string Keyword;
        /// <summary>Old-protocol settings block (see ModuleStandIn.OldBlock for the layout).</summary>
        public byte[] OldBlock;
        private Dictionary<string, string[]> now;
        private Dictionary<string, string[]> saved;
        private readonly Dictionary<string, string[]> defaults = new Dictionary<string, string[]>();

        /// <summary>number is 1 or 2; port is the search port the module starts on.</summary>
        public Module(int number, int port)
        {
            Number = number;
            string mac = "00123456780" + number;
            foreach (string[] row in Table)
            {
                defaults[row[0]] = row[1 + number].Replace("{port}", port.ToString()).Replace("{mac}", mac).Split(',');
            }
            saved = Copy(defaults);
            Restart();
        }

        /// <summary>
        /// Takes the saved settings, as the module does when it starts; unsaved writes are lost.
        /// </summary>
        public void Restart()
        {
            now = Copy(saved);
            Mac = Hex(now["USERMAC"][0]);
            Port = int.Parse(now["LANDISC"][0]);
            Keyword = now["LANDISC"][1];
        }

        public bool Echo
        {
            get { return now["E"][0] == "ON"; }
        }

        public string[] Get(string command)
        {
            return now[command];
        }

        /// <summary>
        /// Runs one command line ("AT+CMD" or "AT+CMD=v1,v2", without CRLF) and gives the reply
        /// line: "+OK=v1,v2", "+OK" or "+ERR=n" (1 unknown command, 2 wrong number of fields,
        /// 3 a value the command can't take, 4 a value given to a command that takes none).
        /// restart is set for AT+REBT: the caller restarts the module after sending the reply.
        /// </summary>
        public string Run(string line, out bool restart)
        {
            restart = false;
            if (line.ToUpperInvariant() == "AT")
            {
                return "+OK";
            }
            if (!line.StartsWith("AT+", StringComparison.OrdinalIgnoreCase))
            {
                return "+ERR=1";
            }
            int eq = line.IndexOf('=');
            string name = (eq < 0 ? line.Substring(3) : line.Substring(3, eq - 3)).ToUpperInvariant();
            string[] values = eq < 0 ? null : line.Substring(eq + 1).Split(',');
            if (name == "ECHO")
            {
                name = "E";
            }
            if ((name == "STORE" || name == "REBT" || name == "RESTORE" || ReadOnly.Contains(name)) && values != null)
            {
                return "+ERR=4";
            }
            switch (name)
            {
                case "STORE":
                    saved = Copy(now);
                    return "+OK";
                case "REBT":
                    restart = true;
                    return "+OK";
                case "RESTORE":
                    now = Copy(defaults);
                    saved = Copy(defaults);
                    return "+OK";
                case "MAC":
                    return "+OK=" + BitConverter.ToString(Mac).Replace("-", "");
                case "VER":
                    return "+OK=V" + Version;
                case "INFO":
                    return "+OK=" + Name + "-V" + Version;
                case "SN":
                    return "+OK=NC2024000" + Number;
                case "H":
                    return "+OK=" + string.Join(",", Table.Select(r => r[0]).Concat(ReadOnly).Concat(new[] { "STORE", "REBT", "RESTORE" }));
            }
            if (!now.ContainsKey(name))
            {
                return "+ERR=1";
            }
            bool socket = name == "SOCKA1" || name == "SOCKB1";
            string lport = socket ? "LPORT" + name.Substring(4) : null;
            if (values == null)
            {
                string[] v = now[name];
                // A server socket reports the module's own address and its local port, as the
                // tool reads them (Param.setSocketAIpAddr / setSocketAPort, even protocols).
                if (socket && v[0].EndsWith("S"))
                {
                    v = new[] { v[0], now["WANN"][1], now[lport][0] };
                }
                return "+OK=" + string.Join(",", v);
            }
            string[] kinds = Table.First(r => r[0] == name)[1].Split(' ');
            if (values.Length != kinds.Length)
            {
                return "+ERR=2";
            }
            for (int i = 0; i < kinds.Length; i++)
            {
                if (!Valid(kinds[i], values[i]))
                {
                    return "+ERR=3";
                }
                values[i] = Normal(kinds[i], values[i]);
                // Content given as HEX must be hex digits in pairs.
                if (values[i] == "HEX" && kinds[i] == "HEX|ASCII")
                {
                    int t = Array.FindIndex(kinds, k => k.StartsWith("text"));
                    if (!Regex.IsMatch(values[t], "^([0-9A-Fa-f]{2})+$"))
                    {
                        return "+ERR=3";
                    }
                }
            }
            if (socket && values[0].EndsWith("S"))
            {
                // A server keeps its target; the port given is its local port.
                now[lport] = new[] { values[2] };
                values = new[] { values[0], now[name][1], now[name][2] };
            }
            now[name] = values;
            return "+OK";
        }

        private static bool Valid(string kind, string v)
        {
            if (kind.Contains("|"))
            {
                return kind.Split('|').Contains(v);
            }
            if (kind.StartsWith("text:"))
            {
                // The tool splits a reply at "+", "=" and ",", so those can't be in a value.
                return v.Length >= 1 && v.Length <= int.Parse(kind.Substring(5)) && v.IndexOfAny(new[] { '+', '=', '\r', '\n', '\0' }) < 0;
            }
            switch (kind)
            {
                case "ip":
                    return IsIp(v);
                case "mask":
                    if (!IsIp(v))
                    {
                        return false;
                    }
                    uint zeros = ~(uint)v.Split('.').Aggregate(0L, (a, p) => (a << 8) | long.Parse(p));
                    return (zeros & (zeros + 1)) == 0;
                case "addr":
                    return IsIp(v) || v.Length <= 40 && Regex.IsMatch(v, @"^([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$");
                case "port":
                    return IsNumber(v, 0, 65535);
                case "uport":
                    return IsNumber(v, 1, 65535);
                case "mac":
                    string hex = Regex.Replace(v, "[-: ]", "");
                    return Regex.IsMatch(hex, "^[0-9A-Fa-f]{12}$") && (Convert.ToByte(hex.Substring(0, 2), 16) & 1) == 0
                        && hex.Trim('0').Length > 0;
                default:
                    string[] range = kind.Split(':');
                    return IsNumber(v, long.Parse(range[1]), long.Parse(range[2]));
            }
        }

        private static string Normal(string kind, string v)
        {
            if (kind == "mac")
            {
                return Regex.Replace(v, "[-: ]", "").ToUpperInvariant();
            }
            if (kind.Contains("port") || kind.StartsWith("n:"))
            {
                return long.Parse(v).ToString();
            }
            return v;
        }

        private static bool IsIp(string v)
        {
            return Regex.IsMatch(v, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");
        }

        private static bool IsNumber(string v, long min, long max)
        {
            return Regex.IsMatch(v, @"^\d{1,9}$") && long.Parse(v) >= min && long.Parse(v) <= max;
        }

        public static byte[] Hex(string hex)
        {
            byte[] b = new byte[hex.Length / 2];
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            }
            return b;
        }

        private static Dictionary<string, string[]> Copy(Dictionary<string, string[]> d)
        {
            return d.ToDictionary(p => p.Key, p => (string[])p.Value.Clone());
        }
    }
}
