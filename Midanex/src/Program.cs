using System;
using System.Windows.Forms;

namespace Midanex
{
    public static class Program
    {
        /// <summary>
        /// The main window; mniTransSummary_Click reads it for the screen bounds.
        /// </summary>
        public static ApplicationForm _application;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            _application = new ApplicationForm();
            Application.Run(_application);
        }
    }
}
