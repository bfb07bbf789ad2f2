/*
 * Main window that copies the serial and Modbus settings from its controls into ClassData.MainData
 * and drives two background sessions over the same port. The bootloader session (taskInterface)
 * handles flashing, status reading and restart. Each action is started through startInterface,
 * then a single request is issued, and its completion or failure callback stops the session and
 * reports on lblBoot. The Modbus session (taskModbus) is started by Connect, reads the register
 * block into the grid and accepts register writes. While it is connected, the serial settings and
 * bootloader buttons stay disabled. Closing the form stops both sessions.
 */
namespace RS08Application
{
    using System;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class frmXMain : Form
    {
        /// <summary>
        /// Bootloader session, started for each action and stopped again in that action's final or
        /// failure callback.
        /// </summary>
        private ClassTaskInterface taskInterface = new ClassTaskInterface();
        private ClassTaskModbus taskModbus = new ClassTaskModbus();
        private bool modbusConnected = false;
        /// <summary>
        /// Write completion is detected when flashedNum reaches binariesNum. For example, with a
        /// file of 3 binaries, the third onWriteSuccess makes flashedNum 3, which equals
        /// binariesNum 3, and the session stops.
        /// </summary>
        private int binariesNum;
        private int flashedNum;

        public frmXMain()
        {
            InitializeComponent();
            // The port list is read once at construction, so ports attached later do not appear
            // until the window is reopened.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            // Parity items are filled from the enum names so that setMainData's Enum.Parse on
            // cbParity.Text round-trips. The designer's stop-bit items likewise use StopBits
            // member names.
            cbParity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            cbBaudRate.SelectedItem = ClassData.MainData.serialBaudRate.ToString();
            cbParity.SelectedItem = ClassData.MainData.serialParity.ToString();
            cbStopBits.SelectedItem = ClassData.MainData.serialStopBits.ToString();
            numDeviceID.Value = ClassData.MainData.modbusDeviceID;
            loadRegisters();
        }

        // Uma linha por registrador, nomeada como em frmRegisters
        private void loadRegisters()
        {
            // 0x78 gives 120 rows for addresses 0 to 119, matching numAddress's maximum.
            // Enum.GetName returns null past the last named register, so those rows have an empty
            // name cell.
            for (int i = 0; i < 0x78; i++)
            {
                dgModbus.Rows.Add(Enum.GetName(typeof(ClassData.RegisterMap), i), i, null);
            }
        }

        // Copia a configuracao da janela antes de iniciar uma sessao
        private void setMainData()
        {
            ClassData.MainData.commType = ClassData.CommType.COMM_TYPE_SERIAL;
            ClassData.MainData.serialPort = cbPort.Text;
            ClassData.MainData.serialBaudRate = UInt32.Parse(cbBaudRate.Text);
            ClassData.MainData.serialParity = (Parity)Enum.Parse(typeof(Parity), cbParity.Text);
            ClassData.MainData.serialStopBits = (StopBits)Enum.Parse(typeof(StopBits), cbStopBits.Text);
            // numDeviceID is limited to 1..247, so the cast to Byte cannot overflow.
            ClassData.MainData.modbusDeviceID = (Byte)numDeviceID.Value;
        }

        private void btnRegisters_Click(object sender, EventArgs e)
        {
            using (frmRegisters frm = new frmRegisters())
            {
                frm.ShowDialog(this);
            }
        }

        // Inicia a sessao do bootloader; false se a anterior ainda nao terminou
        private bool startInterface()
        {
            // Settings are copied before start so the worker sees the values currently on screen.
            setMainData();
            if (taskInterface.start(onInterfaceFail))
            {
                return true;
            }
            lblBoot.Text = "Aguarde o fim da operação anterior";
            return false;
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = dlg.FileName;
                }
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (startInterface())
            {
                // Counters are reset before writeFlash so that onWriteSuccess counts only this
                // run's binaries.
                flashedNum = 0;
                pbWrite.Value = 0;
                lblBoot.Text = "Gravando...";
                taskInterface.writeFlash(txtFile.Text, onWriteSuccess, onWriteStatus);
            }
        }

        private void onWriteStatus(ClassTaskInterface.StatusData data)
        {
            // Refreshed from every status report, so the completion check uses the total count
            // reported for the file.
            binariesNum = data.binariesNum;
            // percent goes straight into the ProgressBar, whose default range is 0 to 100.
            pbWrite.Value = data.percent;
            lblBoot.Text = String.Format("Binário {0} de {1}: endereço 0x{2:X8}, {3} bytes ({4}%)",
                data.writingNum, data.binariesNum, data.binaryAddr, data.binaryLen, data.percent);
        }

        // Um sucesso por binario
        private void onWriteSuccess()
        {
            flashedNum++;
            // Earlier successes leave the session running, because the remaining binaries still
            // need it.
            if (flashedNum == binariesNum)
            {
                taskInterface.stop();
                lblBoot.Text = "Firmware gravado e verificado";
            }
        }

