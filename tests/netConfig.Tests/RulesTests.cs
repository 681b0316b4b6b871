using Xunit;

namespace netConfig.Tests
{
    public class RulesTests
    {
        [Fact]
        public void RepliesParseIntoOkErrorOrTimeout()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    Param param = DeviceList.myParam;
                    TCmdHead head = new TCmdHead();
                    string content = "";
                    string[] data = new string[5];
                    Assert.Equal(Param.netRequestErr.OK, param.AT_QueryState(1, "AT+SOCKA1\r\n", ref content, ref data, head));
                    Assert.Equal(new[] { "TCPS", "192.168.1.102", "8887" }, data);
                    Assert.Equal(Param.netRequestErr.DATA_ERR, param.AT_requestWriteParam(1, "AT+LPORTA1=70000\r\n", ref content, ref data, head));
                    Assert.Equal(Param.netRequestErr.OK, param.AT_requestWriteParam(1, "AT+LPORTA1=8000\r\n", ref content, ref data, head));
                    // Without the echo the reply starts at "\r\n+".
                    param.AT_requestWriteParam(1, "AT+E=OFF\r\n", ref content, ref data, head);
                    Assert.Equal(Param.netRequestErr.OK, param.AT_QueryState(1, "AT+LPORTA1\r\n", ref content, ref data, head));
                    Assert.Equal("8000", data[0]);
                    ui.Module.Stop();
                    Assert.Equal(Param.netRequestErr.TIME_OUT, param.AT_QueryState(1, "AT+LPORTA1\r\n", ref content, ref data, head));
                });
            }
        }

        [Theory]
        [InlineData("192.168.1.1", true, false, false)]
        [InlineData("255.255.255.0", true, true, false)]
        [InlineData("255.0.255.0", true, false, false)]
        [InlineData("300.1.1.1", false, false, false)]
        [InlineData("1.2.3", false, false, false)]
        [InlineData("www.example.com", false, false, true)]
        [InlineData("bad_name.com", false, false, false)]
        public void AddressRules(string text, bool ip, bool mask, bool domain)
        {
            Assert.Equal(ip, funs.ValidateIPAddress(text));
            Assert.Equal(mask, funs.ValidateMask(text));
            Assert.Equal(domain, funs.IsDomain(text));
            if (ip)
            {
                Assert.Equal(text, funs.ByteArrayToIPAddress(funs.IpToByte(text)));
            }
        }

        [Theory]
        [InlineData("00-12-34-56-78-0A", true, "00-12-34-56-78-0A", "00123456780A")]
        [InlineData("00:12:34:56:78:0a", true, "00-12-34-56-78-0A", "00123456780A")]
        [InlineData("00-12-34-56-78", false, null, null)]
        [InlineData("00-12-34-56-78-0G", false, null, null)]
        public void MacRules(string text, bool isMac, string shown, string sent)
        {
            Assert.Equal(isMac, funs.stringIsMac(text));
            if (isMac)
            {
                Assert.Equal(shown, funs.Byte2Mac(funs.Mac2Byte(text)));
                Assert.Equal(sent, funs.byteToHexStr1(funs.Mac2Byte(text)));
                Assert.Equal(shown, funs.Byte2Mac(funs.HexString2Bytes(sent)));
            }
        }
    }
}
