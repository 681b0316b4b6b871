/*
 * Checks that a port write of 70000, which the module answers with an error, comes back from
 * AT_requestWriteParam as DATA_ERR once a search has listed the modules.
 */
using Xunit;

namespace netConfig.Tests
{
    public class RulesTests
    {
        [Fact]
        public void AnErrorReplyIsReportedAsDataErr()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    TCmdHead head = new TCmdHead();
                    string content = "";
                    string[] data = new string[5];
                    Assert.Equal(Param.netRequestErr.DATA_ERR, DeviceList.myParam.AT_requestWriteParam(1, "AT+LPORTA1=70000\r\n", ref content, ref data, head));
                });
            }
        }
    }
}
