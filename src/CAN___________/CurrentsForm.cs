using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;
using OmnicommProto;
using ModbusRTU;

namespace CAN_расходомер
{
    /// <summary>
    /// Форма для наблюдения за текущими показаниями
    /// </summary>
    public partial class CurrentsForm : Form
    {
        private WorkerParams workerParams;          //Параметры для вода в фоновый поток
        private bool FormClosingFlag;   //Флаг окна закрытия

        /// <summary>
        /// структура с параметрами по заполнению таблица
        /// </summary>
        private struct ValueParams
        {
            public int num;         //Номер строки
            public float val;       //Значение
            public float rawVal;    //Реальное значение с платы Омникомм
        }

        /// <summary>
        /// Параметры для вода в фоновый поток
        /// </summary>
        private struct WorkerParams
        {
            public SerialPort port;               //Порт
            public J1939ExtParameter[] paramArr;    //массив расширенных параметров
        }

        /// <summary>
        /// Инициализация формы
        /// </summary>
        /// <param name="paramsArray">Массив расширенных параметров</param>
        /// <param name="port">Порт</param>
        public CurrentsForm(J1939ExtParameter[] paramsArray, SerialPort port)
        {
            InitializeComponent();

            foreach (J1939ExtParameter param in paramsArray)
            {
                // Rows are added in array order, so row index equals array index; the worker and
                // SetValue rely on this.
                this.CurrentsTableView.Rows.Add(param.Name, param.ID, (float)0, (float)0);
            }

            this.btExit.Click += delegate(object s, EventArgs e) { Close(); };
            this.FormClosing += new FormClosingEventHandler(CurrentsForm_FormClosing);

            this.workerParams = new WorkerParams();
            this.workerParams.port = port;
            this.workerParams.paramArr = paramsArray;

            this.ReadWorker.WorkerSupportsCancellation = true;
            this.ReadWorker.DoWork += new DoWorkEventHandler(this.ReadWorker_DoWork);
            this.ReadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ReadWorker_RunWorkerCompleted);
        }


        private void SetValue(ValueParams param)
        {
            this.CurrentsTableView.Rows[param.num].Cells[2].Value = param.val;
            this.CurrentsTableView.Rows[param.num].Cells[3].Value = param.rawVal;
        }

        private void btStartStop_Click(object sender, EventArgs e)
        {
            if (this.ReadWorker.IsBusy)
            {
                this.ReadWorker.CancelAsync();
                return;
            }
            this.btStartStop.Text = "Стоп";
            // WorkerParams is a struct and is copied into Argument, but the port and the array are
            // still shared references.
            this.ReadWorker.RunWorkerAsync(this.workerParams);
        }

        private void ReadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerParams param = (WorkerParams)e.Argument;
            SerialPort port = param.port;

            try
            {
                int num = 0;
                
                // Parameters are polled round-robin until cancelled. An empty array makes the
                // first index throw, and the catch turns that into the result message.
                while (!this.ReadWorker.CancellationPending)
                {
                    // Each read opens and closes the port on its own, so the port must be closed
                    // between calls.
                    ushort val = Omnicomm.ReadOmnicommData(port, param.paramArr[num].ID);
                    uint rawVal = Omnicomm.ReadOmnicommID(port, param.paramArr[num].ID);
                    
                    // Invoke blocks the worker until the row is updated on the UI thread. num is
                    // passed by value inside the struct, so a later increment does not affect it.
                    this.Invoke(new Action<ValueParams>(p => SetValue(p)),
                        new ValueParams() { num = num, val = val, rawVal = rawVal });

                    if (++num >= param.paramArr.Length) 
                        num = 0;
                }

                e.Result = "Остановлено";
            }
            catch(Exception exc)
            {
                e.Result = exc.Message;
            }
            finally
            {
                // Closes the port if an exception left it open.
                if (port.IsOpen) port.Close();
            }
        }

        private void ReadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!this.FormClosingFlag)
            {
                MessageBox.Show(e.Result as string, Properties.Resources.MyName, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                this.btStartStop.Text = "Старт";
            }
            else
            {
                // The close was deferred while the worker ran, so the form is closed only now
                // that the worker has finished.
                Close();
            }
        }

        private void CurrentsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ReadWorker.IsBusy)
            {
                this.ReadWorker.CancelAsync();
                // Cancelling the close lets the worker stop first; the completion handler then
                // closes the form instead of showing a message.
                this.FormClosingFlag = e.Cancel = true;
            }
        }
    }
}
