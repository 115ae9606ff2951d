using System;
using System.IO.Ports;

namespace ModbusRTU
{
    public class ModbusException : Exception
    {
        public ModbusException(string text) : base(text) { }
    }

    /// <summary>
    /// Прочитанные входные регистры
    /// </summary>
    public class InputRegisters
    {
        private UInt16[] registers;

        public InputRegisters(UInt16[] registers)
        {
            this.registers = registers;
        }

        public UInt16 GetInpRegsUSHORT(int index)
        {
            return registers[index];
        }

        /// <summary>
        /// 32-битное значение из двух регистров, старшее слово первым.
        /// </summary>
        public UInt32 GetInpRegsUINT32(int index)
        {
            return (UInt32)(registers[index] << 16 | registers[index + 1]);
        }
    }

    /// <summary>
    /// Ведущее устройство Modbus RTU. Кадр: адрес устройства, функция, данные, CRC16 младшим
    /// байтом вперед. Числа в данных передаются старшим байтом вперед.
    /// </summary>
    public class Modbus
    {
        private const byte FUNC_READ_INPUT_REGISTERS = 0x04;
        private const byte FUNC_WRITE_SINGLE_REGISTER = 0x06;
        // Функции из диапазона, отведенного стандартом под пользовательские
        private const byte FUNC_READ_MEMORY = 0x41;
        private const byte FUNC_WRITE_MEMORY = 0x42;
        private const byte EXCEPTION_FLAG = 0x80;

        private SerialPort port;
        private byte address;

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="port">Порт с заданными скоростью, форматом и таймаутом чтения</param>
        /// <param name="address">Адрес ведомого устройства</param>
        public Modbus(SerialPort port, byte address)
        {
            this.port = port;
            this.address = address;
        }

        public void OpenSerialPort()
        {
            try
            {
                port.Open();
            }
            catch
            {
                throw new ModbusException("Modbus - не удалось открыть порт.");
            }
        }

        public void CloseSerialPort()
        {
            if (port.IsOpen)
                port.Close();
        }

        public InputRegisters ReadInputRegisters(UInt16 register, UInt16 count)
        {
            byte[] data = { (byte)(register >> 8), (byte)register, (byte)(count >> 8), (byte)count };
            byte[] reply = Request(FUNC_READ_INPUT_REGISTERS, data, 1 + count * 2);

            UInt16[] registers = new UInt16[count];
            for (int i = 0; i < count; i++)
            {
                registers[i] = (UInt16)(reply[1 + i * 2] << 8 | reply[2 + i * 2]);
            }
            return new InputRegisters(registers);
        }

        public void WriteSingleRegister(UInt16 register, UInt16 value)
        {
            byte[] data = { (byte)(register >> 8), (byte)register, (byte)(value >> 8), (byte)value };
            Request(FUNC_WRITE_SINGLE_REGISTER, data, data.Length);
        }

        /// <summary>
        /// Чтение памяти устройства
        /// </summary>
        /// <param name="memory">Номер памяти</param>
        /// <param name="address">Адрес первого байта</param>
        /// <param name="count">Кол-во байтов</param>
        /// <returns>Прочитанные байты</returns>
        public byte[] ReadMemory(byte memory, UInt32 address, byte count)
        {
            byte[] reply = Request(FUNC_READ_MEMORY, MemoryHeader(memory, address, count), 1 + count);
            byte[] result = new byte[count];

            Array.Copy(reply, 1, result, 0, count);
            return result;
        }

        /// <summary>
        /// Запись в память устройства
        /// </summary>
        /// <param name="memory">Номер памяти</param>
        /// <param name="address">Адрес первого байта</param>
        /// <param name="data">Записываемые байты</param>
        /// <param name="count">Кол-во байтов</param>
        public void WriteMemory(byte memory, UInt32 address, byte[] data, byte count)
        {
            byte[] header = MemoryHeader(memory, address, count);
            byte[] request = new byte[header.Length + count];

            header.CopyTo(request, 0);
            Array.Copy(data, 0, request, header.Length, count);
            // The device answers with the header of the request.
            Request(FUNC_WRITE_MEMORY, request, header.Length);
        }

        private static byte[] MemoryHeader(byte memory, UInt32 address, byte count)
        {
            return new byte[] { memory, (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8),
                (byte)address, count };
        }

        /// <summary>
        /// Отправляет запрос и принимает ответ
        /// </summary>
        /// <param name="function">Функция</param>
        /// <param name="data">Данные запроса</param>
        /// <param name="replyLength">Кол-во байтов данных в ответе</param>
        /// <returns>Данные ответа</returns>
        private byte[] Request(byte function, byte[] data, int replyLength)
        {
            byte[] frame = new byte[data.Length + 4];

            frame[0] = this.address;
            frame[1] = function;
            data.CopyTo(frame, 2);
            AppendCRC(frame);
            // Bytes left over from an earlier exchange would be taken for the reply.
            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);

            byte[] reply = new byte[replyLength + 4];
            Receive(reply, 0, 2);
            if (reply[0] != this.address)
                throw new ModbusException("Modbus - неверный адрес в ответе");
            if (reply[1] == (function | EXCEPTION_FLAG))
            {
                Receive(reply, 2, 3);
                CheckCRC(reply, 5);
                throw new ModbusException("Modbus - устройство вернуло ошибку " + reply[2]);
            }
            if (reply[1] != function)
                throw new ModbusException("Modbus - неверная функция в ответе");
            Receive(reply, 2, replyLength + 2);
            CheckCRC(reply, reply.Length);

            byte[] result = new byte[replyLength];
            Array.Copy(reply, 2, result, 0, replyLength);
            return result;
        }

        private void Receive(byte[] buf, int offset, int count)
        {
            try
            {
                // Read can return fewer bytes than asked for.
                while (count > 0)
                {
                    int read = port.Read(buf, offset, count);

                    offset += read;
                    count -= read;
                }
            }
            catch (TimeoutException)
            {
                throw new ModbusException("Modbus - превышен интервал ожидания ответа");
            }
        }

        private static void AppendCRC(byte[] frame)
        {
            UInt16 crc = CRC16.GetCRC16(frame, 0, frame.Length - 2, 0xFFFF);

            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }

        private static void CheckCRC(byte[] frame, int length)
        {
            UInt16 crc = CRC16.GetCRC16(frame, 0, length - 2, 0xFFFF);

            if (frame[length - 2] != (byte)crc || frame[length - 1] != (byte)(crc >> 8))
                throw new ModbusException("Modbus - ошибка CRC");
        }
    }
}
