using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// The main window: it creates the one device list and shows it as its content.
    /// </summary>
    public class HomePage : Form
    {
        public static DeviceList netform;

        public HomePage()
        {
            netform = new DeviceList();
            netform.TopLevel = false;
            netform.FormBorderStyle = FormBorderStyle.None;
            netform.Dock = DockStyle.Fill;
            this.ClientSize = netform.ClientSize;
            this.Text = netform.Text;
            this.Controls.Add(netform);
            netform.Show();
        }
    }
}
