using System.Reflection;
using System.Windows.Forms;

namespace Midanex.Tests
{
    /// <summary>
    /// Test helper: runs the program through Program.Main and closes its main window once it has
    /// shown, as a user would; ApplicationTests checks that the process then ends by itself.
    /// </summary>
    static class CloseOnShown
    {
        static void Main()
        {
            Timer timer = new Timer { Interval = 1000 };
            timer.Tick += (s, e) =>
            {
                if (Program._application != null && Program._application.Visible)
                {
                    timer.Stop();
                    Program._application.Close();
                }
            };
            timer.Start();
            typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }
    }
}
