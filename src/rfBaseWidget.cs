using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Place holder for the RF parameters. E810NetCfg only creates it; the module family served
    /// here has no RF settings to show.
    /// </summary>
    public class rfBaseWidget : UserControl
    {
    }
}
