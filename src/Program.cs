using System;
using System.Windows.Forms;

namespace BBCeditor
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point; Form1_Load opens a file named as the single argument.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
