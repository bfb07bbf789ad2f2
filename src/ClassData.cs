namespace RS08Application
{
    using System;
    using System.IO.Ports;

    /// <summary>
    /// Data shared by the main window and the workers.
    /// </summary>
    public class ClassData
    {
        public enum CommType
        {
            COMM_TYPE_SERIAL,
            COMM_TYPE_TCPIP
        }

        // Registradores do dispositivo, um de 16 bits por endereco (campos de ReadData)
        public enum RegisterMap
        {
            REG_DEV_MODE = 0,
            REG_DEV_TYPE,
            REG_DEV_VERSION,
            REG_CHIP_ID_LOW,
            REG_CHIP_ID_HIGH,
            REG_SYS_DEV_MODE,
            REG_SYS_RESET_REASON,
            REG_SYS_SOFTWARE_RST_CNT,
            REG_SYS_WWATCHDOG_RST_CNT,
            REG_SYS_IWATCHDOG_RST_CNT,
            REG_SYS_PORPDR_RST_CNT,
            REG_SYS_LOW_POWER_RST_CNT,
            REG_SYS_OPTION_BYTE_RST_CNT,
            REG_SYS_EXCEPTION_NUMBER,
            REG_SYS_STACK_POINTER_LOW,
            REG_SYS_STACK_POINTER_HIGH,
            REG_SYS_EXECUTION_ADDR_LOW,
            REG_SYS_EXECUTION_ADDR_HIGH
        }

        // Configuracao da comunicacao, lida pelos workers ao iniciar
        public static class MainData
        {
            public static CommType commType = CommType.COMM_TYPE_SERIAL;
            public static string serialPort;
            public static UInt32 serialBaudRate = 115200;
            public static Parity serialParity = Parity.None;
            public static StopBits serialStopBits = StopBits.One;
            public static Byte modbusDeviceID = 1;
        }
    }
}
