namespace RS08Application
{
    using System;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class frmXMain : Form
    {
        public frmXMain()
        {
            InitializeComponent();
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            cbParity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            cbBaudRate.SelectedItem = ClassData.MainData.serialBaudRate.ToString();
            cbParity.SelectedItem = ClassData.MainData.serialParity.ToString();
            cbStopBits.SelectedItem = ClassData.MainData.serialStopBits.ToString();
            numDeviceID.Value = ClassData.MainData.modbusDeviceID;
        }

        // Copia a configuracao da janela antes de iniciar uma sessao
        private void setMainData()
        {
            ClassData.MainData.commType = ClassData.CommType.COMM_TYPE_SERIAL;
            ClassData.MainData.serialPort = cbPort.Text;
            ClassData.MainData.serialBaudRate = UInt32.Parse(cbBaudRate.Text);
            ClassData.MainData.serialParity = (Parity)Enum.Parse(typeof(Parity), cbParity.Text);
            ClassData.MainData.serialStopBits = (StopBits)Enum.Parse(typeof(StopBits), cbStopBits.Text);
            ClassData.MainData.modbusDeviceID = (Byte)numDeviceID.Value;
        }

        private void btnRegisters_Click(object sender, EventArgs e)
        {
            using (frmRegisters frm = new frmRegisters())
            {
                frm.ShowDialog(this);
            }
        }
    }
}
