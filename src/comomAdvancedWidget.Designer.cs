#pragma warning disable 1591

namespace netConfig
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class comomAdvancedWidget : System.Windows.Forms.UserControl
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The handlers address this grid by fixed row and column indices. Its four rows and five
        /// columns are built in code, not here.
        /// </summary>
        public System.Windows.Forms.DataGridView dataGridViewCfg2;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer adds components, so the check keeps Dispose
            // from dereferencing null.
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewCfg2 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCfg2)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridViewCfg2
            //
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCfg2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCfg2.ColumnHeadersHeight = 25;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCfg2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCfg2.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewCfg2.Name = "dataGridViewCfg2";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCfg2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewCfg2.RowTemplate.Height = 23;
            this.dataGridViewCfg2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewCfg2.Size = new System.Drawing.Size(744, 100);
            this.dataGridViewCfg2.TabIndex = 5;
            this.dataGridViewCfg2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCfg2_CellClick);
            this.dataGridViewCfg2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCfg2_CellEndEdit);
            this.dataGridViewCfg2.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCfg2_CellMouseEnter);
            this.dataGridViewCfg2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewCfg2_EditingControlShowing);
            //
            // comomAdvancedWidget
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewCfg2);
            this.Name = "comomAdvancedWidget";
            this.Size = new System.Drawing.Size(744, 100);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCfg2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

#pragma warning restore 1591
