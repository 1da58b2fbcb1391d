/*
 * Starts the Windows Forms app with visual styles and runs frmMain as its main window until it
 * closes.
 */
using System;
using System.Windows.Forms;
using HMS.MW4.COMMON;

namespace VelveVio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
