/*
 * Event handlers for the device configuration form. Closing hides the form and puts the sections
 * of DeviceList.newDevice back to their basic view, unless commands were written, in which case a
 * save hint is shown and the form is left open. A timer sends an 8-byte UDP frame to
 * DeviceList.firstMac after a run of ticks in which net_rw_cnt has matched net_rw_cnt_old. A
 * toggle click expands or collapses the advanced common settings by shifting the controls below
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace netConfig
{
    public partial class E810NetCfg : Form
    {
        private void E810NetCfg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled, so this form instance is never disposed by the close
            // and can be shown again.
            e.Cancel = true;

            HomePage.netform.doubleBeatFlag = 0;
            timer1.Enabled = false;


            // Pending writes show the save hint instead of hiding. The count is cleared first, so
            // a second close attempt hides the form.
            if (writeCmdCnt > 0) {
                
                writeCmdCnt = 0;

                SaveHint saveHint = new SaveHint();
                saveHint.Show();

                // The hint is placed at an offset of (300, 240) from the HomePage.netform window,
                // not from this form.
                Point locationNew1 = HomePage.netform.Location;
                locationNew1.X = locationNew1.X + 300;
                locationNew1.Y = locationNew1.Y + 240;
                saveHint.Location = locationNew1;
                return;
            }

            outtime.outtimerFlag = 0;

            this.Hide();
            DeviceList.newDevice.button22.Text = "切换为高级";
            DeviceList.newDevice.Label6.Text = "通用参数--基本";
            // In each of the four sections below, the basic grid is reparented into its panel and
            // the advanced control is detached by setting its Parent to null.
            DeviceList.newDevice.mycomomAdvancedWidget.Parent = null;
            DeviceList.newDevice.dataGridViewCfg1.Parent = DeviceList.newDevice.panel4;


            DeviceList.newDevice.button23.Text = "切换为高级";
            DeviceList.newDevice.label7.Text = "串口设置-基本";
            DeviceList.newDevice.dataGridView1.Parent = DeviceList.newDevice.panel12;
            DeviceList.newDevice.serialAdvanced.dataGridView3.Parent = null;

            DeviceList.newDevice.button24.Text = "切换为高级";
            DeviceList.newDevice.label8.Text = "Socket_A-基本";
            DeviceList.newDevice.dataGridView2.Parent = DeviceList.newDevice.panel2;
            DeviceList.newDevice.socket_a_advanced.Parent = null;

            DeviceList.newDevice.button25.Text = "切换为高级";
            DeviceList.newDevice.label9.Text = "SOCKET_B-基本";
            DeviceList.newDevice.dataGridView3.Parent = DeviceList.newDevice.panel14;
            DeviceList.newDevice.socket_b_advanced.Parent = null;
        }



        private void dataGridView3_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only row 1 gets tooltips, on columns 1 to 3. Every other cell keeps whatever tooltip
            // it already has.
            if (1 == e.RowIndex)
            {
                if (1 == e.ColumnIndex)
                {
                    dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "xxx.xxx.xxx.xxx/域名";
                }else if(2 == e.ColumnIndex)
                {
                    dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "0~65535";
                }else if(3 == e.ColumnIndex)
                {
                    dataGridView3.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "0~65535";
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The counter restarts when net_rw_cnt differs from net_rw_cnt_old.
            if (net_rw_cnt != net_rw_cnt_old)
            {
                timer1_cnt = 0;
            }
            else
            {
                timer1_cnt++;
            }


            // The post-increment means an unchanged tick adds 2 in total. Starting from 0, the
            // comparison sees 1, 3, … 21, so the frame is first sent on the 11th unchanged tick.
            if ((timer1_cnt++) >= 20)
            {
                timer1_cnt = 0;

                // Frame layout: two header bytes followed by the 6-byte MAC, 8 bytes in all.
                byte[] tmpB = new byte[2];
                
                tmpB[0] = 0xee;
                tmpB[1] = 0x00;

                byte[] destMac = new byte[6];

                #region
                destMac[0] = DeviceList.firstMac[0];
                destMac[1] = DeviceList.firstMac[1];
                destMac[2] = DeviceList.firstMac[2];
                destMac[3] = DeviceList.firstMac[3];
                destMac[4] = DeviceList.firstMac[4];
                destMac[5] = DeviceList.firstMac[5]; 
                #endregion

                List<byte> sendByteList = new List<byte>();
                sendByteList.AddRange(tmpB);
                sendByteList.AddRange(destMac);
                udpclient.send(sendByteList.ToArray());
            }
        }

        private void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void myControl1_Click_1(object sender, EventArgs e)
        {

        }

        private void myControl3_Click(object sender, EventArgs e)
        {
            if(myFlag == 0)
            {
                myFlag = 1;
            }
            // A value of 1 means expanded, so this branch collapses. It subtracts the
            // commonAdvancedSize saved by the last expand, which returns a 200-pixel expansion
            // back to its starting height.
            if(triangleAdvancedBaseLogo == 0)
            {
                triangleAdvancedBaseLogo = 1;
                serialPoint.Y = serialPoint.Y - commonAdvancedSize.Height;
                RFPoint.Y = RFPoint.Y - commonAdvancedSize.Height;

                panelWin12.Location = serialPoint;

                // Panel3's controls are taken out before its height changes and are added back in
                // the same order afterwards.
                Control[] myTmpControl = new Control[panel3.Controls.Count];
                panel3.Controls.CopyTo(myTmpControl, 0);
                panel3.Controls.Clear();
                panel3.Height = panel3.Height - commonAdvancedSize.Height;
                panel3.Controls.AddRange(myTmpControl);
            }
            else
            {
                triangleAdvancedBaseLogo = 0;
                // The expand branch captures the current height of the advanced grid. Panel3 grows
                // by that height, and panelWin12 and RFPoint move down by it.
                commonAdvancedSize = mycomomAdvancedWidget.dataGridViewCfg2.Size;

                serialPoint = panelWin12.Location;
                serialPoint.Y = serialPoint.Y + commonAdvancedSize.Height;
                RFPoint.Y = RFPoint.Y + commonAdvancedSize.Height;

                panelWin12.Location = serialPoint;

                Control[] myTmpControl = new Control[panel3.Controls.Count];
                panel3.Controls.CopyTo(myTmpControl, 0);
                panel3.Controls.Clear();
                panel3.Height = panel3.Height + commonAdvancedSize.Height;
                panel3.Controls.AddRange(myTmpControl);

                mycomomAdvancedWidget.dataGridViewCfg2.Location = new Point(20, 25);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Dispose is only called on the designer components container when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
