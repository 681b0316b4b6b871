/*
 * Builds a small fixed dialog with one message and a button. The button closes the form, and the
 * caller decides where the form appears.
 */
using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Tells that written values are not saved in the module yet (AT+STORE).
    /// </summary>
    public class SaveHint : Form
    {
        public SaveHint()
        {
            Label label1 = new Label();
            label1.Text = "参数已修改但未保存，请先点击保存参数";
            label1.Location = new Point(20, 20);
            label1.Size = new Size(260, 20);
            Button button1 = new Button();
            button1.Text = "确定";
            button1.Location = new Point(110, 55);
            // The form is closed without setting a DialogResult, so a modal ShowDialog returns
            // Cancel.
            button1.Click += (sender, e) => this.Close();
            this.Controls.Add(label1);
            this.Controls.Add(button1);
            this.AcceptButton = button1;
            this.ClientSize = new Size(300, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // With a manual start position, the form opens at its Location, which the caller sets
            // before showing it.
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "提示";
        }
    }
}
