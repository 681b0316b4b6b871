/*
 * Starts the Windows Forms application with visual styles enabled, running HomePage as the main
 * form on an STA thread.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace netConfig
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HomePage());
        }
    }
}
