/*
 * Page whose data context is the shared view model; after InitializeComponent builds the controls,
 * it asks the view model to check the connected profile.
 */
using System.Windows.Controls;
using System.Windows;


namespace Talvavio
{
    /// <summary>
    /// Interaction logic for ClassicPageRD.xaml
    /// </summary>
    public partial class ClassicPageRD : UserControl
    {

        public RemoteDisplayViewModel ViewModel;

        public ClassicPageRD()
        {
            ViewModel = RemoteDisplayViewModel.Instance;
            this.DataContext = ViewModel;
            InitializeComponent();
            ViewModel.CheckConnectedProfile();
            Log.WriteDebugLine("Vytvořeno okno klasiky.");
        }


    }
}
