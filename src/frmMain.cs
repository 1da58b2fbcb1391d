/*
 * Main window with two buttons, each opening a modal form: butNew shows frmNew, and butOld shows
 * frmOld. Each dialog is disposed after ShowDialog returns, because a form shown modally is not
 * disposed when it closes.
 */
using System;
using System.Windows.Forms;
using HMS.MW4.COMMON;
namespace VelveVio
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            // Creates the buttons and wires their Click handlers, so it must run before the form
            // is shown.
            InitializeComponent();
        }

        /// <summary>
        /// Opens frmNew modally.
        /// </summary>
        private void butNew_Click(object sender, EventArgs e)
        {
            frmNew f = new frmNew();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// frmOld is in WindowsFormsApplication1.
        /// </summary>
        private void butOld_Click(object sender, EventArgs e)
        {
            WindowsFormsApplication1.frmOld f = new WindowsFormsApplication1.frmOld();
            f.ShowDialog();
            f.Dispose();
        }
    }
}
