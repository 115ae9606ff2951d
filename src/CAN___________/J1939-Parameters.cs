using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CAN_расходомер
{
    public class J1939ParameterException : Exception
    {
        public J1939ParameterException() : base()
        {
        }
    }

    public class J1939CRCException : Exception
    {
        public J1939CRCException() : base()
        {
        }
    }

    public class J1939SizeException : Exception
    {
        public J1939SizeException(string text) : base(text)
        {
        }
    }

    /// <summary>
    /// Equality covers only the layout fields (PGN, byte number, byte count, coefficient, offset);
    /// Name is ignored, so entries with different names but the same layout compare equal.
    /// FindEquals and Exists rely on this to match by layout.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(J1939ExtParameter))]
    public class J1939Parameter
    {
        /// <summary>
        /// Имя параметра.
        /// </summary>
        public string Name;
        /// <summary>
        /// Индекс параметера.
        /// </summary>
        public UInt16 PGN;
        /// <summary>
        /// Байт, с которого начинается параметр.
        /// </summary>
        public byte ByteNum;
        /// <summary>
        /// Кол-во битов, которые занимает параметр.
        /// </summary>
        public byte ByteCnt;
        /// <summary>
        /// Коэфициент
        /// </summary>
        public float Coeff;
        /// <summary>
        /// Смещение.
        /// </summary>
        public float Offset;

        /// <summary> 
        /// Overloading the "==" operator.
        /// <para>Parameters with the same PGN, byte number, byte count, coefficient and offset are equal.</para>
        /// </summary>
        /// <param name="p1">left operand</param>
        /// <param name="p2">right operand</param>
        /// <returns>Returns True if both are equal, else False</returns>
        public static bool operator ==(J1939Parameter p1, J1939Parameter p2)
        {
            // A null operand is equal only to another null.
            if ((object)p1 == null || (object)p2 == null)
                return (object)p1 == (object)p2;
            // Coefficient and offset are compared as exact float values, with no tolerance.
            if ((p1.PGN == p2.PGN)
                && (p1.ByteNum == p2.ByteNum)
                && (p1.ByteCnt == p2.ByteCnt)
                && (p1.Coeff == p2.Coeff)
                && (p1.Offset == p2.Offset))
                return true;
            else
                return false;
        }

        /// <summary> 
        /// Overloading the "!=" operator.
        /// <para>Parameters with the same PGN, byte number, byte count, coefficient and offset are equal.</para>
        /// </summary>
        /// <param name="p1">left операнд</param>
        /// <param name="p2">right операнд</param>
        /// <returns>Returns True if both are not equal, else False</returns>
        public static bool operator !=(J1939Parameter p1, J1939Parameter p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// List.IndexOf and List.Remove call this method, so list lookups match by layout through
        /// the base operator. ID and Timeout of an extended parameter play no part in the match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is J1939Parameter)
            {
                J1939Parameter cObj = obj as J1939Parameter;
                return (this == cObj);
            }

            return false;
        }
    }

    /*Данные, сжатые байт по байту.
    Offset значение может быть отрицательным! */

    /// <summary>
    /// The parameter that can be added to the OMNICOMM queue.
    /// </summary>
    public class J1939ExtParameter : J1939Parameter
    {
        /// <summary>
        /// The on-wire size of one parameter is 16 bytes: ID 1 + PGN 2 + packed byte 1 + Coeff 4 +
        /// Offset 4 + Timeout 4.
        /// </summary>
        public const int PARAM_BYTES_SIZE = 16;
        /// <summary>
        /// The ID of parameter.
        /// </summary>
        public byte ID;
        /// <summary>
        /// Speed (msec).
        /// </summary>
        public UInt32 Timeout;

        public J1939ExtParameter()
            : base()
        {
        }

        public J1939ExtParameter(J1939Parameter par)
            : this()
        {
            this.Name = par.Name;
            this.PGN = par.PGN;
            this.ByteNum = par.ByteNum;
            this.ByteCnt = par.ByteCnt;
            this.Coeff = par.Coeff;
            this.Offset = par.Offset;
        }

        public J1939ExtParameter(J1939Parameter par, byte id, UInt32 timeout)
            : this(par)
        {
            this.ID = id;
            this.Timeout = timeout;
        }

        /// <summary>
        /// The buffer needs at least 16 bytes. Fields use BitConverter in host byte order, the same
        /// order GetBytes writes, so a round trip keeps every value.
        /// </summary>
        public J1939ExtParameter(byte[] buf)
            : this()
        {
            this.ID = buf[0];
            this.PGN = BitConverter.ToUInt16(buf, 1);
            // Byte 3 holds ByteNum in its high nibble and ByteCnt in its low nibble (~240 masks
            // 0x0F). For example, 0x53 gives ByteNum 5 and ByteCnt 3.
            this.ByteNum = (byte)(buf[3] >> 4);
            this.ByteCnt = (byte)(buf[3] & ~240);
            this.Coeff = BitConverter.ToSingle(buf, 4);
            this.Offset = BitConverter.ToSingle(buf, 8);
            this.Timeout = BitConverter.ToUInt32(buf, 12);
        }

        public byte[] GetBytes()
        {
            byte[] buf = new byte[PARAM_BYTES_SIZE];

            buf[0] = ID;
            Array.Copy(BitConverter.GetBytes(PGN), 0, buf, 1, 2);
            // Both values must be in 0..15. A larger ByteCnt spills into the ByteNum bits through
            // the OR. A larger ByteNum loses its upper bits in the byte cast.
            buf[3] = (byte)(ByteNum << 4 | ByteCnt);
            Array.Copy(BitConverter.GetBytes(Coeff), 0, buf, 4, 4);
            Array.Copy(BitConverter.GetBytes(Offset), 0, buf, 8, 4);
            Array.Copy(BitConverter.GetBytes(Timeout), 0, buf, 12, 4);
            
            return buf;
        }


        /// <summary> 
        /// Overloading the "==" operator.
        /// <para>Parameters with the same PGN, byte number, byte count, coefficient and offset are equal.</para>
        /// </summary>
        /// <param name="p1">left operand</param>
        /// <param name="p2">right operand</param>
        /// <returns>Returns True if both are equal, else False</returns>
        public static bool operator ==(J1939ExtParameter p1, J1939ExtParameter p2)
        {
            // A null operand is equal only to another null.
            if ((object)p1 == null || (object)p2 == null)
                return (object)p1 == (object)p2;
            // This operator is used when both operands are typed as J1939ExtParameter. It compares
            // the same fields as the base, so ID and Timeout are ignored here too.
            if ((p1.PGN == p2.PGN)
                && (p1.ByteNum == p2.ByteNum)
                && (p1.ByteCnt == p2.ByteCnt)
                && (p1.Coeff == p2.Coeff)
                && (p1.Offset == p2.Offset))
                return true;
            else
                return false;
        }

        /// <summary> 
        /// Overloading the "!=" operator.
        /// <para>Parameters with the same PGN, byte number, byte count, coefficient and offset are equal.</para>
        /// </summary>
        /// <param name="p1">left операнд</param>
        /// <param name="p2">right операнд</param>
        /// <returns>Returns True if both are not equal, else False</returns>
        public static bool operator !=(J1939ExtParameter p1, J1939ExtParameter p2)
        {
            return !(p1 == p2);
        }
    }

    /// <summary>
    /// Массив расширенных параметров. Каждый 16-байтный блок параметров содержит следующие данные:
    /// <para>8-бит - OMNIComm ID</para>
    /// <para>16-бит - PGN</para>
    /// <para>4-бит - Byte Num</para>
    /// <para>4-бит - Byte Count</para>
    /// <para>Float - Коэфициент</para>
    /// <para>Float - Смещение</para>
    /// <para>32-бит - Таймаут</para>
    /// </summary>
    public class J1939ParametersList
    {
        /// <summary>
        /// 3 байта, добавляемые к списку: 16-бит CRC16 и байт длины
        /// </summary>
        private const int LIST_EXTRA_BYTES = 3;
        private List<J1939ExtParameter> extParamsList;

        /// <summary>
        /// Пустой список.
        /// </summary>
        public J1939ParametersList()
        {
            extParamsList = new List<J1939ExtParameter>();
        }

        /// <summary>
        /// Список на базе неизвестных параметров.
        /// </summary>
        /// <param name="pars">Массив неизвестных параметров</param>
        public J1939ParametersList(J1939Parameter[] pars)
            : this()
        {
            foreach (J1939Parameter par in pars)
            {
                extParamsList.Add(new J1939ExtParameter(par));
            }
        }

        /// <summary>
        /// Список на базе расширенных параметров.
        /// </summary>
        /// <param name="pars">Массив расширенных параметров</param>
        public J1939ParametersList(J1939ExtParameter[] pars)
            : this()
        {
            extParamsList.AddRange(pars);
        }

        /// <summary>
        /// Создает список из массива байтов.
        /// </summary>
        /// <param name="buf">Массив байтов</param>
        /// <param name="len">Кол-во параметров в массиве</param>
        public J1939ParametersList(byte[] buf, int len)
            : this()
        {
            // len counts parameters, not bytes. Reading starts at offset 0 and steps 16 bytes, so
            // buf needs len * 16 bytes and must not include the 3-byte CRC/count header that
            // ToBytesArray puts in front.
            for (int i = 0; i < len; i++)
            {
                byte[] src = new byte[J1939ExtParameter.PARAM_BYTES_SIZE];

                Array.Copy(buf, (i * J1939ExtParameter.PARAM_BYTES_SIZE), src, 0, src.Length);
                extParamsList.Add(new J1939ExtParameter(src));
            }
        }

        /// <summary>
        /// Добавляет новый параметр в очередь.
        /// </summary>
        /// <param name="par">Расширенный параметр</param>
        public void AddParameter(J1939ExtParameter par)
        {
            this.extParamsList.Add(par);
        }

        /// <summary>
        /// Удаляет параметр из очереди.
        /// </summary>
        /// <param name="par">Расширенный параметр</param>
        public void RemoveParameter(J1939ExtParameter par)
        {
            // Removes the first entry that is equal by layout, which is not necessarily this exact
            // instance.
            this.extParamsList.Remove(par);
        }

        /// <summary>
        /// Удаляет параметр из списка.
        /// </summary>
        /// <param name="num">Номер параметра</param>
        public void RemoveParameter(int num)
        {
            this.extParamsList.RemoveAt(num);
        }

        /// <summary>
        /// Массив байт для записи во флеш.
        /// </summary>
        /// <returns>Массив байт</returns>
        public byte[] ToBytesArray()
        {
            // Layout is [0..1] CRC16, [2] parameter count, then 16-byte blocks starting at 3 + i *
            // 16. For example, 2 parameters give 35 bytes. The count is stored as a byte, so it
            // wraps above 255.
            byte[] buf = new byte[this.Count * J1939ExtParameter.PARAM_BYTES_SIZE + LIST_EXTRA_BYTES];
            int i;
            UInt16 crc16;

            buf[2] = (byte)this.Count;
            for (i = 0; i < this.Count; i++)
            {
                Array.Copy(extParamsList[i].GetBytes(), 0, buf,
                    (LIST_EXTRA_BYTES + (i * J1939ExtParameter.PARAM_BYTES_SIZE)), J1939ExtParameter.PARAM_BYTES_SIZE);
            }

            // The CRC covers the count byte and every block (from offset 2 to the end, seed
            // 0xFFFF). It has to run after all blocks are copied in, and it is written last into
            // bytes 0..1.
            crc16 = ModbusRTU.CRC16.GetCRC16(buf, 2, (buf.Length - 2), 0xFFFF);
            Array.Copy(BitConverter.GetBytes(crc16), 0, buf, 0, 2);

            return buf;
        }
        
        /// <summary>
        /// Находит названия параметров по имеющейся базе
        /// </summary>
        /// <param name="baseList">База параметров</param>
        public void FindEquals(List<J1939Parameter> baseList)
        {
            // Each entry's Name is overwritten: it takes the base name of the first entry with the
            // same layout, or the placeholder when nothing matches.
            for (int i = 0; i < this.Count; i++)
            {
                int res = baseList.IndexOf(extParamsList[i]);
                if (res != -1)
                {
                    extParamsList[i].Name = baseList[res].Name;
                }
                else
                {
                    extParamsList[i].Name = "--Неизвестен--";
                }
            }
        }

        public void Clear()
        {
            extParamsList.Clear();
        }

        public bool Exists(J1939Parameter par)
        {
            // The wrapper's ID and Timeout do not take part in Equals, so this checks only whether
            // the same layout is already queued.
            int index = extParamsList.IndexOf(new J1939ExtParameter(par));

            if (index == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// num is a list index; an index out of range makes the List indexer throw.
        /// </summary>
        public void SetExtParams(int num, byte id, UInt32 timeout)
        {
            extParamsList[num].ID = id;
            extParamsList[num].Timeout = timeout;
        }

        public int Count
        {
            get
            {
                return this.extParamsList.Count;
            }
        }

        public J1939ExtParameter[] ExtParameters
        {
            get
            {
                // ToArray copies the array but not the parameters, so changes made to the returned
                // elements change the list.
                return this.extParamsList.ToArray();
            }
        }
    }
}
