using System;
using System.Linq;
using System.Windows.Forms;
using CydaVik.Views;

namespace CydaVik
{
    internal static class Program
    {
        /// <summary>
        /// Shows the splash screen while the main form is built and closes it once the main form is
        /// displayed; the operator's choices are saved after the main form closes.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Arguments.Instance.DisplayManager = args.FirstOrDefault();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            _ = ExceptionHandler.Instance;

            var splash = new SplashView();
            splash.Show();
            Application.DoEvents();

            var homeView = new HomeView();
            homeView.Shown += (sender, e) => splash.Close();
            Application.Run(homeView);

            Properties.Settings.Default.Save();
        }
    }
}