        private void btnReadStatus_Click(object sender, EventArgs e)
        {
            if (startInterface())
            {
                lblBoot.Text = "Lendo status...";
                taskInterface.readStatus(onReadStatus);
            }
        }

        private void onReadStatus(ClassTaskInterface.ReadData data)
        {
            taskInterface.stop();
            lblBoot.Text = "Status lido";
            txtStatus.Text = String.Format(
                "Modo: {0}\r\nTipo: {1}\r\nVersão: {2}\r\nChip ID: 0x{3:X8}\r\n" +
                "Modo de reset: {4}\r\nMotivo do reset: {5}\r\n" +
                "Resets por software: {6}\r\nResets por WWatchdog: {7}\r\nResets por IWatchdog: {8}\r\n" +
                "Resets por POR/PDR: {9}\r\nResets por baixo consumo: {10}\r\nResets por option bytes: {11}\r\n" +
                "Exceção: {12}\r\nStack pointer: 0x{13:X8}\r\nEndereço de execução: 0x{14:X8}",
                data.devMode, data.devType, data.devVer, data.chipId, data.sysDevMode, data.sysResetReason,
                data.sysSoftwareRstCnt, data.sysWWatchdogRstCnt, data.sysIWatchdogRstCnt, data.sysPORPDRRstCnt,
                data.sysLowPowerRstCnt, data.sysOptionByteRstCnt, data.sysExceptionNumber,
                data.sysStackPinterAddr, data.sysExecutionAddr);
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (startInterface())
            {
                taskInterface.restartDevice(onRestart);
            }
        }

        private void onRestart()
        {
            taskInterface.stop();
            lblBoot.Text = "Comando de reinício enviado";
        }

        // Mensagem nula: o dispositivo nao respondeu
        private void onInterfaceFail(string error)
        {
            // A null error means no reply, so the fixed timeout text is shown instead.
            taskInterface.stop();
            lblBoot.Text = error ?? "Erro: O dispositivo não respondeu";
        }

        // As duas sessoes usam a mesma porta
        private void setModbusConnected(bool connected)
        {
            modbusConnected = connected;
            btnConnect.Text = connected ? "Desconectar" : "Conectar";
            // Both sessions share one port, so the serial settings and bootloader actions are
            // locked while Modbus is connected. Writing registers is allowed only then, and the
            // designer starts that button disabled.
            grpSerial.Enabled = !connected;
            btnWrite.Enabled = !connected;
            btnReadStatus.Enabled = !connected;
            btnRestart.Enabled = !connected;
            btnSetRegisters.Enabled = connected;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (modbusConnected)
            {
                taskModbus.stop();
                setModbusConnected(false);
                lblModbus.Text = "";
                return;
            }
            setMainData();
            // Because && short-circuits, getRegisters is requested only after start succeeds. If
            // either call returns false, the UI stays in the disconnected state.
            if (taskModbus.start(onModbusFail) && taskModbus.getRegisters(onModbusGet))
            {
                setModbusConnected(true);
                lblModbus.Text = "Conectado";
            }
            else
            {
                lblModbus.Text = "Aguarde o fim da operação anterior";
            }
        }

        private void onModbusGet(UInt16[] regs)
        {
            for (int i = 0; i < regs.Length; i++)
            {
                // Value i lands in row i, whose address column is also i, so the block is assumed
                // to start at address 0.
                dgModbus.Rows[i].Cells[2].Value = regs[i];
            }
        }

        private void btnSetRegisters_Click(object sender, EventArgs e)
        {
            // Values are separated by spaces, and runs of spaces are ignored. For example, "10  20
            // 65535" with address 5 writes 3 registers at addresses 5 to 7. Any item outside
            // 0..65535 aborts the command before anything is sent.
            string[] items = txtValues.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            UInt16[] values = new UInt16[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                if (!UInt16.TryParse(items[i], out values[i]))
                {
                    MessageBox.Show("Valor inválido: " + items[i] + " (de 0 a 65535)", "ERRO");
                    return;
                }
            }
            taskModbus.setRegisters((UInt16)numAddress.Value, (UInt16)values.Length, values, onModbusSet);
        }

        private void onModbusSet()
        {
            lblModbus.Text = "Registradores escritos";
        }

        // Mensagem nula: falha de leitura ou escrita; com texto, a porta nao abriu e a sessao terminou
        private void onModbusFail(String fail)
        {
            // Null signals a failed read or write: the session stays connected and a timestamp is
            // shown. A message means the port did not open and the session ended, so the UI
            // returns to the disconnected state.
            if (fail == null)
            {
                lblModbus.Text = "Falha na comunicação Modbus (" + DateTime.Now.ToLongTimeString() + ")";
                return;
            }
            setModbusConnected(false);
            lblModbus.Text = fail;
        }

        private void frmXMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both sessions are stopped so that no worker keeps the port after the window closes.
            taskInterface.stop();
            taskModbus.stop();
        }
    }
}
