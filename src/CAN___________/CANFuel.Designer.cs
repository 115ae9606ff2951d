namespace CAN_расходомер
{
    partial class CANFuel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANFuel));
            this.ParametersTableView = new System.Windows.Forms.DataGridView();
            this.btDeleteParameter = new System.Windows.Forms.Button();
            this.btAddParameter = new System.Windows.Forms.Button();
            this.lbParam = new System.Windows.Forms.Label();
            this.cbParameter = new System.Windows.Forms.ListBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mbRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mbWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mbExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mbPort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mbSetFlowmeterMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mbSetSnifferMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mbParamsRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mbParamsWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mbParamsSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mbCurrentsRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mbSniffer = new System.Windows.Forms.ToolStripMenuItem();
            this.btGetParameter = new System.Windows.Forms.Button();
            this.btDeleteAll = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lbVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbStatusMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbStatusPort = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersTableView)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ParametersTableView
            // 
            this.ParametersTableView.AllowUserToAddRows = false;
            this.ParametersTableView.AllowUserToDeleteRows = false;
            this.ParametersTableView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ParametersTableView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ParametersTableView.Location = new System.Drawing.Point(12, 28);
            this.ParametersTableView.MultiSelect = false;
            this.ParametersTableView.Name = "ParametersTableView";
            this.ParametersTableView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.ParametersTableView.RowHeadersVisible = false;
            this.ParametersTableView.RowHeadersWidth = 25;
            this.ParametersTableView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ParametersTableView.Size = new System.Drawing.Size(365, 307);
            this.ParametersTableView.TabIndex = 0;
            this.ParametersTableView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ParametersTableView_CellEndEdit);
            // 
            // btDeleteParameter
            // 
            this.btDeleteParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btDeleteParameter.BackgroundImage")));
            this.btDeleteParameter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btDeleteParameter.Location = new System.Drawing.Point(383, 130);
            this.btDeleteParameter.Name = "btDeleteParameter";
            this.btDeleteParameter.Size = new System.Drawing.Size(45, 45);
            this.btDeleteParameter.TabIndex = 3;
            this.btDeleteParameter.UseVisualStyleBackColor = true;
            this.btDeleteParameter.Click += new System.EventHandler(this.btDeleteParameter_Click);
            // 
            // btAddParameter
            // 
            this.btAddParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btAddParameter.BackgroundImage")));
            this.btAddParameter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btAddParameter.Location = new System.Drawing.Point(383, 28);
            this.btAddParameter.Name = "btAddParameter";
            this.btAddParameter.Size = new System.Drawing.Size(45, 45);
            this.btAddParameter.TabIndex = 3;
            this.btAddParameter.UseVisualStyleBackColor = true;
            this.btAddParameter.Click += new System.EventHandler(this.btAddParameter_Click);
            // 
            // lbParam
            // 
            this.lbParam.AutoSize = true;
            this.lbParam.Location = new System.Drawing.Point(431, 28);
            this.lbParam.Name = "lbParam";
            this.lbParam.Size = new System.Drawing.Size(109, 13);
            this.lbParam.TabIndex = 4;
            this.lbParam.Text = "Выберите параметр";
            // 
            // cbParameter
            // 
            this.cbParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParameter.FormattingEnabled = true;
            this.cbParameter.Location = new System.Drawing.Point(434, 45);
            this.cbParameter.Name = "cbParameter";
            this.cbParameter.Size = new System.Drawing.Size(259, 290);
            this.cbParameter.TabIndex = 7;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton4,
            this.toolStripDropDownButton2,
            this.toolStripDropDownButton5});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(705, 25);
            this.toolStrip.TabIndex = 8;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbRead,
            this.mbWrite,
            this.toolStripSeparator1,
            this.mbExit});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(49, 22);
            this.toolStripDropDownButton1.Text = "Файл";
            // 
            // mbRead
            // 
            this.mbRead.Name = "mbRead";
            this.mbRead.Size = new System.Drawing.Size(133, 22);
            this.mbRead.Text = "Прочитать";
            this.mbRead.Click += new System.EventHandler(this.mbRead_Click);
            // 
            // mbWrite
            // 
            this.mbWrite.Name = "mbWrite";
            this.mbWrite.Size = new System.Drawing.Size(133, 22);
            this.mbWrite.Text = "Записать";
            this.mbWrite.Click += new System.EventHandler(this.mbWrite_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(130, 6);
            // 
            // mbExit
            // 
            this.mbExit.Name = "mbExit";
            this.mbExit.Size = new System.Drawing.Size(133, 22);
            this.mbExit.Text = "Выход";
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbPort,
            this.toolStripSeparator4,
            this.mbSetFlowmeterMode,
            this.mbSetSnifferMode});
            this.toolStripDropDownButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton4.Image")));
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(80, 22);
            this.toolStripDropDownButton4.Text = "Настройки";
            // 
            // mbPort
            // 
            this.mbPort.Name = "mbPort";
            this.mbPort.Size = new System.Drawing.Size(133, 22);
            this.mbPort.Text = "COM-порт";
            this.mbPort.Click += new System.EventHandler(this.mbPort_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(130, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // mbSetFlowmeterMode
            // 
            this.mbSetFlowmeterMode.Name = "mbSetFlowmeterMode";
            this.mbSetFlowmeterMode.Size = new System.Drawing.Size(133, 22);
            this.mbSetFlowmeterMode.Text = "Режим р";
            this.mbSetFlowmeterMode.Visible = false;
            // 
            // mbSetSnifferMode
            // 
            this.mbSetSnifferMode.Name = "mbSetSnifferMode";
            this.mbSetSnifferMode.Size = new System.Drawing.Size(133, 22);
            this.mbSetSnifferMode.Text = "Режим с";
            this.mbSetSnifferMode.Visible = false;
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbParamsRead,
            this.mbParamsWrite,
            this.toolStripSeparator2,
            this.mbParamsSetup});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(106, 22);
            this.toolStripDropDownButton2.Text = "Парметры CAN";
            // 
            // mbParamsRead
            // 
            this.mbParamsRead.Name = "mbParamsRead";
            this.mbParamsRead.Size = new System.Drawing.Size(133, 22);
            this.mbParamsRead.Text = "Прочитать";
            this.mbParamsRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // mbParamsWrite
            // 
            this.mbParamsWrite.Name = "mbParamsWrite";
            this.mbParamsWrite.Size = new System.Drawing.Size(133, 22);
            this.mbParamsWrite.Text = "Записать";
            this.mbParamsWrite.Click += new System.EventHandler(this.btWrite_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(130, 6);
            // 
            // mbParamsSetup
            // 
            this.mbParamsSetup.Name = "mbParamsSetup";
            this.mbParamsSetup.Size = new System.Drawing.Size(133, 22);
            this.mbParamsSetup.Text = "Настроить";
            this.mbParamsSetup.Click += new System.EventHandler(this.btParametersConfig_Click);
            // 
            // toolStripDropDownButton5
            // 
            this.toolStripDropDownButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbCurrentsRead,
            this.mbSniffer});
            this.toolStripDropDownButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton5.Image")));
            this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
            this.toolStripDropDownButton5.Size = new System.Drawing.Size(96, 22);
            this.toolStripDropDownButton5.Text = "Инструменты";
            // 
            // mbCurrentsRead
            // 
            this.mbCurrentsRead.Name = "mbCurrentsRead";
            this.mbCurrentsRead.Size = new System.Drawing.Size(183, 22);
            this.mbCurrentsRead.Text = "Текущие показания";
            this.mbCurrentsRead.Click += new System.EventHandler(this.mbCurrentsRead_Click);
            // 
            // mbSniffer
            // 
            this.mbSniffer.Name = "mbSniffer";
            this.mbSniffer.Size = new System.Drawing.Size(183, 22);
            this.mbSniffer.Text = "Сниффер пакетов";
            this.mbSniffer.Click += new System.EventHandler(this.mbSniffer_Click);
            // 
            // btGetParameter
            // 
            this.btGetParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btGetParameter.BackgroundImage")));
            this.btGetParameter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btGetParameter.Location = new System.Drawing.Point(383, 79);
            this.btGetParameter.Name = "btGetParameter";
            this.btGetParameter.Size = new System.Drawing.Size(45, 45);
            this.btGetParameter.TabIndex = 3;
            this.btGetParameter.UseVisualStyleBackColor = true;
            this.btGetParameter.Click += new System.EventHandler(this.btGetParameter_Click);
            // 
            // btDeleteAll
            // 
            this.btDeleteAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btDeleteAll.BackgroundImage")));
            this.btDeleteAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btDeleteAll.Location = new System.Drawing.Point(383, 181);
            this.btDeleteAll.Name = "btDeleteAll";
            this.btDeleteAll.Size = new System.Drawing.Size(45, 45);
            this.btDeleteAll.TabIndex = 3;
            this.btDeleteAll.UseVisualStyleBackColor = true;
            this.btDeleteAll.Click += new System.EventHandler(this.btDeleteAll_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbVersion,
            this.lbStatusMode,
            this.lbStatusPort});
            this.statusStrip.Location = new System.Drawing.Point(0, 340);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip.Size = new System.Drawing.Size(705, 22);
            this.statusStrip.TabIndex = 9;
            this.statusStrip.Text = "statusStrip1";
            // 
            // lbVersion
            // 
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbVersion.Size = new System.Drawing.Size(49, 17);
            this.lbVersion.Text = "Версия:";
            // 
            // lbStatusMode
            // 
            this.lbStatusMode.Name = "lbStatusMode";
            this.lbStatusMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbStatusMode.Size = new System.Drawing.Size(48, 17);
            this.lbStatusMode.Text = "Режим:";
            this.lbStatusMode.Visible = false;
            // 
            // lbStatusPort
            // 
            this.lbStatusPort.Name = "lbStatusPort";
            this.lbStatusPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbStatusPort.Size = new System.Drawing.Size(38, 17);
            this.lbStatusPort.Text = "Порт:";
            // 
            // CANFuel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 362);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.cbParameter);
            this.Controls.Add(this.lbParam);
            this.Controls.Add(this.btDeleteAll);
            this.Controls.Add(this.btDeleteParameter);
            this.Controls.Add(this.btGetParameter);
            this.Controls.Add(this.btAddParameter);
            this.Controls.Add(this.ParametersTableView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(650, 400);
            this.Name = "CANFuel";
            this.Text = "CAN расходомер 1.2.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CANFuel_FormClosing);
            this.Load += new System.EventHandler(this.CANFuel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ParametersTableView)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView ParametersTableView;
        private System.Windows.Forms.Button btAddParameter;
        private System.Windows.Forms.Button btDeleteParameter;
        private System.Windows.Forms.Label lbParam;
        private System.Windows.Forms.ListBox cbParameter;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mbRead;
        private System.Windows.Forms.ToolStripMenuItem mbWrite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mbExit;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem mbParamsRead;
        private System.Windows.Forms.ToolStripMenuItem mbParamsWrite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mbParamsSetup;
        private System.Windows.Forms.Button btGetParameter;
        private System.Windows.Forms.Button btDeleteAll;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripMenuItem mbPort;
        private System.Windows.Forms.ToolStripMenuItem mbSetFlowmeterMode;
        private System.Windows.Forms.ToolStripMenuItem mbSetSnifferMode;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton5;
        private System.Windows.Forms.ToolStripMenuItem mbCurrentsRead;
        private System.Windows.Forms.ToolStripMenuItem mbSniffer;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusMode;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusPort;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripStatusLabel lbVersion;
    }
}
