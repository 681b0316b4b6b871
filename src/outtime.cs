using System;
using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Tells that a module did not answer. Callers show it only while outtimerFlag is 0, so once
    /// shown it sets the flag: one notice per run of timeouts, until a caller sets it to 0 again.
    /// </summary>
    public class outtime : Form
    {
        public static int outtimerFlag = 0;

        public outtime()
        {
            Label label1 = new Label();
            label1.Text = "设备无响应，请检查设备和网络";
            label1.Location = new Point(20, 20);
            label1.Size = new Size(220, 20);
            Button button1 = new Button();
            button1.Text = "确定";
            button1.Location = new Point(90, 55);
            button1.DialogResult = DialogResult.OK;
            this.Controls.Add(label1);
            this.Controls.Add(button1);
            this.AcceptButton = button1;
            this.ClientSize = new Size(260, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Timeout";
        }

        protected override void OnShown(EventArgs e)
        {
            outtimerFlag = 1;
            base.OnShown(e);
        }
    }
}
