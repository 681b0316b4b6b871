namespace netConfig
{
    partial class E810NetCfg
    {
        /// <summary>
        /// Left: panel6 scrolls the sections stacked from the top. panel3 holds the general
        /// parameters (Label6, button22, panel4 with dataGridViewCfg1 or mycomomAdvancedWidget).
        /// panelWin12 holds the serial block (panel5: label7, button23, panel12 with dataGridView1
        /// or serialAdvanced.dataGridView3), the socket A header (panel9: label8, button24) and
        /// panel2 with the socket A grid (dataGridView2 or socket_a_advanced) above the socket B
        /// block (panel10: label9, button25, panel14 with dataGridView3 or socket_b_advanced).
        /// The switch buttons put the other view into the same parent, so the panels size to their
        /// contents: panel2 lays its children out bottom-up, which keeps a socket A view added
        /// last above socket B. Right: panel1 with the log, the command line and the actions.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.FlowLayoutPanel flowPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.myControl4 = new netConfig.myControl();
            this.Label6 = new System.Windows.Forms.Label();
            this.button22 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dataGridViewCfg1 = new System.Windows.Forms.DataGridView();
            this.panelWin12 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.myControl1 = new netConfig.myControl();
            this.label7 = new System.Windows.Forms.Label();
            this.button23 = new System.Windows.Forms.Button();
            this.panel12 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.myControl11 = new netConfig.myControl();
            this.label8 = new System.Windows.Forms.Label();
            this.button24 = new System.Windows.Forms.Button();
            this.panel2 = flowPanel2;
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel10 = new System.Windows.Forms.Panel();
            this.myControl12 = new netConfig.myControl();
            this.label9 = new System.Windows.Forms.Label();
            this.button25 = new System.Windows.Forms.Button();
            this.panel14 = new System.Windows.Forms.Panel();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myControl5 = new netConfig.myControl();
            this.button20 = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.myControl13 = new netConfig.myControl();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button19 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCfg1)).BeginInit();
            this.panelWin12.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10.5F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 22);
            this.label1.TabIndex = 0;
            // 
            // panel6
            // 
            this.panel6.AutoScroll = true;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.panelWin12);
            this.panel6.Controls.Add(this.panel3);
            this.panel6.Location = new System.Drawing.Point(12, 38);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(985, 750);
            this.panel6.TabIndex = 1;
            this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.myControl4);
            this.panel3.Controls.Add(this.Label6);
            this.panel3.Controls.Add(this.button22);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panel3.TabIndex = 0;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // myControl4
            // 
            this.myControl4.Location = new System.Drawing.Point(5, 10);
            this.myControl4.Name = "myControl4";
            this.myControl4.Size = new System.Drawing.Size(12, 12);
            this.myControl4.TabIndex = 0;
            this.myControl4.Click += new System.EventHandler(this.myControl4_Click);
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(22, 7);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(300, 20);
            this.Label6.TabIndex = 1;
            this.Label6.Text = "通用参数--基本";
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(825, 3);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(100, 25);
            this.button22.TabIndex = 2;
            this.button22.Text = "切换为高级";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel4.Controls.Add(this.dataGridViewCfg1);
            this.panel4.Location = new System.Drawing.Point(20, 32);
            this.panel4.Name = "panel4";
            this.panel4.TabIndex = 3;
            // 
            // dataGridViewCfg1
            // 
            this.dataGridViewCfg1.AllowUserToAddRows = false;
            this.dataGridViewCfg1.AllowUserToDeleteRows = false;
            this.dataGridViewCfg1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewCfg1.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCfg1.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewCfg1.Name = "dataGridViewCfg1";
            this.dataGridViewCfg1.Size = new System.Drawing.Size(905, 52);
            this.dataGridViewCfg1.TabIndex = 0;
            this.dataGridViewCfg1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCfg1_CellClick);
            this.dataGridViewCfg1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCfg1_CellEndEdit);
            this.dataGridViewCfg1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCfg1_CellMouseEnter);
            this.dataGridViewCfg1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewCfg1_EditingControlShowing);
            // 
            // panelWin12
            // 
            this.panelWin12.AutoSize = true;
            this.panelWin12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelWin12.Controls.Add(this.panel2);
            this.panelWin12.Controls.Add(this.panel9);
            this.panelWin12.Controls.Add(this.panel5);
            this.panelWin12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWin12.Name = "panelWin12";
            this.panelWin12.TabIndex = 1;
            this.panelWin12.Paint += new System.Windows.Forms.PaintEventHandler(this.panelWin12_Paint);
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel5.Controls.Add(this.myControl1);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Controls.Add(this.button23);
            this.panel5.Controls.Add(this.panel12);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panel5.TabIndex = 0;
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            // 
            // myControl1
            // 
            this.myControl1.Location = new System.Drawing.Point(5, 10);
            this.myControl1.Name = "myControl1";
            this.myControl1.Size = new System.Drawing.Size(12, 12);
            this.myControl1.TabIndex = 0;
            this.myControl1.Click += new System.EventHandler(this.myControl1_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(22, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(300, 20);
            this.label7.TabIndex = 1;
            this.label7.Text = "串口设置-基本";
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(825, 3);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(100, 25);
            this.button23.TabIndex = 2;
            this.button23.Text = "切换为高级";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.dataGridView1);
            this.panel12.Location = new System.Drawing.Point(20, 32);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(905, 52);
            this.panel12.TabIndex = 3;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(905, 52);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.myControl11);
            this.panel9.Controls.Add(this.label8);
            this.panel9.Controls.Add(this.button24);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(985, 32);
            this.panel9.TabIndex = 1;
            // 
            // myControl11
            // 
            this.myControl11.Location = new System.Drawing.Point(5, 10);
            this.myControl11.Name = "myControl11";
            this.myControl11.Size = new System.Drawing.Size(12, 12);
            this.myControl11.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(22, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(300, 20);
            this.label8.TabIndex = 1;
            this.label8.Text = "Socket_A-基本";
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(825, 3);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(100, 25);
            this.button24.TabIndex = 2;
            this.button24.Text = "切换为高级";
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowPanel2.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            flowPanel2.WrapContents = false;
            this.panel2.Controls.Add(this.panel10);
            this.panel2.Controls.Add(this.dataGridView2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 2;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView2.Margin = new System.Windows.Forms.Padding(20, 0, 0, 10);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.Size = new System.Drawing.Size(905, 52);
            this.dataGridView2.TabIndex = 0;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellEndEdit);
            this.dataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellEnter);
            this.dataGridView2.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellMouseEnter);
            this.dataGridView2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView2_EditingControlShowing);
            // 
            // socket_a_advanced
            // 
            this.socket_a_advanced.Margin = new System.Windows.Forms.Padding(20, 0, 0, 10);
            // 
            // panel10
            // 
            this.panel10.AutoSize = true;
            this.panel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel10.Controls.Add(this.myControl12);
            this.panel10.Controls.Add(this.label9);
            this.panel10.Controls.Add(this.button25);
            this.panel10.Controls.Add(this.panel14);
            this.panel10.Margin = new System.Windows.Forms.Padding(0);
            this.panel10.Name = "panel10";
            this.panel10.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panel10.TabIndex = 1;
            this.panel10.Paint += new System.Windows.Forms.PaintEventHandler(this.panel10_Paint);
            // 
            // myControl12
            // 
            this.myControl12.Location = new System.Drawing.Point(5, 10);
            this.myControl12.Name = "myControl12";
            this.myControl12.Size = new System.Drawing.Size(12, 12);
            this.myControl12.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(22, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(300, 20);
            this.label9.TabIndex = 1;
            this.label9.Text = "SOCKET_B-基本";
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(825, 3);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(100, 25);
            this.button25.TabIndex = 2;
            this.button25.Text = "切换为高级";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.dataGridView3);
            this.panel14.Location = new System.Drawing.Point(20, 32);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(905, 55);
            this.panel14.TabIndex = 3;
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView3.Location = new System.Drawing.Point(0, 0);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.Size = new System.Drawing.Size(905, 52);
            this.dataGridView3.TabIndex = 0;
            this.dataGridView3.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellClick);
            this.dataGridView3.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellEndEdit);
            this.dataGridView3.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellMouseEnter);
            this.dataGridView3.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView3_EditingControlShowing);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myControl5);
            this.panel1.Controls.Add(this.button20);
            this.panel1.Controls.Add(this.textBox3);
            this.panel1.Controls.Add(this.myControl13);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.button19);
            this.panel1.Controls.Add(this.button18);
            this.panel1.Controls.Add(this.button17);
            this.panel1.Controls.Add(this.button15);
            this.panel1.Location = new System.Drawing.Point(1007, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(271, 750);
            this.panel1.TabIndex = 2;
            // 
            // myControl5
            // 
            this.myControl5.Location = new System.Drawing.Point(0, 8);
            this.myControl5.Name = "myControl5";
            this.myControl5.Size = new System.Drawing.Size(12, 12);
            this.myControl5.TabIndex = 0;
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(171, 1);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(100, 25);
            this.button20.TabIndex = 1;
            this.button20.Text = "清空日志";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Window;
            this.textBox3.Location = new System.Drawing.Point(0, 30);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox3.Size = new System.Drawing.Size(271, 490);
            this.textBox3.TabIndex = 2;
            // 
            // myControl13
            // 
            this.myControl13.Location = new System.Drawing.Point(0, 537);
            this.myControl13.Name = "myControl13";
            this.myControl13.Size = new System.Drawing.Size(12, 12);
            this.myControl13.TabIndex = 3;
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(17, 532);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(200, 22);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "发送时加回车换行";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(0, 558);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(271, 21);
            this.textBox2.TabIndex = 5;
            this.textBox2.Text = "AT+";
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(171, 585);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(100, 25);
            this.button19.TabIndex = 6;
            this.button19.Text = "发送命令";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(0, 640);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(271, 30);
            this.button18.TabIndex = 7;
            this.button18.Text = "保存配置";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(0, 678);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(271, 30);
            this.button17.TabIndex = 8;
            this.button17.Text = "重启设备";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(0, 716);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(271, 30);
            this.button15.TabIndex = 9;
            this.button15.Text = "恢复出厂设置";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // E810NetCfg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1290, 800);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel1);
            this.Name = "E810NetCfg";
            this.Text = "设备参数配置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.E810NetCfg_FormClosing);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCfg1)).EndInit();
            this.panelWin12.ResumeLayout(false);
            this.panelWin12.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
