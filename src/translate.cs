/*
 * Keeps the device-list texts in a hashtable keyed "section.key": doInit fills it from a flat
 * array of key/text pairs, and getInfo looks up one text, so doInit must run before any lookup.
 */
using System.Collections;

namespace netConfig
{
    /// <summary>
    /// The texts of the device list by section and key. Only the Chinese texts exist, so
    /// cur_language stays 0.
    /// </summary>
    public static class translate
    {
        public static int cur_language = 0;
        private static Hashtable texts = new Hashtable();

        public static void doInit()
        {
            string[] form1 =
            {
                "caption", "DeviceList",
                "toolStripButton1", "搜索设备",
                "toolStripButton2", "配置设备",
                "toolStripButton3", "重启设备",
                "toolStripButton4", "修改MAC地址",
                "toolStripButton5", "清空设备",
                "toolStripButton6", "IP地址",
                "Columns0", "序号",
                "Columns1", "Mac地址",
                "Columns2", "网络协议",
                "Columns3", "目标IP",
                "Columns4", "目标端口",
                "Columns5", "本地IP",
                "Columns6", "本地端口",
                "Columns7", "型号",
                "Columns8", "版本",
                "btn2_show", "请先选择要配置的设备",
                "btn5_show", "请先选择要修改MAC地址的设备",
                "btn6_show", "请先选择要重启的设备",
                "cmd_error", "不支持该型号的设备",
            };
            // Even entries are keys and odd entries are their texts; for example, i = 0 stores
            // "form1.caption" as "DeviceList".
            for (int i = 0; i < form1.Length; i += 2)
            {
                // The indexer replaces an existing entry, so a second doInit call rewrites the
                // texts without throwing.
                texts["form1." + form1[i]] = form1[i + 1];
            }
        }

        public static string getInfo(string section, string key)
        {
            // Hashtable gives null for an absent key, so an unknown section or key, or a lookup
            // before doInit, returns null.
            return (string)texts[section + "." + key];
        }
    }
}
