/*
 * Manages a table of CAN parameters, each with an ID byte and a timeout, and moves it between the
 * form, XML files and the device's memory over Modbus. On load, the form fills a list of known
 * parameters from def_params.xml, builds an empty DataTable bound to the grid, and restores the
 * saved port. ParametersTable and ExtParametersList hold the same parameters in the same order,
 * and every add, delete, edit, read or import updates both so that a grid row index is also an
 * ExtParametersList index. Each device action creates its own Modbus connection on the shared Port
 * and closes it in a finally block. Errors reach the user through ShowSimpleNotification rather
 * than escaping the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;
using CAN_расходомер.Properties;
using ModbusRTU;

namespace CAN_расходомер
{
    public partial class CANFuel : Form
    {
        /// <summary>
        /// Timeout given to new rows, used as the column default and as the serial read timeout in
        /// the current-readings window.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 1000;
        /// <summary>
        /// Upper limit of table rows, checked when adding a row and when validating the count read
        /// from the device.
        /// </summary>
        private const int MAX_PARAMETERS_NUMBER = 32;
        /// <summary>
        /// Largest number of bytes moved by one ReadMemory or WriteMemory call; at 128 it still
        /// fits the byte length argument.
        /// </summary>
        private const int PACKET_SIZE = 128;

        /// <summary>
        /// Known parameters shown by name in cbParameter; item i of the list box is element i of
        /// this list, which btAddParameter_Click relies on.
        /// </summary>
        private List<J1939Parameter> ParametersList;
        /// <summary>
        /// Parameters placed in the table, kept in the same order as ParametersTable rows.
        /// </summary>
        private J1939ParametersList ExtParametersList;
        private DataTable ParametersTable;

        /// <summary>
        /// Forwards to ModbusAdapter.Port, so a port chosen here is the one every later
        /// ModbusAdapter.Create call uses.
        /// </summary>
        private string Port
        {
            get { return ModbusAdapter.Port; }
            set { ModbusAdapter.Port = value; }
        }

        /// <summary>
        /// The numeric values 0 and 1 are what SetDeviceMode writes to register 1000.
        /// </summary>
        private enum DeviceMode { MODE_CAN_FLOWMETER = 0, MODE_CAN_SNIFFER };

        public CANFuel()
        {
            InitializeComponent();

            // Hooked here instead of in the designer; it stops a bad cell value from raising the
            // grid's default error dialog.
            ParametersTableView.DataError += ParametersTableView_DataError;

            mbExit.Click += delegate { Close(); };

            mbSetFlowmeterMode.Click += delegate { SetDeviceModeFromMenu(DeviceMode.MODE_CAN_FLOWMETER); };
            mbSetSnifferMode.Click += delegate { SetDeviceModeFromMenu(DeviceMode.MODE_CAN_SNIFFER); };
        }

        /// <summary>
        /// The order matters: ExtParametersList must exist before any table work, and
        /// CreateDataTable must run before anything adds rows.
        /// </summary>
        private void CANFuel_Load(object sender, EventArgs e)
        {
            ExtParametersList = new J1939ParametersList();
            LoadCANParametersList();
            CreateDataTable();
            LoadSavedSettings();
        }

        private void CANFuel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each save has its own try, so a failure in the first does not stop the second; both
            // failures are silently ignored while the form closes.
            try
            {
                Parameters.SaveSettings("settings.xml", new SavedSettings { Port = Port });
            }
            catch { }
            try
            {
                // Writes the known-parameter list, including any added through
                // btGetParameter_Click or the config dialog.
                Parameters.SaveSettings("def_params.xml", new CANParameters { ParametersList = ParametersList });
            }
            catch { }
        }

        private void LoadSavedSettings()
        {
            try
            {
                SavedSettings ss = Parameters.LoadSettings<SavedSettings>("settings.xml");
                Port = ss.Port;
            }
            catch { }
            // A missing or unreadable settings file leaves Port unset; an empty string keeps the
            // status label and later port use on a non-null value.
            if (Port == null)
                Port = "";
            SetStatusPort(Port);
        }

        /// <summary>
        /// Tries the current CANParameters wrapper format first; if that throws, it reads the file
        /// as a bare list and saves it back in the wrapper format.
        /// </summary>
        private void LoadCANParametersList()
        {
            CANParameters cp = null;
            ParametersList = null;
            try
            {
                cp = Parameters.LoadSettings<CANParameters>("def_params.xml");
            }
            catch (Exception ex)
            {
                // if it is old format, convert it to new format
                try
                {
                    LoadOldCANParametersList();
                    Parameters.SaveSettings("def_params.xml", new CANParameters {ParametersList = ParametersList});
                }
                catch
                {
                    // Only when both formats fail is the message of the first exception shown;
                    // ParametersList then stays null and the list box stays empty.
                    ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
                }
            }
            if (cp != null)
                ParametersList = cp.ParametersList;
            if (ParametersList != null)
            {
                foreach (var param in ParametersList)
                {
                    cbParameter.Items.Add(param.Name);
                }
                if (cbParameter.Items.Count > 0)
                {
                    cbParameter.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reads def_params.xml as a plain List of J1939Parameter; the rethrow hands any failure to
        /// LoadCANParametersList, and the finally closes the file either way.
        /// </summary>
        private void LoadOldCANParametersList()
        {
            Stream file = null;
            try
            {
                file = File.OpenRead("def_params.xml");
                var serializer = new XmlSerializer(typeof (List<J1939Parameter>));
                ParametersList = (List<J1939Parameter>) serializer.Deserialize(file);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Columns are used by position elsewhere: 0 is the name, 1 the ID byte, 2 the timeout.
        /// </summary>
        private void CreateDataTable()
        {
            ParametersTable = new DataTable();

            var col1 = new DataColumn("Параметр") { ReadOnly = true, AllowDBNull = false };
            // Unique makes the DataTable reject a second row with the same ID.
            var col2 = new DataColumn("Omni ID", typeof(byte)) { ReadOnly = false, AllowDBNull = false, Unique = true };
            var col3 = new DataColumn("Таймаут", typeof(uint)) { ReadOnly = false, AllowDBNull = false, Unique = false, DefaultValue = DEFAULT_TIMEOUT };

            ParametersTable.Columns.Add(col1);
            ParametersTable.Columns.Add(col2);
            ParametersTable.Columns.Add(col3);

            ParametersTableView.DataSource = ParametersTable;
            // The grid generates its columns from the bound DataTable, so they exist only after
            // DataSource is set.
            ParametersTableView.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            ParametersTableView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            ParametersTableView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Sorting is disabled on every column so grid row order never drifts from
            // ExtParametersList order, which the index-based calls depend on.
            ParametersTableView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            ParametersTableView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            ParametersTableView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void btAddParameter_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty Text means nothing is selected in the list box; the index lookup below
                // would fail without a selection.
                if (cbParameter.Text == "")
                    throw new Exception("Параметр не выбран");
                AddParameterToTable(ParametersList[cbParameter.SelectedIndex]);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
        }

        private void AddParameterToTable(J1939Parameter param)
        {
            try
            {
                // Checked before the duplicate test; once 32 rows exist no more can be added.
                if (ParametersTable.Rows.Count == MAX_PARAMETERS_NUMBER)
                    throw new Exception("Достигнут максимум количества параметров");
                if (ExtParametersList.Exists(param))
                    throw new Exception("Параметр уже добавлен");
                // Picks the smallest free ID from 1 upward. For existing IDs 4, 1, 2 the sorted
                // list is 1, 2, 4; ID runs 1, 2, 3, stops at 3 because 3 differs from 4, and the
                // new row gets 3. With IDs 1 and 2 it runs past the end and returns 3.
                var IDList = new List<byte>();
                foreach (DataGridViewRow row in ParametersTableView.Rows)
                {
                    IDList.Add((byte) row.Cells[1].Value);
                }
                IDList.Sort();
                byte ID = 0x01;
                foreach (var item in IDList)
                {
                    if (ID != item)
                        break;
                    ID++;
                }
                // The timeout cell is omitted here, so the column default of 1000 fills it,
                // matching the DEFAULT_TIMEOUT passed to the new extended parameter.
                ParametersTable.Rows.Add(param.Name, ID);
                ExtParametersList.AddParameter(new J1939ExtParameter(param, ID, DEFAULT_TIMEOUT));
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
        }

        private void btDeleteParameter_Click(object sender, EventArgs e)
        {
            if (ParametersTableView.SelectedRows.Count == 0)
            {
                ShowSimpleNotification("Выберите строку для удаления", MessageBoxIcon.Error);
                return;
            }
            // With full-row selection and MultiSelect off, the current row is the selected row, so
            // both removals hit the same position in the two parallel collections.
            ExtParametersList.RemoveParameter(ParametersTableView.CurrentRow.Index);
            ParametersTable.Rows.RemoveAt(ParametersTableView.SelectedRows[0].Index);
        }

        /// <summary>
        /// Copies the selected table entry back into the known-parameter list; Add accepts it as a
        /// J1939Parameter, and IndexOf compares with Equals to refuse a repeat.
        /// </summary>
        private void btGetParameter_Click(object sender, EventArgs e)
        {
            try
            {
                if (ParametersTableView.SelectedRows.Count == 0)
                    throw new Exception("Выберите параметр для переноса");
                int row = ParametersTableView.CurrentRow.Index;
                var parameter = ExtParametersList.ExtParameters[row];
                if (ParametersList.IndexOf(parameter) != -1)
                    throw new Exception("Выбранный параметр уже существует");
                ParametersList.Add(parameter);
                // Appended at the end of both ParametersList and the list box, keeping their
                // indices aligned.
                cbParameter.Items.Add(parameter.Name);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replacing the list and clearing the rows together keeps the two collections empty and in
        /// step.
        /// </summary>
        private void btDeleteAll_Click(object sender, EventArgs e)
        {
            ExtParametersList = new J1939ParametersList();
            ParametersTable.Rows.Clear();
        }

        /// <summary>
        /// The grid row index is used directly on ParametersTable, which holds because sorting is
        /// off; the edited row's ID and timeout are both pushed into the extended list.
        /// </summary>
        private void ParametersTableView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            byte ID;
            uint timeout;
            ID = (byte) ParametersTable.Rows[e.RowIndex].ItemArray[1];
            timeout = (uint) ParametersTable.Rows[e.RowIndex].ItemArray[2];
            ExtParametersList.SetExtParams(e.RowIndex, ID, timeout);
        }

        private void ParametersTableView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancel leaves the cell in edit mode with the bad value, instead of committing it or
            // throwing.
            e.Cancel = true;
            ShowSimpleNotification("Введите корректное значение", MessageBoxIcon.Error);
        }

        /// <summary>
        /// The dialog works on the current list; only an OK result replaces ParametersList and
        /// rewrites def_params.xml.
        /// </summary>
        private void btParametersConfig_Click(object sender, EventArgs e)
        {
            var config = new ParametersConfig(ParametersList);
            if (config.ShowDialog() != DialogResult.OK) return;
            ParametersList = config.ParametersList;
            config.Dispose();
            try
            {
                if (File.Exists("def_params.xml"))
                {
                    File.Delete("def_params.xml");
                }
                Stream file = File.Create("def_params.xml");
                // Saves as a plain List of J1939Parameter, the same shape LoadOldCANParametersList
                // reads.
                var xs = new XmlSerializer(typeof (List<J1939Parameter>));
                xs.Serialize(file, ParametersList);
                file.Close();
            }
            catch (Exception exc)
            {
                ShowSimpleNotification(exc.Message, MessageBoxIcon.Error);
                return;
            }
            // Skipped when the save fails, so the list box and table are then left as they were.
            FillParametersList();
        }

        /// <summary>
        /// Rebuilds the list box from ParametersList, then refreshes the table against the new
        /// list.
        /// </summary>
        private void FillParametersList()
        {
            cbParameter.Items.Clear();
            foreach (var param in ParametersList)
            {
                cbParameter.Items.Add(param.Name);
            }
            if (cbParameter.Items.Count > 0)
            {
                cbParameter.SelectedIndex = 0;
            }
            FillExtParametersTable();
        }

        private void FillExtParametersTable()
        {
            // ExtParametersList is matched against ParametersList before the rows are rebuilt from
            // it, so the table shows the list's state after that call.
            ExtParametersList.FindEquals(ParametersList);
            ParametersTable.Rows.Clear();
            foreach (var parameter in ExtParametersList.ExtParameters)
            {
                ParametersTable.Rows.Add(parameter.Name, parameter.ID, parameter.Timeout);
            }
        }

        /// <summary>
        /// Reads the version first over its own connection, then opens a second one to read the
        /// table from device memory.
        /// </summary>
        private void btRead_Click(object sender, EventArgs e)
        {
            Modbus dev = null;
            try
            {
                // print the version
                string ver = GetDeviceVersion();
                // GetDeviceVersion returns null on any failure, which is shown as "not supported"
                // rather than aborting the read.
                lbVersion.Text = "Версия: " + (ver != null ? ver : "не поддерживается");
                // read CAN parameters table
                dev = ModbusAdapter.Create();
                dev.OpenSerialPort();
                byte[] buf = dev.ReadMemory(0, 0x0000, 3); // 16-bit: CRC, 8-bit: parameters number
                ushort crc = BitConverter.ToUInt16(buf, 0);
                byte param_num = buf[2];
                // Both 0 and 0xFF counts are taken as an empty table.
                if (param_num == 0 || param_num == 0xFF)
                    throw new Exception("Таблица параметров пуста");
                if (param_num > MAX_PARAMETERS_NUMBER)
                    throw new Exception("Размер таблицы параметров превышает максимальный");
                // Records start right after the 3-byte header, at address 3. If they total 300
                // bytes, the loop reads 128 at address 3, 128 at 131 and 44 at 259.
                int params_to_read = param_num*J1939ExtParameter.PARAM_BYTES_SIZE;
                int pos = 0;
                buf = new byte[params_to_read];
                while (pos < params_to_read)
                {
                    int chunk = params_to_read - pos >= PACKET_SIZE ? PACKET_SIZE : params_to_read - pos;
                    Array.Copy(dev.ReadMemory(0, (uint) (pos + 3), (byte) chunk), 0, buf, pos, chunk);
                    pos += chunk;
                }
                // calculate crc of parameters number
                byte[] buff = {param_num};
                // The CRC of the count byte, started from 0xFFFF, becomes the starting value for
                // the CRC over the records, so the stored CRC covers count and records as one run.
                ushort crc_num = CRC16.GetCRC16(buff, 0, 1, 0xFFFF);
                // calculate crc of parameters and verify
                if (crc != CRC16.GetCRC16(buf, 0, buf.Length, crc_num))
                    throw new Exception("Таблица параметров повреждена");
                ExtParametersList = new J1939ParametersList(buf, param_num);
                FillExtParametersTable();
                ShowSimpleNotification("Готово!", MessageBoxIcon.Information);
            }
            catch (ArgumentException)
            {
                ShowSimpleNotification(
                    "Ошибка при чтении параметров либо таблица во флеш-памяти устройства повреждена",
                    MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                if (dev != null)
                {
                    dev.CloseSerialPort();
                }
            }
        }

        /// <summary>
        /// Writes the bytes from ToBytesArray in chunks of at most 128, beginning at address 0,
        /// where btRead_Click looks for the CRC and count.
        /// </summary>
        private void btWrite_Click(object sender, EventArgs e)
        {
            Modbus dev = null;
            try
            {
                dev = ModbusAdapter.Create();
                dev.OpenSerialPort();                
                var bytes = ExtParametersList.ToBytesArray();
                int len = bytes.Length;
                int pos = 0;
                while (pos < len)
                {
                    int chunk = len - pos >= PACKET_SIZE ? PACKET_SIZE : len - pos;
                    byte[] buf = new byte[chunk];
                    Array.Copy(bytes, pos, buf, 0, chunk);
                    // The device address equals the offset in the array, so the bytes land
                    // contiguously: 300 bytes go out as 128 at 0, 128 at 128 and 44 at 256.
                    dev.WriteMemory(0, (uint)pos, buf, (byte)chunk);
                    pos += chunk;
                }
                ShowSimpleNotification("Готово!", MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                if (dev != null)
                {
                    dev.CloseSerialPort();
                }
            }
        }

        /// <summary>
        /// Imports a table saved by mbWrite_Click as an XML array of J1939ExtParameter and replaces
        /// the current extended list with it.
        /// </summary>
        private void mbRead_Click(object sender, EventArgs e)
        {
            var d = new OpenFileDialog
                    {
                        FileName = "*.xml",
                        Filter = "Файл XML (*.xml)|*.xml"
                    };
            if (d.ShowDialog() != DialogResult.OK)
                return;
            var filename = d.FileName;
            Stream file = null;
            try
            {
                if (!File.Exists(filename))
                    throw new Exception("Файл не существует");
                file = File.OpenRead(filename);
                // Deserialize throws on XML of another shape, and the message is shown by the
                // catch below.
                var serializer = new XmlSerializer(typeof(J1939ExtParameter[]));
                var content = serializer.Deserialize(file) as J1939ExtParameter[];
                ExtParametersList = new J1939ParametersList(content);
                FillExtParametersTable();
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Exports the extended list in the array format mbRead_Click imports; an empty table is
        /// refused before the dialog opens.
        /// </summary>
        private void mbWrite_Click(object sender, EventArgs e)
        {
            if (ParametersTableView.Rows.Count == 0)
            {
                ShowSimpleNotification("Таблица параметров пуста", MessageBoxIcon.Error);
                return;
            }
            var fd = new SaveFileDialog
            {
                FileName = "*.xml",
                Filter = "Файл XML (*.xml)|*.xml"
            };
            if (fd.ShowDialog() != DialogResult.OK)
                return;
            var filename = fd.FileName;
            Stream file = null;
            try
            {
                if (!File.Exists(filename))
                    file = File.Create(filename);
                else
                    file = File.Create(filename);
                var serializer = new XmlSerializer(typeof(J1939ExtParameter[]));
                serializer.Serialize(file, ExtParametersList.ExtParameters);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// The port changes only on OK, but the status label is refreshed either way.
        /// </summary>
        private void mbPort_Click(object sender, EventArgs e)
        {
            var port_select_frm = new PortSelect(Port);
            if (port_select_frm.ShowDialog() == DialogResult.OK)
            {
                Port = port_select_frm.Port;
            }
            port_select_frm.Dispose();
            SetStatusPort(Port);
        }

        /// <summary>
        /// Flowmeter mode is set over a connection at 115200 baud, other modes over the default
        /// one; the mode number goes to register 1000, and the menu checks change only after that
        /// write succeeds.
        /// </summary>
        private void SetDeviceMode(DeviceMode mode)
        {
            Modbus dev = null;
            try
            {
                if (mode == DeviceMode.MODE_CAN_FLOWMETER)
                    dev = ModbusAdapter.Create(115200);
                else
                    dev = ModbusAdapter.Create();
                dev.OpenSerialPort();
                // write to the current system mode register
                dev.WriteSingleRegister(1000, (ushort) mode);
                SetCurrentModeChecked(mode);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dev != null)
                {
                    dev.CloseSerialPort();
                }
            }
        }

        private void SetDeviceModeFromMenu(DeviceMode mode)
        {
            try
            {
                SetDeviceMode(mode);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the mode from input register 1000, updates the menu checks and status label, and
        /// passes any failure to the caller.
        /// </summary>
        private DeviceMode GetCurrentMode()
        {
            Modbus dev = null;
            try
            {
                dev = ModbusAdapter.Create();
                dev.OpenSerialPort();
                // read input register - current system mode
                var inp = dev.ReadInputRegisters(1000, 1);
                var mode = (DeviceMode) inp.GetInpRegsUSHORT(0);
                SetCurrentModeChecked(mode);
                return mode;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (dev != null)
                {
                    dev.CloseSerialPort();
                }
            }
        }

        /// <summary>
        /// Reads input registers 1001 and 1002 as one 32-bit number and returns its decimal text,
        /// or null on any failure.
        /// </summary>
        private string GetDeviceVersion()
        {
            Modbus dev = null;
            try
            {
                dev = ModbusAdapter.Create();
                dev.OpenSerialPort();
                // read input register - device version
                var inp = dev.ReadInputRegisters(1001, 2);
                var ver = inp.GetInpRegsUINT32(0);
                return ver.ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (dev != null)
                {
                    dev.CloseSerialPort();
                }
            }
        }

        /// <summary>
        /// Any value other than MODE_CAN_FLOWMETER, including a number the enum does not name, is
        /// shown as sniffer mode.
        /// </summary>
        private void SetCurrentModeChecked(DeviceMode mode)
        {
            if (mode == DeviceMode.MODE_CAN_FLOWMETER)
            {
                mbSetFlowmeterMode.Checked = true;
                mbSetSnifferMode.Checked = false;
                this.SetStatusMode("Расходомер");
            }
            else
            {
                mbSetFlowmeterMode.Checked = false;
                mbSetSnifferMode.Checked = true;
                this.SetStatusMode("Сниффер");
            }
        }

        private void SetStatusMode(string mode)
        {
            lbStatusMode.Text = "Режим: " + mode;
        }

        private void SetStatusPort(string port)
        {
            lbStatusPort.Text = "Порт: " + port;
        }

        /// <summary>
        /// Opens the current-readings window on a SerialPort made here at 19200 baud on the shared
        /// Port, and disposes both the form and the port once the dialog closes.
        /// </summary>
        private void mbCurrentsRead_Click(object sender, EventArgs e)
        {
            if (ParametersTableView.Rows.Count == 0)
            {
                ShowSimpleNotification("Таблица параметров пуста", MessageBoxIcon.Error);
                return;
            }
            var sp = new SerialPort
                     {
                         PortName = Port,
                         Parity = Parity.None,
                         StopBits = StopBits.One,
                         BaudRate = 19200,
                         ReadTimeout = DEFAULT_TIMEOUT
                     };
            var frm = new CurrentsForm(ExtParametersList.ExtParameters, sp);
            frm.ShowDialog();
            frm.Dispose();
            sp.Dispose();
        }

        /// <summary>
        /// Switches the device to sniffer mode, shows the sniffer window modally, then switches
        /// back to flowmeter mode. If a step throws, the later steps are skipped and the message is
        /// shown.
        /// </summary>
        private void mbSniffer_Click(object sender, EventArgs e)
        {
            // change mode to MODE_SNIFFER
            try
            {
                this.SetDeviceMode(DeviceMode.MODE_CAN_SNIFFER);
                var sniffer = new CANSniffer(ParametersList);
                sniffer.ShowDialog();
                this.SetDeviceMode(DeviceMode.MODE_CAN_FLOWMETER);
            }
            catch (Exception ex)
            {
                ShowSimpleNotification(ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// All messages use a single OK button and the application name from resources as the
        /// title.
        /// </summary>
        private void ShowSimpleNotification(string message, MessageBoxIcon icon)
        {
            MessageBox.Show(message,
                            Resources.MyName,
                            MessageBoxButtons.OK,
                            icon);
        }
    }
}
