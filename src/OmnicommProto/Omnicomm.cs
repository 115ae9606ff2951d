/*
 * Exchanges single requests and replies with a device over a serial port. Each read builds a
 * 4-byte request ending in a CRC-8 byte, opens the port, sends the request, reads a reply of fixed
 * length and closes the port again. It then checks the echoed id and the CRC and extracts a
 * little-endian number. ReadOmnicommData expects 9 bytes and returns 16 bits; ReadOmnicommID
 * expects 8 bytes and returns 32 bits. The port must be closed when either is called, since each
 * call opens it; any failure surfaces as an OmnicommException.
 */
using System;
using System.IO.Ports;

namespace OmnicommProto
{
    class Omnicomm
    {
        /// <summary>
        /// Folds one byte into the running CRC one bit at a time, least significant bit first; the
        /// do/while with --i runs exactly eight rounds.
        /// </summary>
        private static byte CRC8(byte b, byte crc)
        {
            byte i = 8;

            do
            {
                if (((b ^ crc) & 0x01) != 0) 
                    crc = (byte)(((crc ^ 0x18) >> 1) | 0x80);
                else crc >>= 1;
                b >>= 1;
            } while (--i != 0);

            return crc;
        }

        /// <summary>
        /// Starts from 0 and covers only the first len bytes, so a trailing check byte can be left
        /// out.
        /// </summary>
        private static byte DoCRC8(byte[] pcBlock, int len)
        {
            byte crc = 0;

            for (int i = 0; i < len; i++)
                crc = Omnicomm.CRC8(pcBlock[i], crc);

            return crc;
        }

        /// <summary>
        /// Layout: fixed lead byte 0x31, device id, command, then the CRC of those three bytes.
        /// </summary>
        private static byte[] GetOmnicommRequest(byte id, byte cmd)
        {
            byte[] buf = new byte[4];

            buf[0] = 0x31;
            buf[1] = id;
            buf[2] = cmd;
            buf[3] = DoCRC8(buf, 3);

            return buf;
        }

        /// <summary>
        /// Byte 1 must echo the requested id and the last byte must equal the CRC of all bytes
        /// before it; the value is bytes 4 and 5, low byte first, so 0x10,0x27 gives 10000.
        /// </summary>
        private static ushort GetOmnicommValue(byte[] buf, byte id)
        {
            if (buf[1] != id)
                throw new OmnicommException("Omnicomm - неверный id");

            byte crc = DoCRC8(buf, (buf.Length - 1));

            if (crc != buf[buf.Length - 1])
                throw new OmnicommException("Omnicomm - ошибка CRC");

            return BitConverter.ToUInt16(buf, 4);
        }

        /// <summary>
        /// Uses the same id and CRC checks as GetOmnicommValue; the 32-bit result comes from bytes
        /// 3 to 6, low byte first.
        /// </summary>
        private static UInt32 GetOmnicommID(byte[] buf, byte id)
        {
            if (buf[1] != id)
                throw new OmnicommException("Omnicomm - неверный id");

            byte crc = DoCRC8(buf, (buf.Length - 1));

            if (crc != buf[buf.Length - 1])
                throw new OmnicommException("Omnicomm - ошибка CRC");

            return BitConverter.ToUInt32(buf, 3);
        }

        public static ushort ReadOmnicommData(SerialPort port, byte id)
        {
            byte[] buf = Omnicomm.GetOmnicommRequest(id, 6);

            try
            {
                // Open throws if the port is already open, and any open failure is reported with
                // the same message.
                port.Open();
            }
            catch
            {
                throw new OmnicommException("Omnicomm - не удалось открыть порт.");
            }
            try
            {
                port.Write(buf, 0, buf.Length);
            }
            catch
            {
                // Closes the port before throwing so that a failed send does not leave it open.
                port.Close();
                throw new OmnicommException("Omnicomm - не удалось отправить запрос.");
            }
            
            byte[] src = new byte[9];

            try
            {
                try
                {
                    int bytesToRead = src.Length;
                    int offset = 0;
                    // Read may return fewer bytes than asked, so the offset advances until all 9
                    // bytes arrive; a timeout or other error from Read becomes the timeout
                    // exception.
                    while (bytesToRead > 0)
                    {
                        int read = port.Read(src, offset, bytesToRead);

                        offset += read;
                        bytesToRead -= read;
                    }
                }
                catch
                {
                    throw new OmnicommException("Превышен интервал ожидания ответа");
                }
            }
            finally
            {
                // The port is closed whether or not the reply is complete; validation runs only
                // after this.
                port.Close();
            }

            try
            {
                return Omnicomm.GetOmnicommValue(src, id);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same sequence as ReadOmnicommData, but with command 2 and an 8-byte reply.
        /// </summary>
        public static UInt32 ReadOmnicommID(SerialPort port, byte id)
        {
            byte[] buf = Omnicomm.GetOmnicommRequest(id, 2);

            try
            {
                port.Open();
            }
            catch
            {
                throw new OmnicommException("Omnicomm - не удалось открыть порт.");
            }
            try
            {
                port.Write(buf, 0, buf.Length);
            }
            catch
            {
                port.Close();
                throw new OmnicommException("Omnicomm - не удалось отправить запрос.");
            }
            
            byte[] src = new byte[8];

            try
            {
                try
                {
                    int bytesToRead = src.Length;
                    int offset = 0;
                    while (bytesToRead > 0)
                    {
                        int read = port.Read(src, offset, bytesToRead);

                        offset += read;
                        bytesToRead -= read;
                    }
                }
                catch
                {
                    throw new OmnicommException("Превышен интервал ожидания ответа");
                }
            }
            finally
            {
                port.Close();
            }

            try
            {
                return Omnicomm.GetOmnicommID(src, id);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Thrown by both read methods for open, send, timeout, id and CRC failures, with the
        /// message text describing which one occurred.
        /// </summary>
        public class OmnicommException : Exception
        {
            public OmnicommException(string text) : base(text) { }
        }
    }
}
