using System.IO.Ports;
using ModbusRTU;

namespace CAN_расходомер
{
    /// <summary>
    /// Подключение к расходомеру по Modbus через выбранный порт
    /// </summary>
    public static class ModbusAdapter
    {
        /// <summary>
        /// Скорость порта в режиме расходомера
        /// </summary>
        private const int DEFAULT_BAUD_RATE = 19200;
        private const byte DEVICE_ADDRESS = 1;
        private const int READ_TIMEOUT = 1000;

        /// <summary>
        /// Имя порта
        /// </summary>
        public static string Port { get; set; }

        public static Modbus Create()
        {
            return Create(DEFAULT_BAUD_RATE);
        }

        public static Modbus Create(int baudRate)
        {
            var port = new SerialPort(Port, baudRate, Parity.None, 8, StopBits.One) { ReadTimeout = READ_TIMEOUT };
            return new Modbus(port, DEVICE_ADDRESS);
        }
    }
}
