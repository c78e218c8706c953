using System.Windows;
using System.Windows.Controls;

namespace Talvavio
{
    /// <summary>
    /// Interakční logika pro EulaPageRD.xaml
    /// </summary>
    public partial class EulaPageRD : UserControl
    {
        // model dat okna
        public RemoteDisplayViewModel ViewModel;

        // konstruktor okna
        public EulaPageRD()
        {
            // získání reference na modelu dat
            ViewModel = RemoteDisplayViewModel.Instance;
            // nastavení datového kontextu okna na viewModel
            this.DataContext = ViewModel;
            // vnitřní inicializace okna
            InitializeComponent();

            Log.WriteDebugLine("Vytvořeno okno eula.");
        }

        // tlačítko pro schválení licence
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // The flag must be set before CheckMandatoryPages so that the check sees the
            // acceptance.
            ViewModel.IsEulaAcknowledged = true;
            ((RemoteDisplayWindow)System.Windows.Application.Current.MainWindow).CheckMandatoryPages();
        }

        // tlačítko pro odmítnutí licence
        private void ButtonKo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With ShutdownMode.OnMainWindowClose, this closes the whole application.
            System.Windows.Application.Current.MainWindow.Close();
        }

    }
}
