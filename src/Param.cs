/*
 * Holds one device's settings record and talks to the device over UDP with text AT commands.
 * Lookup helpers translate between the stop bit, parity, data bit and protocol strings and their
 * list positions. The socket A and B setters parse an address or port string into the record,
 * choosing server or client fields by whether the protocol value is even or odd. Each AT_ method
 * calls a send-and-poll routine, AT_IsParamRequest or AT_IsParamRequest1, which resends the frame
 * every 100 ms until a receiver sets a static flag; the AT_ method then decodes the shared receive
 * buffer and turns its last +OK or +ERR line into a netRequestErr. The receive buffers, flags and
 * retry count are static fields on SubmenuTUdpServer3 and TUdpServer, so every request shares that
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;

namespace netConfig
{
    /// <summary>
    /// Instances own _deviceData; the option lists, commuType and requestCmd are static and shared
    /// by all instances.
    /// </summary>
    public class Param
    {
        /* 设置参数 */
        public static string[] stopbitsList = { "1", "2" };
        public static string[] parityList = { "NONE", "ODD", "EVEN"};
        public static string[] databitsList = { "7", "8", "9" };
        /// <summary>
        /// In this order the even positions (0, 2) are the server entries and the odd ones the
        /// client entries, which matches the % 2 tests in the setters when the protocol fields hold
        /// these positions.
        /// </summary>
        public static string[] protocolList = { "TCPS", "TCPC", "UDPS", "UDPC" };
        /// <summary>
        /// Holds one device's record; the constructor allocates its byte arrays and the setters
        /// below fill them.
        /// </summary>
        public netdata_ex_new _deviceData;

        public static string requestCmd = "";
        /// <summary>
        /// DATA_OK, NO_ERR and OK share the value 0, so any of them compares equal to a successful
        /// result.
        /// </summary>
        public enum netRequestErr
        {
            DATA_OK = 0,
            NO_ERR = 0,
            OK = 0,
            TIME_OUT = 1,
            DATA_ERR = 2,
        };
        /// <summary>
        /// The request routines send a frame only when commuType is 0; for any other value they
        /// only poll for a reply.
        /// </summary>
        public static byte commuType = 0;
        /// <summary>
        /// The constructor points the shared udp client at the device address setting on the
        /// search port; its default, the limited broadcast address, reaches all devices on the
        /// segment. The local port is
        /// picked at random from 5000 to 59999 on each construction.
        /// </summary>
        public Param()
        {
            int x;
           x = Convert.ToInt32(DeviceList.search.searchPort);           
           udpclient.RemoteIPEndPoint = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["deviceAddress"]), x);
           Random r = new Random();
           udpclient.LocalIPEndPoint = new IPEndPoint(IPAddress.Any, r.Next(5000, 60000));
            // These arrays are allocated so the setters can write into them by index: IP, desc,
            // IPB and descB take four octets each, which is exactly what the four-pass loops in
            // the address setters fill.
            _deviceData.xdata.xdata.IPB = new byte[4];
            _deviceData.xdata.xdata.IP = new byte[4];
            _deviceData.xdata.IP = new byte[4];
            _deviceData.xdata.xdata.desc = new byte[4];
            _deviceData.xdata.xdata.descB = new byte[4];
            _deviceData.xdata.xdata.Heartbeat = new byte[socket_A_advanced.heartbeatMaxLength];
            _deviceData.xdata.xdata.dnsServer = new byte[64];
            _deviceData.xdata.xdata.dnsServerBack = new byte[64];
            _deviceData.xdata.xdata.reg_data = new byte[socket_A_advanced.registerMaxLength];
            //副服务器
            _deviceData.xdata.xdata.HeartbeatB = new byte[64];
            _deviceData.xdata.xdata.reg_dataB = new byte[socket_A_advanced.registerMaxLength];
        }
        /// <summary>
        /// Maps a stop bit position to its text; a position past the list, such as 5, gives "1".
        /// </summary>
        public string getStopBit(byte stopBitPos)
        {
            if (stopBitPos >= stopbitsList.Length)
            {
                return "1";
            }
            return stopbitsList[stopBitPos];
        }
        /// <summary>
        /// Reverse lookup by exact, case-sensitive match; an unknown string such as "1.5" gives 0,
        /// the same as "1".
        /// </summary>
        public byte getStopBitPos(string StopBit)
        {
            byte stopBitPos = 0;
            foreach (byte k in Enumerable.Range(0, stopbitsList.Length))
            {
                if (stopbitsList[k] == StopBit)
                {
                    return k;
                }
            }
            return stopBitPos;
        }
        /* check bit */
        public string getParityBit(byte parityBitPos)
        {
            // Any position of 3 or more gives "NONE".
            if (parityBitPos >= parityList.Length)
            {
                return parityList[0];
            }
            return parityList[parityBitPos];
        }
        /// <summary>
        /// Returns the matching index, so "EVEN" gives 2; a string not in the list, including
        /// "even", gives 0.
        /// </summary>
        public byte getparityPos(string parity)
        {
            byte parityPos = 0;
            foreach (byte k in Enumerable.Range(0, parityList.Length))
            {
                if (parityList[k] == parity)
                {
                    return k;
                }
            }
            return parityPos;
        }
        /// <summary>
        /// Same lookup for protocols: "UDPS" gives 2, and anything unknown gives 0, which is TCPS.
        /// </summary>
        public byte getProtocolPos(string netProtocol)
        {
            byte protocolPos = 0;
            foreach (byte k in Enumerable.Range(0, protocolList.Length))
            {
                if (protocolList[k] == netProtocol)
                {
                    return k;
                }
            }
            return protocolPos;
        }
        /// <summary>
        /// Takes an int; any value of 4 or more falls back to "TCPS".
        /// </summary>
        public string getProtocol(int protocolPos)
        {
            if (protocolPos >= protocolList.Length)
            {
                return protocolList[0];
            }
            return protocolList[protocolPos];
        }
        public void setSocketBIpAddr(string ipAddr)
        {
            // The input is cut to 40 characters, so the length test below always passes.
            if (ipAddr.Length > 40)
                ipAddr = ipAddr.Substring(0, 40);
            if (ipAddr.Length <= 40)
            {
                // When funs.ValidateIPAddress rejects the text, it is kept only if funs.IsDomain
                // accepts it; type 3 returns without touching any address field.
                if (false == (funs.ValidateIPAddress(ipAddr)))
                {
                    if (false == funs.IsDomain(ipAddr))
                    {
                        _deviceData.xdata.xdata.domain_typeB = 3;
                        return;
                    }
                    else
                    {
                        _deviceData.xdata.xdata.domain_typeB = 1;
                    }
                }
                else
                {
                    // Each of the first four dot-separated parts is checked. A part longer than
                    // three characters or above 255, such as "300", sends the whole text to the
                    // domain test instead; type 0 stands only if all four parts pass.
                    string[] iprange = ipAddr.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries);
                    byte i;
                    for (i = 0; i < 4; i++)
                    {
                        if (iprange[i].Length > "255".Length)
                        {
                            if (false == funs.IsDomain(ipAddr))
                            {
                                _deviceData.xdata.xdata.domain_typeB = 3;
                                return;
                            }
                            else
                            {
                                _deviceData.xdata.xdata.domain_typeB = 1;
                            }
                            break;
                        }
                        if (Convert.ToInt16(iprange[i]) > 255)
                        {
                            if (false == funs.IsDomain(ipAddr))
                            {
                                _deviceData.xdata.xdata.domain_typeB = 3;
                                return;
                            }
                            else
                            {
                                _deviceData.xdata.xdata.domain_typeB = 1;
                            }
                            break;
                        }
                        else
                        {
                            _deviceData.xdata.xdata.domain_typeB = 0;
                        }
                    }
                }
                // Type 0: the four octets go to IPB when protocolB is even and to descB when it is
                // odd.
                if (0 == _deviceData.xdata.xdata.domain_typeB)
                {
                    if ((_deviceData.xdata.xdata.protocolB % 2) == 0)  /* TCP SERVER */
                    {
                        string[] iprange = ipAddr.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries);
                        byte i;
                        for (i = 0; i < 4; i++)
                        {
                            _deviceData.xdata.xdata.IPB[i] = (byte)Convert.ToInt16(iprange[i]);
                        }
                    }
                    else if (1 == (_deviceData.xdata.xdata.protocolB % 2))
                    {
                        string[] iprange = ipAddr.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries);
                        byte i;
                        for (i = 0; i < 4; i++)
                        {
                            _deviceData.xdata.xdata.descB[i] = (byte)Convert.ToInt16(iprange[i]);
                        }
                    }
                }
                else if ((1 == _deviceData.xdata.xdata.domain_typeB) && (1 == _deviceData.xdata.xdata.protocolB % 2))
                {
                    _deviceData.xdata.xdata.strDescB = ipAddr;
                }
            }
        }
        /// <summary>
        /// Same parsing as setSocketBIpAddr, but for socket A, writing domain_type, IP, desc and
        /// strDesc. There is no truncation here, so text longer than 40 characters leaves the
        /// record unchanged.
        /// </summary>
        public void setSocketAIpAddr(string ipAddr)
        {
            if (ipAddr.Length <= 40)
            {
                if (false == (funs.ValidateIPAddress(ipAddr)))
                {
                    if (false == funs.IsDomain(ipAddr))
                    {
                        _deviceData.xdata.xdata.domain_type = 3;
                        return;
                    }
                    else
                    {
                        _deviceData.xdata.xdata.domain_type = 1;
                    }
                }
                else
                {
                    string[] iprange = ipAddr.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries);
                    byte i;
                    for (i = 0; i < 4; i++)
                    {
                        if (iprange[i].Length > "255".Length)
                        {
                            if (false == funs.IsDomain(ipAddr))
                            {
                                _deviceData.xdata.xdata.domain_type = 3;
                                return;
                            }
                            else
                            {
                                _deviceData.xdata.xdata.domain_type = 1;
                            }
                            break;
                        }
                        if (Convert.ToInt16(iprange[i]) > 255)
                        {
                            if (false == funs.IsDomain(ipAddr))
                            {
                                _deviceData.xdata.xdata.domain_type = 3;
                                return;
                            }
                            else
                            {
                                _deviceData.xdata.xdata.domain_type = 1;
                            }
                            break;
                        }
                        else
                        {
                            _deviceData.xdata.xdata.domain_type = 0;
                        }
                    }
                }

                if (0 == _deviceData.xdata.xdata.domain_type)
                {
                    if ((_deviceData.xdata.xdata.protocol % 2) == 0)  /* TCP SERVER */
                    {
                        string[] iprange = ipAddr.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries);
                        byte i;
                        for (i = 0; i < 4; i++)
                        {
                            _deviceData.xdata.xdata.IP[i] = (byte)Convert.ToInt16(iprange[i]);
                        }
                    }
                    else if (1 == (_deviceData.xdata.xdata.protocol % 2))
                    {
                        string[] iprange = ipAddr.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries);
                        byte i;
                        for (i = 0; i < 4; i++)
                        {
                            _deviceData.xdata.xdata.desc[i] = (byte)Convert.ToInt16(iprange[i]);
                        }
                    }
                }
                else if (1 == _deviceData.xdata.xdata.domain_type)
                {
                    // Unlike socket B, a domain with an even protocol still overwrites strDesc,
                    // with the placeholder "- -".
                    if (1 == (_deviceData.xdata.xdata.protocol % 2))
                    {
                        _deviceData.xdata.xdata.strDesc = ipAddr;
                    }
                    else
                        _deviceData.xdata.xdata.strDesc = "- -";
                }
            }
        }
        /// <summary>
        /// An even protocol stores the port as localport and an odd one as objport.
        /// Convert.ToUInt16 throws on non-numeric text or values above 65535, so "8080" is stored
        /// and "70000" throws.
        /// </summary>
        public void setSocketAPort(string portA)
        {
            if ((_deviceData.xdata.xdata.protocol % 2) == 0)  /* TCP SERVER */
            {
                _deviceData.xdata.xdata.localport = Convert.ToUInt16(portA);
            }
            else
            {
                _deviceData.xdata.xdata.objport = Convert.ToUInt16(portA);
            }
        }
        /// <summary>
        /// Socket B counterpart of setSocketAPort, keyed on protocolB and writing localportB or
        /// objportB.
        /// </summary>
        public void setSocketBPort(string portB)
        {
            if ((_deviceData.xdata.xdata.protocolB % 2) == 0)  /* TCP SERVER */
            {
                _deviceData.xdata.xdata.localportB = Convert.ToUInt16(portB);
            }
            else
            {
                _deviceData.xdata.xdata.objportB = Convert.ToUInt16(portB);
            }
        }
        /// <summary>
        /// Out-of-range positions give "8", which is position 1, not the first entry.
        /// </summary>
        public string getDataBits(byte dataBitPos)
        {
            if (dataBitPos >= databitsList.Length)
            {
                return "8";
            }
            return databitsList[dataBitPos];
        }
        /// <summary>
        /// An unmatched string gives 0, which getDataBits turns into "7".
        /// </summary>
        public byte getdatabitsPos(string databits)
        {
            byte databitsPos = 0;
            foreach (byte k in Enumerable.Range(0, databitsList.Length))
            {
                if (databitsList[k] == databits)
                {
                    return k;
                }
            }
            return databitsPos;
        }
        /// <summary>
        /// Sends requstCmd through AT_IsParamRequest and returns TIME_OUT when that reports no
        /// usable reply. Otherwise it reads SubmenuTUdpServer3.newBuff, copies the echoed command
        /// and reply into Content, and reports whether the last +OK or +ERR line was OK. data is
        /// not written.
        /// </summary>
        public netRequestErr AT_requestWriteParam(byte firstFlag, string requstCmd, ref string Content, ref string[] data, TCmdHead xCmd)
        {
            string[] answer = new string[3];
            if (false == AT_IsParamRequest(firstFlag, requstCmd, xCmd))
            {
                return netRequestErr.TIME_OUT;
            }

            // The buffer is decoded as GBK, encoded back to GBK bytes and then read with the
            // system default encoding, so Content's characters depend on that default.
            char[] chars = System.Text.Encoding.GetEncoding("GBK").GetChars(SubmenuTUdpServer3.newBuff.Data);
            byte[] array = System.Text.Encoding.GetEncoding("GBK").GetBytes(chars);
            string result = System.Text.Encoding.Default.GetString(array).ToString();
            // With "AT+" at position 5, index becomes 4 and Content starts at 5. With no "AT+",
            // Content starts just after the carriage return of the first "\r\n+". An "AT+" at
            // position 0 or 1 is left as is, so Content begins one character after it.
            int index = result.IndexOf("AT+");
            if (index >= 2)
            {
                index--;
            }
            else if (-1 == index)
            {
                index = result.IndexOf("\r\n+");
            }
            // The length endIndex - index + 2 makes Content end at endIndex + 2, so it includes
            // the closing "\r\n\0"; with endIndex 20 and index 4, Content is characters 5 to 22.
            int endIndex = result.IndexOf("\r\n\0", StringComparison.Ordinal);
            Content = result.Substring(index + 1, endIndex - index + 2);
            string[] strings = result.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Clears the receive flag so the next request's poll waits for a fresh datagram.
            SubmenuTUdpServer3.dataRecvFlag = false;
            // A later +OK or +ERR line replaces an earlier one, so the last one decides the
            // result; "+OK=1,2" splits into {"OK", "1,2"}.
            foreach (var items in strings)
            {

                if ("+OK" == items.Substring(0, 3) || "+ERR" == items.Substring(0, 4))
                {
                    answer = items.Split(new string[] { "+", "=" },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }

            // If no line matched, answer[0] is still null and the result is DATA_ERR.
            if ("OK" == answer[0])
            {
                return netRequestErr.DATA_OK;
            }
            else
            {

                return netRequestErr.DATA_ERR;
            }
        }
        /// <summary>
        /// Works like AT_requestWriteParam, but sends through AT_IsParamRequest1 and reads
        /// TUdpServer.buff. On OK, the values after "=" are split on commas into data.
        /// </summary>
        public netRequestErr AT_SearchState(byte firstFlag, string requstCmd, ref string Content, ref string[] data, TCmdHead xCmd)
        {
            string[] answer = new string[3];
            if (false == AT_IsParamRequest1(firstFlag, requstCmd, xCmd))
            {
                return netRequestErr.TIME_OUT;
            }

            char[] chars = System.Text.Encoding.GetEncoding("GBK").GetChars(TUdpServer.buff.Data);
            byte[] array = System.Text.Encoding.GetEncoding("GBK").GetBytes(chars);
            string result = System.Text.Encoding.Default.GetString(array).ToString();

            // Content starts two characters after "\r\n+", at the "+", and ends one past endIndex:
            // with "\r\n+" at 0 and endIndex 15, Content is characters 2 to 16. When no "\r\n\0"
            // is found, "=\0\0" marks the end instead.
            int index = result.IndexOf("\r\n+");
            int endIndex = result.IndexOf("\r\n\0", StringComparison.Ordinal);
            if (-1 == endIndex)
            {
                endIndex = result.IndexOf("=\0\0", StringComparison.Ordinal);
            }
            Content = result.Substring(index + 2, endIndex - index);
            string[] strings = Content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            TUdpServer.dataRecvFlag = false;

            foreach (var items in strings)
            {

                if ("+OK" == items.Substring(0, 3) || "+ERR" == items.Substring(0, 4))
                {
                    answer = items.Split(new string[] { "+", "=" },
                        StringSplitOptions.RemoveEmptyEntries);
                }
            }
            if ("OK" == answer[0])
            {
                // A bare "+OK" leaves data unchanged; "+OK=a,b,c" gives data {"a", "b", "c"}.
                if (answer.Length > 1)
                {
                    data = answer[1].Split(new string[] { ",", },
                         StringSplitOptions.RemoveEmptyEntries);
                }
                return netRequestErr.DATA_OK;
            }
            else
            {
                return netRequestErr.DATA_ERR;
            }
        }
        /// <summary>
        /// Query counterpart that reads SubmenuTUdpServer3.newBuff and returns values in data the
        /// same way AT_SearchState does.
        /// </summary>
        public netRequestErr AT_QueryState(byte firstFlag, string requstCmd, ref string Content, ref string[] data, TCmdHead xCmd)
        {
            string[] answer = new string[3];

            if (false == AT_IsParamRequest(firstFlag, requstCmd, xCmd))
            {
                return netRequestErr.TIME_OUT;
            }

            char[] chars = System.Text.Encoding.GetEncoding("GBK").GetChars(SubmenuTUdpServer3.newBuff.Data);
            byte[] array = System.Text.Encoding.GetEncoding("GBK").GetBytes(chars);
            string result = System.Text.Encoding.Default.GetString(array).ToString();
            // index moves back two so that Content, which starts at index + 2, begins at the "AT+"
            // itself; with "AT+" at 6, Content runs from 6 to endIndex + 1.
            int index = result.IndexOf("AT+");
            if (index >= 2)
            {
                index -= 2;
            }
            else if (-1 == index)
            {
                index = result.IndexOf("\r\n+");
            }
            int endIndex = result.IndexOf("\r\n\0", StringComparison.Ordinal);
            if (-1 == endIndex)
            {
                endIndex = result.IndexOf("=\0\0", StringComparison.Ordinal);
            }
            Content = result.Substring(index + 2, endIndex - index);
            string[] strings = Content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // In mode 2 the text is not inspected: a reply whose first byte is 0xED counts as
            // DATA_OK.
            if (2 == firstFlag)
            {
                if (SubmenuTUdpServer3.newBuff.Data[0] == 0xed)
                {
                    return netRequestErr.DATA_OK;
                }
                else
                {
                    return netRequestErr.DATA_ERR;
                }
            }
            foreach (var items in strings)
            {

                if ("+OK" == items.Substring(0, 3) || "+ERR" == items.Substring(0, 4))
                {
                    answer = items.Split(new string[] { "+", "=" },
                        StringSplitOptions.RemoveEmptyEntries);
                }



            }
            if ("OK" == answer[0])
            {
                if (answer.Length > 1)
                {
                    data = answer[1].Split(new string[] { ",", },
                         StringSplitOptions.RemoveEmptyEntries);
                }
                return netRequestErr.DATA_OK;
            }
            else
            {
                return netRequestErr.DATA_ERR;
            }
        }
        /// <summary>
        /// Always sends in mode 1. Unlike the other parsers, it decodes the whole buffer as ASCII,
        /// trailing bytes included, into Content without cutting at a terminator.
        /// </summary>
        public netRequestErr AT_SettingState(string requstCmd, ref string Content, TCmdHead xCmd)
        {
            string[] answer = new string[2];
            if (false == AT_IsParamRequest(1, requstCmd, xCmd))
            {
                return netRequestErr.TIME_OUT;
            }
            Content = System.Text.Encoding.ASCII.GetString(SubmenuTUdpServer3.newBuff.Data).ToString();

            string[] strings = Content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var items in strings)
            {

                if ("+OK" == items.Substring(0, 3) || "+ERR" == items.Substring(0, 4))
                {
                    answer = items.Split(new string[] { "+", "=" },
                        StringSplitOptions.RemoveEmptyEntries);
                }



            }
            if ("OK" == answer[0])
            {
                return netRequestErr.DATA_OK;
            }
            else
            {
                return netRequestErr.DATA_ERR;
            }
        }

        /// <summary>
        /// Sends the command and polls TUdpServer, resending every 100 ms. With requestCnt at 2, it
        /// gives up after three empty polls, about 300 ms. Mode 2, like AT_IsParamRequest, needs
        /// the reply to start with 0xED 0x00.
        /// </summary>
        public bool AT_IsParamRequest1(byte firstFlag, string data, TCmdHead xCmd)
        {
            // Both routines share SubmenuTUdpServer3.requestCnt as their retry counter, but this
            // one waits on TUdpServer's flag and buffer.
            SubmenuTUdpServer3.requestCnt = 2;
            TUdpServer.dataRecvFlag = false;
            while (true)
            {
                if (Param.commuType == 0)
                {
                    // Mode 0 sends the bare command text. Mode 1 prefixes 0xEE 0x01 and the six
                    // bytes of DeviceList.firstMac, while mode 2 sends only 0xEE 0x00 and the MAC.
                    // Any other mode sends nothing.
                    if (firstFlag == 0)
                    {
                        udpclient.send(Encoding.Default.GetBytes(data));
                    }
                    else if (1 == firstFlag)
                    {
                        byte[] bytes = Encoding.Default.GetBytes(data);
                        byte[] subFirst = { 0xee, 0x01 };
                        // The 0xFF fill is fully replaced by DeviceList.firstMac, so the frame
                        // always carries that MAC.
                        byte[] destMac = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                        for (int i = 0; i < 6; i++)
                        {
                            destMac[i] = DeviceList.firstMac[i];
                        }
                        List<byte> sendBytes = new List<byte>();
                        sendBytes.AddRange(subFirst);
                        sendBytes.AddRange(destMac);
                        sendBytes.AddRange(bytes);
                        udpclient.send(sendBytes.ToArray());
                    }
                    else if (2 == firstFlag)
                    {
                        byte[] subFirst = { 0xee, 0x00 };
                        byte[] destMac = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                        for (int i = 0; i < 6; i++)
                        {
                            destMac[i] = DeviceList.firstMac[i];
                        }
                        List<byte> sendBytes = new List<byte>();
                        sendBytes.AddRange(subFirst);
                        sendBytes.AddRange(destMac);
                        udpclient.send(sendBytes.ToArray());
                    }
                }
                System.Threading.Thread.Sleep(100);
                if (TUdpServer.dataRecvFlag)
                {
                    string objectStr;
                    char[] chars = System.Text.Encoding.GetEncoding("GBK").GetChars(TUdpServer.buff.Data);
                    byte[] array = System.Text.Encoding.GetEncoding("GBK").GetBytes(chars);
                    string result = System.Text.Encoding.Default.GetString(array).ToString();
                    // The test is index > 0, so an "OK" at offset 0 is not matched. Mode 1
                    // succeeds only with an "OK" found later in the reply; ERR is not accepted
                    // here.
                    int index = result.IndexOf("OK");
                    if (index > 0)
                    {
                        objectStr = result.Substring(index, 2);
                    }
                    else
                    {
                        objectStr = "";
                    }
                    // Mode 0 accepts any reply.
                    if (firstFlag == 0)
                    {
                        return true;
                    }
                    else if (1 == firstFlag)
                    {

                        if ("OK" == objectStr)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else if (2 == firstFlag)
                    {
                        return (0xed == TUdpServer.buff.Data[0]) && (0x00 == TUdpServer.buff.Data[1]);
                    }
                }
                else
                {
                    // Each empty poll loops back to the send step, so the frame is resent before
                    // the next wait.
                    if (SubmenuTUdpServer3.requestCnt-- == 0)
                    {
                        break;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sends and polls SubmenuTUdpServer3 the same way, resending every 100 ms and stopping
        /// after three empty polls. Mode 3 sends the same frame as mode 1 but accepts any reply,
        /// while mode 1 accepts a reply containing OK or ERR past its first character.
        /// </summary>
        public bool AT_IsParamRequest(byte firstFlag1, string data, TCmdHead xCmd)
        {
            SubmenuTUdpServer3.requestCnt = 2;
            // Clearing the flag before the first send means only a datagram flagged after this
            // point is read.
            SubmenuTUdpServer3.dataRecvFlag = false;
            while (true)
            {
                if (Param.commuType == 0)
                {
                    if (firstFlag1 == 0)
                    {
                        udpclient.send(Encoding.Default.GetBytes(data));
                    }
                    else if (1 == firstFlag1)
                    {
                        byte[] bytes = Encoding.Default.GetBytes(data);
                        byte[] subFirst = { 0xee, 0x01 };
                        byte[] destMac = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                        for (int i = 0; i < 6; i++)
                        {
                            destMac[i] = DeviceList.firstMac[i];
                        }
                        List<byte> sendBytes = new List<byte>();
                        sendBytes.AddRange(subFirst);
                        sendBytes.AddRange(destMac);
                        sendBytes.AddRange(bytes);
                        udpclient.send(sendBytes.ToArray());
                    }
                    else if (2 == firstFlag1)
                    {
                        byte[] subFirst = { 0xee, 0x00 };
                        byte[] destMac = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                        for (int i = 0; i < 6; i++)
                        {
                            destMac[i] = DeviceList.firstMac[i];
                        }
                        List<byte> sendBytes = new List<byte>();
                        sendBytes.AddRange(subFirst);
                        sendBytes.AddRange(destMac);
                        udpclient.send(sendBytes.ToArray());
                    }
                    else if(3 == firstFlag1)
                    {
                        byte[] bytes = Encoding.Default.GetBytes(data);
                        byte[] subFirst = { 0xee, 0x01 };
                        byte[] destMac = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
                        for (int i = 0; i < 6; i++)
                        {
                            destMac[i] = DeviceList.firstMac[i];
                        }
                        List<byte> sendBytes = new List<byte>();
                        sendBytes.AddRange(subFirst);
                        sendBytes.AddRange(destMac);
                        sendBytes.AddRange(bytes);
                        udpclient.send(sendBytes.ToArray());
                    }
                }
                // The sleep gives the receiver 100 ms to set dataRecvFlag before each check.
                System.Threading.Thread.Sleep(100);
                if (SubmenuTUdpServer3.dataRecvFlag)
                {
                    string objectStr;
                    char[] chars = System.Text.Encoding.GetEncoding("GBK").GetChars(SubmenuTUdpServer3.newBuff.Data);
                    byte[] array = System.Text.Encoding.GetEncoding("GBK").GetBytes(chars);
                    string result = System.Text.Encoding.Default.GetString(array).ToString();
                    // ERR is searched only when no OK is found, and either must sit past offset 0.
                    int index = result.IndexOf("OK");
                    if (index > 0)
                    {
                        objectStr = result.Substring(index, 2);
                    }
                    else
                    {
                        index = result.IndexOf("ERR");
                        if (index > 0)
                        {
                            objectStr = result.Substring(index, 3);
                        }
                        else
                        {
                            objectStr = "";
                        }
                    }
                    if (firstFlag1 == 0)
                    {
                        return true;
                    }
                    else if (1 == firstFlag1)
                    {

                        if ("OK" == objectStr || "ERR" == objectStr)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else if (2 == firstFlag1)
                    {
                        // Mode 2 judges by the first two raw bytes, 0xED 0x00, not by the text.
                        if((0xed == SubmenuTUdpServer3.newBuff.Data[0]) &&
                            (0x00 == SubmenuTUdpServer3.newBuff.Data[1]))
                        {
                           return true;
                        }
                        else
                            return false;
                    }
                    else if (3 == firstFlag1)
                    {
                        return true;
                    }
                    
                    
                }
                else
                {
                    // A flagged reply returns from inside the loop for modes 0 to 3; only an empty
                    // poll counts down.
                    if (SubmenuTUdpServer3.requestCnt-- == 0)
                    {
                        break;
                    }
                }
            }
            // Reached only after the retries run out, which the AT_ callers report as TIME_OUT.
            return false;
        }
    }
}
