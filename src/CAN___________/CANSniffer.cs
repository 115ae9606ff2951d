/*
 * Captures frames from a serial port on a background worker and lists each one as a text line,
 * adding parameter names looked up by PGN in the list given to the constructor. The Start/Stop
 * button toggles the worker, and each start clears the list first. DoWork formats every 13-byte
 * frame and passes the text through ReportProgress, so the UI thread appends it and refreshes the
 * count. When the worker ends, the completion handler shows its result message, or closes the form
 * if a close was put off. The Save button writes the listed lines to a text file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.ComponentModel;

namespace CAN_расходомер
{
    /// <summary>
    /// Сниффер J1939 пакетов
    /// </summary>
    public partial class CANSniffer : Form
    {
        /// <summary>
        /// результат работы асинхронного приема пакетов
        /// </summary>
        private struct WorkerResult
        {
            /// <summary>
            /// Picks the Stop icon instead of Information when the completion message is shown.
            /// </summary>
            public bool IsError;
            public string Message;
        }

        /// <summary>
        /// Reset by ClearPackets and incremented by the worker once per frame; the progress handler
        /// shows this field, not the reported percentage.
        /// </summary>
        private int PacketsCnt;                             //Кол-во принятых пакетов
        /// <summary>
        /// Set only when a close is put off because the worker is running; the completion handler
        /// then closes the form instead of showing a message.
        /// </summary>
        private bool ClosingRequest;                        //Закрытие поиска запроса
        /// <summary>
        /// May be null, in which case the PGN lookup yields no description.
        /// </summary>
        private List<J1939Parameter> ParametersList;        //База данных параметров

        /// <summary>
        /// Инициализация формы
        /// </summary>
        /// <param name="parametersList">База данных параметров</param>
        public CANSniffer(List<J1939Parameter> parametersList)
            : base()
        {
            InitializeComponent();

            this.ParametersList = parametersList;
        }

        /// <summary>
        /// Closing while no capture runs goes ahead without delay.
        /// </summary>
        private void CANSniffer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.backgroundWorker.IsBusy)
            {
                // The close is cancelled until the worker stops; the completion handler then
                // closes the form.
                this.ClosingRequest = e.Cancel = true;
                this.backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Writes each listed line as one text line to the chosen file; an empty list only shows a
        /// warning.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            if (this.lbPackets.Items.Count == 0)
            {
                MessageBox.Show("Нет пакетов для сохранения", Properties.Resources.MyName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "log.txt";
            dialog.Filter = "TXT file (*.txt)|*.txt";

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                dialog.Dispose();
                return;
            }

            System.IO.StreamWriter writer = null;
            try
            {
                // File.Create overwrites an existing file; any failure in creating or writing is
                // shown in a message box, and the finally block closes the writer and disposes the
                // dialog on both paths.
                writer = new System.IO.StreamWriter(System.IO.File.Create(dialog.FileName));

                foreach (string item in this.lbPackets.Items)
                {
                    writer.WriteLine(item);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Properties.Resources.MyName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null) writer.Close();
                dialog.Dispose();
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            ClearPackets();
        }

        /// <summary>
        /// Запуск/остановка приема пакетов
        /// </summary>
        private void btStartStop_Click(object sender, EventArgs e)
        {
            // A second click while capturing only asks the worker to stop; the button text is
            // restored by the completion handler.
            if (this.backgroundWorker.IsBusy == true)
            {
                this.backgroundWorker.CancelAsync();
                return;
            }
            // Clearing before the start makes the count restart, so the first frame of this run is
            // numbered 1.
            ClearPackets();
            this.backgroundWorker.RunWorkerAsync();

            this.btStartStop.Text = "Стоп";
        }

        /// <summary>
        /// Асинхронный прием пакетов от OMNICOMM
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            SerialPort port = null;

            try
            {
                // The port name is read from ModbusAdapter.Port each time a capture starts; speed
                // and framing are fixed at 115200 baud, 8 data bits, no parity, one stop bit.
                port = new SerialPort(ModbusAdapter.Port, 115200, Parity.None, 8, StopBits.One);
                port.ReadTimeout = 0;
                port.Open();

                byte[] src = new byte[13];

                // Polls without waiting until cancellation is requested, and reads a frame only
                // once at least 13 bytes are buffered.
                while (!this.backgroundWorker.CancellationPending)
                {
                    if (port.BytesToRead >= 13)
                    {
                        port.Read(src, 0, src.Length);

                        // Line layout: "e", the id as 8 hex digits, byte 4 in decimal, then bytes
                        // 5 to 12 as two hex digits each; bytes 0x00,0xF2,0xFE,0x18,8,... give
                        // "e18FEF2008" followed by the data.
                        StringBuilder message = new StringBuilder("e", 128);
                        uint msgID = BitConverter.ToUInt32(src, 0);
                        message.Append(msgID.ToString("X8"));
                        message.Append(src[4].ToString());
                        message.Append(src[5].ToString("X2"));
                        message.Append(src[6].ToString("X2"));
                        message.Append(src[7].ToString("X2"));
                        message.Append(src[8].ToString("X2"));
                        message.Append(src[9].ToString("X2"));
                        message.Append(src[10].ToString("X2"));
                        message.Append(src[11].ToString("X2"));
                        message.Append(src[12].ToString("X2"));

                        // The id is little-endian, so bytes 1 and 2 hold the PGN low byte first.
                        // For example, id 0x18FEF200 gives src[1] = 0xF2, src[2] = 0xFE, 0xFEF2.
                        ushort pgn = BitConverter.ToUInt16(src, 1);
                        string description = FindParamsDescByPGN(pgn);

                        if (description != null)
                            message.Append(" - " + description);

                        // The pre-increment reports the first frame as 1; ProgressChanged runs on
                        // the UI thread, which owns the list box.
                        this.backgroundWorker.ReportProgress(++this.PacketsCnt, message.ToString());
                    }
                }
                // Reached only after cancellation; an exception from opening or reading instead
                // yields an error result.
                e.Result = new WorkerResult() { Message = "Остановлено", IsError = false };
            }
            catch (Exception exc)
            {
                e.Result = new WorkerResult() { Message = exc.Message, IsError = true };
            }
            finally
            {
                // Closing here in both outcomes lets the next start open the port again.
                if (port != null && port.IsOpen) port.Close();
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.lbPackets.Items.Add(e.UserState as string);
            this.lbPacketsCnt.Text = PacketsCnt.ToString();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.ClosingRequest == true)
            {
                // The close was deferred while capturing, so the form is closed once the worker
                // ends, without a message.
                Close();
                return;
            }

            // DoWork sets Result in both its normal and its catch path, so the cast finds a
            // WorkerResult.
            WorkerResult args = (WorkerResult)e.Result;
            MessageBox.Show(args.Message, Properties.Resources.MyName, MessageBoxButtons.OK,
                (args.IsError) ? MessageBoxIcon.Stop : MessageBoxIcon.Information);

            this.btStartStop.Text = "Начать";
        }

        /// <summary>
        /// Called before each start and by the Clear button.
        /// </summary>
        private void ClearPackets()
        {
            this.PacketsCnt = 0;
            this.lbPackets.Items.Clear();
        }

        /// <summary>
        /// Ищет наименования параметров по PGN из имеющегося списка
        /// </summary>
        /// <param name="pgn">PGN пакета</param>
        /// <returns>Имена параметров через запятую или null</returns>
        private string FindParamsDescByPGN(UInt16 pgn)
        {
            // Returns null when there is no parameter list or no parameter has this PGN; otherwise
            // it returns the matching names joined by ", ".
            string desc = null;

            if (this.ParametersList == null)
                return desc;

            List<J1939Parameter> result = ParametersList.FindAll(param => pgn == param.PGN);
            if (result == null || result.Count == 0)
                return desc;

            foreach (J1939Parameter item in result)
            {
                desc += item.Name + ", ";
            }

            // Drops the trailing ", " left by the loop: names A and B build "A, B, ", which
            // becomes "A, B".
            desc = desc.Substring(0, desc.Length - 2);
            return desc;
        }
    }
}
