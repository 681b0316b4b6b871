/*
 * Starts the program through the shared UI harness, then checks that the device list shows the
 * expected column titles in order, that its toolbar holds the expected buttons, and that the home
 * page contains the list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace netConfig.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheListWithItsTitlesAndToolbar()
        {
            using (Ui ui = new Ui())
            {
                // Run builds HomePage before this body runs, so HomePage.netform is already set
                // when ui.List reads it.
                ui.Run(() =>
                {
                    List<string> titles = new List<string>();
                    foreach (ColumnHeader column in ui.List.listView1.Columns)
                    {
                        titles.Add(column.Text);
                    }
                    Assert.Equal(new[] { "序号", "Mac地址", "网络协议", "目标IP", "目标端口", "本地IP", "本地端口", "型号", "版本", "用户名" }, titles);
                    List<string> buttons = new List<string>();
                    foreach (ToolStripItem item in Ui.Field<ToolStrip>(ui.List, "toolStrip1").Items)
                    {
                        buttons.Add(item.Text.Trim());
                    }
                    // Only the first six items are compared, and index 6 is never checked.
                    // buttons[7] throws if the toolbar has fewer than eight items.
                    Assert.Equal(new[] { "搜索设备", "配置设备", "重启设备", "修改MAC地址", "清空设备", "IP地址" }, buttons.GetRange(0, 6));
                    Assert.Equal("内网搜索", buttons[7]);
                    Assert.True(ui.Home.Controls.Contains(ui.List));
                });
            }
        }
    }
}
