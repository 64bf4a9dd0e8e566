/*
 * Turns the command-line switches into a window start state and an update flag, then runs the
 * message loop on a new MainProcess built from them. Main returns when that loop ends.
 */
using System;
using System.Windows.Forms;

namespace Alvolix
{
    /// <summary>
    /// The program's entry: the switches the program writes for its own restarts (STARTUPDATE,
    /// ONUPGRADE=MAXIMISED|MINIMISED) and for its Run-key entry (ONWINDOWSSTART).
    /// </summary>
    public static class Startup
    {
        [STAThread]
        public static void Main(string[] args)
        {
            bool startUpdate;
            WindowStartStateType winstart = ParseSwitches(args, out startUpdate);
            // This comes before MainProcess is constructed because WinForms applies visual styles
            // only to controls created after the call.
            Application.EnableVisualStyles();
            Application.Run(new MainProcess(false, winstart, startUpdate));
        }

        /// <summary>
        /// Case is ignored and unknown switches are skipped. For the window state the last match
        /// wins: "onupgrade=maximised ONWINDOWSSTART" gives ObeyUserSetting.
        /// </summary>
        public static WindowStartStateType ParseSwitches(string[] args, out bool startUpdate)
        {
            WindowStartStateType winstart = WindowStartStateType.NoneSpecified;
            startUpdate = false;
            foreach (string arg in args)
            {
                switch (arg.ToUpper())
                {
                    case "STARTUPDATE": startUpdate = true; break;
                    case "ONWINDOWSSTART": winstart = WindowStartStateType.ObeyUserSetting; break;
                    case "ONUPGRADE=MAXIMISED": winstart = WindowStartStateType.Maximised; break;
                    case "ONUPGRADE=MINIMISED": winstart = WindowStartStateType.Minimised; break;
                }
            }
            return winstart;
        }
    }
}
