/*
 * Runs the main window's serial jobs against a socat pty pair whose far end is served by the
 * FlowmeterStub process: writing and reading the parameter table, live readings and packet
 * capture. Each test builds its Harness before its Device, so the Harness clears
 * ModbusAdapter.Port first and the Device then points it at its pty. A handler that opens a dialog
 * returns only after h.Script has closed that dialog. Every message box the program shows is added
 * to h.Messages in order, so asserting that list checks both the results and the order of the
 * jobs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CAN_расходомер;
using Xunit;

namespace CANFuel.Tests
{
    /// <summary>
    /// The serial jobs of the main window against the device stand-in.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The pty path is saved as the port in settings.xml before the window exists, so the
        /// window's Load handler takes it as the saved port.
        /// </summary>
        private static CAN_расходомер.CANFuel Start(Harness h, Device d)
        {
            Parameters.SaveSettings("settings.xml", new SavedSettings { Port = d.Port });
            return h.Start();
        }

        /// <summary>
        /// The status-bar version label: these tests expect "Версия: 105" once the stub has
        /// answered and "Версия: не поддерживается" when nothing answers.
        /// </summary>
        private static string Version(CAN_расходомер.CANFuel form)
        {
            return ((ToolStripStatusLabel)Harness.Field(form, "lbVersion")).Text;
        }

        /// <summary>
        /// Skips the grid's placeholder row for new input. Its cells hold no reading, and unboxing
        /// a null cell value to float would throw inside the wait conditions.
        /// </summary>
        private static IEnumerable<DataGridViewRow> Readings(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow);
        }

        [Fact]
        public void WriteTable_ThenRead_BringsItBack()
        {
            using (var h = new Harness())
            using (var d = new Device())
            {
                var form = Start(h, d);
                // Database entries 0, 1 and 3 become rows with IDs 1, 2 and 3 and timeout 1000.
                // The edit at row 2, column 2 sets the third row's timeout to 250, so the round
                // trip must also carry a value other than the default.
                Harness.Add(form, 0, 1, 3);
                Harness.Edit(Harness.Grid(form), 2, 2, "250");
                var written = Harness.Rows(form);
                Harness.Click(form, "btWrite_Click");
                // The window's table is cleared first, so the rows compared below can only have
                // come back from the device.
                Harness.Click(form, "btDeleteAll_Click");
                Harness.Click(form, "btRead_Click");

                // One "Готово!" comes from the write and one from the read; clearing the table
                // shows no message box.
                Assert.Equal(new[] { "Готово!", "Готово!" }, h.Messages);
                Assert.Equal(written, Harness.Rows(form));
                Assert.Equal("Версия: 105", Version(form));
            }
        }

        [Fact]
        public void ReadTable_ErasedOrDamagedOrNoDevice_IsRefused()
        {
            using (var h = new Harness())
            using (var d = new Device())
            {
                var form = Start(h, d);
                // The stub starts with no table stored, so the first read reports an empty table.
                Harness.Click(form, "btRead_Click");
                Harness.Add(form, 0, 1);
                Harness.Click(form, "btWrite_Click");
                // A second Modbus connection on the same pty changes one byte of device memory
                // after the table was written, and it is closed before the window reads again. The
                // next read must therefore detect the damage.
                var dev = ModbusAdapter.Create();
                dev.OpenSerialPort();
                dev.WriteMemory(0, 10, new byte[] { 0x55 }, 1);
                dev.CloseSerialPort();
                Harness.Click(form, "btRead_Click");

                Assert.Equal(new[] { "Таблица параметров пуста", "Готово!", "Таблица параметров повреждена" }, h.Messages);
            }
            // No stub serves the far end of this pty, so nothing ever answers. The read and the
            // switch to sniffer mode each end with a Modbus timeout message, and the version label
            // shows that no version was obtained.
            using (var h = new Harness())
            using (var d = new Device(false))
            {
                var form = Start(h, d);
                Harness.Click(form, "btRead_Click");
                ((ToolStripMenuItem)Harness.Field(form, "mbSetSnifferMode")).PerformClick();

                Assert.Equal(new[] { "Modbus - превышен интервал ожидания ответа", "Modbus - превышен интервал ожидания ответа" }, h.Messages);
                Assert.Equal("Версия: не поддерживается", Version(form));
            }
        }

        [Fact]
        public void LiveReadings_FillEveryRow_SilentIdTimesOut()
        {
            using (var h = new Harness())
            using (var d = new Device())
            {
                var form = Start(h, d);
                // Two rows, with IDs 1 and 2, are written to the device so that the poll asks only
                // for IDs the stub knows.
                Harness.Add(form, 0, 1);
                Harness.Click(form, "btWrite_Click");
                float[] values = null;
                // The script runs from the Harness timer while mbCurrentsRead_Click waits in the
                // modal dialog. It waits until column 3 is positive in every row and then stops
                // polling. Only after the second message, "Остановлено", does it read column 2, so
                // the values no longer change.
                h.Script = dialog =>
                {
                    var readings = (DataGridView)Harness.Field(dialog, "CurrentsTableView");
                    Harness.Click(dialog, "btStartStop_Click");
                    Harness.WaitFor(() => Readings(readings).All(row => (float)row.Cells[3].Value > 0));
                    Harness.Click(dialog, "btStartStop_Click");
                    Harness.WaitFor(() => h.Messages.Count == 2);
                    values = Readings(readings).Select(row => (float)row.Cells[2].Value).ToArray();
                    dialog.Close();
                };
                Harness.Click(form, "mbCurrentsRead_Click");

                Assert.Equal(new[] { "Готово!", "Остановлено" }, h.Messages);
                Assert.Equal(2, values.Length);
                Assert.All(values, value => Assert.True(value > 0));

                // Entry 2 gets ID 3 in the window's table only and is never written to the device.
                // Polling ends by itself with a timeout message, without a second click on the
                // start/stop button.
                Harness.Add(form, 2);
                h.Script = dialog =>
                {
                    Harness.Click(dialog, "btStartStop_Click");
                    Harness.WaitFor(() => h.Messages.Count == 3);
                    dialog.Close();
                };
                Harness.Click(form, "mbCurrentsRead_Click");
                Assert.Equal("Превышен интервал ожидания ответа", h.Messages[2]);

                // Closed while polling: the window closes once polling stops.
                h.Script = dialog =>
                {
                    Harness.Click(dialog, "btStartStop_Click");
                    dialog.Close();
                };
                Harness.Click(form, "mbCurrentsRead_Click");
                // Closing the dialog mid-poll adds no message, neither "Остановлено" nor a
                // timeout. Enabled confirms that the main window takes input again once the dialog
                // is gone.
                Assert.Equal(3, h.Messages.Count);
                Assert.True(Harness.Enabled(form));
            }
        }

        [Fact]
        public void Sniffer_CapturesNamedPackets_SavesThem_RestoresFlowmeterMode()
        {
            using (var h = new Harness())
            using (var d = new Device())
            {
                var form = Start(h, d);
                // The path the harness types into the save-file dialog that btSave_Click opens.
                h.FileName = Path.Combine(h.Folder, "log.txt");
                string[] lines = null;
                int mode = -1;
                h.Script = dialog =>
                {
                    var packets = (ListBox)Harness.Field(dialog, "lbPackets");
                    // Read inside the script, while the sniffer dialog is open and before capture
                    // starts, so it shows the mode that opening the dialog set. The test expects 1
                    // here and 0 after the dialog closes.
                    mode = d.Mode();
                    Harness.Click(dialog, "btStartStop_Click");
                    Harness.WaitFor(() => packets.Items.Count >= 12);
                    Harness.Click(dialog, "btStartStop_Click");
                    Harness.WaitFor(() => h.Messages.Count == 1);
                    lines = packets.Items.Cast<string>().ToArray();
                    // Once capture has stopped, the count label must equal the number of listed
                    // packets.
                    Assert.Equal(lines.Length.ToString(), ((Label)Harness.Field(dialog, "lbPacketsCnt")).Text);
                    Harness.Click(dialog, "btSave_Click");
                    dialog.Close();
                };
                Harness.Click(form, "mbSniffer_Click");

                Assert.Equal(1, mode);
                Assert.Equal(new[] { "Остановлено" }, h.Messages);
                // A packet whose identifier matches a database entry ends with " - " and that
                // entry's name. The third check finds a line with no space at all, which is a
                // packet listed without a name.
                Assert.Contains(lines, line => line.StartsWith("e18FEF2008") && line.EndsWith(" - Мгновенный расход топлива"));
                Assert.Contains(lines, line => line.StartsWith("e18F004008") && line.EndsWith(" - Обороты двигателя"));
                Assert.Contains(lines, line => line == line.Split(' ')[0] && line.StartsWith("e18FEF1008"));
                // The saved file holds exactly the listed lines, in the same order.
                Assert.Equal(lines, File.ReadAllLines(h.FileName));
                Assert.Equal(0, d.Mode());

                // Closed while capturing: the window closes once the capture stops.
                h.Script = dialog =>
                {
                    var packets = (ListBox)Harness.Field(dialog, "lbPackets");
                    Harness.Click(dialog, "btStartStop_Click");
                    Harness.WaitFor(() => packets.Items.Count > 0);
                    dialog.Close();
                };
                Harness.Click(form, "mbSniffer_Click");
                // The list still holds only the first run's message, so a capture ended by closing
                // the window shows no "Остановлено". The device is still back in mode 0.
                Assert.Equal(new[] { "Остановлено" }, h.Messages);
                Assert.True(Harness.Enabled(form));
                Assert.Equal(0, d.Mode());
            }
        }
    }
}
