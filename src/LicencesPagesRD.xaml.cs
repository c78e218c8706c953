/*
 * Page bound to the shared view model: the constructor sets it as DataContext before
 * InitializeComponent creates the controls, then writes a debug log line.
 */
using System.Windows.Controls;
using System.Windows;

namespace Talvavio
{
    /// <summary>
    /// Interaction logic for LicencesPagesRD.xaml
    /// </summary>
    public partial class LicencesPagesRD : UserControl
    {
        public RemoteDisplayViewModel ViewModel;

        public LicencesPagesRD()
        {
            ViewModel = RemoteDisplayViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
            Log.WriteDebugLine("Vytvořeno okno Licence.");
        }
    }
}
