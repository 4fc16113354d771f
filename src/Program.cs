/*
 * Runs the main window as the application's single-threaded apartment message loop.
 */
using System;
using System.Windows.Forms;

namespace Wiegand_Monitor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
