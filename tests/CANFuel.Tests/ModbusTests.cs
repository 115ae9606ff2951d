/*
 * Exercises the Modbus RTU client against a Device fixture on a serial link: the CRC routine,
 * memory and register round trips, and the ways a call fails. Each test builds the client through
 * ModbusAdapter.Create while a Device is alive and closes the port in a finally block. The bad-CRC
 * case plays the device itself on a second thread.
 */
using System.IO.Ports;
using System.Text;
using System.Threading;
using CAN_расходомер;
using ModbusRTU;
using Xunit;

namespace CANFuel.Tests
{
    public class ModbusTests
    {
        /// <summary>
        /// 0x4B37 is the published Modbus CRC check value for ASCII "123456789". Passing the CRC of
        /// the first byte as the start value for the rest must give the same result, so a frame can
        /// be checked in pieces.
        /// </summary>
        [Fact]
        public void Crc16_GivesModbusCheckValue_AndChainsLikeOnePass()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            ushort first = CRC16.GetCRC16(data, 0, 1, 0xFFFF);

            Assert.Equal(0x4B37, CRC16.GetCRC16(data, 0, data.Length, 0xFFFF));
            Assert.Equal(CRC16.GetCRC16(data, 0, data.Length, 0xFFFF), CRC16.GetCRC16(data, 1, data.Length - 1, first));
        }

        [Fact]
        public void MemoryAndRegisters_RoundTripThroughDevice()
        {
            using (var d = new Device())
            {
                Modbus dev = ModbusAdapter.Create();
                dev.OpenSerialPort();
                try
                {
                    // Only 3 of the 4 bytes should be written; reading 299..303 shows 0xFF on both
                    // sides and no 4 at 303.
                    dev.WriteMemory(0, 300, new byte[] { 1, 2, 3, 4 }, 3);
                    Assert.Equal(new byte[] { 0xFF, 1, 2, 3, 0xFF }, dev.ReadMemory(0, 299, 5));
                    // Two registers read as one 32-bit value.
                    Assert.Equal(105u, dev.ReadInputRegisters(1001, 2).GetInpRegsUINT32(0));
                    dev.WriteSingleRegister(1000, 1);
                    Assert.Equal(1, dev.ReadInputRegisters(1000, 1).GetInpRegsUSHORT(0));
                    // Resetting register 1000 leaves the device as it was found.
                    dev.WriteSingleRegister(1000, 0);
                    Assert.Equal(0, dev.ReadInputRegisters(1000, 1).GetInpRegsUSHORT(0));
                }
                finally
                {
                    dev.CloseSerialPort();
                }
            }
        }

        [Fact]
        public void ExceptionReply_BadCrc_AndSilence_Throw()
        {
            using (var d = new Device())
                Assert.Equal("Modbus - устройство вернуло ошибку 2", Error(dev => dev.ReadInputRegisters(2000, 1)));

            using (var d = new Device(false))
            {
                Assert.Equal("Modbus - превышен интервал ожидания ответа", Error(dev => dev.ReadInputRegisters(1000, 1)));

                var peer = new SerialPort(d.DevicePort) { ReadTimeout = 5000 };
                peer.Open();
                // The request of the silent call above still waits in the device's buffer
                peer.DiscardInBuffer();
                var answer = new Thread(() =>
                {
                    var request = new byte[8];
                    // Read may return fewer bytes than asked, so loop until the 8-byte request
                    // (address, function, start, count, CRC) is complete.
                    for (int read = 0; read < request.Length; )
                        read += peer.Read(request, read, request.Length - read);
                    // Register value 5 with a wrong low byte of the CRC
                    var reply = new byte[] { 1, 4, 2, 0, 5, 0, 0 };
                    ushort crc = CRC16.GetCRC16(reply, 0, 5, 0xFFFF);
                    // Only the low CRC byte is corrupted, so the failure comes from the CRC check
                    // alone.
                    reply[5] = (byte)~crc;
                    reply[6] = (byte)(crc >> 8);
                    peer.Write(reply, 0, reply.Length);
                });
                // The responder starts before the call, so it is already waiting when the request
                // arrives.
                answer.Start();
                Assert.Equal("Modbus - ошибка CRC", Error(dev => dev.ReadInputRegisters(1000, 1)));
                answer.Join();
                peer.Close();
            }
        }

        private static string Error(System.Func<Modbus, object> call)
        {
            Modbus dev = ModbusAdapter.Create();
            dev.OpenSerialPort();
            try
            {
                return Assert.Throws<ModbusException>(() => call(dev)).Message;
            }
            finally
            {
                dev.CloseSerialPort();
            }
        }
    }
}
