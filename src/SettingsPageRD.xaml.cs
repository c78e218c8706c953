/*
 * Edits the selected profile's settings. Its two PasswordBox values are copied in and out by hand,
 * since Password is not a bindable dependency property. The constructor stops profile state
 * refreshing, calls CheckDisconnected and loads both boxes from the selected profile. The change
 * handlers write the typed values back and toggle each watermark.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for SettingsPageRD.xaml
    /// </summary>
    public partial class SettingsPageRD : UserControl
    {

        public RemoteDisplayViewModel ViewModel;

        public SettingsPageRD()
        {
            ViewModel = RemoteDisplayViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
            ViewModel.StopRefreshProfilesStates(true);
            ViewModel.CheckDisconnected();
            PasswordsChanged(this, null);
            Log.WriteDebugLine("Vytvořeno okno nastavení profilu.");
        }

        public void PasswordsChanged(object sender, EventArgs args)
        {
            // With no selected profile both boxes receive null.
            PasswordBox.Password = ViewModel.SelectedProfile?.ExternalPassword.ToString();
            PairingKeyBox.Password = ViewModel.SelectedProfile?.PairingKey;
        }


        private void ExternalPasswordChanged(object sender, RoutedEventArgs e)
        {
            // The watermark shows only while the box is empty.
            PasswordWatermark.Visibility = PasswordBox.Password.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
            if ((DataContext != null) && (ViewModel.SelectedProfile != null))
            {
                // Text that is not an integer stores 0, because TryParse leaves 0 on failure; for
                // example "12a" becomes 0.
                int.TryParse(((PasswordBox)sender).Password, out int password);
                ViewModel.SelectedProfile.ExternalPassword = password;
            }
        }
        private void PairingKeyChanged(object sender, RoutedEventArgs e)
        {
            PairingKeyWatermark.Visibility = PairingKeyBox.Password.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
            if ((DataContext != null) && (ViewModel.SelectedProfile != null))
            {
                ViewModel.SelectedProfile.PairingKey = ((PasswordBox)sender).Password;
            }
        }

        private void ComboBox_Selected(object sender, RoutedEventArgs e)
        {
            // Any combo box selection calls ControlsOnPropertyChanged on the view model.
            ViewModel.ControlsOnPropertyChanged();
        }

        private void Connect_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.ChangeMainContent(Page.Classic);

        }

    }
}
