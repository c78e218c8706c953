/*
 * Lets the user move to another page, open the localized privacy statement, and set four theme
 * colors on the shared RemoteDisplayViewModel, either as a bright or dark preset or one at a time
 * through a color dialog. The view model is also the data context, so anything bound to those
 * color properties picks up the change. SelectColor does the dialog work for all four single-color
 * handlers: each passes in the current value and assigns back what it returns.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for AboutPageRD.xaml
    /// </summary>
    public partial class AboutPageRD : UserControl
    {
        public RemoteDisplayViewModel ViewModel;

        public AboutPageRD()
        {

            ViewModel = RemoteDisplayViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
            Log.WriteDebugLine("Vytvořeno okno About.");
        }

        /// <summary>
        /// The button's Tag must hold a Page value; it is passed to the view model's
        /// ChangeMainContent delegate.
        /// </summary>
        private void Button_ChangePage(object sender, RoutedEventArgs e)
        {
            ViewModel.ChangeMainContent((Page)((Button)sender).Tag);
        }

        private void OpenPrivacyStatement(object sender, RoutedEventArgs e)
        {
            // The link comes from localized text, so the address that opens follows the current
            // language.
            // A web address opens through the shell.
            Process.Start(new ProcessStartInfo(LocalizationData.GetLocalizedText(TEXT.Zásady_ochrany_soukromí_odkaz)) { UseShellExecute = true });
        }

        private void Button_Colors_Click(object sender, RoutedEventArgs e)
        {
            // Only btBrightMode selects the bright preset; any other button wired to this handler
            // applies the dark one.
            if (sender == btBrightMode)
            {
                ViewModel.TalvavioButtonBackgroundColor = RemoteDisplayDraw.TalvavioButtonBackgroundColorBright;
                ViewModel.TalvavioBackgroundColor = RemoteDisplayDraw.TalvavioBackgroundColorBright;
                ViewModel.TalvavioTextColor = RemoteDisplayDraw.TalvavioTextColorBright;
                ViewModel.TalvavioWhiteBackgroundColor = RemoteDisplayDraw.TalvavioWhiteBackgroundColorBright;
            }
            else
            {
                ViewModel.TalvavioButtonBackgroundColor = RemoteDisplayDraw.TalvavioButtonBackgroundColorDark;
                ViewModel.TalvavioBackgroundColor = RemoteDisplayDraw.TalvavioBackgroundColorDark;
                ViewModel.TalvavioWhiteBackgroundColor = RemoteDisplayDraw.TalvavioWhiteBackgroundColorDark;
                ViewModel.TalvavioTextColor = RemoteDisplayDraw.TalvavioTextColorDark;
            }

        }

        /// <summary>
        /// Opens a Windows Forms color dialog with its custom-color section expanded and the
        /// current color preselected. Alpha is dropped going in, and FromRgb makes the result fully
        /// opaque. If the dialog is cancelled, oldColor comes back unchanged, so the caller's
        /// assignment leaves the property as it was.
        /// </summary>
        private Color SelectColor(Color oldColor)
        {
            var ColorPicker = new System.Windows.Forms.ColorDialog();
            ColorPicker.FullOpen = true;
            ColorPicker.Color = System.Drawing.Color.FromArgb(oldColor.R, oldColor.G, oldColor.B);
            if (ColorPicker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return Color.FromRgb(ColorPicker.Color.R, ColorPicker.Color.G, ColorPicker.Color.B);
            }
            return oldColor;

        }
        private void CustomColorsButtonBackground(object sender, RoutedEventArgs e)
        {
            ViewModel.TalvavioButtonBackgroundColor = SelectColor(ViewModel.TalvavioButtonBackgroundColor);
        }
        private void CustomColorsBackground(object sender, RoutedEventArgs e)
        {
            ViewModel.TalvavioBackgroundColor = SelectColor(ViewModel.TalvavioBackgroundColor);
        }
        private void CustomColorsBrightBackground(object sender, RoutedEventArgs e)
        {
            ViewModel.TalvavioWhiteBackgroundColor = SelectColor(ViewModel.TalvavioWhiteBackgroundColor);
        }
        private void CustomColorsText(object sender, RoutedEventArgs e)
        {
            ViewModel.TalvavioTextColor = SelectColor(ViewModel.TalvavioTextColor);
        }



    }
}
