using System;
using Xunit;

namespace netConfig.Tests
{
    public class SearchTests
    {
        [Fact]
        public void SearchListsBothModulesOnceEach()
        {
            using (Ui ui = new Ui())
            {
                ui.Run(() =>
                {
                    ui.Click("搜索设备");
                    Assert.Equal(new[]
                    {
                        "1|00-12-34-56-78-01|TCPC|192.168.1.100|8886|127.0.0.2|8887|NETCFG-T1|V1.2|module1",
                        "2|00-12-34-56-78-02|TCPS|- -|- -|127.0.0.2|8887|NETCFG-T1|V1.2|module2",
                    }, ui.Rows());
                    ui.Click("搜索设备");
                    Assert.Equal(2, ui.Rows().Count);
                });
            }
        }
    }
}
