/*
 * Starts the application with visual styles and GDI+ text rendering turned off by default, and
 * runs CANFuel as the main form.
 */
using System;
using System.Windows.Forms;

namespace CAN_расходомер
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CANFuel());
        }
    }
}
