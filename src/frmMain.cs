using System;
using System.Windows.Forms;
using HMS.MW4.COMMON;
namespace VelveVio
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to butNew's Click; opens frmNew modally.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            frmNew f = new frmNew();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Wired to butOld's Click; frmOld is in WindowsFormsApplication1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            WindowsFormsApplication1.frmOld f = new WindowsFormsApplication1.frmOld();
            f.ShowDialog();
            f.Dispose();
        }
    }
}
