/*
 * The start: configures logging from App.config, makes sure the database holds its tables, loads
 * the stored settings and runs the main window.
 */
using System;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.SQL;

namespace Lornenix
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            N2703DB.CreateTakeSample();
            N2703Helper.n2703Setting = N2703DB.GetN2703Setting();
            Application.Run(new MainForm());
        }
    }
}
