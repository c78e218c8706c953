using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talvavio
{
    /// <summary>
    /// Main window: navigation, the commands that no page offers, and the current page.
    /// </summary>
    public partial class RemoteDisplayWindow : Window
    {
        /// <summary>
        /// Scale of the texts under the profile list.
        /// </summary>
        public static ScaleTransform ScreenLetterScaleTransform = new ScaleTransform(1, 1);

        private readonly RemoteDisplayViewModel ViewModel = RemoteDisplayViewModel.Instance;
        // Counts the page changes, so that a page which changes the page while it is being
        // created (e.g. to the log when connecting fails) is not shown over that change.
        private int pageChanges;

        public RemoteDisplayWindow()
        {
            DataContext = ViewModel;
            InitializeComponent();
            ViewModel.ChangeMainContent = ChangeMainContent;
            ViewModel.LanguageChanged += LanguageChangedHandler;
        }

        /// <summary>
        /// The language page until a language is chosen, then the EULA until it is accepted,
        /// then the classic view (which connects) when the program closed connected, else the profiles.
        /// </summary>
        public void CheckMandatoryPages()
        {
            if (!ViewModel.IsLanguageSelected)
            {
                ChangeMainContent(Page.Language);
            }
            else if (!ViewModel.IsEulaAcknowledged)
            {
                ChangeMainContent(Page.Eula);
            }
            else
            {
                ChangeMainContent(ViewModel.WasConnected ? Page.Classic : Page.Profiles);
            }
        }

        private void ChangeMainContent(Page page)
        {
            int change = ++pageChanges;
            UserControl content = page switch
            {
                Page.Classic => new ClassicPageRD(),
                Page.Profiles => new ProfilesPageRD(),
                Page.Settings => new SettingsPageRD(),
                Page.Events => new EventsPageRD(),
                Page.Log => new LogPageRD(),
                Page.About => new AboutPageRD(),
                Page.Licences => new LicencesPagesRD(),
                Page.Language => new LanguagePageRD(),
                Page.Eula => new EulaPageRD(),
                _ => throw new ArgumentOutOfRangeException(nameof(page)),
            };
            if (change != pageChanges)
            {
                return;
            }
            ViewModel.MainContent = content;
            // The language and EULA pages are left only by their own buttons.
            dpNavigation.Visibility = page == Page.Language || page == Page.Eula ? Visibility.Collapsed : Visibility.Visible;
            spProfiles.Visibility = page == Page.Profiles ? Visibility.Visible : Visibility.Collapsed;
            spEvents.Visibility = page == Page.Events ? Visibility.Visible : Visibility.Collapsed;
            spLog.Visibility = page == Page.Log ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Navigate_Click(object sender, RoutedEventArgs e)
        {
            ChangeMainContent((Page)((Button)sender).Tag);
        }

        /// <summary>
        /// The port list holds localized entries; the bound texts follow the language by themselves.
        /// </summary>
        private void LanguageChangedHandler(object sender, EventArgs e)
        {
            ViewModel.RefreshPorts();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ViewModel.SaveConfiguration();
            ViewModel.Dispose();
        }
    }
}
