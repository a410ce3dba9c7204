using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Threading;
using TitanConnection;
using Logging;

namespace PMUvis
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before the first window is created, or
            // SetCompatibleTextRenderingDefault throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //logger initialization before connection
            Log.Instance.ToLogFile = true;
            Log.Instance.startNewLog(
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AssemblyInformation.CompanyName, AssemblyInformation.ProductName, "logs"));
            
            //check if a culture is set or if it needs to be selected
            SetCulture();

            //open the dialog for connection to the USS device
            DialogConnect connectionDialog = new DialogConnect(ConnectionManager.Instance,BrandingResources.ConnectTitle);
            connectionDialog.Icon = GlobalResources.IconResources.AppIcon;
            connectionDialog.ShowIcon = true;

            if (connectionDialog.ShowDialog() == DialogResult.OK)
            {
                // open main window loop in case the user changes the language in the application, if not then infoShown is false
                bool firstShown = false;
                do
                {
                    // Read again on every pass, since the previous window may have saved a new
                    // culture setting.
                    SetCulture();
                    MainWindow mainWin = new MainWindow();
                    mainWin.infoShown = firstShown;
                    mainWin.Icon = GlobalResources.IconResources.AppIcon;
                    mainWin.ShowIcon = true;
                    Application.Run(mainWin);
                    // A language change closes the window so it is rebuilt under the new culture,
                    // with infoShown set to true.
                    firstShown = mainWin.LanguageChanged;
                } while (firstShown);
            }
        }

        private static void SetCulture()
        {
            string locale = Properties.Settings.Default.Culture;

            // CreateSpecificCulture maps a neutral name such as "de" to a specific culture, which
            // formatting requires.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(locale);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(locale);
        }
    }
}
