using System;
using System.IO;
using System.Windows;

namespace Talvavio
{
    /// <summary>
    /// Spouštitelný objekt startupu aplikace
    /// </summary>
    public class StartupApp : System.Windows.Application
    {
        private static string errorFileName = "WelraLia.log";

        /// <summary>
        /// WPF needs the main thread to be STA.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            try
            {
                App.Main();
            }
            catch (Exception e)
            {
                try
                {
                    // Only the message is saved, overwriting the file in the current directory. A
                    // failure to write is swallowed so Main still returns.
                    File.WriteAllText(errorFileName, e.Message);
                }
                catch (Exception) { }
            }
        }
    }
/// <summary>
/// Hlavní objekt aplikace
/// </summary>
public partial class App : Application
    {
        RemoteDisplayViewModel ViewModel = RemoteDisplayViewModel.Instance;

        protected override void OnStartup(StartupEventArgs e)
        {
            // This must run before any element is created, so that bindings format dates with the
            // user's culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            base.OnStartup(e);

            // Here and not in the view model's constructor, which runs before the Application
            // exists: Init first (timers, ports), then the configuration and profiles.
            ViewModel.RemoteDisplayViewModelInit();
            ViewModel.LoadConfiguration();

            var currentWindow = new RemoteDisplayWindow();
            currentWindow.Show();

            Application.Current.MainWindow = currentWindow;
            // Closing this window ends the application, and the licence page relies on this.
            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            
            // nastav interakční prvky strom na globální okno
            ViewModel.InputBindings = currentWindow.InputBindings;
            // The input bindings are set first, so the mandatory pages can use them.
            currentWindow.CheckMandatoryPages();
        }

    }
}
