/*
 * Lays out the parameter area of the E810NetCfg form in code and handles the clicks that collapse
 * and expand its sections. mainParamWin builds the common section and then the serial section
 * inside allParamWin. commonParamWin creates and sizes plCommonParamWin first, then fills it with
 * a base grid and an advanced grid whose widths come from that panel. Each builder writes its
 * coordinates into the shared posAndSize object before applying them, and later builders read
 * earlier entries, such as panelCommonParamSize.Height, to place themselves below. Separately,
 * winSizeAllocation sizes designer panels from posOrSize and spacing fields, while the click
 * handlers move panelWin12 up or down by heights they save in fields along with their collapse
 * flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    public partial class E810NetCfg : Form
    {
        #region parameter win alloction
        /// <summary>
        /// Builds the advanced sub-panel of the common section: a bordered panel at a fixed spot
        /// inside plCommonParamWin holding a triangle, a label and a four-column grid with one row
        /// of default values.
        /// </summary>
        private void commonAdvancedParamWin()
        {
            // Only the panel is kept in a field; the label, triangle and grid stay local and are
            // reachable afterwards only through the panel's Controls collection.
            plCommonAdvancedParamWin = new System.Windows.Forms.Panel();
            Label lbCommonAdvancedParam = new Label();
            myControl triangleCommonAdvancedParam = new myControl();

            // The panel sits at a fixed (0, 71) inside plCommonParamWin and spans its full width,
            // so plCommonParamWin must already be sized when this runs.
            posAndSize.panelCommonAdvancedParamPoint.X = 0;
            posAndSize.panelCommonAdvancedParamPoint.Y = 71;
            posAndSize.panelCommonAdvancedParamSize.Width = plCommonParamWin.Width;
            // The height adds the 46 px grid height, the label's height and top offset as
            // currently held in posAndSize, and another 30 px.
            posAndSize.panelCommonAdvancedParamSize.Height = 46 + posAndSize.lbCommonAdvancedParamSize.Height + posAndSize.lbCommonAdvancedParamPoint.Y + 30;
            plCommonAdvancedParamWin.Size = posAndSize.panelCommonAdvancedParamSize;
            plCommonAdvancedParamWin.Location = posAndSize.panelCommonAdvancedParamPoint;

            plCommonAdvancedParamWin.Parent = plCommonParamWin;
            plCommonParamWin.Controls.Add(plCommonAdvancedParamWin);

            // panelBorderColor is one shared form field that every builder sets to LightGray in
            // turn, so after layout it holds whatever the last builder wrote.
            panelBorderColor = System.Drawing.Color.LightGray;
            plCommonAdvancedParamWin.Invalidate();
            plCommonAdvancedParamWin.Update();
            plCommonAdvancedParamWin.Paint += new System.Windows.Forms.PaintEventHandler(panelCommonAdvancedParamWin_Paint);

            //lbCommonAdvancedParam
            posAndSize.triangleCommonAdvancedParamPoint.X = 5;
            posAndSize.triangleCommonAdvancedParamPoint.Y = 5;
            posAndSize.triangleCommonAdvancedParamSize.Width = 12;
            posAndSize.triangleCommonAdvancedParamSize.Height = 12;

            triangleCommonAdvancedParam.Location = posAndSize.triangleCommonParamPoint;
            triangleCommonAdvancedParam.Size = posAndSize.triangleCommonParamSize;

            triangleCommonAdvancedParam.Parent = plCommonAdvancedParamWin;
            plCommonAdvancedParamWin.Controls.Add(triangleCommonAdvancedParam);

            // The label sits at (20, 5) and is 300 by 20. The grid below takes its X and sits 5 px
            // under its bottom edge.
            posAndSize.lbCommonAdvancedParamSize.Width = 300;
            posAndSize.lbCommonAdvancedParamSize.Height = 20;
            posAndSize.lbCommonAdvancedParamPoint.X = 20;
            posAndSize.lbCommonAdvancedParamPoint.Y = 5;
            lbCommonAdvancedParam.Size = posAndSize.lbCommonAdvancedParamSize;
            lbCommonAdvancedParam.Location = posAndSize.lbCommonAdvancedParamPoint;

            lbCommonAdvancedParam.Parent = plCommonAdvancedParamWin;
            plCommonAdvancedParamWin.Controls.Add(lbCommonAdvancedParam);
            lbCommonAdvancedParam.Text = "高级参数";

            //dgvCommonAdvancedParam
            DataGridView dgvCommonAdvancedParam = new DataGridView();
            // The grid's geometry is derived from the label: X = 20, Y = 5 + 20 + 5 = 30, width =
            // plCommonParamWin.Width - 20, height fixed at 46.
            posAndSize.dgvCommonAdvancedParamSize.Width = plCommonParamWin.Width - posAndSize.lbCommonAdvancedParamPoint.X;
            posAndSize.dgvCommonAdvancedParamSize.Height = 46;
            posAndSize.dgvCommonAdvancedParamPoint.X = posAndSize.lbCommonAdvancedParamPoint.X;
            posAndSize.dgvCommonAdvancedParamPoint.Y = posAndSize.lbCommonAdvancedParamPoint.Y + posAndSize.lbCommonAdvancedParamSize.Height + 5;
            dgvCommonAdvancedParam.Size = posAndSize.dgvCommonAdvancedParamSize;
            dgvCommonAdvancedParam.Location = posAndSize.dgvCommonAdvancedParamPoint;

            dgvCommonAdvancedParam.Parent = plCommonAdvancedParamWin;
            plCommonAdvancedParamWin.Controls.Add(dgvCommonAdvancedParam);

            // The columns are added in a fixed order, and the row built below adds its cells in
            // that same order, so cell n fills column n.
            dgvCommonAdvancedParam.Columns.Add("column1", "首选DNS");
            dgvCommonAdvancedParam.Columns.Add("column2", "备用DNS");
            dgvCommonAdvancedParam.Columns.Add("column3", "超时重启时间");
            dgvCommonAdvancedParam.Columns.Add("column4", "局域网配置端口");

            // Each column gets a quarter of the grid width by integer division, so leftover pixels
            // go unassigned: a 610 px grid gives four 152 px columns and 2 px to spare.
            dgvCommonAdvancedParam.Columns[0].Width = posAndSize.dgvCommonAdvancedParamSize.Width / 4;
            dgvCommonAdvancedParam.Columns[1].Width = posAndSize.dgvCommonAdvancedParamSize.Width / 4;
            dgvCommonAdvancedParam.Columns[2].Width = posAndSize.dgvCommonAdvancedParamSize.Width / 4;
            dgvCommonAdvancedParam.Columns[3].Width = posAndSize.dgvCommonAdvancedParamSize.Width / 4;

            // The single row is built by hand with four text cells, one per column, and then added
            // to the grid.
            DataGridViewRow dgvCommonAdvancedParamRow = new DataGridViewRow();
            DataGridViewTextBoxCell dgvCommonAdvancedParamcell1 = new DataGridViewTextBoxCell();
            dgvCommonAdvancedParamcell1.Value = "192.168.4.1";
            DataGridViewTextBoxCell dgvCommonAdvancedParamcell2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell dgvCommonAdvancedParamcell3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell dgvCommonAdvancedParamcell4 = new DataGridViewTextBoxCell();
            dgvCommonAdvancedParamcell2.Value = "114.114.114.114";
            dgvCommonAdvancedParamcell3.Value = "1000";
            dgvCommonAdvancedParamcell4.Value = "8000";

            dgvCommonAdvancedParamRow.Cells.Add(dgvCommonAdvancedParamcell1);
            dgvCommonAdvancedParamRow.Cells.Add(dgvCommonAdvancedParamcell2);
            dgvCommonAdvancedParamRow.Cells.Add(dgvCommonAdvancedParamcell3);
            dgvCommonAdvancedParamRow.Cells.Add(dgvCommonAdvancedParamcell4);
            dgvCommonAdvancedParam.Rows.Add(dgvCommonAdvancedParamRow);
            // Hiding row headers means the quarter-width columns start at the grid's left edge
            // instead of beside a header column, and scroll bars are switched off.
            dgvCommonAdvancedParam.RowHeadersVisible = false;
            dgvCommonAdvancedParam.ScrollBars = ScrollBars.None;
            plCommonAdvancedParamWin.AutoScroll = false;
        }
        private void serialWinAllocation()
        {
        }
        private void RF_WinAllocation()
        {
            // These lines rewrite the base-section triangle and label entries with the same values
            // commonWinAllocation stores, then stack the serial sub-panels.
            posOrSize.triangleCommonBaseParamWinPoint.X = distance;
            posOrSize.triangleCommonBaseParamWinPoint.Y = distance;
            posOrSize.triangleCommonBaseParamWinSize.Width = triangleSize;
            posOrSize.triangleCommonBaseParamWinSize.Height = triangleSize;

            posOrSize.lbCommonBaseParamWinPoint.X = leftDistance;
            posOrSize.lbCommonBaseParamWinPoint.Y = upDistance;
            posOrSize.lbCommonBaseParamWinSize.Width = lbWidth;
            posOrSize.lbCommonBaseParamWinSize.Height = triangleSize;

            // The uart, socket A and socket B panels each have height 2 * tableHeight +
            // tableUpDistance and follow one another with no gap: with tableHeight 40 and
            // tableUpDistance 25, uart is at Y 25 and 105 tall, socket A at 130 and socket B at
            // 235.
            posOrSize.uartPanelSerialBaseParamWinPoint.X = leftDistance;
            posOrSize.uartPanelSerialBaseParamWinPoint.Y = tableUpDistance;
            posOrSize.uartPanelSerialBaseParamWinSize.Width = secondWidth;
            posOrSize.uartPanelSerialBaseParamWinSize.Height = tableHeight * 2 + tableUpDistance;

            int socketAPanelPos = tableHeight * 2 + tableUpDistance + tableUpDistance;
            posOrSize.socketAPanelSerialBaseParamWinPoint.X = leftDistance;
            posOrSize.socketAPanelSerialBaseParamWinPoint.Y = socketAPanelPos;
            posOrSize.socketAPanelSerialBaseParamWinSize.Width = secondWidth;
            posOrSize.socketAPanelSerialBaseParamWinSize.Height = tableHeight * 2 + tableUpDistance;
            panel9.Location = posOrSize.socketAPanelSerialBaseParamWinPoint;
            panel9.Size = posOrSize.socketAPanelSerialBaseParamWinSize;

            int socketBPanelPos = socketAPanelPos + tableHeight * 2 + tableUpDistance;
            posOrSize.socketBPanelSerialBaseParamWinPoint.X = leftDistance;
            posOrSize.socketBPanelSerialBaseParamWinPoint.Y = socketBPanelPos;
            posOrSize.socketBPanelSerialBaseParamWinSize.Width = secondWidth;
            posOrSize.socketBPanelSerialBaseParamWinSize.Height = tableHeight * 2 + tableUpDistance;
            panel10.Location = posOrSize.socketBPanelSerialBaseParamWinPoint;
            panel10.Size = posOrSize.socketBPanelSerialBaseParamWinSize;

            // The serial base panel's height is the bottom of socket B measured from 0, which
            // gives 235 + 105 = 340 in the example. The advanced panel (panel5) goes one gap
            // further down, at 365, and is one table row tall.
            int serialBasePanelHeight = socketBPanelPos + posOrSize.socketBPanelSerialBaseParamWinSize.Height;
            posOrSize.serialPanelBaseParamWinPoint.X = leftDistance;
            posOrSize.serialPanelBaseParamWinPoint.Y = tableUpDistance;
            posOrSize.serialPanelBaseParamWinSize.Width = firstWidth;
            posOrSize.serialPanelBaseParamWinSize.Height = serialBasePanelHeight;

            posOrSize.serialPanelAdvancedParamWinPoint.X = leftDistance;
            posOrSize.serialPanelAdvancedParamWinPoint.Y = serialBasePanelHeight + tableUpDistance;
            posOrSize.serialPanelAdvancedParamWinSize.Width = firstWidth;
            posOrSize.serialPanelAdvancedParamWinSize.Height = tableHeight;
            panel5.Location = posOrSize.serialPanelAdvancedParamWinPoint;
            panel5.Size = posOrSize.serialPanelAdvancedParamWinSize;
        }
        /// <summary>
        /// Fills the posOrSize entries for the common section from the spacing fields and applies
        /// them to dataGridViewCfg1 and panel3. The heights it keeps in commonBasePanelHeight,
        /// commonAdvancedPanelPos and commomParamHeight are form fields, not locals.
        /// </summary>
        private void commonWinAllocation()
        {
            // The left panel is fixed at (10, 50) and 835 px tall. Only its width follows
            // totalWidth.
            posOrSize.leftPanelTotalPoint.X = 10;
            posOrSize.leftPanelTotalPoint.Y = 50;
            posOrSize.leftPanelTotalSize.Width = totalWidth;
            posOrSize.leftPanelTotalSize.Height = 835;

            posOrSize.triangleCommonBaseParamWinPoint.X = distance;
            posOrSize.triangleCommonBaseParamWinPoint.Y = distance;
            posOrSize.triangleCommonBaseParamWinSize.Width = triangleSize;
            posOrSize.triangleCommonBaseParamWinSize.Height = triangleSize;

            posOrSize.lbCommonBaseParamWinPoint.X = leftDistance;
            posOrSize.lbCommonBaseParamWinPoint.Y = upDistance;
            posOrSize.lbCommonBaseParamWinSize.Width = lbWidth;
            posOrSize.lbCommonBaseParamWinSize.Height = triangleSize;

            // The grid starts one pixel left of leftDistance and is one pixel wider, at threeWidth
            // + 1, so its right edge stays where threeWidth would put it. It is two table rows
            // tall.
            posOrSize.tableCommonBaseParamWinPoint.X = leftDistance - 1;
            posOrSize.tableCommonBaseParamWinPoint.Y = tableUpDistance;
            posOrSize.tableCommonBaseParamWinSize.Width = threeWidth + 1;
            posOrSize.tableCommonBaseParamWinSize.Height = tableHeight * 2;
            dataGridViewCfg1.Location = posOrSize.tableCommonBaseParamWinPoint;
            dataGridViewCfg1.Size = posOrSize.tableCommonBaseParamWinSize;

            // The vertical positions form a chain. Base height = tableUpDistance + 2 *
            // tableHeight, advanced top = that + tableUpDistance, and panel3 height = advanced top
            // + tableUpDistance. With 25 and 40 this gives 105, 130 and 155.
            commonBasePanelHeight = tableUpDistance + 2 * tableHeight;
            posOrSize.commonPanelBaseParamWinPoint.X = leftDistance;
            posOrSize.commonPanelBaseParamWinPoint.Y = tableUpDistance;
            posOrSize.commonPanelBaseParamWinSize.Width = secondWidth;
            posOrSize.commonPanelBaseParamWinSize.Height = commonBasePanelHeight;

            commonAdvancedPanelPos = commonBasePanelHeight + tableUpDistance;
            posOrSize.commonPanelAdvancedParamWinPoint.X = leftDistance;
            posOrSize.commonPanelAdvancedParamWinPoint.Y = commonAdvancedPanelPos;
            posOrSize.commonPanelAdvancedParamWinSize.Width = secondWidth;
            posOrSize.commonPanelAdvancedParamWinSize.Height = tableHeight;

            // The advanced triangle takes upDistance for its Y, whereas the base triangle takes
            // distance.
            posOrSize.triangleCommonAdvancedParamWinPoint.X = distance;
            posOrSize.triangleCommonAdvancedParamWinPoint.Y = upDistance;
            posOrSize.triangleCommonAdvancedParamWinSize.Width = triangleSize;
            posOrSize.triangleCommonAdvancedParamWinSize.Height = triangleSize;

            posOrSize.lbCommonAdvancedParamWinPoint.X = leftDistance;
            posOrSize.lbCommonAdvancedParamWinPoint.Y = upDistance;
            posOrSize.lbCommonAdvancedParamWinSize.Width = lbWidth;
            posOrSize.lbCommonAdvancedParamWinSize.Height = triangleSize;

            commomParamHeight = commonAdvancedPanelPos + tableUpDistance;
            // panel3 is placed at (0, 0) and given firstWidth, the same width RF_WinAllocation
            // gives the serial base and advanced panels.
            posOrSize.commonParamWinPoint.X = 0;
            posOrSize.commonParamWinPoint.Y = 0;
            posOrSize.commonParamWinSize.Width = firstWidth;
            posOrSize.commonParamWinSize.Height = commomParamHeight;
            panel3.Location = posOrSize.commonParamWinPoint;
            panel3.Size = posOrSize.commonParamWinSize;
        }
        /// <summary>
        /// The three layout passes run in this order. RF_WinAllocation runs last, so wherever it
        /// writes the same posOrSize entries as commonWinAllocation, its values are the ones that
        /// stand.
        /// </summary>
        private void winSizeAllocation()
        {
            commonWinAllocation();
            serialWinAllocation();
            RF_WinAllocation();
        }
        /// <summary>
        /// Adds the base-parameter triangle and label directly to plCommonParamWin, then a bordered
        /// sub-panel under the label holding a six-column grid with one editable row. It reads
        /// plCommonParamWin.Width, so that panel must already be sized.
        /// </summary>
        private void commonBaseParamWin()
        {
            plCommonBaseParamWin = new System.Windows.Forms.Panel();
            Label lbCommonBaseParam = new Label();
            myControl triangleCommonBaseParam = new myControl();

            posAndSize.triangleCommonBaseParamPoint.X = 5;
            posAndSize.triangleCommonBaseParamPoint.Y = 5;
            posAndSize.triangleCommonBaseParamSize.Width = 12;
            posAndSize.triangleCommonBaseParamSize.Height = 12;

            triangleCommonBaseParam.Location = posAndSize.triangleCommonParamPoint;
            triangleCommonBaseParam.Size = posAndSize.triangleCommonParamSize;
            triangleCommonBaseParam.Parent = plCommonParamWin;
            plCommonParamWin.Controls.Add(triangleCommonBaseParam);
            
                posAndSize.lbCommonBaseParamSize.Width = 300;
            posAndSize.lbCommonBaseParamSize.Height = 20;
            // The label's X is the triangle's X plus its width plus 5, so 5 + 12 + 5 = 22, which
            // leaves a 5 px gap after the triangle.
            posAndSize.lbCommonBaseParamPoint.X = posAndSize.triangleCommonBaseParamPoint.X + posAndSize.triangleCommonBaseParamSize.Width + 5;
            posAndSize.lbCommonBaseParamPoint.Y = 5;
            lbCommonBaseParam.Size = posAndSize.lbCommonBaseParamSize;
            lbCommonBaseParam.Location = posAndSize.lbCommonBaseParamPoint;

            lbCommonBaseParam.Parent = plCommonParamWin;
            plCommonParamWin.Controls.Add(lbCommonBaseParam);
            lbCommonBaseParam.Text = "基本参数";

            // The sub-panel starts under the label at (22, 5 + 20 = 25) and reaches the right edge
            // of plCommonParamWin, with width plCommonParamWin.Width - 22 and a fixed height of 46
            // px.
            posAndSize.panelCommonBaseParamPoint.X = posAndSize.lbCommonBaseParamPoint.X;
            posAndSize.panelCommonBaseParamPoint.Y = posAndSize.lbCommonBaseParamPoint.Y + posAndSize.lbCommonBaseParamSize.Height;
            posAndSize.panelCommonBaseParamSize.Width = plCommonParamWin.Width - posAndSize.lbCommonBaseParamPoint.X;
            posAndSize.panelCommonBaseParamSize.Height =46;
            plCommonBaseParamWin.Size = posAndSize.panelCommonBaseParamSize;
            plCommonBaseParamWin.Location = posAndSize.panelCommonBaseParamPoint;

            plCommonBaseParamWin.Parent = plCommonParamWin;
            plCommonParamWin.Controls.Add(plCommonBaseParamWin);

            panelBorderColor = System.Drawing.Color.LightGray;
            plCommonBaseParamWin.Invalidate();
            plCommonBaseParamWin.Update();
            plCommonBaseParamWin.Paint += new System.Windows.Forms.PaintEventHandler(panelCommonBaseParamWin_Paint);

            //dgvCommonBaseParam
            DataGridView dgvCommonBaseParam = new DataGridView();
            // The grid fills the sub-panel exactly, with the same width and height. It is placed
            // at (0, 0) of plCommonBaseParamWin, not of plCommonParamWin.
            posAndSize.dgvCommonBaseParamSize.Width = plCommonParamWin.Width - posAndSize.lbCommonBaseParamPoint.X;
            posAndSize.dgvCommonBaseParamSize.Height = 46;
            posAndSize.dgvCommonBaseParamPoint.X = 0;
            posAndSize.dgvCommonBaseParamPoint.Y = 0;
            dgvCommonBaseParam.Size = posAndSize.dgvCommonBaseParamSize;
            dgvCommonBaseParam.Location = posAndSize.dgvCommonBaseParamPoint;

            dgvCommonBaseParam.Parent = plCommonBaseParamWin;
            plCommonBaseParamWin.Controls.Add(dgvCommonBaseParam);

            dgvCommonBaseParam.Columns.Add("column1", "获取方式");
            dgvCommonBaseParam.Columns.Add("column2", "IP地址");
            dgvCommonBaseParam.Columns.Add("column3", "子网掩码");
            dgvCommonBaseParam.Columns.Add("column4", "网关");
            dgvCommonBaseParam.Columns.Add("column5", "MAC地址");
            dgvCommonBaseParam.Columns.Add("column6", "版本号");

            // Each of the six columns gets width / 6 by integer division: a 600 px grid gives 100
            // px columns, and a 605 px grid still gives 100 px with 5 px left over.
            dgvCommonBaseParam.Columns[0].Width = posAndSize.dgvCommonBaseParamSize.Width / 6;
            dgvCommonBaseParam.Columns[1].Width = posAndSize.dgvCommonBaseParamSize.Width / 6;
            dgvCommonBaseParam.Columns[2].Width = posAndSize.dgvCommonBaseParamSize.Width / 6;
            dgvCommonBaseParam.Columns[3].Width = posAndSize.dgvCommonBaseParamSize.Width / 6;
            dgvCommonBaseParam.Columns[4].Width = posAndSize.dgvCommonBaseParamSize.Width / 6;
            dgvCommonBaseParam.Columns[5].Width = posAndSize.dgvCommonBaseParamSize.Width / 6;

            DataGridViewRow dgvCommonBaseParamRow = new DataGridViewRow();
            DataGridViewTextBoxCell dgvCommonBaseParamcell1 = new DataGridViewTextBoxCell();

                 // The first cell is a drop-down holding DHCP and STATIC. Its starting value,
                 // DHCP, is one of its items, which a DataGridViewComboBoxCell needs in order to
                 // show a value without a data error.
                 DataGridViewComboBoxCell dgvCommonBaseParamcell0 = new DataGridViewComboBoxCell();
                 dgvCommonBaseParamcell0.Items.AddRange(new object[] { "DHCP" });
                 dgvCommonBaseParamcell0.Items.AddRange(new object[] { "STATIC" });
                 dgvCommonBaseParamcell0.Value = "DHCP";

                 // Cells are appended in column order, so the combo cell has to go in before the
                 // IP cell for it to land under the first column.
                 dgvCommonBaseParamRow.Cells.Add(dgvCommonBaseParamcell0);

            dgvCommonBaseParamcell1.Value = "192.168.4.23";
            dgvCommonBaseParamRow.Cells.Add(dgvCommonBaseParamcell1);
            DataGridViewTextBoxCell dgvCommonBaseParamcell2 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell dgvCommonBaseParamcell3 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell dgvCommonBaseParamcell4 = new DataGridViewTextBoxCell();
            DataGridViewTextBoxCell dgvCommonBaseParamcell5 = new DataGridViewTextBoxCell();
            dgvCommonBaseParamcell2.Value = "255.255.255.0";
            dgvCommonBaseParamcell3.Value = "192.168.4.1";
            dgvCommonBaseParamcell4.Value = "01-02-03-04-05-06";
            dgvCommonBaseParamcell5.Value = "V1.7";
            dgvCommonBaseParamRow.Cells.Add(dgvCommonBaseParamcell2);
            dgvCommonBaseParamRow.Cells.Add(dgvCommonBaseParamcell3);
            dgvCommonBaseParamRow.Cells.Add(dgvCommonBaseParamcell4);
            dgvCommonBaseParamRow.Cells.Add(dgvCommonBaseParamcell5);
            dgvCommonBaseParam.Rows.Add(dgvCommonBaseParamRow);
            dgvCommonBaseParam.RowHeadersVisible = false;
            dgvCommonBaseParam.ScrollBars = ScrollBars.None;
            plCommonBaseParamWin.AutoScroll = false;
        }
        /// <summary>
        /// Builds the common section inside allParamWin and then fills it. It must run before
        /// serialParamWin, which reads panelCommonParamSize.Height. It must also run before the
        /// two sub-builders, which read plCommonParamWin.Width.
        /// </summary>
        private void commonParamWin()
        {
            // The section header is laid out first: the triangle at (5, 5) and the label at (5 +
            // 12 + 5 = 22, 5), both added straight to allParamWin.
            plCommonParamWin = new System.Windows.Forms.Panel();
            Label lbCommonParam = new Label();
            myControl triangleCommonParam = new myControl();
            posAndSize.triangleCommonParamPoint.X = 5;
            posAndSize.triangleCommonParamPoint.Y = 5;
            posAndSize.triangleCommonParamSize.Width = 12;
            posAndSize.triangleCommonParamSize.Height = 12;

            triangleCommonParam.Location = posAndSize.triangleCommonParamPoint;
            triangleCommonParam.Size = posAndSize.triangleCommonParamSize;
            triangleCommonParam.Parent = allParamWin;
            allParamWin.Controls.Add(triangleCommonParam);

            posAndSize.lbCommonParamSize.Width = 300;
            posAndSize.lbCommonParamSize.Height = 20;
            posAndSize.lbCommonParamPoint.X = posAndSize.triangleCommonParamPoint.X + posAndSize.triangleCommonParamSize.Width+5;
            posAndSize.lbCommonParamPoint.Y = 5;
            lbCommonParam.Size = posAndSize.lbCommonParamSize;
            lbCommonParam.Location = posAndSize.lbCommonParamPoint;

            lbCommonParam.Parent = allParamWin;
            allParamWin.Controls.Add(lbCommonParam);
            lbCommonParam.Text = "通用参数";

            posAndSize.panelCommonParamPoint.X = posAndSize.lbCommonParamPoint.X;
            posAndSize.panelCommonParamPoint.Y = posAndSize.lbCommonParamPoint.Y + posAndSize.lbCommonParamSize.Height;
            // The section panel sits under the label at (22, 25) and spans the rest of
            // allParamWin, width allParamWin.Width - 22.
            posAndSize.panelCommonParamSize.Width = allParamWin.Width - posAndSize.lbCommonParamPoint.X;
            // serialParamWin adds 30 to this 148 to place its header at Y 178, so changing the
            // height here moves the serial section too.
            posAndSize.panelCommonParamSize.Height =148;
            plCommonParamWin.Size = posAndSize.panelCommonParamSize;
            plCommonParamWin.Location = posAndSize.panelCommonParamPoint;

            plCommonParamWin.Parent = allParamWin;
            allParamWin.Controls.Add(plCommonParamWin);
            panelBorderColor = System.Drawing.Color.LightGray;
            plCommonParamWin.Invalidate();
            plCommonParamWin.Update();
            plCommonParamWin.Paint += new System.Windows.Forms.PaintEventHandler(panelCommonParamWin_Paint);

            // The base sub-panel covers Y 25 to 25 + 46 = 71, which is why the advanced
            // sub-panel's fixed Y of 71 lands just below it.
            commonBaseParamWin();
            commonAdvancedParamWin();
        }
        /// <summary>
        /// Builds the serial base sub-panel inside plSerialParamWin, then places its triangle and
        /// label inside that sub-panel instead of above it.
        /// </summary>
        private void serialBaseParamWin()
        {
            plSerialBaseParamWin = new System.Windows.Forms.Panel();
            Label lbSerialBaseParam = new Label();
            myControl triangleSerialBaseParam = new myControl();
            posAndSize.triangleSerialBaseParamPoint.X = 0;
            posAndSize.triangleSerialBaseParamPoint.Y = 0;
            posAndSize.triangleSerialBaseParamSize.Width = 12;
            posAndSize.triangleSerialBaseParamSize.Height = 12;
           

            // Unlike the common builders, this one leaves no 5 px gap: label X = 0 + 12 = 12,
            // label Y = 0.
            posAndSize.lbSerialBaseParamSize.Width = 200;
            posAndSize.lbSerialBaseParamSize.Height = 20;
            posAndSize.lbSerialBaseParamPoint.X = posAndSize.triangleSerialBaseParamPoint.X + posAndSize.triangleSerialBaseParamSize.Width;
            posAndSize.lbSerialBaseParamPoint.Y = 0;

            // The sub-panel is placed at (12, 20) inside plSerialParamWin. It is 100 px tall and
            // stops 5 px short of the parent's right edge, with width plSerialParamWin.Width - 12
            // - 5.
            posAndSize.panelSerialBaseParamPoint.X = posAndSize.lbSerialBaseParamPoint.X;
            posAndSize.panelSerialBaseParamPoint.Y = posAndSize.lbSerialBaseParamPoint.Y + posAndSize.lbSerialBaseParamSize.Height;
            posAndSize.panelSerialBaseParamSize.Width = plSerialParamWin.Width - posAndSize.lbSerialBaseParamPoint.X - 5;
            posAndSize.panelSerialBaseParamSize.Height = 100;
            plSerialBaseParamWin.Size = posAndSize.panelSerialBaseParamSize;
            plSerialBaseParamWin.Location = posAndSize.panelSerialBaseParamPoint;


            plSerialBaseParamWin.Parent = plSerialParamWin;
            plSerialParamWin.Controls.Add(plSerialBaseParamWin);

            //lbSerialBaseParam
            triangleSerialBaseParam.Location = posAndSize.triangleSerialBaseParamPoint;
            triangleSerialBaseParam.Size = posAndSize.triangleSerialBaseParamSize;

            // The triangle and label reuse their computed points but are parented to
            // plSerialBaseParamWin, so those points count from the sub-panel's own top-left
            // corner.
            triangleSerialBaseParam.Parent = plSerialBaseParamWin;
            plSerialBaseParamWin.Controls.Add(triangleSerialBaseParam);

            lbSerialBaseParam.Size = posAndSize.lbSerialBaseParamSize;
            lbSerialBaseParam.Location = posAndSize.lbSerialBaseParamPoint;

            lbSerialBaseParam.Parent = plSerialBaseParamWin;
            plSerialBaseParamWin.Controls.Add(lbSerialBaseParam);
            lbSerialBaseParam.Text = "基本参数";
        }
        /// <summary>
        /// Creates the serial advanced panel inside plSerialParamWin. It reads
        /// plSerialBaseParamWin.Width, so serialBaseParamWin has to run before it.
        /// </summary>
        private void serialAdvancedParamWin()
        {
            plSerialAdvancedParamWin = new System.Windows.Forms.Panel();
            Label lbSerialAdvancedParam = new Label();
            myControl triangleSerialAdvancedParam = new myControl();

            posAndSize.panelSerialAdvancedParamPoint.X = 0;
            // Y adds 25 to the serial base panel height and the common panel height: with 100 and
            // 148 it is 273. The width is that of plSerialBaseParamWin less 20.
            posAndSize.panelSerialAdvancedParamPoint.Y = 25 + posAndSize.panelSerialBaseParamSize.Height + posAndSize.panelCommonParamSize.Height;
            posAndSize.panelSerialAdvancedParamSize.Width = plSerialBaseParamWin.Width-20;
            posAndSize.panelSerialAdvancedParamSize.Height = 46;
            plSerialAdvancedParamWin.Size = posAndSize.panelSerialAdvancedParamSize;
            plSerialAdvancedParamWin.Location = posAndSize.panelSerialAdvancedParamPoint;

            plSerialAdvancedParamWin.Parent = plSerialParamWin;
            plSerialParamWin.Controls.Add(plSerialAdvancedParamWin);

            panelBorderColor = System.Drawing.Color.LightGray;
            plSerialAdvancedParamWin.Invalidate();
            plSerialAdvancedParamWin.Update();
            plSerialAdvancedParamWin.Paint += new System.Windows.Forms.PaintEventHandler(panelSerialAdvancedParamWin_Paint);
        }
        private void serialParamWin()
        {
            plSerialParamWin = new System.Windows.Forms.Panel();
            Label lbSerialParam = new Label();
            myControl triangleSerialParam = new myControl();

            posAndSize.triangleSerialParamPoint.X = 5;
            // The serial header goes 30 px below the common panel's height. With a 148 px common
            // panel, the triangle and label sit at Y 178 and the label at X 5 + 12 + 5 = 22.
            posAndSize.triangleSerialParamPoint.Y = posAndSize.panelCommonParamSize.Height + 20 + 10;
            posAndSize.triangleSerialParamSize.Width = 12;
            posAndSize.triangleSerialParamSize.Height = 12;

            triangleSerialParam.Location = posAndSize.triangleSerialParamPoint;
            triangleSerialParam.Size = posAndSize.triangleSerialParamSize;

            triangleSerialParam.Parent = this.allParamWin;
            this.allParamWin.Controls.Add(triangleSerialParam);
            posAndSize.lbSerialParamSize.Width = 300;
            posAndSize.lbSerialParamSize.Height = 20;
            posAndSize.lbSerialParamPoint.X = posAndSize.triangleSerialParamPoint.X + posAndSize.triangleSerialParamSize.Width + 5;
            posAndSize.lbSerialParamPoint.Y = posAndSize.panelCommonParamSize.Height + 20 + 10;
            lbSerialParam.Size = posAndSize.lbSerialParamSize;
            lbSerialParam.Location = posAndSize.lbSerialParamPoint;

            lbSerialParam.Parent = this.allParamWin;
            this.allParamWin.Controls.Add(lbSerialParam);
            lbSerialParam.Text = "串口参数";

            // The serial panel sits under its label at (22, 178 + 20 = 198). It is 300 px tall and
            // allParamWin.Width - 22 wide.
            posAndSize.panelSerialParamPoint.X = posAndSize.lbSerialParamPoint.X;
            posAndSize.panelSerialParamPoint.Y = posAndSize.lbSerialParamPoint.Y + posAndSize.lbSerialParamSize.Height;
            posAndSize.panelSerialParamSize.Width = allParamWin.Width - posAndSize.lbSerialParamPoint.X;
            posAndSize.panelSerialParamSize.Height = 300;
            plSerialParamWin.Size = posAndSize.panelSerialParamSize;
            plSerialParamWin.Location = posAndSize.panelSerialParamPoint;

            plSerialParamWin.Parent = allParamWin;
            allParamWin.Controls.Add(plSerialParamWin);

            panelBorderColor = System.Drawing.Color.LightGray;
            plSerialParamWin.Invalidate();
            plSerialParamWin.Update();
            plSerialParamWin.Paint += new System.Windows.Forms.PaintEventHandler(panelCommonParamWin_Paint);
            // serialBaseParamWin runs only after plSerialParamWin is sized and attached, because
            // it takes its width from plSerialParamWin.Width.
            serialBaseParamWin();
        }
        private void mainParamWin()
        {
            commonParamWin();
            serialParamWin();
        }
        #endregion

        #region Picturebox movement
        private void setTriangleSize()
        {
            Size sizeTriangle = new Size(5, 5);
        }
        //创建控件的缩略图标
        private Bitmap CreateControlImage(bool collapse, Color color)
        {
            // Draws an 11 px wide triangle centred on column 40 of an 80 by 9 bitmap. Each row
            // narrows by one pixel on each side, so the rows have 11, 9, 7, 5, 3 and 1 pixels, and
            // the seventh pass draws nothing because 41 > 39. Pixels that are never set keep the
            // bitmap's initial value.
            Bitmap b = new Bitmap(80, 9);
            if (collapse)
            {
                //绘制小三角
                int step = 0;
                // In the collapsed case the rows run from 7 up to 1, so the wide base is on row 7
                // and the single-pixel tip on row 2: the triangle points up.
                for (int i = 7; i >= 1; i--)
                {
                    for (int j = 35 + step; j <= 45 - step; j++)
                    {
                        b.SetPixel(j, i, color);
                    }
                    step++;
                }

            }
            else
            {
                int step = 0;
                // In the expanded case the rows run downward, so the base is on row 1 and the tip
                // on row 6: the triangle points down.
                for (int i = 1; i <= 7; i++)
                {
                    for (int j = 35 + step; j <= 45 - step; j++)
                    {
                        b.SetPixel(j, i, color);
                    }
                    step++;
                }

            }
            return b;
        }
        //定义控件缩略图标显示位置
        private Rectangle ControlRect
        {
            get
            {
                // mRect is a form field overwritten on every read. Rectangle is a struct, so each
                // caller gets its own copy.
                this.mRect.X = 0;
                this.mRect.Y = 0;
                // The rectangle has the bitmap's 80 by 9, so DrawImage draws it unscaled.
                this.mRect.Width = 80;
                this.mRect.Height = 9;
                return this.mRect;
            }
        }
        //重载OnPaint方法，
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // base.OnPaint raises the form's Paint event first. The Clear that follows fills the
            // whole paint surface with BackColor and covers anything drawn on the form before the
            // triangle.
            base.OnPaint(e);
            // collapsed is fixed at false here, so the form always draws the downward triangle in
            // SystemColors.ControlLight at its top-left corner.
            bool collapsed = false;
            Color triColor = SystemColors.ControlLight;
            // A new bitmap is built on every paint and disposed once it has been drawn, so none
            // outlive the call.
            Bitmap b = this.CreateControlImage(collapsed, triColor);
            //用控件背景色清除图像的显示区域
            e.Graphics.Clear(this.BackColor);
            //在给定的矩形区域内指定控件位置来绘制指定的图像
            e.Graphics.DrawImage(b, this.ControlRect);
            b.Dispose();
        }

        #endregion

        #region Event Functions
        /// <summary>
        /// Sets up a ListView passed in by the caller as a headerless, non-scrolling Details view
        /// that allows one selected item at a time.
        /// </summary>
        private void SetListView(ListView listViewtt)
        {
            //设置ListView的显示方式：每列的标题和相应的内容
            listViewtt.View = View.Details;
            //设置是否存在网格线
            listViewtt.GridLines = true;
            //设置有否启动被选中标签编辑状态
            listViewtt.LabelEdit = true;
            //设置有否滚动条
            listViewtt.Scrollable = false;
            //去掉横标题栏
            listViewtt.HeaderStyle = ColumnHeaderStyle.None;
            //设置是否只有选中整行：设置为false则表示只有选中头行内容时才会整行选中
            listViewtt.FullRowSelect = false;
            //设置有否能多个同时选中，只有在MultiSelect=true才有效
            listViewtt.MultiSelect = false;
            //设置ListView的图象项
            ImageList imgList = new ImageList();
            // In Details view, row height follows the small image list's image height, so this
            // empty list with 20 px tall images makes each row at least 20 px tall.
            imgList.ImageSize = new Size(10, 20);
            listViewtt.SmallImageList = imgList;
        }
        private void pictureBoxTriangle1_Click(object sender, EventArgs e)
        {           
        }
        private void getWinSize()
        { 
                
        }
        private void panelSerialAdvancedParamWin_Paint(object sender, PaintEventArgs e)
        {
        }
        private void panelCommonAdvancedParamWin_Paint(object sender, PaintEventArgs e)
        {
        }
        private void panelCommonBaseParamWin_Paint(object sender, PaintEventArgs e)
        {

        }
        private void panelSerialParamWin_Paint(object sender, PaintEventArgs e)
        {

        }
        private void panelCommonParamWin_Paint(object sender, PaintEventArgs e)
        {
        }
        private void panelLeft_Paint(object sender, PaintEventArgs e)
        {

        }
        private void panelallParamWin_Paint(object sender, PaintEventArgs e)
        {

        }
        private void panelWin12_Paint(object sender, PaintEventArgs e)
        {
            
        }     
        private void panel5_Paint(object sender, PaintEventArgs e)
        {

        }
        private void pictureBoxTriangle11_Click(object sender, EventArgs e)
        {
            // Collapsing stores the grid size, flattens the grid and lifts panelWin12 by the
            // stored height. Expanding restores the grid size and adds that height back to myPos1.
            if (winFlag11 == 0) // retract the col and serial win           
            {
                // For example, a 300 by 80 grid with panelWin12 at Y 200 collapses to height 0 and
                // moves panelWin12 to Y 120. Expanding restores the 80 px height and puts
                // panelWin12 back at 200.
                winFlag11 = 1;
                // win11Size is captured only when collapsing, so expanding always restores the
                // size saved by the most recent collapse.
                win11Size = dataGridViewCfg1.Size;
                dataGridViewCfg1.Height = 0;
                myPos1 = panelWin12.Location;
                myPos1.Y = myPos1.Y-win11Size.Height;
                panelWin12.Location = myPos1;
            }    
            else // spread th col and serial win
            {
                winFlag11 = 0;
                dataGridViewCfg1.Size = win11Size;
                myPos1.Y += win11Size.Height;
                panelWin12.Location = myPos1;
                myPos2.Y += win11Size.Height;
            }          
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // winSize1 is read but not set in this handler; panelWin12 moves by its height.
            // Expanding starts from myPos1, a field pictureBoxTriangle11_Click also writes, so the
            // restored position comes from whichever handler stored it last.
            if (winFlag12 == 0) // retract the serial win           
            {
                winFlag12 = 1;
                myPos1 = panelWin12.Location;
                myPos1.Y = myPos1.Y - winSize1.Height;
                panelWin12.Location = myPos1;
            }
            else // spread th serial win
            {
                winFlag12 = 0;
                myPos1.Y += winSize1.Height;
                panelWin12.Location = myPos1;
            }
           
        }    
        
        private void panel3_Paint(object sender, PaintEventArgs e)
        {
           
        }

        private void panel8_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel10_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void myControl1_Click(object sender, EventArgs e)
        {

        }

        private void myControl4_Click(object sender, EventArgs e)
        {
            // triangleCommonLogo 0 means the section is collapsed. This branch restores panel3 to
            // the size saved when it last collapsed and moves panelWin12 back down.
            if (triangleCommonLogo == 0)
            {
                triangleCommonLogo = 1;
                panel3.Size = myCommonSize;
                // Expanding relies on myCommonSize, mySerialParamPoint and moveLength stored by an
                // earlier collapse. In the example below, 253 + 147 puts panelWin12 back at Y 400.
                mySerialParamPoint.Y = mySerialParamPoint.Y + moveLength;
                panelWin12.Location = mySerialParamPoint;
            }
            else
            {
                // Collapsing first saves panel3's size and panelWin12's location, then shrinks
                // panel3 and lifts panelWin12 by the base plus advanced heights. With heights 46
                // and 101, panel3 at 300 and panelWin12 at Y 400, moveLength is 147, panel3
                // becomes 153 tall and panelWin12 moves to 253.
                myCommonSize = panel3.Size;
                mySerialParamPoint = panelWin12.Location;
                moveLength = myCommonBaseSize.Height + myCommonAdvancedSize.Height;
                mySerialParamPoint.Y = mySerialParamPoint.Y - moveLength;
                // myRFParamPoint is shifted by the same 147 but is not applied to any control in
                // this handler.
                myRFParamPoint.Y = myRFParamPoint.Y - moveLength;
                panel3.Height = panel3.Height - moveLength;
                panelWin12.Location = mySerialParamPoint;
                triangleCommonLogo = 0;
            }
        }

        #endregion

    }
}
