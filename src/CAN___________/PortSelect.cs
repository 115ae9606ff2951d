using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace CAN_расходомер
{
    /// <summary>
    /// Выбор порта
    /// </summary>
    public partial class PortSelect : Form
    {
        /// <summary>
        /// Инициализация формы
        /// </summary>
        /// <param name="port">Текущий порт</param>
        public PortSelect(string port)
        {
            InitializeComponent();

            this.cbPort.Items.AddRange(SerialPort.GetPortNames());
            this.cbPort.Text = port;
        }

        /// <summary>
        /// Выбранный порт
        /// </summary>
        public string Port
        {
            get { return this.cbPort.Text; }
        }
    }
}
