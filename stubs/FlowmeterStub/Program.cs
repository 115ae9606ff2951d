/*
 * Stand-in for the CAN flowmeter device, not part of the program: the real device is not on
 * this machine. It answers on one end of a pty pair (socat) what the program asks on the other:
 * - Modbus RTU slave, address 1: input register 1000 = mode, 1001-1002 = firmware version (high
 *   word first); write single register 1000 = mode (0 flowmeter, 1 sniffer); function 0x41/0x42
 *   reads/writes memory 0, the parameter table, which starts erased (0xFF).
 * - Omnicomm requests (0x31, id, cmd, CRC8) for the IDs of the table written to it: cmd 2 gives
 *   a changing raw value, cmd 6 that value times Coeff plus Offset. Other IDs get no answer.
 * - In sniffer mode, while the line is idle, a stream of 13-byte CAN packets: id little-endian,
 *   data length, 8 data bytes. Packets that cannot be written at once are dropped.
 * Usage: mono FlowmeterStub.exe PORT
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace FlowmeterStub
{
    class Program
    {
        private const byte ADDRESS = 1;
        private const ushort MODE_REGISTER = 1000;
        private const uint FIRMWARE_VERSION = 105;
        private const int PARAM_SIZE = 16;
        private const int MAX_PARAMS = 32;
        // PGNs sent in sniffer mode: engine speed, fuel rate, fuel level, coolant temperature and
        // total fuel used, then vehicle speed, which the shipped database does not hold.
        private static readonly ushort[] SnifferPGNs = { 0xF004, 0xFEF2, 0xFEFC, 0xFEEE, 0xFEE9, 0xFEF1 };

        private static SerialPort port;
        private static byte[] memory = new byte[3 + MAX_PARAMS * PARAM_SIZE];
        private static ushort mode;
        private static uint counter;

        static void Main(string[] args)
        {
            for (int i = 0; i < memory.Length; i++)
                memory[i] = 0xFF;
            port = new SerialPort(args[0], 115200, Parity.None, 8, StopBits.One);
            port.ReadTimeout = 100;
            port.WriteTimeout = 50;
            port.Open();
            // Requests sent before the device was started were never heard by it
            port.DiscardInBuffer();

            var frame = new List<byte>();
            while (true)
            {
                int b;
                try
                {
                    b = port.ReadByte();
                }
                catch (TimeoutException)
                {
                    // A pause ends any unfinished frame.
                    frame.Clear();
                    if (mode == 1)
                        SendPacket();
                    continue;
                }
                frame.Add((byte)b);
                if (Handle(frame.ToArray()))
                    frame.Clear();
            }
        }

        /// <summary>
        /// Answers a complete request; returns false while more bytes of it are expected.
        /// </summary>
        private static bool Handle(byte[] f)
        {
            if (f[0] == 0x31)
            {
                if (f.Length < 4)
                    return false;
                if (f[3] == CRC8(f, 3))
                    AnswerOmnicomm(f[1], f[2]);
                return true;
            }
            if (f[0] != ADDRESS)
                return true;
            if (f.Length < 2)
                return false;
            int length;
            switch (f[1])
            {
                case 0x04:
                case 0x06:
                    length = 8;
                    break;
                case 0x41:
                    length = 10;
                    break;
                case 0x42:
                    if (f.Length < 8)
                        return false;
                    length = 10 + f[7];
                    break;
                default:
                    return true;
            }
            if (f.Length < length)
                return false;
            if (CRC16(f, length - 2) == (ushort)(f[length - 2] | f[length - 1] << 8))
                AnswerModbus(f);
            return true;
        }

        private static void AnswerModbus(byte[] f)
        {
            ushort register = (ushort)(f[2] << 8 | f[3]);
            ushort value = (ushort)(f[4] << 8 | f[5]);
            uint address = (uint)(f[3] << 24 | f[4] << 16 | f[5] << 8 | f[6]);
            int count = f[7];
            var reply = new List<byte> { ADDRESS, f[1] };

            if (f[1] == 0x04)
            {
                if (register < MODE_REGISTER || register + value > MODE_REGISTER + 3)
                {
                    SendException(f[1], 2);
                    return;
                }
                ushort[] registers = { mode, (ushort)(FIRMWARE_VERSION >> 16), (ushort)FIRMWARE_VERSION };
                reply.Add((byte)(value * 2));
                for (int i = register - MODE_REGISTER; i < register - MODE_REGISTER + value; i++)
                {
                    reply.Add((byte)(registers[i] >> 8));
                    reply.Add((byte)registers[i]);
                }
            }
            else if (f[1] == 0x06)
            {
                if (register != MODE_REGISTER || value > 1)
                {
                    SendException(f[1], register != MODE_REGISTER ? (byte)2 : (byte)3);
                    return;
                }
                mode = value;
                reply.AddRange(new[] { f[2], f[3], f[4], f[5] });
            }
            else
            {
                if (f[2] != 0 || address + count > memory.Length)
                {
                    SendException(f[1], 2);
                    return;
                }
                if (f[1] == 0x41)
                {
                    reply.Add((byte)count);
                    for (int i = 0; i < count; i++)
                        reply.Add(memory[address + i]);
                }
                else
                {
                    Array.Copy(f, 8, memory, address, count);
                    for (int i = 2; i < 8; i++)
                        reply.Add(f[i]);
                }
            }
            Send(reply);
        }

        private static void SendException(byte function, byte code)
        {
            Send(new List<byte> { ADDRESS, (byte)(function | 0x80), code });
        }

        private static void Send(List<byte> reply)
        {
            ushort crc = CRC16(reply.ToArray(), reply.Count);
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));
            port.Write(reply.ToArray(), 0, reply.Count);
        }

        private static void AnswerOmnicomm(byte id, byte cmd)
        {
            int count = memory[2] > MAX_PARAMS ? 0 : memory[2];
            for (int i = 0; i < count; i++)
            {
                int entry = 3 + i * PARAM_SIZE;
                if (memory[entry] != id)
                    continue;
                // The raw value changes on every request and fits the entry's byte count.
                int bytes = memory[entry + 3] & 0x0F;
                uint raw = ++counter * 37 + id;
                if (bytes > 0 && bytes < 4)
                    raw &= (1u << (bytes * 8)) - 1;
                byte[] reply;
                if (cmd == 2)
                {
                    reply = new byte[8];
                    BitConverter.GetBytes(raw).CopyTo(reply, 3);
                }
                else if (cmd == 6)
                {
                    float value = raw * BitConverter.ToSingle(memory, entry + 4) + BitConverter.ToSingle(memory, entry + 8);
                    reply = new byte[9];
                    BitConverter.GetBytes((ushort)Math.Max(0, Math.Min(ushort.MaxValue, Math.Round(value)))).CopyTo(reply, 4);
                }
                else
                    return;
                reply[0] = 0x3E;
                reply[1] = id;
                reply[2] = cmd;
                reply[reply.Length - 1] = CRC8(reply, reply.Length - 1);
                port.Write(reply, 0, reply.Length);
                return;
            }
        }

        private static void SendPacket()
        {
            ushort pgn = SnifferPGNs[counter % SnifferPGNs.Length];
            byte[] packet = new byte[13];

            BitConverter.GetBytes(0x18000000u | (uint)pgn << 8).CopyTo(packet, 0);
            packet[4] = 8;
            for (int i = 0; i < 8; i++)
                packet[5 + i] = (byte)(counter + i * 17);
            counter++;
            try
            {
                port.Write(packet, 0, packet.Length);
            }
            catch (TimeoutException)
            {
            }
        }

        private static ushort CRC16(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        private static byte CRC8(byte[] data, int length)
        {
            byte crc = 0;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (byte)((crc >> 1) ^ 0x8C) : (byte)(crc >> 1);
            }
            return crc;
        }
    }
}
