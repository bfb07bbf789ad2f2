namespace RS08Application
{
    partial class frmXMain
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Formulários do Windows

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de códigos.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSerial = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cbStopBits = new System.Windows.Forms.ComboBox();
            this.lblDeviceID = new System.Windows.Forms.Label();
            this.numDeviceID = new System.Windows.Forms.NumericUpDown();
            this.btnRegisters = new System.Windows.Forms.Button();
            this.grpBoot = new System.Windows.Forms.GroupBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnFile = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnReadStatus = new System.Windows.Forms.Button();
            this.btnRestart = new System.Windows.Forms.Button();
            this.pbWrite = new System.Windows.Forms.ProgressBar();
            this.lblBoot = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.grpModbus = new System.Windows.Forms.GroupBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblModbus = new System.Windows.Forms.Label();
            this.dgModbus = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAddress = new System.Windows.Forms.Label();
            this.numAddress = new System.Windows.Forms.NumericUpDown();
            this.lblValues = new System.Windows.Forms.Label();
            this.txtValues = new System.Windows.Forms.TextBox();
            this.btnSetRegisters = new System.Windows.Forms.Button();
            this.grpSerial.SuspendLayout();
            this.grpBoot.SuspendLayout();
            this.grpModbus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgModbus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceID)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSerial
            // 
            this.grpSerial.Controls.Add(this.lblPort);
            this.grpSerial.Controls.Add(this.cbPort);
            this.grpSerial.Controls.Add(this.lblBaudRate);
            this.grpSerial.Controls.Add(this.cbBaudRate);
            this.grpSerial.Controls.Add(this.lblParity);
            this.grpSerial.Controls.Add(this.cbParity);
            this.grpSerial.Controls.Add(this.lblStopBits);
            this.grpSerial.Controls.Add(this.cbStopBits);
            this.grpSerial.Controls.Add(this.lblDeviceID);
            this.grpSerial.Controls.Add(this.numDeviceID);
            this.grpSerial.Location = new System.Drawing.Point(12, 12);
            this.grpSerial.Name = "grpSerial";
            this.grpSerial.Size = new System.Drawing.Size(330, 165);
            this.grpSerial.TabIndex = 0;
            this.grpSerial.TabStop = false;
            this.grpSerial.Text = "Comunicação serial";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(10, 25);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Porta";
            // 
            // cbPort
            // 
            this.cbPort.Location = new System.Drawing.Point(110, 22);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(210, 21);
            this.cbPort.TabIndex = 0;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(10, 52);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Text = "Baud rate";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbBaudRate.Location = new System.Drawing.Point(110, 49);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(210, 21);
            this.cbBaudRate.TabIndex = 1;
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(10, 79);
            this.lblParity.Name = "lblParity";
            this.lblParity.Text = "Paridade";
            // 
            // cbParity
            // 
            this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParity.Location = new System.Drawing.Point(110, 76);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(210, 21);
            this.cbParity.TabIndex = 2;
            // 
            // lblStopBits
            // 
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.Location = new System.Drawing.Point(10, 106);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Text = "Stop bits";
            // 
            // cbStopBits
            // 
            this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopBits.Items.AddRange(new object[] {
            "One",
            "OnePointFive",
            "Two"});
            this.cbStopBits.Location = new System.Drawing.Point(110, 103);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Size = new System.Drawing.Size(210, 21);
            this.cbStopBits.TabIndex = 3;
            // 
            // lblDeviceID
            // 
            this.lblDeviceID.AutoSize = true;
            this.lblDeviceID.Location = new System.Drawing.Point(10, 133);
            this.lblDeviceID.Name = "lblDeviceID";
            this.lblDeviceID.Text = "ID Modbus";
            // 
            // numDeviceID
            // 
            this.numDeviceID.Location = new System.Drawing.Point(110, 131);
            this.numDeviceID.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.numDeviceID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDeviceID.Name = "numDeviceID";
            this.numDeviceID.Size = new System.Drawing.Size(80, 20);
            this.numDeviceID.TabIndex = 4;
            this.numDeviceID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnRegisters
            // 
            this.btnRegisters.Location = new System.Drawing.Point(12, 185);
            this.btnRegisters.Name = "btnRegisters";
            this.btnRegisters.Size = new System.Drawing.Size(110, 25);
            this.btnRegisters.TabIndex = 1;
            this.btnRegisters.Text = "Registradores";
            this.btnRegisters.UseVisualStyleBackColor = true;
            this.btnRegisters.Click += new System.EventHandler(this.btnRegisters_Click);
            // 
            // grpBoot
            // 
            this.grpBoot.Controls.Add(this.lblFile);
            this.grpBoot.Controls.Add(this.txtFile);
            this.grpBoot.Controls.Add(this.btnFile);
            this.grpBoot.Controls.Add(this.btnWrite);
            this.grpBoot.Controls.Add(this.btnReadStatus);
            this.grpBoot.Controls.Add(this.btnRestart);
            this.grpBoot.Controls.Add(this.pbWrite);
            this.grpBoot.Controls.Add(this.lblBoot);
            this.grpBoot.Controls.Add(this.txtStatus);
            this.grpBoot.Location = new System.Drawing.Point(12, 218);
            this.grpBoot.Name = "grpBoot";
            this.grpBoot.Size = new System.Drawing.Size(330, 365);
            this.grpBoot.TabIndex = 2;
            this.grpBoot.TabStop = false;
            this.grpBoot.Text = "Bootloader";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(10, 25);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "Arquivo";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(70, 22);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(210, 20);
            this.txtFile.TabIndex = 0;
            // 
            // btnFile
            // 
            this.btnFile.Location = new System.Drawing.Point(285, 20);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(35, 23);
            this.btnFile.TabIndex = 1;
            this.btnFile.Text = "...";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(10, 52);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(96, 25);
            this.btnWrite.TabIndex = 2;
            this.btnWrite.Text = "Gravar";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnReadStatus
            // 
            this.btnReadStatus.Location = new System.Drawing.Point(117, 52);
            this.btnReadStatus.Name = "btnReadStatus";
            this.btnReadStatus.Size = new System.Drawing.Size(96, 25);
            this.btnReadStatus.TabIndex = 3;
            this.btnReadStatus.Text = "Ler status";
            this.btnReadStatus.UseVisualStyleBackColor = true;
            this.btnReadStatus.Click += new System.EventHandler(this.btnReadStatus_Click);
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(224, 52);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(96, 25);
            this.btnRestart.TabIndex = 4;
            this.btnRestart.Text = "Reiniciar";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // pbWrite
            // 
            this.pbWrite.Location = new System.Drawing.Point(10, 85);
            this.pbWrite.Name = "pbWrite";
            this.pbWrite.Size = new System.Drawing.Size(310, 20);
            this.pbWrite.TabIndex = 5;
            // 
            // lblBoot
            // 
            this.lblBoot.Location = new System.Drawing.Point(10, 110);
            this.lblBoot.Name = "lblBoot";
            this.lblBoot.Size = new System.Drawing.Size(310, 32);
            // 
            // txtStatus
            // 
            this.txtStatus.Location = new System.Drawing.Point(10, 145);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStatus.Size = new System.Drawing.Size(310, 210);
            this.txtStatus.TabIndex = 6;
            // 
            // grpModbus
            // 
            this.grpModbus.Controls.Add(this.btnConnect);
            this.grpModbus.Controls.Add(this.lblModbus);
            this.grpModbus.Controls.Add(this.dgModbus);
            this.grpModbus.Controls.Add(this.lblAddress);
            this.grpModbus.Controls.Add(this.numAddress);
            this.grpModbus.Controls.Add(this.lblValues);
            this.grpModbus.Controls.Add(this.txtValues);
            this.grpModbus.Controls.Add(this.btnSetRegisters);
            this.grpModbus.Location = new System.Drawing.Point(350, 12);
            this.grpModbus.Name = "grpModbus";
            this.grpModbus.Size = new System.Drawing.Size(400, 571);
            this.grpModbus.TabIndex = 3;
            this.grpModbus.TabStop = false;
            this.grpModbus.Text = "Modbus";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(10, 20);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 25);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Conectar";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblModbus
            // 
            this.lblModbus.Location = new System.Drawing.Point(120, 25);
            this.lblModbus.Name = "lblModbus";
            this.lblModbus.Size = new System.Drawing.Size(270, 20);
            // 
            // dgModbus
            // 
            this.dgModbus.AllowUserToAddRows = false;
            this.dgModbus.AllowUserToDeleteRows = false;
            this.dgModbus.AllowUserToResizeRows = false;
            this.dgModbus.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgModbus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgModbus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colAddress,
            this.colValue});
            this.dgModbus.Location = new System.Drawing.Point(10, 52);
            this.dgModbus.MultiSelect = false;
            this.dgModbus.Name = "dgModbus";
            this.dgModbus.ReadOnly = true;
            this.dgModbus.RowHeadersVisible = false;
            this.dgModbus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgModbus.Size = new System.Drawing.Size(380, 400);
            this.dgModbus.TabIndex = 1;
            // 
            // colName
            // 
            this.colName.HeaderText = "Registrador";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 200;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "Endereço";
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            this.colAddress.Width = 70;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Valor";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 80;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(10, 465);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Endereço";
            // 
            // numAddress
            // 
            this.numAddress.Location = new System.Drawing.Point(80, 463);
            this.numAddress.Maximum = new decimal(new int[] {
            119,
            0,
            0,
            0});
            this.numAddress.Name = "numAddress";
            this.numAddress.Size = new System.Drawing.Size(60, 20);
            this.numAddress.TabIndex = 2;
            // 
            // lblValues
            // 
            this.lblValues.AutoSize = true;
            this.lblValues.Location = new System.Drawing.Point(10, 492);
            this.lblValues.Name = "lblValues";
            this.lblValues.Text = "Valores";
            // 
            // txtValues
            // 
            this.txtValues.Location = new System.Drawing.Point(80, 489);
            this.txtValues.Name = "txtValues";
            this.txtValues.Size = new System.Drawing.Size(310, 20);
            this.txtValues.TabIndex = 3;
            // 
            // btnSetRegisters
            // 
            this.btnSetRegisters.Enabled = false;
            this.btnSetRegisters.Location = new System.Drawing.Point(10, 520);
            this.btnSetRegisters.Name = "btnSetRegisters";
            this.btnSetRegisters.Size = new System.Drawing.Size(100, 25);
            this.btnSetRegisters.TabIndex = 4;
            this.btnSetRegisters.Text = "Escrever";
            this.btnSetRegisters.UseVisualStyleBackColor = true;
            this.btnSetRegisters.Click += new System.EventHandler(this.btnSetRegisters_Click);
            // 
            // frmXMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 595);
            this.Controls.Add(this.grpSerial);
            this.Controls.Add(this.btnRegisters);
            this.Controls.Add(this.grpBoot);
            this.Controls.Add(this.grpModbus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmXMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RS08Application";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmXMain_FormClosing);
            this.grpSerial.ResumeLayout(false);
            this.grpSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceID)).EndInit();
            this.grpBoot.ResumeLayout(false);
            this.grpBoot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgModbus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
            this.grpModbus.ResumeLayout(false);
            this.grpModbus.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpSerial;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cbParity;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.ComboBox cbStopBits;
        private System.Windows.Forms.Label lblDeviceID;
        private System.Windows.Forms.NumericUpDown numDeviceID;
        private System.Windows.Forms.Button btnRegisters;
        private System.Windows.Forms.GroupBox grpBoot;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnReadStatus;
        private System.Windows.Forms.Button btnRestart;
        private System.Windows.Forms.ProgressBar pbWrite;
        private System.Windows.Forms.Label lblBoot;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.GroupBox grpModbus;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblModbus;
        private System.Windows.Forms.DataGridView dgModbus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.NumericUpDown numAddress;
        private System.Windows.Forms.Label lblValues;
        private System.Windows.Forms.TextBox txtValues;
        private System.Windows.Forms.Button btnSetRegisters;
    }
}
