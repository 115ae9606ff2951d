using System;

namespace ModbusRTU
{
    /// <summary>
    /// CRC16 протокола Modbus (полином 0xA001, младший бит первым)
    /// </summary>
    public static class CRC16
    {
        /// <summary>
        /// Считает CRC16 над частью массива. Итоговое значение не инвертируется, поэтому
        /// результат можно передать как начальное значение для следующей части массива.
        /// </summary>
        /// <param name="data">Массив байтов</param>
        /// <param name="offset">Смещение первого байта</param>
        /// <param name="length">Кол-во байтов</param>
        /// <param name="initial">Начальное значение (0xFFFF для Modbus)</param>
        /// <returns>CRC16</returns>
        public static UInt16 GetCRC16(byte[] data, int offset, int length, UInt16 initial)
        {
            UInt16 crc = initial;

            for (int i = offset; i < offset + length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x0001) != 0)
                        crc = (UInt16)((crc >> 1) ^ 0xA001);
                    else
                        crc >>= 1;
                }
            }

            return crc;
        }
    }
}
