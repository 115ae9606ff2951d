using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAN_расходомер;
using Xunit;

// The program keeps its port in a static and its files in the working folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CANFuel.Tests
{
    /// <summary>
    /// Runs the program's forms in a working folder of their own and answers the modal dialogs
    /// they open: message boxes are read and closed, file dialogs get FileName, other dialogs
    /// are handed to Script once.
    /// </summary>
    class Harness : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public readonly string Folder;
        public readonly List<string> Messages = new List<string>();
        public string FileName;
        public Action<Form> Script;
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly System.Windows.Forms.Timer scriptTimer = new System.Windows.Forms.Timer { Interval = 50 };

        public Harness(bool database = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), "canfuel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            if (database)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "def_params.xml"), Path.Combine(Folder, "def_params.xml"));
            Environment.CurrentDirectory = Folder;
            // As in a new process of the program
            ModbusAdapter.Port = null;
            // A timer's Tick does not run again while it runs, so the scripts, which open message
            // boxes of their own, have a timer of their own.
            timer.Tick += OnTick;
            timer.Start();
            scriptTimer.Tick += OnTick;
            scriptTimer.Start();
        }

        /// <summary>
        /// Opens the main window as Program.Main does; its Load handler runs here.
        /// </summary>
        public CAN_расходомер.CANFuel Start()
        {
            var form = new CAN_расходомер.CANFuel();
            form.Show();
            Pump();
            return form;
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Calls a form's event handler as its control would.
        /// </summary>
        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, Members).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        public static ListBox List(CAN_расходомер.CANFuel form)
        {
            return (ListBox)Field(form, "cbParameter");
        }

        public static DataGridView Grid(Form form)
        {
            return (DataGridView)Field(form, form is CAN_расходомер.CANFuel ? "ParametersTableView" : "ParametersView");
        }

        /// <summary>
        /// Rows of the main window's parameter table as "name;ID;timeout".
        /// </summary>
        public static string[] Rows(CAN_расходомер.CANFuel form)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells[0].Value + ";" + row.Cells[1].Value + ";" + row.Cells[2].Value).ToArray();
        }

        /// <summary>
        /// Adds the database entries with these indexes to the table, as the add button does.
        /// </summary>
        public static void Add(CAN_расходомер.CANFuel form, params int[] indexes)
        {
            foreach (int index in indexes)
            {
                List(form).SelectedIndex = index;
                Click(form, "btAddParameter_Click");
            }
        }

        /// <summary>
        /// Types text into a grid cell as the user does.
        /// </summary>
        public static void Edit(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Whether the window takes input: Mono keeps the windows beneath a modal dialog disabled
        /// in its own window record, not in Control.Enabled.
        /// </summary>
        public static bool Enabled(Form form)
        {
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object window = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { form.Handle });
            return (bool)hwnd.GetProperty("Enabled").GetValue(window);
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                string type = form.GetType().Name;
                if (form is CAN_расходомер.CANFuel || (sender == scriptTimer) != (form.GetType().Namespace == "CAN_расходомер")
                    || !handled.Add(form))
                    continue;
                if (type == "MessageBoxForm")
                {
                    Messages.Add((string)Field(form, "msgbox_text"));
                    form.Close();
                }
                else if (type == "DialogForm")
                {
                    object dialog = Field(form, "owner");
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = FileName;
                    ((Button)Field(dialog, "openSaveButton")).PerformClick();
                }
                else if (Script != null && sender == scriptTimer)
                {
                    try
                    {
                        Script(form);
                    }
                    catch (Exception exc)
                    {
                        Messages.Add("script: " + exc);
                        form.Close();
                    }
                }
                else
                {
                    Messages.Add("unexpected " + type + ": " + form.Text);
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            scriptTimer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
        }
    }

    /// <summary>
    /// A socat pty pair: the program opens Port, the device stand-in (when started) the other end.
    /// </summary>
    class Device : IDisposable
    {
        public readonly string Port;
        public readonly string DevicePort;
        private readonly Process socat;
        private readonly Process stub;

        public Device(bool withStub = true)
        {
            string name = Path.Combine(Path.GetTempPath(), "canfuel-pty-" + Guid.NewGuid().ToString("N"));
            Port = name + "-A";
            DevicePort = name + "-B";
            socat = Run("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + DevicePort);
            Harness.WaitFor(() => File.Exists(Port) && File.Exists(DevicePort));
            ModbusAdapter.Port = Port;
            if (!withStub)
                return;
            stub = Run("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlowmeterStub.exe") + " " + DevicePort);
            Harness.WaitFor(() => Mode() >= 0);
        }

        private static Process Run(string file, string arguments)
        {
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false });
        }

        /// <summary>
        /// The device's current mode register, or -1 while it does not answer.
        /// </summary>
        public int Mode()
        {
            var dev = ModbusAdapter.Create();
            try
            {
                dev.OpenSerialPort();
                return dev.ReadInputRegisters(1000, 1).GetInpRegsUSHORT(0);
            }
            catch (ModbusRTU.ModbusException)
            {
                return -1;
            }
            finally
            {
                dev.CloseSerialPort();
            }
        }

        public void Dispose()
        {
            foreach (Process process in new[] { stub, socat })
            {
                if (process != null && !process.HasExited)
                    process.Kill();
            }
        }
    }
}
